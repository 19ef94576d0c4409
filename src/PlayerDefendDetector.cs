/*
 * Each frame, casts a ray to world right from rayOrigion. When the ray meets an enemy skill, it
 * may play a defensive animation, at most once per delayBetweenCastTime seconds. ChangeTag marks
 * the object as Teleporting. ReturnIdleAfterTeleport restores Idle and the Player tag after
 * teleportDefendDelayTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerDefendDetector : MonoBehaviour {
    public string defendSkillName;
    public float teleportDefendDelayTime;
    public float rayLength;
    private RaycastHit2D[] hits;
    public Transform rayOrigion;
    private bool hasTouch;
    public float percentUseSpecial;

    public float delayBetweenCastTime = 3;
	// Update is called once per frame
	void Update () {
        Debug.DrawRay(rayOrigion.position, Vector2.right * rayLength, Color.red);
        hits = Physics2D.RaycastAll(rayOrigion.position, Vector2.right, rayLength);
        foreach(var hit in hits)
        {
            if ((hit.collider.gameObject.tag == "Skill" && hit.collider.gameObject.GetComponent<SkillObject>().isSkillOfEnemy)
                || hit.collider.gameObject.tag == "SkillEnemy")
            {
                if(hasTouch == false)
                {
                    // Random.value lies between 0 and 1, so a percentUseSpecial of 0.3 fires about
                    // 30% of the time; a failed roll still starts the wait.
                    if (Random.value < percentUseSpecial)
                    {
                        GetComponent<Animator>().Play(defendSkillName);
                    }
                    hasTouch = true;
                    StartCoroutine(EnableHasTouch());
                }
            }
        }
	}

    IEnumerator EnableHasTouch()
    {
        yield return new WaitForSeconds(delayBetweenCastTime);
        hasTouch = false;
    }

    public void ChangeTag()
    {
        gameObject.tag = "Teleporting";
    }

    public IEnumerator ReturnIdleAfterTeleport()
    {
        yield return new WaitForSeconds(teleportDefendDelayTime);
        GetComponent<Animator>().Play("Idle");
        gameObject.tag = "Player";
    }
}
