/*
 * Places this object at the target's screen position as a fraction of screen size, clamped to
 * 0.05–0.95 per axis.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class ObjectLabel : MonoBehaviour {
	public Transform target;

	void Update () {
		Vector3 pos = Camera.main.WorldToScreenPoint (target.position);
		pos.x = Mathf.Clamp (pos.x / Camera.main.pixelWidth, 0.05f, 0.95f);
		pos.y = Mathf.Clamp (pos.y / Camera.main.pixelHeight, 0.05f, 0.95f);
		transform.position = pos;
	}
}
