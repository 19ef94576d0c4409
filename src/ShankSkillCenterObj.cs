/*
 * Falls along its speeds until it reaches explosionY, then pins itself at that height and plays
 * the explosionState animation once; hasExplosion stops all movement after that.
 */
using UnityEngine;

public class ShankSkillCenterObj : SkillObjectOnePiece {
	public float explosionY;
	bool hasExplosion = false;
	public string explosionState;

	// Update is called once per frame
	void Update () {
		if (!hasExplosion) {
			transform.Translate (new Vector2 (moveSpeedX * Time.deltaTime, moveSpeedY * Time.deltaTime));
			if (transform.position.y <= explosionY) {
				transform.position = new Vector2 (transform.position.x, explosionY);
				hasExplosion = true;
				GetComponent<Animator> ().Play (explosionState);
			}
		}
	}
}
