/*
 * Each test builds a fresh scene with Example.Scene, steps frames with Time.Run, and checks
 * SimpleAI's wandering, off-camera VIP marker, or death after damage.
 */
using UnityEngine;
using Xunit;

public class SimpleAITests {
	static GameObject Marker() => GameObject.all.Find(g => g.GetComponent<ObjectLabel>());

	[Fact]
	public void WandersToANearPointAndWalks() {
		var ai = Example.Scene();
		var agent = ai.GetComponent<NavMeshAgent>();
		// Polls one frame at a time, up to 300 frames (6 s), until a destination is set.
		for (int i = 0; i < 300 && !agent.hasPath; i++) Time.Run(1);
		Assert.InRange(agent.destination.x, -4, 4);
		Assert.InRange(agent.destination.z, -4, 4);
		Time.Run(2);
		Assert.True(ai.GetComponent<PlayerAnimator>().Velocity > 0);
	}

	[Fact]
	public void VipMarkerShowsOnlyOffCamera() {
		var ai = Example.Scene();
		ai.isVIP = true;
		var texture = Marker().GetComponent<GUITexture>();
		Time.Run(1);
		Assert.False(texture.enabled);
		// Ten units right maps to 400 + 1000 = 1400 pixels, past the 800-pixel width, so the
		// label's x clamps to 0.95.
		ai.transform.position = new(10, 0, 0);
		Time.Run(1);
		Assert.True(texture.enabled);
		Assert.Equal(0.95f, texture.transform.position.x);
		ai.isVIP = false;
		Assert.False(Marker());
	}

	[Theory, InlineData(false), InlineData(true)]
	public void TakeDamageKillsAndOnlyNonVipStandsUp(bool vip) {
		var ai = Example.Scene();
		var animator = ai.GetComponent<PlayerAnimator>();
		ai.isVIP = vip;
		Time.Run(1);
		ai.gameObject.SendMessage("TakeDamage");
		Time.Run(240);
		Assert.True(animator.is_dead);
		Time.Run(420);
		Assert.Equal(vip, animator.is_dead);
		Assert.Equal(vip, ai.transform.position == default);
		Assert.False(Marker());
	}
}
