/*
 * A skill piece that steps forward by deltaXMove each time Move is called. It deals damage on
 * trigger contact to the opposing side: enemies for the player's skill, the player for an enemy's.
 */
using UnityEngine;

public class BuuLeg : SkillObject {

	public float deltaXMove;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void Move()
	{
		Vector2 pos = transform.position;
		pos.x += deltaXMove;
		transform.position = pos;
	}

	/// <summary>
	/// The piece is not removed on a hit, so it damages each matching collider it enters.
	/// </summary>
	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Enemy" && !isSkillOfEnemy)
		{
			EffectHelper.instance.GenExplosionEffect(typeExplosion, isSkillOfEnemy);
			SoundManager.Instance.HitSound();
			other.gameObject.SendMessage("GetDamage", damage);
		}
		if (other.tag == "Player" && isSkillOfEnemy)
		{
			EffectHelper.instance.GenExplosionEffect(typeExplosion, isSkillOfEnemy);
			SoundManager.Instance.HitSound();
			other.gameObject.SendMessage("GetDamage", damage);
		}
	}
}
