/*
 * Runs a computer-controlled fighter as a state machine: each frame Update reads current_behaviour
 * and issues move, attack, skill, jump or charge commands to the PlayerController on the same
 * object. Timing lives in coroutines (ChangeBehaviour, ChangeBehaviourAfterRunaway and the two
 * switch-direction threads), which wait and then pick the next behaviour at random. Update and
 * these coroutines share flags such as firstTimeIdle, isUsingSkill, hasTouchEdgeScreen and isSafe,
 * so each flag both starts a coroutine and keeps Update from starting it again. Tuning numbers
 * come from an XML resource read in Start, and other code steers the AI through ChangeToIdle,
 * ChangeToIdleAfterSKill, AwakeAfterShock and GetDamage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AI : MonoBehaviour
{

    /// <summary>
    /// Update has a case for every value except DAMAGED, so while DAMAGED it only refreshes enemy
    /// and faceRight until ChangeToIdle, ChangeToIdleAfterCombo, ChangeToIdleAfterSKill or
    /// AwakeAfterShock sets another value.
    /// </summary>
    public enum type_behaviour
    {
        SIMPLE_ATTACK,
        SKILL_ATTACK,
        IDLE,
        RUN_AWAY,
        DAMAGED,
    }
    public type_behaviour current_behaviour;
    public PlayerController characterController;
    [HideInInspector]
    protected BoxCollider2D box2D;
    protected RaycastHit2D[] hits;
    /// <summary>
    /// Ray length used by CastView; ChangeToAttack sets it to attackViewLength and
    /// ChangeToSkillAttack sets it to the chosen skill's entry in skillViewsLength.
    /// </summary>
    public float viewLength;
    public float attackViewLength;
    public float IDLE_COOLDOWN;
    public float delaySwitchDirectionAttack;
    public float delayChangeBehaviourAfterRunaway;
    public float delaySwitchDirectionSkill;
    SkillStatus[] skills;
    /// <summary>
    /// Indexed by skill index minus one, in step with skills and skillWaitPlayerIdle.
    /// </summary>
    public float[] skillViewsLength;
    /// <summary>
    /// One-based: 1 to 3 from GetRandomSkillIndex, or the zero-based SmartChooseSkill result plus
    /// one.
    /// </summary>
    public int indexUsingSkill;
    public bool faceRight;
    /// <summary>
    /// Counts turns made by both switch-direction threads; only SwitchDirectionAttackThread resets
    /// it to 0, and only on reaching maxTimeChangeDirection.
    /// </summary>
    public int currentTimeChangeDirection;
    public int maxTimeChangeDirection;
    /// <summary>
    /// Starts with the XML value and is re-rolled between minDangerDistance and maxDangerDistance
    /// by each ResetRunawayState.
    /// </summary>
    public float dangerDistance;
    /// <summary>
    /// True on entering IDLE; the first IDLE frame starts ChangeBehaviour, which clears it at once,
    /// so only one switch is scheduled per entry.
    /// </summary>
    public bool firstTimeIdle;
    public bool hasJumpInIdleState;
    public float currentTimeInRunaway;
    public float periodTimeInRunaway;
    /// <summary>
    /// isSafe and hasTouchEdgeScreen are the two ways a flight ends; either one makes
    /// HasFinishRunawayState true.
    /// </summary>
    public bool isSafe;
    public bool hasTouchEdgeScreen;
    /// <summary>
    /// Jumps happen when Random.value is above this value, so 0.3 gives about a 70% chance of
    /// jumping.
    /// </summary>
    public float percentJump;
    public bool hasSwitchDirectionAttack;
    public bool isUsingSkill;
    public float minX;
    public float maxX;
    public float jumpBackDistance;
    public float percentUseSKillIfAvailable;
    public float minDangerDistance;
    public float maxDangerDistance;
    /// <summary>
    /// Allows one dodge jump per attack phase; ChangeToAttack clears it, and so does the attack
    /// thread whenever it returns to SIMPLE_ATTACK.
    /// </summary>
    bool hasDogleSkill;
    /// <summary>
    /// Per skill (index minus one): true makes SKILL_ATTACK hold the skill while the enemy is
    /// moving, jumping or lying.
    /// </summary>
    public bool[] skillWaitPlayerIdle;
    public PlayerController enemy;
    public FindTarget findTargetScript;



    /// <summary>
    /// skills refers to the controller's own skillStatus array. viewLength and periodTimeInRunaway
    /// are not read from the XML and keep their Inspector values until a behaviour change sets
    /// viewLength.
    /// </summary>
    private void Start()
    {
        box2D = GetComponent<BoxCollider2D>();
        characterController = GetComponent<PlayerController>();
        findTargetScript = GetComponent<FindTarget>();
        skills = characterController.skillStatus;

        faceRight = characterController.GetIntDirection() == 1;

        AIInfo aiInfo = AiInfoContainer.Load("monstercollection").aiInfo;
        attackViewLength = aiInfo.atkViewLength;
        IDLE_COOLDOWN = aiInfo.idleCooldown;
        delaySwitchDirectionSkill = aiInfo.delaySwitchDirectionSkill;
        delaySwitchDirectionAttack = aiInfo.delaySwitchDirectionAttack;
        delayChangeBehaviourAfterRunaway = aiInfo.delayChangeBehaviourAfterRunaway;
        maxTimeChangeDirection = aiInfo.maxTimeChangeDirection;
        dangerDistance = aiInfo.dangerDistance;
        percentJump = aiInfo.percentJump;
        minX = aiInfo.minX;
        maxX = aiInfo.maxX;
        jumpBackDistance = aiInfo.jumpbackDistance;
        percentUseSKillIfAvailable = aiInfo.percentUseSKillIfAvailable;
        minDangerDistance = aiInfo.minDangerDistance;
        maxDangerDistance = aiInfo.maxDangerDistance;
    }

    private void Update()
    {
        // The target is looked up only while none is held, so a chosen enemy is kept across
        // frames.
        if (enemy == null)
        {
            enemy = findTargetScript.UpdateTargetEnemy();
        }
        // Refreshed every frame because IsPlayerBehind and the forward moves below depend on it.
        faceRight = characterController.GetIntDirection() == 1;
        switch (current_behaviour)
        {
            case type_behaviour.SIMPLE_ATTACK:
                // attack
                hits = CastView();
                // At least two hits are needed before the list is searched. IsHitPlayer skips
                // colliders without a PlayerController and those on this character's side, so the
                // ray's own origin collider never counts as a target.
                if (hits.Length > 1 && IsHitPlayer(hits))
                {
                    characterController.Attack();
                }
                else
                {
                    if (enemy != null)
                    {
                        if (IsPlayerBehind())
                        {
                            //Xoay người
                            if (!hasSwitchDirectionAttack)
                            {
                                // The flag stops a new thread from starting on every frame; the
                                // thread switches to IDLE at once and clears the flag when it
                                // ends.
                                hasSwitchDirectionAttack = true;
                                StartCoroutine(SwitchDirectionAttackThread());
                            }
                        }
                        else
                        {
                            //Nếu không có nguy cơ bị đánh>> tiếp tục tiến tới
                            if (faceRight)
                            {
                                characterController.ChangeToMoveRight();
                            }
                            else
                            {
                                characterController.ChangeToMoveLeft();
                            }
                            // Dodge roll: while the enemy is casting a skill, jump with chance 1 -
                            // percentJump, at most once per attack phase.
                            if (enemy.IsUsingSkill() && UnityEngine.Random.value > percentJump && !hasDogleSkill)
                            {
                                hasDogleSkill = true;
                                characterController.Jump();
                            }
                        }
                    }
                    else
                    {
                        characterController.Charge();
                    }
                }
                break;
            case type_behaviour.IDLE:
                // idle
                if (firstTimeIdle)
                {
                    // ChangeBehaviour clears firstTimeIdle on its first step, so this block runs
                    // once per entry into IDLE; half the time it also starts charging.
                    StartCoroutine(ChangeBehaviour(IDLE_COOLDOWN));
                    if (UnityEngine.Random.value > 0.5f)
                    {
                        characterController.Charge();
                    }
                }
                else
                {
                    if (enemy != null)
                    {
                        // Backs off once per IDLE entry when the enemy comes within
                        // jumpBackDistance, maybe jumping, then moving to the side away from it.
                        if (CaculateDistanceFromPlayer() < jumpBackDistance && !hasJumpInIdleState)
                        {
                            hasJumpInIdleState = true;
                            if (UnityEngine.Random.value > percentJump)
                            {
                                characterController.Jump();
                            }
                            if (IsEnemyToRight())
                            {
                                characterController.ChangeToMoveLeft();
                            }
                            else
                            {
                                characterController.ChangeToMoveRight();
                            }
                        }
                    }
                    else
                    {
                        characterController.Charge();
                    }
                }

                break;
            case type_behaviour.SKILL_ATTACK:
                // While a skill is being cast, SKILL_ATTACK does nothing; ChangeToIdleAfterSKill,
                // AwakeAfterShock, ChangeToSkillAttack and SwitchDirectionSkillThread clear the
                // flag.
                if (isUsingSkill)
                {
                    // do nothing
                }
                else
                {
                    hits = CastView();
                    // An ally or any other collider on the ray, with no opponent, is walked past
                    // like an empty ray, as in SIMPLE_ATTACK.
                    if (hits.Length > 1 && IsHitPlayer(hits))
                    {
                        // indexUsingSkill is one-based, hence the minus one. Skills that wait for
                        // an idle target charge instead while the enemy moves, jumps or lies down,
                        // and fire once it stands still.
                        if (!skillWaitPlayerIdle[indexUsingSkill - 1])
                        {
                            characterController.UseSkill(indexUsingSkill);
                        }
                        else if (enemy.IsMoving() || enemy.isJumping || enemy.unGetDamageWhileLying)
                        {
                            characterController.Charge();
                        }
                        else
                        {
                            characterController.UseSkill(indexUsingSkill);
                        }
                    }
                    else
                    {
                        if (!isUsingSkill)
                        {
                            if (enemy != null)
                            {
                                //Xoay người
                                if (IsPlayerBehind())
                                {
                                    // No guard flag is needed here: the thread sets IDLE before
                                    // its first wait, so this branch is not reached again until
                                    // the thread ends.
                                    StartCoroutine(SwitchDirectionSkillThread());
                                }
                                else
                                {
                                    if (faceRight)
                                    {
                                        characterController.ChangeToMoveRight();
                                    }
                                    else
                                    {
                                        characterController.ChangeToMoveLeft();
                                    }
                                }
                            }
                            else
                            {
                                characterController.Charge();
                            }
                        }
                    }
                }

                break;
            case type_behaviour.RUN_AWAY:
                // run away
                if (hasTouchEdgeScreen)
                {
                    // Once the edge is reached the rest of Update is skipped each frame, leaving
                    // ChangeBehaviourAfterRunaway to pick what comes next.
                    return;
                }
                // The isSafe check keeps an edge touch after a safe finish from starting a second
                // coroutine.
                if (!isSafe && HasTouchEdgeScreen())
                {
                    hasTouchEdgeScreen = true;
                    if (UnityEngine.Random.value > percentJump)
                    {
                        characterController.Jump();
                    }


                    StartCoroutine(ChangeBehaviourAfterRunaway());
                }
                // Periodic hop: with periodTimeInRunaway at 1.5, every 1.5 s the timer resets and
                // a jump is rolled, never while charging.
                currentTimeInRunaway += Time.deltaTime;
                if (currentTimeInRunaway >= periodTimeInRunaway)
                {
                    currentTimeInRunaway = 0;
                    if (UnityEngine.Random.value > percentJump && !characterController.IsCharging())
                    {
                        characterController.Jump();
                    }
                }
                if (enemy != null)
                {
                    // Inside dangerDistance the character keeps fleeing to the side away from the
                    // enemy; outside it, the flight ends as safe.
                    float distance = Vector2.Distance(transform.position, enemy.transform.position);
                    if (distance < dangerDistance)
                    {
                        if (IsEnemyToRight())
                        {
                            characterController.ChangeToMoveLeft();
                        }
                        else
                        {
                            characterController.ChangeToMoveRight();
                        }
                    }
                    else
                    {
                        // A finished flight, safe or at the edge, starts no second coroutine.
                        if (!HasFinishRunawayState())
                        {
                            isSafe = true;
                            StartCoroutine(ChangeBehaviourAfterRunaway());
                        }
                    }
                }
                else
                {
                    characterController.Charge();
                }
                break;
        }
    }

    public bool HasFinishRunawayState()
    {
        if (hasTouchEdgeScreen || isSafe)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Called on each entry into RUN_AWAY. With 3 and 6 as the bounds, the float Range can give any
    /// value from 3 to 6.
    /// </summary>
    public void ResetRunawayState()
    {
        hasTouchEdgeScreen = false;
        isSafe = false;
        dangerDistance = UnityEngine.Random.Range(minDangerDistance, maxDangerDistance);
    }

    public RaycastHit2D[] CastView()
    {


        // Cast from the box centre toward the facing found by this class's GetIntDirection, up to
        // viewLength.
        return Physics2D.RaycastAll(box2D.bounds.center, GetIntDirection() == 1 ? Vector2.right : Vector2.left, viewLength);

    }

    /// <summary>
    /// Only a y rotation of exactly 0 counts as facing right; any other angle, such as 180, gives
    /// -1.
    /// </summary>
    public int GetIntDirection()
    {
        float ang = transform.rotation.eulerAngles.y;
        if (ang == 0)
        {
            return 1;
        }
        return -1;
    }


    /*
     * Các hàm dưới sẽ gửi lệnh cho Character controller
     */
    public void ChangeToIdle()
    {
        // Each of the three idle entries sets IDLE and re-arms firstTimeIdle and
        // hasJumpInIdleState, so the next IDLE frame schedules a fresh ChangeBehaviour and allows
        // one back-off jump; they differ only in the controller call.
        current_behaviour = type_behaviour.IDLE;

        characterController.ChangeToIdle();
        hasJumpInIdleState = false;
        firstTimeIdle = true;
    }

    public void ChangeToIdleAfterCombo()
    {
        current_behaviour = type_behaviour.IDLE;
        characterController.Charge();
        firstTimeIdle = true;
        hasJumpInIdleState = false;
    }

    public void ChangeToIdleAfterSKill()
    {
        current_behaviour = type_behaviour.IDLE;
        // Clearing isUsingSkill lets a later SKILL_ATTACK act again.
        isUsingSkill = false;
        firstTimeIdle = true;
        hasJumpInIdleState = false;
    }

    /// <summary>
    /// With a usable skill the wait is halved; for example, IDLE_COOLDOWN 2 gives 1 s. After the
    /// wait, a skill attack is chosen with chance percentUseSKillIfAvailable; otherwise Range(1, 4)
    /// yields 1, 2 or 3 for attack, skill-or-attack, or run away. GetDamage's StopAllCoroutines
    /// cancels a pending switch.
    /// </summary>
    public IEnumerator ChangeBehaviour(float delayTime)
    {
        firstTimeIdle = false;
        if (CanUseSkill())
        {
            delayTime /= 2;
        }
        characterController.Charge();
        yield return new WaitForSeconds(delayTime);
        if (CanUseSkill() && UnityEngine.Random.value < percentUseSKillIfAvailable)
        {
            ChangeToSkillAttack();
        }
        else
        {
            int index_behaviour = UnityEngine.Random.Range(1, 4);
            switch (index_behaviour)
            {
                case 1:
                    ChangeToAttack();
                    break;
                case 2:
                    if (CanUseSkill())
                    {
                        ChangeToSkillAttack();
                    }
                    else
                    {
                        ChangeToAttack();
                    }
                    break;
                case 3:
                    current_behaviour = type_behaviour.RUN_AWAY;
                    // Clearing the end flags and the hop timer makes each flight start fresh.
                    ResetRunawayState();
                    currentTimeInRunaway = 0;
                    break;
            }
        }

    }

    /// <summary>
    /// Delay rules: safe with no usable skill doubles it, an edge finish halves it, and anything
    /// else keeps it. With 2 s these give 4, 1 and 2. Range(1, 3) then yields only 1 or 2, so a
    /// flight is never followed directly by another.
    /// </summary>
    public IEnumerator ChangeBehaviourAfterRunaway()
    {
        firstTimeIdle = false;
        characterController.Charge();
        float delayTime;
        if (isSafe && !CanUseSkill())
        {
            delayTime = delayChangeBehaviourAfterRunaway * 2;
        }
        else
        {
            if (hasTouchEdgeScreen)
            {
                delayTime = delayChangeBehaviourAfterRunaway / 2;
            }
            else
            {
                delayTime = delayChangeBehaviourAfterRunaway;
            }
        }
        yield return new WaitForSeconds(delayTime);
        int index_behaviour = UnityEngine.Random.Range(1, 3);
        switch (index_behaviour)
        {
            case 1:
                ChangeToAttack();
                break;
            case 2:
                if (CanUseSkill())
                {
                    ChangeToSkillAttack();
                }
                else
                {
                    ChangeToAttack();
                }
                break;

        }

    }

    public void AwakeAfterShock()
    {
        // Only in team battles does waking up look for a target when none is held. Otherwise it
        // takes a usable skill 80% of the time, or else attacks or runs away with equal odds.
        if (PlayerSpawner.instance.isTeamBattle && enemy == null)
        {
            enemy = findTargetScript.UpdateTargetEnemy();
        }
        isUsingSkill = false;
        if (CanUseSkill() && UnityEngine.Random.value < 0.8f)
        {

            ChangeToSkillAttack();
        }
        else
        {
            int index_behaviour = UnityEngine.Random.Range(1, 3);
            switch (index_behaviour)
            {
                case 1:
                    ChangeToAttack();
                    break;
                case 2:
                    current_behaviour = type_behaviour.RUN_AWAY;
                    ResetRunawayState();
                    currentTimeInRunaway = 0;
                    break;

            }
        }
    }
    /// <summary>
    /// Reports false without an enemy even if skills are ready; otherwise true as soon as any entry
    /// in skills can be used.
    /// </summary>
    public bool CanUseSkill()
    {
        if (enemy == null)
        {
            return false;
        }
        foreach (SkillStatus skill in skills)
        {
            if (skill.canUseSkill)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Range(1, 4) draws 1 to 3 and reads skills[0] to skills[2]. The loop returns only when a draw
    /// lands on a usable skill, and every shown caller of ChangeToSkillAttack checks CanUseSkill
    /// first.
    /// </summary>
    public int GetRandomSkillIndex()
    {
        while (true)
        {
            int index = UnityEngine.Random.Range(1, 4);
            if (skills[index - 1].canUseSkill)
            {
                return index;
            }
        }
    }
    /// <summary>
    /// Prefers the longest-range skill when the enemy is beyond every skill's reach;
    /// SmartChooseSkill is zero-based, hence the plus one. viewLength takes the chosen skill's
    /// range so CastView looks that far.
    /// </summary>
    public void ChangeToSkillAttack()
    {
        int index;
        if (SmartChooseSkill() != -1)
        {
            index = SmartChooseSkill() + 1;
        }
        else
        {
            index = GetRandomSkillIndex();
        }

        current_behaviour = type_behaviour.SKILL_ATTACK;
        viewLength = skillViewsLength[index - 1];
        indexUsingSkill = index;

        isUsingSkill = false;
    }

    /// <summary>
    /// Resets the per-phase guards so the new attack phase can turn and dodge again.
    /// </summary>
    public void ChangeToAttack()
    {
        viewLength = attackViewLength;
        current_behaviour = type_behaviour.SIMPLE_ATTACK;
        hasSwitchDirectionAttack = false;
        hasDogleSkill = false;
    }

    /// <summary>
    /// Stops in IDLE, counts the turn and waits, then either switches to a skill or turns around in
    /// SIMPLE_ATTACK. With maxTimeChangeDirection 5, the third turn goes to a skill if one is
    /// usable; the fifth resets the counter and takes a skill if possible, or else turns.
    /// </summary>
    public IEnumerator SwitchDirectionAttackThread()
    {
        current_behaviour = type_behaviour.IDLE;
        characterController.ChangeToIdle();
        currentTimeChangeDirection++;
        yield return new WaitForSeconds(delaySwitchDirectionAttack);
        if (currentTimeChangeDirection < maxTimeChangeDirection)
        {
            if (CanUseSkill() && currentTimeChangeDirection == maxTimeChangeDirection - 2)
            {
                ChangeToSkillAttack();
            }
            else
            {
                if (CanUseSkill() && UnityEngine.Random.value < percentUseSKillIfAvailable)
                {
                    ChangeToSkillAttack();
                }
                else
                {
                    current_behaviour = type_behaviour.SIMPLE_ATTACK;
                    hasDogleSkill = false;
                    characterController.SwitchDirection();
                }
            }
        }
        else
        {
            currentTimeChangeDirection = 0;
            if (CanUseSkill())
            {
                ChangeToSkillAttack();
            }
            else
            {
                current_behaviour = type_behaviour.SIMPLE_ATTACK;
                hasDogleSkill = false;
                characterController.SwitchDirection();
            }
        }
        // ChangeToAttack also clears this flag, which covers a thread stopped by GetDamage before
        // reaching this line.
        hasSwitchDirectionAttack = false;
    }

    /// <summary>
    /// Charges instead of idling while turning, then returns to SKILL_ATTACK facing the other way
    /// with isUsingSkill cleared.
    /// </summary>
    public IEnumerator SwitchDirectionSkillThread()
    {
        current_behaviour = type_behaviour.IDLE;
        characterController.Charge();
        currentTimeChangeDirection++;
        yield return new WaitForSeconds(delaySwitchDirectionSkill);
        current_behaviour = type_behaviour.SKILL_ATTACK;
        isUsingSkill = false;
        characterController.SwitchDirection();
    }

    public bool IsEnemyToRight()
    {
        // Equal x counts as to the right, so the back-off and flight move left.
        if (enemy.transform.position.x >= transform.position.x)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// StopAllCoroutines cancels every pending behaviour switch and turn started by this component
    /// before the state becomes DAMAGED.
    /// </summary>
    public void GetDamage()
    {
        StopAllCoroutines();
        current_behaviour = type_behaviour.DAMAGED;

    }

    public bool HasTouchEdgeScreen()
    {
        // Both bounds are inclusive and come from the XML.
        if (transform.position.x <= minX || transform.position.x >= maxX)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Needs a non-null enemy; every shown caller checks for one first.
    /// </summary>
    public float CaculateDistanceFromPlayer()
    {
        return Vector2.Distance(transform.position, enemy.transform.position);

    }

    /// <summary>
    /// Uses faceRight as refreshed this frame; an enemy at the same x is never behind.
    /// </summary>
    public bool IsPlayerBehind()
    {
        if (faceRight && enemy.transform.position.x < transform.position.x || (!faceRight) && enemy.transform.position.x > transform.position.x)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns on the first collider whose PlayerController is on another side than this character.
    /// </summary>
    public bool IsHitPlayer(RaycastHit2D[] hits)
    {
        foreach (RaycastHit2D hit in hits)
        {
            PlayerController target = hit.collider.gameObject.GetComponent<PlayerController>();
            if (target == null)
            {
                continue;
            }
            if (target.currentTypeObject != characterController.currentTypeObject)
            {
                return true;
            }
        }


        return false;
    }

    /// <summary>
    /// Returns the zero-based index of the longest-range skill only when the enemy is at or beyond
    /// that range and the skill is usable; otherwise -1. Ranges 2, 5, 4 at distance 6 give 1 if
    /// skill 1 is usable.
    /// </summary>
    public int SmartChooseSkill()
    {
        if (enemy == null)
        {
            return -1;
        }
        float distance = CaculateDistanceFromPlayer();
        if (distance >= GetMaxSkillViewLength())
        {
            if (characterController.skillStatus[GetIndexOfFartestSkill()].canUseSkill)
            {
                return GetIndexOfFartestSkill();
            }
        }
        return -1;

    }
    /*
     * Các hàm phụ trợ
     */
    private float GetMaxSkillViewLength()
    {
        // Needs at least one entry in skillViewsLength.
        float max = skillViewsLength[0];
        for (int i = 1; i < skillViewsLength.Length; i++)
        {
            max = max > skillViewsLength[i] ? max : skillViewsLength[i];
        }
        return max;

    }

    int GetIndexOfFartestSkill()
    {
        int maxIndex = 0;
        float max = skillViewsLength[maxIndex];
        for (int i = 1; i < skillViewsLength.Length; i++)
        {
            // Strict comparison keeps the lower index on ties.
            if (max < skillViewsLength[i])
            {
                max = skillViewsLength[i];
                maxIndex = i;
            }
        }
        return maxIndex;

    }
}
