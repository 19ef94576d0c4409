/*
 * Checks how fighters take hits. It covers light, strong, special and stun-forever hits, defence,
 * hits during a skill, lethal hits and knock-backs against the arena side. The constructor starts
 * a match with the AI stopped. Each test hits a fighter directly or through the opponent, waits
 * with Wait, and asserts on health, state, animation names, facing, position and the health bar
 * sliders, which show health out of 100.
 */
using UnityEngine;
using Xunit;
using State = PlayerController.type_state;

public class HitTests : MatchTest
{
    public HitTests()
    {
        StartMatch();
        StopAi();
    }

    [Fact]
    public void AnAttackEventHitsTheFighterInReachWhichRecoversAndTheBarFollows()
    {
        Place(Enemy, -3, "left");
        Enemy.Attack();
        // The 0.2 s gives the attack time to land. The slider then reads 0.95, which is 95 out of
        // 100.
        Wait(0.2f);

        Assert.Equal(95, Player.health);
        Assert.Equal(State.STUN, Player.currentState);
        Assert.Equal("Damaged", Player.animator.currentState);
        Assert.Equal(1, Player.GetIntDirection());
        Assert.Equal(0.95f, PlayerHealthBar.instance.slider.value, 3);
        Wait(Player.stunDelay + 0.1f);
        Assert.Equal(State.IDLE, Player.currentState);
    }

    [Fact]
    public void AStrongHitKnocksDownAndNothingHurtsTheFighterWhileLying()
    {
        Player.GetStrongAttack(10);
        Assert.Equal("Die", Player.animator.currentState);
        Assert.True(Player.unGetDamageWhileLying);

        // While the fighter lies down, three more hits of every strength leave its health at 90.
        // After shockDelay it stands again and the flag clears.
        Player.GetLightAttack(10);
        Player.GetStrongAttack(10);
        Player.GetStrongAttack(10, 100, 100);
        Assert.Equal(90, Player.health);

        Wait(Player.shockDelay + 0.1f);
        Assert.Equal(State.IDLE, Player.currentState);
        Assert.False(Player.unGetDamageWhileLying);
    }

    [Fact]
    public void AKnockBackStopsAtTheArenaSide()
    {
        Place(Player, -6, "right");
        // The player faces right, so the knock-back drives it left. After 1 s it must rest at
        // minPointX, to 2 decimals.
        Player.GetStrongAttack(10, 500, 100);
        Wait(1);
        Assert.Equal(GameController.Instance.minPointX, Player.transform.position.x, 2);
    }

    [Fact]
    public void ADashStopsAtTheArenaSide()
    {
        // Facing left at -6, the dash runs toward the left side. It must end at minPointX, back in
        // Idle.
        Place(Player, -6, "left");
        Player.skillStatus[2].canUseSkill = true;
        Tap(KeyCode.F);
        Wait(1.5f);
        Assert.Equal("Idle", Player.animator.currentState);
        Assert.Equal(GameController.Instance.minPointX, Player.transform.position.x, 2);
    }

    [Fact]
    public void AKilledFighterStaysDown()
    {
        Player.GetLightAttack(100);
        Assert.Equal("Die", Player.animator.currentState);
        // A killed fighter stays in STUN. ChangeToIdle cannot lift it, and the bar reads 0.
        Wait(2);
        Assert.Equal(State.STUN, Player.currentState);
        Player.ChangeToIdle();
        Assert.Equal(State.STUN, Player.currentState);
        Assert.Equal(0f, PlayerHealthBar.instance.slider.value);
    }

    [Fact]
    public void ADefendingFighterTakesNoDamageAndNoSpecialHit()
    {
        // In the defending state all four hit kinds must leave health at 100 and the state at
        // IDLE.
        Player.ChangeToBatTu();
        Player.GetLightAttack(10);
        Player.GetStrongAttack(10);
        Player.GetSpecialHit(10, 0, 0);
        Player.GetStunForever(10);
        Assert.Equal(100, Player.health);
        Assert.Equal(State.IDLE, Player.currentState);
    }

    [Fact]
    public void DuringASkillDamageLandsButOnlyAKillingHitInterrupts()
    {
        Player.currentState = State.SKILL;
        // The first 10 points land without ending the skill. The next 90 bring health to 0, which
        // stuns and knocks the fighter down.
        Player.GetLightAttack(10);
        Assert.Equal(State.SKILL, Player.currentState);
        Assert.Equal(90, Player.health);
        Player.GetLightAttack(90);
        Assert.Equal(State.STUN, Player.currentState);
        Assert.Equal("Die", Player.animator.currentState);
    }

    [Fact]
    public void SpecialHitsCannotKillAndKeepTheStun()
    {
        // 150 points leave 1 health rather than 0. The stun-forever hit keeps it at 1, and 3 s
        // later the fighter is still stunned.
        Player.GetSpecialHit(150, 0, 0);
        Assert.Equal(1, Player.health);
        Player.GetStunForever(10);
        Assert.Equal(1, Player.health);
        Wait(3);
        Assert.Equal(State.STUN, Player.currentState);
    }

    [Fact]
    public void AGetDamageMessageTakesHealthAsALightHit()
    {
        // The AI is switched on so that it can react with DAMAGED. The value is sent as a float,
        // and the hit shows on the enemy bar as 0.9.
        Enemy.aiController.enabled = true;
        Enemy.gameObject.SendMessage("GetDamage", 10f);
        Assert.Equal(90, Enemy.health);
        Assert.Equal(State.STUN, Enemy.currentState);
        Assert.Equal("Damaged", Enemy.animator.currentState);
        Assert.Equal(AI.type_behaviour.DAMAGED, Enemy.aiController.current_behaviour);
        Assert.Equal(0.9f, EnemyHealthBar.instance.slider.value, 3);
    }
}
