/*
 * Gets one force at Start and reacts only to the player: it spawns an explosion, plays its sound,
 * sends damage and removes itself.
 */
using UnityEngine;

public class SaibamenAxit : SkillObject {
	public float xForce;
	public float yForce;

	// Use this for initialization
	void Start () {
		GetComponent<Rigidbody2D> ().AddForce (new Vector2 (xForce, yForce));
	}
	
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player")
		{
			EffectHelper.instance.GenExplosionEffect(typeExplosion, isSkillOfEnemy);
			SoundManager.Instance.MakeAxit();
			other.gameObject.SendMessage("GetDamage", damage);
			Remove();
		}
	}
}
