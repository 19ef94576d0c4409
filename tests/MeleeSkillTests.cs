/*
 * Exercises the melee skills and their helper components. Some are cast through the skill key or
 * through animation event names sent with SendMessage; others are added to a fighter, given field
 * values and run by advancing frames. The constructor stands the player at x = -1 facing right and
 * the enemy one unit away at x = 0 facing left, with AI off, so every hit depends only on these
 * placements. Results are read from health, animator clips, played sounds, spawned clones, time
 * scale and tags.
 */
using UnityEngine;
using Xunit;
using State = PlayerController.type_state;

public class MeleeSkillTests : MatchTest
{
    public MeleeSkillTests()
    {
        StartMatch();
        StopAi();
        Place(Player, -1, "right");
        Place(Enemy, 0, "left");
    }

    [Fact]
    public void TheLavaPunchEventKnocksDownTheEnemyInReach()
    {
        // The skill is marked ready so that S works without waiting out the cooldown. The hit
        // takes exactly skillAttackDamages[0] and knocks the enemy into the Die clip.
        Player.skillStatus[0].canUseSkill = true;
        Tap(KeyCode.S);
        Wait(0.3f);
        Assert.Equal(100 - Player.skillAttackDamages[0], Enemy.health);
        Assert.Equal("Die", Enemy.animator.currentState);
        Assert.Contains(Engine.playedSounds, s => s.clip.name == "bomb");
        Assert.NotNull(GameObject.Find("LavaExplosion(Clone)"));
        Wait(1);
        Assert.Equal(State.IDLE, Player.currentState);
    }

    [Fact]
    public void TheSkyPalmHitsEveryOpponentOnItsRay()
    {
        // Restart resets the engine and reseeds random, so the match can be started again as a
        // team battle with the extra fighters indexed below.
        Restart();
        Scenes.isTeamBattle = true;
        StartMatch();
        StopAi();
        Place(Player, -1, "right");
        Place(Enemy, 0, "left");
        Place(Fighters[3], 1, "left");
        // The event method is called directly with argument 0. The enemy and Fighters[3], both in
        // front of the player, lose 15 each, while Fighters[1] keeps full health.
        Player.gameObject.SendMessage("CastHoiThienAttack", 0);
        Assert.Equal(85, Enemy.health);
        Assert.Equal(85, Fighters[3].health);
        Assert.Equal(State.STUN, Fighters[3].currentState);
        Assert.Equal(100, Fighters[1].health);
    }

    [Fact]
    public void TheComboLoopStrikesWhileAnOpponentIsInReachThenEnds()
    {
        // The owner is put in SKILL by hand before the loop event, and while looping it cannot be
        // shocked.
        Enemy.currentState = State.SKILL;
        Enemy.gameObject.SendMessage("ChangeToloop");
        Assert.True(Enemy.unShockable);
        Assert.Equal("Skill2Loop", Enemy.animator.currentState);
        Wait(1.1f);
        // 1.1 s of looping lands three strikes of 5 on the player one unit away: 100 - 15 = 85.
        Assert.Equal(100 - 5 * 3, Player.health);
        Assert.False(Enemy.unShockable);
        Assert.Equal("Skill2End", Enemy.animator.currentState);

        // With the player moved out of reach to x = -5, the same event skips straight to
        // Skill2End.
        Place(Player, -5, "right");
        Enemy.gameObject.SendMessage("ChangeToloop");
        Assert.Equal("Skill2End", Enemy.animator.currentState);
    }

    [Fact]
    public void TheSlowMotionRunKeepsItsOwnSpeedAndItsHitRestoresTime()
    {
        Place(Enemy, 3, "left");
        MovingSkillHelper run = Player.gameObject.AddComponent<MovingSkillHelper>();
        run.playerController = Player;
        run.maxMoveSpeed = 6;
        run.slowMoveSpeed = 1;
        run.attackLength = 1.5f;
        run.attackDamage = 20;
        run.maxTimeRunning = 2;
        run.timeScaleSlow = 0.25f;
        run.movingState = "Run";
        run.finishState = "RunEnd";
        // Clips are added by hand. RunEnd fires CastSkillAttack with argument 1 a tenth of a
        // second in.
        Player.animator.AddClip(new AnimationClip("Run", 0.5f, true));
        Player.animator.AddClip(new AnimationClip("RunEnd", 0.3f, false, new AnimationEvent(0.1f, "CastSkillAttack", 1)));
        run.StartMoveSkill();
        run.ChangeToRun();
        // Starting the run slows global time to 0.25.
        Assert.Equal(0.25f, Time.timeScale);
        Wait(0.25f);
        // The run ignores the slowed time: from x = -1 at maxMoveSpeed 6 for 0.25 s of frame time
        // it reaches -1 + 1.5 = 0.5, checked to one decimal.
        Assert.Equal(0.5f, Player.transform.position.x, 1);
        Wait(0.25f);
        // After 0.5 s in all, the run has switched to RunEnd and dropped to slowMoveSpeed.
        Assert.Equal("RunEnd", Player.animator.currentState);
        Assert.Equal(run.slowMoveSpeed, run.moveSpeed);

        // The finish clip plays on while the enemy is in reach, so its hit comes before the timer ends.
        Wait(0.25f);
        // The finish hit takes attackDamage 20 (100 - 20 = 80) and knocks the enemy down. It also
        // puts the time scale and the animator's update mode back to normal.
        Assert.Equal(80, Enemy.health);
        Assert.Equal("Die", Enemy.animator.currentState);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(AnimatorUpdateMode.Normal, Player.animator.updateMode);
    }

