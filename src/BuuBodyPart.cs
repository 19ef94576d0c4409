/*
 * Flies a body part toward a point deltaYPosition above where the player stood at Start. On
 * arrival it snaps to the player's current position, plays its own target animation and the
 * player's damage animation, and starts a timer. After timeBeforeExplosion seconds it explodes,
 * damages the player and removes itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuuBodyPart : MyGameObject {
	bool hasTarget = false;
	public float damage;
	public float timeBeforeExplosion;
	public int typeExplosion;

	public float speed;

	public float deltaYPosition;

	Vector2 targetPoint;

	// Use this for initialization
	void Start () {
		targetPoint = new Vector2 (PlayerController.instance.transform.position.x, PlayerController.instance.transform.position.y + deltaYPosition);
	}
	
	// Update is called once per frame
	void Update () {
		// The target is fixed at Start, so a moving player is not followed; the hasTarget flag
		// lets the snap in the else branch run only once.
		if (Vector2.Distance (transform.position, targetPoint) > 0 && !hasTarget) {
			transform.position = Vector2.MoveTowards (transform.position, targetPoint, speed * Time.deltaTime);
		} else {
			if (!hasTarget) {
				transform.position = new Vector2 (PlayerController.instance.transform.position.x, PlayerController.instance.transform.position.y + deltaYPosition);
				hasTarget = true;
				GetComponent<Animator> ().Play ("Target");
				PlayerController.instance.animator.Play ("Damaged");
				StartCoroutine (AutoExplosion ());
			}
		}
	}

	IEnumerator AutoExplosion()
	{
		yield return new WaitForSeconds (timeBeforeExplosion);

		EffectHelper.instance.GenExplosionEffect (typeExplosion, false);
		// Damage is sent by method name, so it reaches a GetDamage method on any component of the
		// player's GameObject.
		PlayerController.instance.gameObject.SendMessage ("GetDamage", damage);
		SoundManager.Instance.MakeMiniExplosionSound ();
		Remove ();
	}

	public void MakelightingChargeSound()
	{
		SoundManager.Instance.MakeLigntingCharge ();
	}
}
