/*
 * Drives a fighting character, player or enemy, as a state machine over currentState. Keyboard
 * input or an attached AI calls the move, jump, charge, attack and skill methods; Update applies
 * horizontal movement and combo timing; the hit handlers apply damage, stun and knockback. Most
 * state changes call StopAllCoroutines, so any pending return-to-idle coroutine is cancelled
 * whenever a new action or hit takes over. The ReturnIdleAfter coroutines bring the character back
 * to IDLE after a delay. Collision layers switch to an invisible layer while jumping, using skills
 * or knocked down, and are restored on landing or recovery.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class PlayerController : AbstractCharacterControler
{
    /// <summary>
    /// Side of the object: CastAttack only hits PlayerControllers whose type differs from the
    /// attacker's, and the layer helpers only handle PLAYER and ENEMY.
    /// </summary>
    public enum type_object
    {
        PLAYER,
        ENEMY,
        SKILL,
        DIE
    };
    public type_object currentTypeObject;
    /// <summary>
    /// Most actions start only from IDLE or MOVING; STUN blocks input-driven actions until a
    /// coroutine or another call changes the state.
    /// </summary>
    public enum type_state
    {
        IDLE,
        MOVING,
        ATTACKING,
        SKILL,
        STUN,
        CHARGE
    };
    public type_state currentState;

    /// <summary>
    /// Speed Update uses while MOVING, set from normalMoveSpeed or fastMoveSpeed by the move
    /// methods; a positive value moves the character the way it faces.
    /// </summary>
    public float moveSpeed;
    public float fastMoveSpeed;
    public float normalMoveSpeed;
    public float jumpForce;
    public bool isJumping;
    /// <summary>
    /// maxTypeAtk is the combo length; attackDamages needs at least that many entries, since
    /// currentTypeAtk indexes it.
    /// </summary>
    public int maxTypeAtk;
    public int currentTypeAtk;
    /// <summary>
    /// Counts down in Update; when it runs out the combo restarts at the first step.
    /// </summary>
    public float currentComboTime;
    public float MAX_COMBO_TIME;
    public float currentTimeToIdle;
    public float MAX_TIME_TO_IDLE;
    public float delayTimeAtk;
    public float delayTimeAfterSkill = 0.2f;
    public float attackLength;
    public float[] attackDamages;
    public float[] skillAttackDamages;
    public float currentAtkDamage;
    public float stunDelay;
    public float shockDelay;
    public float shockXForce;
    public float shockYFoce;
    public SkillStatus[] skillStatus;
    [HideInInspector]
    public Slider healthBar;
    [HideInInspector]
    protected float maxHealth;
    /// <summary>
    /// Assigned in Awake by every instance, enemies included, so it refers to whichever controller
    /// awoke last.
    /// </summary>
    public static PlayerController instance;
    [HideInInspector]
    public BoxCollider2D box2D;
    protected RaycastHit2D[] hits;
    public AI aiController;
    /// <summary>
    /// Set by GetShock while knocked down; light and strong hits are ignored until a recovery or
    /// state change clears it.
    /// </summary>
    public bool unGetDamageWhileLying;
    /// <summary>
    /// When true, hits only reduce health without stun or knockdown, and GetSpecialHit and
    /// GetStunForever are ignored entirely.
    /// </summary>
    public bool unShockable;
    public bool isDoingCombo;
    /// <summary>
    /// Blocks all damage from GetLightAttack and both GetStrongAttack overloads.
    /// </summary>
    public bool isDefend;
    public Transform teleportPoint;
    /// <summary>
    /// When true, ListenInput ignores the keyboard.
    /// </summary>
    public bool autoController;
    /// <summary>
    /// Jumps taken since the last landing; a jump is allowed while this does not exceed maxNumJump.
    /// </summary>
    public int currentNumJump;
    public int maxNumJump;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        base.Start();
        // maxHealth records health after the base Start has run; the player's bar is set to 1,
        // meaning full.
        maxHealth = health;
        if (currentTypeObject == type_object.PLAYER)
        {
            PlayerHealthBar.instance.SetValue(1);
        }

        // box2D supplies the ray origin for CastAttack and CastView; aiController may be null, and
        // calls to it are guarded by null checks.
        box2D = GetComponent<BoxCollider2D>();
        aiController = GetComponent<AI>();

        if (currentTypeObject == type_object.PLAYER)
        {
            LayerCollisionController.ChangeLayer(gameObject, LayerCollisionController.normalLayerNamePlayer);
        }
        else if (currentTypeObject == type_object.ENEMY)
        {
            LayerCollisionController.ChangeLayer(gameObject, LayerCollisionController.normalLayerNameEnemy);
        }
    }

    void Update()
    {
        // Transform.Translate moves in local space, so the 0 or 180 degree facing rotation decides
        // the direction; the x position is then clamped to the GameController range, e.g. with
        // maxPointX 8 a step to 8.1 is set back to 8.
        switch (currentState)
        {
            case type_state.MOVING:
                transform.Translate(new Vector2(moveSpeed * Time.deltaTime, 0));
                if (transform.position.x < GameController.Instance.minPointX)
                {
                    transform.position = new Vector2(GameController.Instance.minPointX, transform.position.y);
                }
                else if (transform.position.x > GameController.Instance.maxPointX)
                {
                    transform.position = new Vector2(GameController.Instance.maxPointX, transform.position.y);
                }
                break;
            default:
                break;
        }

        // When the combo window expires, the next Attack starts again from the first combo step.
        if (currentComboTime > 0)
        {
            currentComboTime -= Time.deltaTime;
            if (currentComboTime <= 0)
            {
                currentTypeAtk = 0;
            }
        }



        if (currentTypeObject == type_object.PLAYER)
        {
            ListenInput();
        }
        else if (currentTypeObject == type_object.ENEMY)
        {
            // For enemies, W sets health to 200, E logs health and T moves the character to x = 1.
            if (Input.GetKeyDown(KeyCode.W))
            {
                health = 200;
            }

            if (Input.GetKeyDown(KeyCode.E))
            {
                Debug.Log("currenthealth: " + health);
            }

            if (Input.GetKeyDown(KeyCode.T))
            {
                transform.position = new Vector2(1, transform.position.y);
            }
        }


        // While the attack key is held, Attack runs every frame but only starts a step when the
        // state is not already ATTACKING.
        if (isDoingCombo)
        {
            Attack();
        }
    }

    private void ListenInput()
    {
        // Arrow down starts movement (fast while charging), arrow up stops it unless stunned or
        // charging, and the other keys map to teleport, jump, charge, combo and the three skills.
        if (autoController)
        {
            return;
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            ProcessMoveRight();
        }
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            ProcessMoveLeft();
        }

        if (Input.GetKeyDown(KeyCode.T))
        {
            Teleport();
        }

        // Releasing either arrow stops movement, even if the other arrow is still held.
        if (Input.GetKeyUp(KeyCode.LeftArrow) || Input.GetKeyUp(KeyCode.RightArrow))
        {
            if (IsStun() == false && IsCharging() == false)
            {
                StopMove();
            }
        }

        if (Input.GetKeyDown(KeyCode.Space))
        {
            Jump();
        }

        if (Input.GetKeyDown(KeyCode.C))
        {
            Charge();
        }

        if (Input.GetKeyUp(KeyCode.C))
        {
            UnCharge();
        }

        if (Input.GetKeyDown(KeyCode.A))
        {
            StartDoingCombo();
        }

        if (Input.GetKeyUp(KeyCode.A))
        {
            FinishDoingCombo();
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            UseSkill(1);
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            UseSkill(2);
        }
        if (Input.GetKeyDown(KeyCode.F))
        {
            UseSkill(3);
        }

        if (Input.GetKeyDown(KeyCode.K))
        {
            // K and L apply a light or strong hit of 5 to this character itself, after the
            // Static-then-Dynamic switch clears the body's velocity.
            rig2d.bodyType = RigidbodyType2D.Static;
            rig2d.bodyType = RigidbodyType2D.Dynamic;
            GetLightAttack(5);
        }

        if (Input.GetKeyDown(KeyCode.L))
        {
            rig2d.bodyType = RigidbodyType2D.Static;
            rig2d.bodyType = RigidbodyType2D.Dynamic;
            GetStrongAttack(5);
        }
    }

    /// <summary>
    /// From CHARGE this turns into fast movement; from any other state it is normal movement.
    /// </summary>
    public void ProcessMoveLeft()
    {
        if (currentState == type_state.CHARGE)
        {
            ChangeToFastMoveLeft();
        }
        else
        {
            ChangeToMoveLeft();
        }
    }
    public void ProcessMoveRight()
    {
        if (currentState == type_state.CHARGE)
        {
            ChangeToFastMoveRight();
        }
        else
        {
            ChangeToMoveRight();
        }
    }

    /// <summary>
    /// Only leaves MOVING; other states such as ATTACKING are left alone.
    /// </summary>
    public void StopMove()
    {
        if (IsMoving())
        {
            ChangeToIdle();
        }
    }
    public void StartDoingCombo()
    {
        isDoingCombo = true;
    }

    public void FinishDoingCombo()
    {
        isDoingCombo = false;
    }
    /// <summary>
    /// index is 1-based: skill 1 reads skillStatus[0] and skillAttackDamages[0]. In test skill mode
    /// the cooldown check is skipped.
    /// </summary>
    public void UseSkill(int index)
    {
        if (PlayerSpawner.instance.isTestSkillMode == false)
        {
            if (skillStatus[index - 1].canUseSkill == false)
            {
                return;
            }
        }
        if (IsStun() == true)
        {
            return;
        }
        if (isJumping == true)
        {
            return;
        }
        // Pressing again while already in SKILL does nothing; otherwise the skill puts the
        // character on the invisible layer and restarts its cooldown through SkillStatus.UseSkill.
        if (currentState != type_state.SKILL)
        {
            currentAtkDamage = skillAttackDamages[index - 1];
            unGetDamageWhileLying = false;
            StopAllCoroutines();
            currentState = type_state.SKILL;
            animator.Play("Skill" + index);
            ChangeToInvisibleLayer();
            skillStatus[index - 1].UseSkill();
            // The on-screen skill button is updated only for a keyboard-driven player.
            if (currentTypeObject == type_object.PLAYER)
            {
                if (aiController != null && aiController.enabled)
                {
                    aiController.isUsingSkill = true;
                }
                if (autoController == false)
                {
                    SkillControlGroup.instance.UseSkill(index - 1);
                }

            }
            else if (currentTypeObject == type_object.ENEMY)
            {
                if (aiController != null)
                {
                    aiController.isUsingSkill = true;
                }
            }
        }
    }

    public void Attack()
    {
        if (IsStun() == true)
        {
            return;
        }
        if (IsUsingSkill() == true)
        {
            return;
        }

        if (isJumping == true)
        {
            return;
        }

        // Attacking cancels a charge first.
        if (IsCharging() == true)
        {
            UnCharge();
        }

        // With maxTypeAtk 3, successive steps play Attack1, Attack2 and Attack3 with
        // attackDamages[0..2]; after the third, currentTypeAtk wraps to 0 and an enabled AI is
        // told the combo ended. Each step reopens the combo window.
        if (currentState != type_state.ATTACKING)
        {
            StopAllCoroutines();
            unGetDamageWhileLying = false;
            currentComboTime = MAX_COMBO_TIME;

            currentState = type_state.ATTACKING;
            currentAtkDamage = attackDamages[currentTypeAtk];
            animator.Play("Attack" + (currentTypeAtk + 1));
            currentTypeAtk++;
            if (currentTypeAtk >= maxTypeAtk)
            {
                currentTypeAtk = 0;
                if (aiController != null && aiController.enabled)
                {
                    aiController.ChangeToIdleAfterCombo();
                }
            }
        }
    }
    public void Jump()
    {
        if (IsStun() == true)
        {
            return;
        }
        if (IsCharging() == true)
        {
            UnCharge();
        }
        // Jumping is only allowed from IDLE or MOVING, and isJumping alone does not block it, so
        // the counter limits air jumps: with maxNumJump 2 the third press raises currentNumJump to
        // 3 and does nothing until landing resets it.
        if (currentState == type_state.IDLE || currentState == type_state.MOVING)
        {
            currentNumJump++;
            StopAllCoroutines();
            unGetDamageWhileLying = false;

            if (currentNumJump <= maxNumJump)
            {
                isJumping = true;
                // The Static-then-Dynamic switch clears the current velocity so each jump gets the
                // same upward force; the invisible layer lasts until landing.
                ChangeToStaticBody();
                ChangeToDynamicBody();
                rig2d.AddForce(new Vector2(0, jumpForce));
                animator.Play("Jump");
                LayerCollisionController.ChangeLayer(gameObject, LayerCollisionController.invisibleLayerName);
            }
        }
    }


    public void Charge()
    {
        if (IsStun() == true)
        {
            return;
        }
        if (isJumping == true)
        {
            return;
        }
        // Charging starts only on the ground from IDLE or MOVING; while charging, SkillStatus
        // counts skill cooldowns down faster.
        if (currentState == type_state.IDLE || currentState == type_state.MOVING)
        {
            ChangeToCharge();
        }
    }

    public void UnCharge()
    {
        if (IsStun() == true)
        {
            return;
        }
        if (isJumping == true)
        {
            return;
        }
        // Ignored while stunned, airborne or dead, in which cases the state stays CHARGE.
        if (currentState == type_state.CHARGE)
        {
            if (health <= 0)
            {
                return;
            }
            unGetDamageWhileLying = false;
            currentState = type_state.IDLE;
            animator.Play("Idle");
        }
    }


    public void Teleport()
    {
        // Only works mid-jump: the character moves to teleportPoint with its x clamped to the
        // GameController range, e.g. teleportPoint.x 12 with maxPointX 10 ends at x 10. The body
        // is set Static before the move.
        if (isJumping == true)
        {
            rig2d.bodyType = RigidbodyType2D.Static;
            transform.position = teleportPoint.position;
            float checkX = 0;
            if (teleportPoint.position.x > GameController.Instance.maxPointX)
            {
                checkX = GameController.Instance.maxPointX;
            }
            else if (teleportPoint.position.x < GameController.Instance.minPointX)
            {
                checkX = GameController.Instance.minPointX;
            }
            else
            {
                checkX = teleportPoint.position.x;
            }
            transform.position = new Vector2(checkX, transform.position.y);
            animator.Play("Teleport");

        }
    }
    /// <summary>
    /// Facing is stored as Y rotation 0 for "right" and 180 for any other string; ignored while
    /// stunned or using a skill.
    /// </summary>
    public void ChangeDirection(string direction)
    {
        if (IsStun() == true)
        {
            return;
        }
        if (IsUsingSkill() == true)
        {
            return;
        }
        if (direction == "right")
        {
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else
        {
            transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }
    }

    /// <summary>
    /// Flips the facing through ChangeDirection, so the stun and skill checks still apply.
    /// </summary>
    public void SwitchDirection()
    {
        if (GetIntDirection() == 1)
        {
            ChangeDirection("left");
        }
        else
        {
            ChangeDirection("right");
        }
    }

    /// <summary>
    /// Same rotation as ChangeDirection but without the stun and skill checks.
    /// </summary>
    public void ForceChangeDirection(string direction)
    {
        if (direction == "right")
        {
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else
        {
            transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        }
    }

    public void ChangeToMoveRight()
    {
        if (IsStun() == true)
        {
            return;
        }
        // Charging is cancelled first, which returns to IDLE so the move can start; from any state
        // other than IDLE nothing happens. On the ground Move plays; in the air the jump animation
        // is kept.
        if (IsCharging() == true)
        {
            UnCharge();
        }
        if (currentState == type_state.IDLE)
        {
            moveSpeed = normalMoveSpeed;
            StopAllCoroutines();
            unGetDamageWhileLying = false;
            ChangeDirection("right");
            currentState = type_state.MOVING;
            if (isJumping == false)
            {
                animator.Play("Move");
            }
        }
    }
    public void ChangeToMoveLeft()
    {
        if (IsStun() == true)
        {
            return;
        }
        if (IsCharging() == true)
        {
            UnCharge();
        }
        if (currentState == type_state.IDLE)
        {
            moveSpeed = normalMoveSpeed;
            StopAllCoroutines();
            unGetDamageWhileLying = false;
            ChangeDirection("left");
            currentState = type_state.MOVING;
            if (isJumping == false)
            {
                animator.Play("Move");
            }
        }
    }
    /// <summary>
    /// Same as ChangeToMoveRight but with fastMoveSpeed and the FastMove animation;
    /// ProcessMoveRight calls it from CHARGE, and UnCharge returns to IDLE first.
    /// </summary>
    public void ChangeToFastMoveRight()
    {
        if (IsStun() == true)
        {
            return;
        }
        if (IsCharging() == true)
        {
            UnCharge();
        }
        if (currentState == type_state.IDLE)
        {
            moveSpeed = fastMoveSpeed;
            StopAllCoroutines();
            unGetDamageWhileLying = false;
            ChangeDirection("right");
            currentState = type_state.MOVING;
            if (isJumping == false)
            {
                animator.Play("FastMove");
            }
        }
    }

    public void ChangeToFastMoveLeft()
    {
        if (IsStun() == true)
        {
            return;
        }
        if (IsCharging() == true)
        {
            UnCharge();
        }
        if (currentState == type_state.IDLE)
        {
            moveSpeed = fastMoveSpeed;
            StopAllCoroutines();
            unGetDamageWhileLying = false;
            ChangeDirection("left");
            currentState = type_state.MOVING;
            if (isJumping == false)
            {
                animator.Play("FastMove");
            }
        }
    }

    /// <summary>
    /// Refused once dead, so the death animation is not replaced; in the air the jump animation
    /// keeps playing.
    /// </summary>
    public void ChangeToIdle()
    {
        if (health <= 0)
        {
            return;
        }
        StopAllCoroutines();
        unGetDamageWhileLying = false;
        currentState = type_state.IDLE;
        if (isJumping == false)
        {
            animator.Play("Idle");
        }
    }

    /// <summary>
    /// Refused once dead; cancels pending coroutines like the other state changes.
    /// </summary>
    public void ChangeToCharge()
    {
        if (health <= 0)
        {
            return;
        }
        StopAllCoroutines();
        unGetDamageWhileLying = false;
        currentState = type_state.CHARGE;
        animator.Play("Charge");
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Ground")
        {
            // Landing ends the jump and resets the jump count; a moving character keeps the Move
            // animation, a stunned one stays stunned, and others go idle.
            if (isJumping == true)
            {
                isJumping = false;
                currentNumJump = 0;
                if (currentState != type_state.STUN)
                {
                    if (currentState != type_state.MOVING)
                    {
                        ChangeToIdle();
                    }
                    else
                    {
                        animator.Play("Move");
                    }
                }
            }

            // Restores the normal layer on any ground contact, which also ends the invisible layer
            // set by knockdowns.
            ChangeToNormalLayer();
        }
    }

    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Ground")
        {
        }
    }

    public void CastAttack(int isStrongAtk)
    {
        // The ray starts at the collider centre and runs attackLength along the facing; each
        // PlayerController of a different type gets an effect, is turned to face the attacker and
        // takes currentAtkDamage. isStrongAtk 0 selects a light hit, any other value a strong one.
        hits = Physics2D.RaycastAll(box2D.bounds.center, GetIntDirection() == 1 ? Vector2.right : Vector2.left, attackLength);
        foreach (var hit in hits)
        {
            PlayerController p = hit.collider.gameObject.GetComponent<PlayerController>();
            if (p == null)
            {
                continue;
            }
            if (p.currentTypeObject != currentTypeObject)
            {
                SpecialEffectsHelper.Instance.GenRandomSkillEffect(hit.collider.gameObject);

                // Turning the target toward the attacker makes GetShock's knockback, which pushes
                // against the target's facing, send it away from the attacker.
                if (GetIntDirection() == 1)
                {
                    p.ChangeDirection("left");
                }
                else
                {
                    p.ChangeDirection("right");
                }
                if (isStrongAtk == 0)
                {
                    p.GetLightAttack(currentAtkDamage);
                }
                else
                {
                    p.GetStrongAttack(currentAtkDamage);
                }
                continue;
            }
        }
    }
    /// <summary>
    /// The older skill objects hit through SendMessage("GetDamage", damage), as a light attack.
    /// </summary>
    protected override void GetDamage(float damage)
    {
        GetLightAttack(damage);
    }

    public void UpdateHealthBar()
    {
        HealthWatcher.instance.UpdateHealthBar();
    }

    /// <summary>
    /// Started by GetLightAttack; a later StopAllCoroutines from another hit or action cancels it,
    /// so repeated light hits keep extending the stun.
    /// </summary>
    public IEnumerator ReturnIdleAfterStun()
    {
        yield return new WaitForSeconds(stunDelay);
        ChangeToIdle();
        if (aiController != null && aiController.enabled)
        {
            aiController.AwakeAfterShock();
        }
    }

    /// <summary>
    /// Recovery after a knockdown: clears the lying protection even when dead, but only a living
    /// character returns to idle, the normal layer and AI control.
    /// </summary>
    public IEnumerator ReturnIdleAfterShock()
    {
        yield return new WaitForSeconds(shockDelay);
        unGetDamageWhileLying = false;
        if (health > 0)
        {
            ChangeToIdle();
            ChangeToNormalLayer();
            if (aiController != null && aiController.enabled)
            {
                aiController.AwakeAfterShock();
            }
        }
    }

    public IEnumerator ReturnIdleAfterAttack()
    {
        // Setting IDLE at once lets a held attack key start the next combo step; after
        // delayTimeAtk, Idle plays unless a stun or skill has taken over.
        currentState = type_state.IDLE;
        yield return new WaitForSeconds(delayTimeAtk);
        if (currentState != type_state.STUN && currentState != type_state.SKILL)
        {
            ChangeToIdle();
        }
    }

    /// <summary>
    /// After delayTimeAfterSkill the character becomes shockable again, regains its normal layer if
    /// grounded and goes idle unless stunned.
    /// </summary>
    public IEnumerator ReturnIdleAfterUseSkill()
    {
        if (aiController != null && aiController.enabled)
        {
            aiController.ChangeToIdleAfterSKill();
        }
        yield return new WaitForSeconds(delayTimeAfterSkill);
        unShockable = false;
        if (isJumping == false)
        {
            ChangeToNormalLayer();
        }
        if (currentState != type_state.STUN)
        {
            ChangeToIdle();
        }
    }

    public void StartEnd()
    {
        animator.Play("Idle");
    }

    /// <summary>
    /// Returns 1 only when the Y rotation is exactly 0, as ChangeDirection sets for right; 180 or
    /// any other angle gives -1.
    /// </summary>
    public int GetIntDirection()
    {
        float y = transform.rotation.eulerAngles.y;

        if (y == 0)
        {
            return 1;
        }
        return -1;
    }

    public bool IsStun()
    {
        return currentState == type_state.STUN;
    }

    public bool IsMoving()
    {
        return currentState == type_state.MOVING;
    }

    public bool IsCharging()
    {
        return currentState == type_state.CHARGE;
    }

    public bool IsUsingSkill()
    {
        return currentState == type_state.SKILL;
    }

    /// <summary>
    /// Same ray as CastAttack with a caller-chosen length, returning every hit unfiltered.
    /// </summary>
    public RaycastHit2D[] CastView(float castLength)
    {
        return Physics2D.RaycastAll(box2D.bounds.center, GetIntDirection() == 1 ? Vector2.right : Vector2.left, castLength);
    }

    public void DrawRayView(float castLength)
    {
        Debug.DrawRay(box2D.bounds.center, (GetIntDirection() == 1 ? Vector2.right : Vector2.left) * castLength, Color.red);
    }

    public void GetLightAttack(float damage)
    {
        // Dead, lying or defending targets take nothing. Otherwise health drops, and outside SKILL
        // and when shockable the hit cancels pending coroutines, tells an enabled AI (outside
        // training mode) and stuns: a survivor flinches and recovers after stunDelay, while a
        // killed target is knocked down by GetShock with no recovery.
        if (health <= 0)
        {
            return;
        }
        if (unGetDamageWhileLying == true)
        {
            return;
        }
        if (isDefend == true)
        {
            return;
        }
        health -= damage;
        UpdateHealthBar();
        if (currentState != type_state.SKILL && unShockable == false)
        {
            StopAllCoroutines();

            if (PlayerSpawner.instance.isTrainingMode == false)
            {
                if (aiController != null && aiController.enabled)
                {
                    aiController.GetDamage();
                }
            }
            currentState = type_state.STUN;
            if (health > 0)
            {
                rig2d.bodyType = RigidbodyType2D.Static;
                rig2d.bodyType = RigidbodyType2D.Dynamic;
                animator.Play("Damaged");
                StartCoroutine(ReturnIdleAfterStun());
            }
            else
            {
                GetShock();
            }
        }
        else
        {
            // During a skill or while unShockable only health is lost, unless the hit kills, in
            // which case the knockdown still happens.
            if (health <= 0)
            {
                StopAllCoroutines();
                GetShock();
                currentState = type_state.STUN;
            }
        }

    }

    public void GetStrongAttack(float damage)
    {
        // Unlike a light hit, a strong hit knocks down even during SKILL; only unShockable limits
        // it to health loss. E.g. with health 30, damage 10 leaves 20, knocks down and recovers
        // after shockDelay; damage 40 knocks down with no recovery coroutine.
        if (health <= 0)
        {
            return;
        }
        if (isDefend == true)
        {
            return;
        }
        if (unGetDamageWhileLying == true)
        {
            return;
        }
        health -= damage;
        UpdateHealthBar();
        if (health <= 0)
        {
            StopAllCoroutines();
            currentState = type_state.STUN;
            GetShock();
        }
        else
        {
            if (unShockable == false)
            {
                StopAllCoroutines();
                currentState = type_state.STUN;
                GetShock();

                if (PlayerSpawner.instance.isTrainingMode == false)
                {
                    if (aiController != null && aiController.enabled)
                    {
                        aiController.GetDamage();
                    }
                }

                StartCoroutine(ReturnIdleAfterShock());
            }
        }
    }

    /// <summary>
    /// Same as GetStrongAttack but with knockback forces from the caller instead of shockXForce and
    /// shockYFoce.
    /// </summary>
    public void GetStrongAttack(float damage, float xForce, float yForce)
    {
        if (health <= 0)
        {
            return;
        }
        if (isDefend == true)
        {
            return;
        }
        if (unGetDamageWhileLying == true)
        {
            return;
        }
        health -= damage;
        UpdateHealthBar();
        if (health <= 0)
        {
            StopAllCoroutines();
            currentState = type_state.STUN;
            GetShock(xForce, yForce);
        }
        else
        {
            if (unShockable == false)
            {
                StopAllCoroutines();
                currentState = type_state.STUN;
                GetShock(xForce, yForce);

                if (PlayerSpawner.instance.isTrainingMode == false)
                {
                    if (aiController != null && aiController.enabled)
                    {
                        aiController.GetDamage();
                    }
                }

                StartCoroutine(ReturnIdleAfterShock());
            }
        }
    }

    /// <summary>
    /// Knocks the character down: normal time scale, velocity cleared, invisible layer, Die
    /// animation and lying protection on. The push goes against the facing: facing right (1)
    /// applies (-shockXForce, shockYFoce). Used both for deaths and for survivable knockdowns.
    /// </summary>
    public void GetShock()
    {
        Time.timeScale = 1f;
        rig2d.bodyType = RigidbodyType2D.Static;
        rig2d.bodyType = RigidbodyType2D.Dynamic;
        ChangeToInvisibleLayer();
        animator.Play("Die");
        unGetDamageWhileLying = true;
        unShockable = false;
        if (GetIntDirection() == 1)
        {
            rig2d.AddForce(new Vector2(-shockXForce, shockYFoce));
        }
        else
        {
            rig2d.AddForce(new Vector2(shockXForce, shockYFoce));
        }
    }

    /// <summary>
    /// Same knockdown as GetShock with caller-given forces, mirrored by facing in the same way.
    /// </summary>
    public void GetShock(float xForce, float yForce)
    {
        Time.timeScale = 1f;
        rig2d.bodyType = RigidbodyType2D.Static;
        rig2d.bodyType = RigidbodyType2D.Dynamic;
        ChangeToInvisibleLayer();
        animator.Play("Die");
        unGetDamageWhileLying = true;
        unShockable = false;
        if (GetIntDirection() == 1)
        {
            rig2d.AddForce(new Vector2(-xForce, yForce));
        }
        else
        {
            rig2d.AddForce(new Vector2(xForce, yForce));
        }
    }

    public void GetSpecialHit(float damage, float xForce, float yForce)
    {
        // Ignored while unShockable. Health never drops below 1, e.g. 3 health and 10 damage
        // leaves 1. The force is applied in world axes as given, not mirrored by facing, and no
        // recovery coroutine starts, so STUN lasts until another call changes the state.
        if (unShockable == true)
        {
            return;
        }
        StopAllCoroutines();
        health -= damage;
        if (health <= 0)
        {
            health = 1;
        }
        unGetDamageWhileLying = false;
        currentState = type_state.STUN;
        animator.Play("Damaged");
        rig2d.AddForce(new Vector2(xForce, yForce));

        if (PlayerSpawner.instance.isTrainingMode == false)
        {
            if (aiController != null && aiController.enabled)
            {
                aiController.GetDamage();
            }
        }
        UpdateHealthBar();
    }

    public void GetStunForever(float damage)
    {
        // Like GetSpecialHit without the push; the stun is not timed here and holds until other
        // code leaves STUN.
        if (unShockable == true)
        {
            return;
        }
        StopAllCoroutines();
        health -= damage;
        if (health <= 0)
        {
            health = 1;
        }
        unGetDamageWhileLying = false;
        currentState = type_state.STUN;
        animator.Play("Damaged");

        if (PlayerSpawner.instance.isTrainingMode == false)
        {
            if (aiController != null && aiController.enabled)
            {
                aiController.GetDamage();
            }
        }
        UpdateHealthBar();
    }


    public void ChangeToInvisibleLayer()
    {
        LayerCollisionController.ChangeLayer(gameObject, LayerCollisionController.invisibleLayerName);
    }
    public void ChangeToNormalLayer()
    {
        // Only applied on the ground, so a jump keeps the invisible layer until landing; SKILL and
        // DIE objects keep their current layer.
        if (isJumping == false)
        {
            if (currentTypeObject == type_object.PLAYER)
            {
                LayerCollisionController.ChangeLayer(gameObject, LayerCollisionController.normalLayerNamePlayer);
            }
            else if (currentTypeObject == type_object.ENEMY)
            {
                LayerCollisionController.ChangeLayer(gameObject, LayerCollisionController.normalLayerNameEnemy);
            }
        }
    }

    public bool HasTouchEdgeScreen()
    {
        // Reads aiController's bounds, so it needs an AI component; true at or beyond minX or
        // maxX.
        return transform.position.x <= aiController.minX || transform.position.x >= aiController.maxX;
    }

    public void ChangeToBatTu()
    {
        // Full guard: isDefend blocks light and strong damage and unShockable blocks stuns and
        // special hits; ChangeToNonBatTu clears both.
        isDefend = true;
        unShockable = true;
    }

    public void ChangeToNonBatTu()
    {
        isDefend = false;
        unShockable = false;
    }

    public void ChangeToNonShock()
    {
        // Only prevents stuns and special hits; GetShock and ReturnIdleAfterUseSkill clear it
        // again.
        unShockable = true;
    }

    public void ChangeToStaticBody()
    {
        rig2d.bodyType = RigidbodyType2D.Static;
    }
    public void ChangeToDynamicBody()
    {
        rig2d.bodyType = RigidbodyType2D.Dynamic;
    }

    public void RemoveComponentWhenDie()
    {
        // Moves to the invisible layer and destroys the object two seconds later.
        ChangeToInvisibleLayer();
        Destroy(gameObject, 2f);
    }
}
