/*
 * Triggers the linked enemy's Teleport when a non-enemy skill object enters this trigger, then
 * ignores further skills until a cooldown, reset to MAX_COOLDOWN, drops below zero.
 */
using UnityEngine;

public class DetectorScript : MonoBehaviour
{
	public TeleportEnemy enemy;
	public bool hasTeleport;
	public float cooldown;
	public float MAX_COOLDOWN = 3;
	void Update ()
	{
		if (hasTeleport) {
			cooldown -= Time.deltaTime;
			if (cooldown < 0) {
				hasTeleport = false;
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Skill" && !other.GetComponent<SkillObject> ().isSkillOfEnemy && !hasTeleport) {
			cooldown = MAX_COOLDOWN;
			enemy.Teleport ();
			hasTeleport = true;
		}
	}
}
