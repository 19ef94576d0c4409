/*
 * Unlike SkillObject, it stays after a hit and damages the opposing side on every trigger entry.
 * It also destroys any object tagged Skill that it touches, with a sound and an explosion at that
 * object's transform.
 */
using UnityEngine;

public class SkillObjectDontDestroy : MonoBehaviour {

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
			other.gameObject.SendMessage("GetDamage", damage);
		}
		if (other.tag == "Player" && isSkillOfEnemy)
		{
			EffectHelper.instance.GenExplosionEffect(typeExplosion, isSkillOfEnemy);
			if (hasExplosionSound)
			{
				if (typeExplosion != 5)
					SoundManager.Instance.ExplosionSound();
				else
				{
					SoundManager.Instance.HitSound();
				}
			}
			other.gameObject.SendMessage("GetDamage", damage);
		}

		// This check ignores isSkillOfEnemy, so it destroys skills from either side.
		if (other.tag == "Skill") {
			Destroy (other.gameObject);
			SoundManager.Instance.ExplosionSound();
			// The transform can still be used here because Unity defers Destroy until the end of
			// the current frame.
			EffectHelper.instance.GenExplosionEffect(typeExplosion, other.gameObject.transform);
		}
	}
}
