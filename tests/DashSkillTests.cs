/*
 * Exercises the dash, run, roll, jump and escape skills. The constructor starts a match with the
 * AI stopped. Skills start from a key tap, SendMessage or UseSkill. Otherwise the test adds a
 * skill component, sets its public fields, runs one frame so the component can start, and then
 * calls its entry method. Checks read health, animation names, velocity, body type and the sounds
 * in Engine.playedSounds. The second half of several tests dashes again after a knock-down, and
 * the enemy's remaining health proves how many dashes landed.
 */
using UnityEngine;
using Xunit;
using State = PlayerController.type_state;

public class DashSkillTests : MatchTest
{
    public DashSkillTests()
    {
        StartMatch();
        StopAi();
    }

    /// <summary>
    /// Restart comes first and the flag is set before StartMatch, so the new match is built as a
    /// team battle.
    /// </summary>
    void StartTeamBattle()
    {
        Restart();
        Scenes.isTeamBattle = true;
        StartMatch();
        StopAi();
    }

    [Fact]
    public void TheDashRunsToTheEnemyAndKnocksItBack()
    {
        // The enemy faces away from the dasher. After the hit it must face -1, back toward the
        // dasher, lie down and slide away with positive x velocity.
        Place(Player, -3, "right");
        Place(Enemy, 0, "right");
        Player.skillStatus[2].canUseSkill = true;
        Tap(KeyCode.F);
        Assert.Equal("DashMove", Player.animator.currentState);
        Wait(0.5f);
        Assert.Equal(80, Enemy.health);
        Assert.Equal(-1, Enemy.GetIntDirection());
        Assert.Equal("Die", Enemy.animator.currentState);
        Assert.True(Enemy.rig2d.velocity.x > 0);
        Wait(0.5f);
        Assert.Equal(State.IDLE, Player.currentState);

        // A dash cut short by a knock-down leaves the next one its full time.
        Place(Player, -6, "right");
        Place(Enemy, 3, "right");
        Player.skillStatus[2].canUseSkill = true;
        Tap(KeyCode.F);
        Wait(0.6f);
        Player.GetStrongAttack(5);
        Wait(Player.shockDelay + 0.5f);
        Place(Player, -6, "right");
        Place(Enemy, 0, "right");
        Player.skillStatus[2].canUseSkill = true;
        Tap(KeyCode.F);
        Wait(0.8f);
        // 60 is one more 20-point hit after the first dash left 80. The cut-short dash must not
        // have landed, and the last dash must land within 0.8 s.
        Assert.Equal(60, Enemy.health);
    }

    [Fact]
    public void TheLavaDashHitsEveryEnemyInReach()
    {
        StartTeamBattle();
        Place(Player, -1, "right");
        Place(Enemy, 0, "left");
        Place(Fighters[3], 0.3f, "left");
        // SendMessage calls the cast directly on the player's components. Both enemies in reach
        // lose 20, and the bomb sound is expected once per enemy hit.
        Player.gameObject.SendMessage("CastAtkDashAkainu");
        Assert.Equal(80, Enemy.health);
        Assert.Equal(80, Fighters[3].health);
        Assert.Equal(2, Engine.playedSounds.FindAll(s => s.clip.name == "bomb").Count);
    }

    [Fact]
    public void TheFoxRunSummonsItsShadowAndHitsThePlayer()
    {
        Place(Enemy, 1, "left");
        Place(Player, -2, "right");
        Enemy.skillStatus[0].canUseSkill = true;
        // UseSkill(1) is paired with skillStatus[0], so the skill number counts from 1. The shadow
        // is found by the name a copy made by Instantiate gets.
        Enemy.UseSkill(1);
        Engine.RunFrames(1);
        Assert.NotNull(GameObject.Find("KyubiShadow(Clone)"));
        Wait(0.5f);
        Assert.Equal(85, Player.health);
        Assert.Equal("Die", Player.animator.currentState);

        // A run cut short by a knock-down leaves the next one its full time.
        Wait(Player.shockDelay + 0.5f);
        Place(Enemy, 4, "left");
        Place(Player, -4, "right");
        Enemy.skillStatus[0].canUseSkill = true;
        Enemy.UseSkill(1);
        Wait(0.4f);
        Enemy.GetStrongAttack(5);
        Wait(Enemy.shockDelay + 0.5f);
        Place(Enemy, 4, "left");
        Place(Player, -1, "right");
        Enemy.skillStatus[0].canUseSkill = true;
        Enemy.UseSkill(1);
        Wait(0.8f);
        // 70 is one more 15-point hit after the first run left 85, so only the last of the two
        // later runs may land.
        Assert.Equal(70, Player.health);
    }

