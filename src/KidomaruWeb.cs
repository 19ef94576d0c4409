/*
 * A web projectile that travels until it touches an enemy, then stops and sticks to that enemy's
 * collider centre. A defending enemy instead gets a hit sound and effect, and the web is
 * destroyed. Otherwise the animation named by explosionName plays.
 */
using UnityEngine;

public class KidomaruWeb : SkillObjectOnePiece {

	public string explosionName;
	public float deltaY;
	public bool isCatching;

	PlayerController enemyController;
	// Update is called once per frame
	void Update () {
		Debug.DrawRay (rayOrighinal.position, (IsFaceRight() ? Vector2.right : Vector2.left) * rayLength, Color.green);
		transform.Translate(new Vector2 (moveSpeedX * Time.deltaTime, moveSpeedY * Time.deltaTime));
		if (isCatching) {
			// enemyController is set in the same trigger call that turns isCatching on.
			transform.position = enemyController.box2D.bounds.center;
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (IsEnemy (other)) {
			isCatching = true;
			enemyController = other.gameObject.GetComponent<PlayerController> ();
			moveSpeedX = 0;
			moveSpeedY = 0;
			if (enemyController.isDefend) {
				OnePieceSoundManager.Instance.MakeNormalHitSound ();
				SpecialEffectsHelper.Instance.GenRandomSkillEffect (other.gameObject);
				Destroy (this.gameObject);
			} else {
				GetComponent<Animator> ().Play (explosionName);
			}
		}
	}
}
