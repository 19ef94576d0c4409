/*
 * Drops the gate along its speeds until it reaches minY. It then pins the gate at that height,
 * plays a bomb sound and runs a finishing sequence: a ground effect with this skill's type, smoke
 * after delayToDissappear seconds, and removal after delayToRemove more seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SakonGate : SkillObjectOnePiece {

	public float minY;

	public GameObject groundEffect;
	public Transform groundEffectTransform;
	public GameObject smokeEffect;
	public Transform smokeEffectTransform;

	public float delayToDissappear;
	public float delayToRemove;
	public bool isMoving;

	// Update is called once per frame
	void Update () {
		if (isMoving) {
			transform.Translate (new Vector2 (moveSpeedX * Time.deltaTime, moveSpeedY * Time.deltaTime));
			if (transform.position.y <= minY) {
				OnePieceSoundManager.Instance.MakeBombSound ();
				// Clearing isMoving first keeps the landing branch, and so the coroutine, from
				// running more than once.
				isMoving = false;
				transform.position = new Vector2(transform.position.x,minY);
				StartCoroutine (FinishThread ());
			}
		}
	}

	IEnumerator FinishThread()
	{
		GameObject newGroundEffect = Instantiate (groundEffect, groundEffectTransform.position, groundEffectTransform.rotation);
		SkillObjectOnePiece groundScript = newGroundEffect.GetComponent<SkillObjectOnePiece> ();
		// The spawned ground effect carries this skill's type.
		groundScript.skillType = skillType;
		yield return new WaitForSeconds (delayToDissappear);
		Instantiate (smokeEffect, smokeEffectTransform.position, smokeEffectTransform.rotation);
		yield return new WaitForSeconds (delayToRemove);
		Destroy (this.gameObject);
	}
}
