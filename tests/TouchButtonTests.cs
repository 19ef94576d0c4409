/*
 * Tests InputController's touch-button methods. They change the first fighter's state only once
 * hasStart is set, covering moving, charging, attacking, jumping and skills. SwitchPlayer hands
 * control to the second fighter in a team battle.
 */
using UnityEngine;
using Xunit;
using State = PlayerController.type_state;

public class TouchButtonTests : MatchTest
{
    [Fact]
    public void ButtonsDriveTheFirstPlayerOnceTheMatchHasStarted()
    {
        StartMatch();
        StopAi();
        InputController input = InputController.instance;
        // With hasStart false the buttons are ignored, so MoveRight leaves the player idle.
        input.hasStart = false;
        input.MoveRight();
        Assert.Equal(State.IDLE, Player.currentState);

        input.hasStart = true;
        input.MoveRight();
        Wait(0.5f);
        Assert.Equal(State.MOVING, Player.currentState);
        input.StopMove();
        Assert.Equal(State.IDLE, Player.currentState);
        input.Charge();
        Assert.Equal(State.CHARGE, Player.currentState);
        input.UnCharge();
        Assert.Equal(State.IDLE, Player.currentState);
        input.StartAttack();
        Engine.RunFrames(1);
        Assert.Equal(State.ATTACKING, Player.currentState);
        input.FinishAttack();
        Assert.False(Player.isDoingCombo);
        Wait(0.5f);
        input.Jump();
        Assert.True(Player.isJumping);
        Wait(3);

        // UseSkill(1) acts on skillStatus[0]. It does nothing until canUseSkill is true, and a
        // used skill leaves its overlay button's fillAmount at 1.
        input.UseSkill(1);
        Assert.NotEqual(State.SKILL, Player.currentState);
        Player.skillStatus[0].canUseSkill = true;
        input.UseSkill(1);
        Assert.Equal(State.SKILL, Player.currentState);
        Assert.Equal(1f, SkillControlGroup.instance.overlayBtn[0].fillAmount);
    }

    [Fact]
    public void SwitchPlayerHandsTheButtonsToTheTeammate()
    {
        // A team battle gives a second fighter for SwitchPlayer to hand the buttons to.
        Scenes.isTeamBattle = true;
        StartMatch();
        StopAi();
        InputController.instance.SwitchPlayer();
        InputController.instance.MoveLeft();
        Assert.Equal(State.MOVING, Fighters[1].currentState);
        Assert.Equal(State.IDLE, Player.currentState);
    }
}
