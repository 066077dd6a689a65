/*
 * Makes a NavMesh agent wander between random nearby points, and marks VIP units with an indicator
 * that shows while they are off screen. Update starts GetNewPath whenever the agent has no path
 * and canPathfind is set. The coroutine clears that flag, waits a random time, then picks a
 * destination. TakeDamage kills the unit, and only non-VIP units respawn through Respawn.
 */
using UnityEngine;
using System.Collections;

public class SimpleAI : MonoBehaviour {
	void Start () {
		agent = GetComponent<NavMeshAgent>();
	}

	private NavMeshAgent agent;
	public Texture kingTexture;
	public bool _isVIP;

	public bool _wasVisible;
	public bool isVIP {
		get {
			return _isVIP;
		}
		// Setting true builds the indicator only once, aimed at this transform; setting false
		// destroys it.
		set {
			_isVIP = value;
			if(_isVIP){
				if(offscreenIndicator == null){
					offscreenIndicator = new GameObject ();
					ObjectLabel label = offscreenIndicator.AddComponent<ObjectLabel> ();
					label.target = transform;
					GUITexture image = label.GetComponent<GUITexture> ();
					image.texture = kingTexture;
					// At 1920x1080 this gives 32/1920*1.77 ≈ 0.0295 by 56.64/1080 ≈ 0.0524 of the
					// screen.
					image.transform.localScale = new Vector3(32.0f/Screen.width * 1.77f, 56.64f/Screen.height, 0);
				}

			}else{
				Destroy(offscreenIndicator);
			}
		}
	}
	public Vector2 waitBetweenMoves = new Vector2(1,5);
	public float maxMoveRange = 4;
	private bool canPathfind = true;
	PlayerAnimator animator;

	private GameObject offscreenIndicator;

	public float walk_speed;


	void OnBecameVisible()
	{
		if(offscreenIndicator){
			offscreenIndicator.GetComponent<GUITexture>().enabled = false;
		}
		Debug.Log ("Became Visible");
	}	
	void OnBecameInvisible()
	{
		if(offscreenIndicator){
			offscreenIndicator.GetComponent<GUITexture>().enabled = true;
		}

		Debug.Log ("Became Invisible");
	}

	public void SetAnimator(PlayerAnimator _animator)
	{
		animator = _animator;
	}

	void Update () {

		if(is_dead){
			return;
		}

		if (agent == null)
			return;

		// canPathfind stays false during GetNewPath's wait, so Update does not start a new
		// coroutine every frame.
		if (agent.hasPath || !canPathfind)
			return;

		if(agent.enabled)
		StartCoroutine (GetNewPath ());
		 
	}

	bool isVisible()
	{
		Vector3 screenPos = Camera.main.WorldToScreenPoint (transform.position);
		return screenPos.x > 0.0f && screenPos.x < Camera.main.pixelWidth && screenPos.y > 0.0f && screenPos.y < Camera.main.pixelHeight;
	}

	void LateUpdate () {

		// _wasVisible keeps the last state so the texture toggles only when visibility changes.
		if(offscreenIndicator && _wasVisible && !isVisible ()){
			offscreenIndicator.GetComponent<GUITexture> ().enabled = true;
			_wasVisible = false;
		}else if(offscreenIndicator && !_wasVisible && isVisible ()){
			offscreenIndicator.GetComponent<GUITexture> ().enabled = false;
			_wasVisible = true;
		}

		if(is_dead){
			return;
		}

		// The animator gets the previous frame's squared speed, and only the host refreshes it.
		animator.Velocity = walk_speed;

		if (!TNManager.isHosting) return; // Only the host can perform movement.
		walk_speed = agent.velocity.sqrMagnitude;
	}

	[TNet.RFC]
	void TakeDamage(){
		animator.Die(true);

		if(offscreenIndicator){
			Destroy(offscreenIndicator);
			offscreenIndicator = null;
		}



		is_dead = true;
		if(TNManager.isHosting)
			agent.Stop();
		// VIP units never respawn.
		if(isVIP){
			Debug.Log (" King Haz Dieded ");
		}else{
			
			Debug.Log (" It's just a scratch, I'll be fine ");
			StartCoroutine (Respawn (secondsForDeath));
		}

	}

	public bool is_dead;

	public float secondsForDeath = 5;

	IEnumerator Respawn(float sec){
		yield return new WaitForSeconds (sec);
		is_dead = false;
		animator.Die(false);
		// Needed because GetNewPath leaves canPathfind false if the unit died during its wait.
		canPathfind = true;
		if(TNManager.isHosting)
			agent.Resume();
	}

	IEnumerator GetNewPath()
	{
		canPathfind = false;
		yield return new WaitForSeconds(Random.Range(waitBetweenMoves.x, waitBetweenMoves.y));
		if(!is_dead){
		Vector3 pos = transform.position;
		pos.x += Random.Range(-maxMoveRange, maxMoveRange);
		pos.z += Random.Range(-maxMoveRange, maxMoveRange);
		agent.SetDestination(pos);
		canPathfind = true;
		}
	}
}