    [Fact]
    public void TheFastMoveShowsHitsAndThePushMovesOnlyEnemiesRight()
    {
        // Rays that cross a collider without a fighter pass over it.
        Thing("Rock", -0.5f, 1);
        SkillFastMoveHelper fast = Player.gameObject.AddComponent<SkillFastMoveHelper>();
        fast.rayOrigionl = Player.transform;
        fast.rayLength = 2;
        fast.moveSpeed = 1;
        // One frame runs before isMoving is set, so the helper has started first.
        Engine.RunFrames(1);
        fast.isMoving = true;
        Engine.RunFrames(1);
        // The fast move plays a hit sound on the enemy but deals no damage.
        Assert.Contains(Engine.playedSounds, s => s.clip.name == "hit");
        Assert.Equal(100, Enemy.health);
        fast.isMoving = false;

        // The pusher sits at the player's x and reaches 3 units right. After 0.5 s at hutSpeed 6
        // the enemy is past x = 2 in Damaged, while the player has stayed near -1.
        GameObject pusher = new GameObject("Push");
        pusher.transform.position = new Vector3(-1, 1, 0);
        HutSkill push = pusher.AddComponent<HutSkill>();
        push.rayLength = 3;
        push.hutSpeed = 6;
        push.isActive = true;
        Wait(0.5f);
        Assert.True(Enemy.transform.position.x > 2);
        Assert.Equal("Damaged", Enemy.animator.currentState);
        Assert.True(Player.transform.position.x < -0.9f);
    }

    [Fact]
    public void TheBoxSkillsStrikeTheFightersInTheirBoxOrOnTheirRay()
    {
        GameObject box = Thing("JumpBox", -0.5f, 1);
        box.transform.parent = Player.transform;
        SkillBoxHelper boxHelper = box.AddComponent<SkillBoxHelper>();
        boxHelper.characterController = Player;
        boxHelper.damage = 10;
        boxHelper.rayOrighinal = box.transform;
        boxHelper.rayLength = 1;
        ChojiJumpDefendSkill jump = Player.gameObject.AddComponent<ChojiJumpDefendSkill>();
        jump.jumpBox = boxHelper;
        jump.yForce = 300;
        // The enemy stands in the trigger box, and only the box's cast hits it.
        Engine.RunFrames(2);
        Assert.Equal(100, Enemy.health);

        // CastAtkBox deals the box's 10 damage and leaves the enemy in Damaged. After the enemy is
        // reset to idle, CastStrongSkillAtk deals another 10 and knocks it down, and the caster
        // stays at 100.
        jump.CastAtkBox(0);
        Assert.Equal(90, Enemy.health);
        Assert.Equal("Damaged", Enemy.animator.currentState);
        Enemy.ChangeToIdle();
        boxHelper.CastStrongSkillAtk();
        Assert.Equal(80, Enemy.health);
        Assert.Equal("Die", Enemy.animator.currentState);
        Assert.Equal(100, Player.health);

        // JumpDefend with yForce 300 gives an upward velocity of about 5, and FallDown zeroes it.
        jump.JumpDefend();
        Assert.Equal(5, Player.rig2d.velocity.y, 1);
        jump.FallDown();
        Assert.Equal(0, Player.rig2d.velocity.y);
    }

    [Fact]
    public void TheMiniComboLoopsThenEnds()
    {
        MiniSkillCombo combo = Player.gameObject.AddComponent<MiniSkillCombo>();
        combo.loopState = "MiniLoop";
        combo.endState = "MiniEnd";
        combo.skillTime = 0.5f;
        Engine.RunFrames(1);
        // The loop lasts skillTime 0.5 s, so 0.6 s later the end clip is playing.
        combo.ChangeToLoop();
        Assert.Equal("MiniLoop", Player.animator.currentState);
        Wait(0.6f);
        Assert.Equal("MiniEnd", Player.animator.currentState);
    }

    [Fact]
    public void TheDefendDetectorDefendsAgainstAnEnemySkillOncePerDelay()
    {
        PlayerDefendDetector detector = Player.gameObject.AddComponent<PlayerDefendDetector>();
        detector.rayOrigion = Player.transform;
        detector.rayLength = 3;
        detector.percentUseSpecial = 1.1f;
        detector.defendSkillName = "Defend";
        detector.teleportDefendDelayTime = 0.2f;
        // A trigger tagged SkillEnemy two units ahead, inside the detector's 3-unit ray, makes the
        // player defend within two frames.
        Thing("Fireball", 1, 1).tag = "SkillEnemy";
        Engine.RunFrames(2);
        Assert.Equal("Defend", Player.animator.currentState);
        // Once forced back to Idle, the player must not defend again during the next second,
        // although the fireball is still there.
        Player.animator.Play("Idle");
        Wait(1);
        Assert.Equal("Idle", Player.animator.currentState);

        // ChangeTag marks the player Teleporting. The Player tag is expected back by 0.3 s, after
        // the 0.2 s teleportDefendDelayTime.
        detector.ChangeTag();
        Assert.Equal("Teleporting", Player.tag);
        detector.StartCoroutine(detector.ReturnIdleAfterTeleport());
        Wait(0.3f);
        Assert.Equal("Player", Player.tag);
    }
}
