/*
 * Drives the enemy's AI through real frames and checks the choices it makes. The constructor
 * starts a match for every test. Each test places fighters with Place, sets AI fields or skill
 * cooldowns directly, and advances time with Engine.RunFrames or Wait. It then asserts on the AI
 * behaviour enum, the fighter state and positions. The aliases shorten AI.type_behaviour and
 * PlayerController.type_state.
 */
using UnityEngine;
using Xunit;
using Behaviour = AI.type_behaviour;
using State = PlayerController.type_state;

public class AiTests : MatchTest
{
    public AiTests()
    {
        StartMatch();
    }

    /// <summary>
    /// The AI is read through Enemy on each use, so after Restart and a new StartMatch it refers to
    /// the new match's enemy.
    /// </summary>
    static AI Ai { get { return Enemy.aiController; } }

    [Fact]
    public void TheComputerOpponentApproachesAndAttacks()
    {
        // The gap is signed, so this assumes the enemy starts to the right of the player; the
        // final check compares it with an absolute gap.
        float distance = Enemy.transform.position.x - Player.transform.position.x;
        bool attacked = false;
        // The loop runs up to 600 frames, stops as soon as the player is hurt, and records whether
        // the enemy entered ATTACKING or SKILL in any frame.
        for (int i = 0; i < 600 && Player.health == 100; i++)
        {
            Engine.RunFrames(1);
            attacked |= Enemy.currentState == State.ATTACKING || Enemy.currentState == State.SKILL;
        }
        Assert.True(attacked);
        Assert.True(Player.health < 100);
        Assert.True(Mathf.Abs(Enemy.transform.position.x - Player.transform.position.x) < distance);
    }

    [Fact]
    public void ItTurnsWhenTheTargetIsBehind()
    {
        // The player is placed 3 units behind the enemy, which faces right, so after the switch
        // delay plus a margin the enemy must face -1.
        Place(Enemy, 0, "right");
        Place(Player, -3, "right");
        Ai.ChangeToAttack();
        Wait(Ai.delaySwitchDirectionAttack + 0.1f);
        Assert.Equal(-1, Enemy.GetIntDirection());
        Assert.Equal(Behaviour.SIMPLE_ATTACK, Ai.current_behaviour);
    }

    [Fact]
    public void BeyondEverySkillsReachItPicksTheFarthestAndUsesItOnceInRange()
    {
        // With the enemy at 4 and the player at -3 the gap is 7, so the AI starts out of reach and
        // must first walk, which shows as MOVING one frame later.
        Place(Enemy, 4, "left");
        Place(Player, -3, "right");
        foreach (SkillStatus skill in Enemy.skillStatus)
        {
            skill.cooldown = 0;
            skill.canUseSkill = true;
        }
        Ai.ChangeToSkillAttack();
        // The test pairs indexUsingSkill 3 with the Skill3 animation and skillViewsLength[2], so
        // that index counts from 1 while the array counts from 0.
        Assert.Equal(3, Ai.indexUsingSkill);
        Engine.RunFrames(1);
        Assert.Equal(State.MOVING, Enemy.currentState);
        for (int i = 0; i < 120 && Enemy.currentState != State.SKILL; i++)
        {
            Engine.RunFrames(1);
        }
        Assert.Equal("Skill3", Enemy.animator.currentState);
        // Reach is measured to the player's near edge: the gap may be as large as the skill length
        // plus half the player's box width.
        Assert.True(Enemy.transform.position.x - Player.transform.position.x <= Ai.skillViewsLength[2] + Player.box2D.bounds.extents.x);
    }

    [Fact]
    public void ItRunsAwayFromATargetWithinTheDangerDistance()
    {
        // The player stands 1 unit from the enemy. Within half a second the enemy must turn to
        // face +1 and pass x = 1, which means moving away from the player.
        Place(Enemy, 0, "left");
        Place(Player, -1, "right");
        Ai.current_behaviour = Behaviour.RUN_AWAY;
        Ai.ResetRunawayState();
        Wait(0.5f);
        Assert.Equal(1, Enemy.GetIntDirection());
        Assert.True(Enemy.transform.position.x > 1);
    }

