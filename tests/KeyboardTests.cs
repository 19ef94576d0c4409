/*
 * Drives one fighter through simulated key presses and direct calls, then checks its state,
 * animator clip, counters and position frame by frame. The constructor starts a match and disables
 * every AI controller, so only the inputs given here change the fighters. StatesOver records the
 * sequence of distinct clips while frames advance, so a held key's whole combo can be compared as
 * one list.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using State = PlayerController.type_state;

public class KeyboardTests : MatchTest
{
    public KeyboardTests()
    {
        StartMatch();
        // StopAi walks the fighters the match has spawned, so it has to come after StartMatch.
        StopAi();
    }

    // The animator states the fighter goes through, each once in a row.
    static List<string> StatesOver(PlayerController fighter, float seconds)
    {
        List<string> states = new List<string>();
        // Runs one frame per pass while the counter is below seconds × 60. A clip is appended only
        // when it differs from the last one recorded, so A, A, B, A gives A, B, A. Nothing is
        // recorded before the first frame, and a zero or negative span returns an empty list.
        for (int i = 0; i < seconds * 60; i++)
        {
            Engine.RunFrames(1);
            if (states.Count == 0 || states[states.Count - 1] != fighter.animator.currentState)
            {
                states.Add(fighter.animator.currentState);
            }
        }
        return states;
    }

    [Fact]
    public void KeysMoveJumpChargeAttackUseSkillsAndHitTheFighter()
    {
        // Holding right for half a second must carry the fighter past x = -3 in MOVING. One frame
        // after release it is IDLE again.
        Engine.Press(KeyCode.RightArrow);
        Wait(0.5f);
        Assert.Equal(State.MOVING, Player.currentState);
        Assert.True(Player.transform.position.x > -3);
        Engine.Release(KeyCode.RightArrow);
        Engine.RunFrames(1);
        Assert.Equal(State.IDLE, Player.currentState);

        Tap(KeyCode.Space);
        Assert.True(Player.isJumping);
        // T is tapped mid-jump, where teleport is allowed. The next Space then counts as the
        // second jump.
        Tap(KeyCode.T);
        Assert.Equal("Teleport", Player.animator.currentState);
        Tap(KeyCode.Space);
        Assert.Equal(2, Player.currentNumJump);
        // Three seconds is long enough to land, and landing resets the jump counter to 0.
        Wait(3);
        Assert.False(Player.isJumping);
        Assert.Equal(0, Player.currentNumJump);

        Engine.Press(KeyCode.C);
        Wait(1.5f);
        Assert.Equal(State.CHARGE, Player.currentState);
        // Pressing a direction while C is held switches the charge to the FastMove clip and swaps
        // moveSpeed for fastMoveSpeed.
        Engine.Press(KeyCode.LeftArrow);
        Engine.RunFrames(1);
        Assert.Equal("FastMove", Player.animator.currentState);
        Assert.Equal(Player.fastMoveSpeed, Player.moveSpeed);
        Engine.Release(KeyCode.LeftArrow);
        Engine.Release(KeyCode.C);
        Engine.RunFrames(1);

        Engine.Press(KeyCode.A);
        // Holding A for 1.1 s chains the three hits and wraps back to the first.
        Assert.Equal(new List<string> { "Attack1", "Attack2", "Attack3", "Attack1" }, StatesOver(Player, 1.1f));
        Engine.Release(KeyCode.A);
        Wait(0.5f);

        Tap(KeyCode.S);
        Assert.Equal("Skill1", Player.animator.currentState);
        Wait(1);

        // K costs the fighter 5 of its 100 health and stuns it.
        Tap(KeyCode.K);
        Assert.Equal(95, Player.health);
        Assert.Equal(State.STUN, Player.currentState);
    }

    [Fact]
    public void ComboFallsBackToTheFirstHitAfterTheComboTime()
    {
        Player.Attack();
        Wait(0.4f);
        // After 0.4 s the first hit has advanced currentTypeAtk to 1, so the next Attack plays
        // Attack2. Letting MAX_COMBO_TIME plus 0.1 s pass resets the counter to 0.
        Assert.Equal(1, Player.currentTypeAtk);
        Player.Attack();
        Assert.Equal("Attack2", Player.animator.currentState);
        Wait(Player.MAX_COMBO_TIME + 0.1f);
        Assert.Equal(0, Player.currentTypeAtk);
    }

    [Fact]
    public void NoAttackWhileJumpingStunnedOrUsingASkill()
    {
        Player.Jump();
        Player.Attack();
        // Jump leaves currentState at IDLE, so this shows that the Attack in the air started no
        // combo.
        Assert.Equal(State.IDLE, Player.currentState);
        Wait(3);
        // SKILL and STUN are set directly after landing, and Attack in either leaves the combo
        // counter at 0.
        Player.currentState = State.SKILL;
        Player.Attack();
        Player.currentState = State.STUN;
        Player.Attack();
        Assert.Equal(0, Player.currentTypeAtk);
    }

    [Fact]
    public void AThirdJumpInTheAirOnlyCountsAndAStunnedFighterCannotJump()
    {
        Player.Jump();
        Engine.RunFrames(5);
        Player.Jump();
        Engine.RunFrames(1);
        // Velocity is sampled after the second jump has applied. The third Jump must raise the
        // counter to 3 without changing it.
        Vector2 velocity = Player.rig2d.velocity;
        Player.Jump();
        Assert.Equal(3, Player.currentNumJump);
        Assert.Equal(velocity, Player.rig2d.velocity);
        Wait(3);

        Player.currentState = State.STUN;
        Player.Jump();
        Assert.False(Player.isJumping);
    }

    [Fact]
    public void TeleportWorksOnlyMidJumpAndStaysInTheArena()
    {
        // Grounded at x = 7 facing right, Teleport does nothing. Mid-jump it puts the fighter at
        // the arena's maxPointX and makes its body static.
        Place(Player, 7, "right");
        Player.Teleport();
        Assert.Equal(7, Player.transform.position.x);

        Player.Jump();
        Engine.RunFrames(5);
        Player.Teleport();
        Assert.Equal(GameController.Instance.maxPointX, Player.transform.position.x);
        Assert.Equal(RigidbodyType2D.Static, Player.rig2d.bodyType);
    }
}
