/*
 * Runs a multi-hit combo. ChangeToloop looks along the facing direction for any opposing
 * character. If one is found, it makes the character unshockable, plays loopName and starts
 * FinishThread; otherwise it plays endName at once. While isLooping, Update deals a light hit to
 * every opposing character in the ray about every castAtkDelay seconds, and FinishThread ends the
 * loop after skillTime seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Neji64Combo : MonoBehaviour
{
    public bool isLooping;
    public Transform rayOrigional;
    public float atkDamage;
    public float rayLength;
    public float castAtkDelay;
    private float currentTime;
    RaycastHit2D[] hits;
    private PlayerController characterController;
    public string loopName;
    public string endName;

    public float skillTime;
    // Start is called before the first frame update
    void Start()
    {
        characterController = GetComponent<PlayerController>();
    }

   public void ChangeToloop(){
        
        bool haveEnemy = false;
        // Every hit is checked, so haveEnemy ends true if any opposing character is on the ray,
        // whatever else the ray passes.
        hits = Physics2D.RaycastAll(rayOrigional.position, GetIntDirection()==1 ? Vector2.right : Vector2.left, rayLength);
        foreach (RaycastHit2D raycast in hits)
        {
            PlayerController enemy = raycast.collider.gameObject.GetComponent<PlayerController>();
            if (enemy == null)
            {
                continue;
            }

            if (enemy.currentTypeObject != characterController.currentTypeObject )
            {
                haveEnemy = true;
            }
            else
            {
                Debug.Log("false");
            }
        }


        if (haveEnemy)
        {
               // Starting at castAtkDelay makes the first Update pass the strict check and hit at
               // once.
               currentTime = castAtkDelay;
                isLooping = true;
                characterController.unShockable = true;
                characterController.animator.Play(loopName);
                StartCoroutine(FinishThread());
        }
        else
        {
            characterController.animator.Play(endName);
        }
    }
   
    // Update is called once per frame
    void Update()
    {
        // Vector2 times Vector2 multiplies component-wise, so this is (1, 0) or (-1, 0) scaled by
        // rayLength, the same segment the attacks cast.
        Debug.DrawRay(rayOrigional.position, Vector2.right * (GetIntDirection() == 1 ? Vector2.right : Vector2.left) * rayLength, Color.green);
        if (isLooping)
        {
            currentTime += Time.deltaTime;
            // With castAtkDelay 0.2 and frames of 0.08, a hit lands on the third frame after each
            // reset, when the total reaches 0.24.
            if (currentTime > castAtkDelay)
            {
                CastSkillAttack(0);
                currentTime = 0;
            }
        }
    }
    
    
    
    public void CastSkillAttack(int isStrongAtk)
    {
        hits = Physics2D.RaycastAll(rayOrigional.position, GetIntDirection()==1 ? Vector2.right : Vector2.left , rayLength);
        foreach (RaycastHit2D raycast in hits)
        {
            PlayerController enemy = raycast.collider.gameObject.GetComponent<PlayerController>();
            if (enemy == null)
            {
                continue;
            }

            if (enemy.currentTypeObject != characterController.currentTypeObject )
            {
                SpecialEffectsHelper.Instance.GenRandomSkillEffect(raycast.collider.gameObject);
                OnePieceSoundManager.Instance.MakeNormalHitSound();
                if (GetIntDirection()==1)
                {
                    enemy.ChangeDirection("left");
                }
                else
                {
                    enemy.ChangeDirection("right");
                }

                // 0 gives a light hit and any other value a strong one.
                if (isStrongAtk==0)
                {
                    enemy.GetLightAttack(atkDamage);
                }
                else
                {
                    enemy.GetStrongAttack(atkDamage);
                }
            }
        }
    }

    public IEnumerator FinishThread(){
        yield return new WaitForSeconds(skillTime);

        isLooping = false;
        // Cleared before the stun check, so a stunned character also loses its unshockable state.
        characterController.unShockable = false;
        // The end animation is skipped while stunned so that it does not cut off the stun.
        if (!characterController.IsStun())
        {
            characterController.animator.Play(endName);
        }
    }
    
    public int GetIntDirection()
    {
        float rotationY = transform.rotation.eulerAngles.y;
        if (rotationY == 0)
        {
            return 1;
        }

        return -1;
    }
}