    [Fact]
    public void AFlightEndingAtTheEdgeOutOfDangerChangesTheBehaviourOnce()
    {
        // Starting at maxX the enemy has nowhere further to flee. Cooldowns of 100 keep skills out
        // of the run, and StopAllCoroutines clears the AI routines still pending from the match
        // start.
        Place(Enemy, Ai.maxX, "left");
        Place(Player, 0, "right");
        Ai.percentJump = 1;
        foreach (SkillStatus skill in Enemy.skillStatus)
        {
            skill.cooldown = 100;
        }
        Ai.StopAllCoroutines();
        Ai.current_behaviour = Behaviour.RUN_AWAY;
        Ai.ResetRunawayState();
        // Half the delay plus 0.1 s is enough here, so a flight ending at the edge changes
        // behaviour before the full delay.
        Wait(Ai.delayChangeBehaviourAfterRunaway / 2 + 0.1f);
        Assert.Equal(Behaviour.SIMPLE_ATTACK, Ai.current_behaviour);

        // A new flight, already out of danger, waits out its own delay.
        Place(Enemy, 6, "left");
        Ai.current_behaviour = Behaviour.RUN_AWAY;
        Ai.ResetRunawayState();
        // By now 2.25 delays plus 0.1 s have passed since the first flight. Anything that flight
        // left pending would have fired, yet the behaviour must still be RUN_AWAY.
        Wait(Ai.delayChangeBehaviourAfterRunaway * 1.75f);
        Assert.Equal(Behaviour.RUN_AWAY, Ai.current_behaviour);
    }

    [Fact]
    public void ItJumpsOnceToDodgeASkill()
    {
        // Setting percentJump to 0 leaves the player's SKILL state as the only cue this test gives
        // for the jump.
        Ai.percentJump = 0;
        Ai.ChangeToAttack();
        Player.currentState = State.SKILL;
        Engine.RunFrames(1);
        Assert.True(Enemy.isJumping);
        // Ten more frames with the player still in SKILL must not add a second jump.
        Engine.RunFrames(10);
        Assert.Equal(1, Enemy.currentNumJump);
    }

    [Fact]
    public void ItRecoversAfterAHit()
    {
        Enemy.GetLightAttack(5);
        Assert.Equal(Behaviour.DAMAGED, Ai.current_behaviour);
        Wait(Enemy.stunDelay + 0.1f);
        Assert.NotEqual(Behaviour.DAMAGED, Ai.current_behaviour);
        Assert.NotEqual(State.STUN, Enemy.currentState);
    }

    [Fact]
    public void AnAllyInItsSkillsReachDoesNotHoldItBack()
    {
        // isTeamBattle is set between Restart and StartMatch so that the new match starts as a
        // team battle. StopAi halts every AI, and then only this one is switched back on.
        Restart();
        Scenes.isTeamBattle = true;
        StartMatch();
        StopAi();
        Ai.enabled = true;
        Place(Enemy, 0, "left");
        // The enemy's ally stands 1.5 units in front of it and the opponents are about 7 units
        // away. MOVING on the next frame shows the ally did not stop it from closing in.
        Place(Fighters[3], -1.5f, "left");
        Place(Player, -7, "right");
        Place(Fighters[1], -7.5f, "right");
        foreach (SkillStatus skill in Enemy.skillStatus)
        {
            skill.canUseSkill = true;
        }
        Ai.ChangeToSkillAttack();
        Engine.RunFrames(1);
        Assert.Equal(State.MOVING, Enemy.currentState);
    }

    [Fact]
    public void ItTargetsTheNearestLivingFighterAndAnotherOnceItsTargetHasFallen()
    {
        Restart();
        Scenes.isTeamBattle = true;
        StartMatch();
        Assert.Same(Player, Ai.enemy);
        // Fighters[1] is moved to 1, nearer the enemy than the player, so the target search must
        // switch to it.
        Place(Fighters[1], 1, "right");
        Assert.Same(Fighters[1], Enemy.GetComponent<FindTarget>().UpdateTargetEnemy());

        // The strike uses the player's whole health. After 2.1 s the fallen player must be gone,
        // and both enemy AIs must target the remaining opponent.
        Player.GetStrongAttack(Player.health);
        Wait(2.1f);
        Assert.True(Player == null);
        Assert.Same(Fighters[1], Ai.enemy);
        Assert.Same(Fighters[1], Fighters[3].aiController.enemy);
    }
}
