/*
 * A projectile that explodes on touching the opposing side (enemies for the player's skill, the
 * player for an enemy's). It is removed then, or when it leaves the camera view.
 */
using UnityEngine;

public class SkillObject : MoveAbleObject {

	public float damage;
	public bool isSkillOfEnemy;
	public int typeExplosion;
	public bool hasExplosionSound = true;

	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Enemy" && !isSkillOfEnemy)
		{
			EffectHelper.instance.GenExplosionEffect(typeExplosion, isSkillOfEnemy);
			if (hasExplosionSound)
			{
				SoundManager.Instance.ExplosionSound();
			}
			Remove();
		}else if (other.tag == "Player" && isSkillOfEnemy)
		{
			EffectHelper.instance.GenExplosionEffect(typeExplosion, isSkillOfEnemy);
			if (hasExplosionSound)
			{
				// For enemy skills, explosion type 5 plays the hit sound instead of the explosion
				// sound.
				if (typeExplosion != 5)
					SoundManager.Instance.ExplosionSound();
				else
				{
					SoundManager.Instance.HitSound();
				}
			}
			Remove();
		}
	}

	void OnBecameInvisible() {
		Remove();
	}
}