    [Fact]
    public void TheDashStrikesLightlyForItsCountThenOnceStrongly()
    {
        Place(Player, -1, "right");
        Place(Enemy, 0, "left");
        KibaDashSkill dash = Player.gameObject.AddComponent<KibaDashSkill>();
        dash.atkLength = 1;
        dash.atkDamage = 1;
        dash.maxTimeCastAtk = 3;
        // The frame lets the new component start before ResetState and isMoving set up the dash by
        // hand.
        Engine.RunFrames(1);
        dash.ResetState();
        dash.isMoving = true;
        Engine.RunFrames(3);
        // Three frames give three 1-point light hits, one per frame. The next three frames add
        // only one point, and that hit knocks the enemy down.
        Assert.Equal(97, Enemy.health);
        Assert.Equal("Damaged", Enemy.animator.currentState);
        Engine.RunFrames(3);
        Assert.Equal(96, Enemy.health);
        Assert.Equal("Die", Enemy.animator.currentState);
    }

    [Fact]
    public void TheRollStrikesWhileItRollsAndEndsAfterItsTime()
    {
        Place(Player, -1, "right");
        Place(Enemy, 0, "left");
        ChojiRollingSkill roll = Player.gameObject.AddComponent<ChojiRollingSkill>();
        roll.atkLength = 1;
        roll.damage = 1;
        roll.maxTimeCastAtk = 2;
        roll.timeSkill = 0.2f;
        roll.loopState = "Roll";
        roll.endState = "RollEnd";
        Engine.RunFrames(1);
        roll.ResetState();
        roll.ChangeToSkillMove();
        // Three frames take three points while rolling. After 0.3 s, past timeSkill 0.2, the
        // animation must be the endState.
        Engine.RunFrames(3);
        Assert.Equal(97, Enemy.health);
        Wait(0.3f);
        Assert.Equal("RollEnd", Player.animator.currentState);
    }

    [Fact]
    public void TheDoubleHeadDashKeepsItsFighterSafeUntilItEnds()
    {
        Place(Player, -1, "right");
        Place(Enemy, 0, "left");
        KibaDoubleHead dash = Player.gameObject.AddComponent<KibaDoubleHead>();
        dash.atkLength = 1;
        dash.damage = 1;
        dash.maxTimeCastAtk = 2;
        dash.timeSkill = 0.5f;
        dash.loopState = "Spin";
        dash.endState = "SpinEnd";
        Engine.RunFrames(1);
        dash.ChangeToSkillMove();
        Engine.RunFrames(1);
        // The 10-point hit on the dashing player must be ignored while the enemy still takes the
        // dash's 1 point. Once 0.6 s has passed, beyond timeSkill 0.5, the guard must be off.
        Player.GetLightAttack(10);
        Assert.Equal(100, Player.health);
        Assert.Equal(99, Enemy.health);
        Wait(0.6f);
        Assert.False(Player.isDefend);
        Assert.Equal("SpinEnd", Player.animator.currentState);
    }

    [Fact]
    public void TheJumpAndEscapeSkillsMoveTheFighter()
    {
        JumpHelper jump = Player.gameObject.AddComponent<JumpHelper>();
        jump.xForce = 120;
        jump.yForce = 300;
        Engine.RunFrames(1);
        jump.JumpSkill();
        // The expected velocities are one sixtieth of the forces: 120 gives 2 and 300 gives 5.
        // Both are compared after rounding to 3 decimals.
        Assert.Equal(2, Player.rig2d.velocity.x, 3);
        Assert.Equal(5, Player.rig2d.velocity.y, 3);
        Assert.Contains(Engine.playedSounds, s => s.clip.name == "throw");

        HakuEscape escape = Enemy.gameObject.AddComponent<HakuEscape>();
        escape.deltaY = 2;
        Engine.RunFrames(1);
        escape.TeleportEscape();
        Wait(0.5f);
        // After the teleport the enemy must stand at y = 3 with a Static body, so gravity no
        // longer moves it.
        Assert.Equal(3, Enemy.transform.position.y, 2);
        Assert.Equal(RigidbodyType2D.Static, Enemy.rig2d.bodyType);
    }
}
