/*
 * Holds a velocity value and death flag, and hands itself to SimpleAI at Start.
 */
using UnityEngine;

public class PlayerAnimator : MonoBehaviour {
	public float Velocity;
	public bool is_dead;

	void Start () {
		GetComponent<SimpleAI>().SetAnimator(this);
	}

	public void Die(bool dead)
	{
		is_dead = dead;
	}
}
