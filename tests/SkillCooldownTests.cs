/*
 * Checks the first skill's cooldown timing and how the overlay button shows it. It also covers the
 * training and test-skill modes, which must be set on Scenes before the match starts.
 */
using Xunit;
using State = PlayerController.type_state;

public class SkillCooldownTests : MatchTest
{
    [Fact]
    public void ASkillGetsReadyAfterItsCooldownTheOverlayShowsItAndUseStartsItOver()
    {
        StartMatch();
        StopAi();
        SkillStatus skill = Player.skillStatus[0];
        Assert.False(skill.canUseSkill);
        // Halfway through the cooldown the overlay is half filled. Once the cooldown has elapsed,
        // the skill is ready and the overlay is empty.
        Wait(skill.MAX_COOLDOWN / 2);
        Assert.Equal(0.5f, SkillControlGroup.instance.overlayBtn[0].fillAmount, 1);
        Wait(skill.MAX_COOLDOWN / 2 + 0.1f);
        Assert.True(skill.canUseSkill);
        Assert.Equal(0f, SkillControlGroup.instance.overlayBtn[0].fillAmount);

        // UseSkill counts from 1, so 1 uses skillStatus[0] and restarts its cooldown at
        // MAX_COOLDOWN.
        Player.UseSkill(1);
        Assert.False(skill.canUseSkill);
        Assert.Equal(skill.MAX_COOLDOWN, skill.cooldown);
    }

    [Fact]
    public void ChargingShortensTheCooldownFiveTimesMoreInTrainingMode()
    {
        Scenes.isTrainingMode = true;
        StartMatch();
        StopAi();
        SkillStatus skill = Player.skillStatus[0];
        Player.Charge();
        // Charging in training mode readies the skill within a twentieth of the cooldown, plus a
        // small margin.
        Wait(skill.MAX_COOLDOWN / 20 + 0.05f);
        Assert.True(skill.canUseSkill);
    }

    [Fact]
    public void TestSkillModeUsesASkillThatIsNotReady()
    {
        Scenes.isTestSkillMode = true;
        StartMatch();
        StopAi();
        // UseSkill(2) plays Skill2 although the skill has not cooled down.
        Player.UseSkill(2);
        Assert.Equal(State.SKILL, Player.currentState);
        Assert.Equal("Skill2", Player.animator.currentState);
    }
}
