/*
 * Moves a skill object out along its x speed until it has travelled maxMoveLength, then pauses for
 * delay seconds. It then reverses and removes itself once it is back at its start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BugyLeg : SkillObjectOnepieceOneHit {

	public float maxMoveLength;
	public float currentMoveLength;
	public bool isMoving;
	public float delay;

	// Update is called once per frame
	void Update () {
		if (isMoving) {
			transform.Translate (new Vector2(moveSpeedX * Time.deltaTime, moveSpeedY * Time.deltaTime));
			// Tracks the signed x movement, so the value grows on the way out and falls back
			// toward zero on the return.
			currentMoveLength += moveSpeedX * Time.deltaTime;
			if (currentMoveLength >= maxMoveLength && moveSpeedX > 0) {
				
				ChangeToFinish ();
			}
			if (currentMoveLength <= 0 && moveSpeedX< 0) {
				Remove ();
			}
		}
	}

	public bool IsHitEnemy()
	{
		hits = Physics2D.RaycastAll (rayOrighinal.position,
			IsFaceRight() ? Vector2.right : Vector2.left, rayLength);
		foreach (RaycastHit2D hit in hits)
		{
			PlayerController controller = hit.collider.gameObject.GetComponent<PlayerController> ();
			if (controller == null)
				continue;
			if (controller.currentTypeObject != skillType) {
				return true;
			}
		}
		return false;
	}

	public void ChangeToFinish()
	{
		// The coroutine clears isMoving before its first yield, so the flipped speed takes effect
		// only after the delay.
		StartCoroutine (MoveBack ());
		moveSpeedX = -moveSpeedX;
	}

	IEnumerator MoveBack()
	{
		isMoving = false;
		yield return new WaitForSeconds (delay);
		isMoving = true;
	}
}
