/*
 * Each frame it shifts the object by its speeds times deltaTime; GetIntDirection flips the x step,
 * so the facing decides horizontal travel.
 */
using UnityEngine;

public class MoveAbleObject : MyGameObject {

	public float moveSpeedX;
	public float moveSpeedY;

	// Update is called once per frame
	void Update () {
		Vector2 pos = transform.position;
		pos.x += moveSpeedX * Time.deltaTime * GetIntDirection();
		pos.y += moveSpeedY * Time.deltaTime;
		transform.position = pos;
	}
}
