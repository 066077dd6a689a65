// The engine's part: a scene and its frames.
using UnityEngine;

public static class Example {
	public static SimpleAI Scene() {
		// Emptying the global list drops objects from an earlier scene, since Time.Run steps every
		// object in it.
		GameObject.all.Clear();
		Camera.main = new();
		var character = new GameObject();
		character.AddComponent<NavMeshAgent>();
		character.AddComponent<PlayerAnimator>();
		var ai = character.AddComponent<SimpleAI>();
		ai.kingTexture = new();
		return ai;
	}

	static void Main() {
		var ai = Scene();
		ai.isVIP = true;
		for (int second = 1; second <= 30; second++) {
			if (second == 20) ai.gameObject.SendMessage("TakeDamage");
			// Fifty frames at the stub's 0.02 s step make one simulated second.
			Time.Run(50);
			Vector3 p = ai.transform.position;
			Debug.Log($"{second}s: ({p.x:F2}, {p.z:F2})");
		}
	}
}
