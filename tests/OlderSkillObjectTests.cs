/*
 * Tests the standalone skill objects, each built on a bare sprite with a trigger box and an
 * Animator, given field values and run by advancing frames. The player stands at x = -2 facing
 * right and the enemy at x = 2 facing left. Each object is checked through health, animator clips,
 * spawned clones, how often a sound clip has played, and whether Unity reports it destroyed. A
 * destroyed object compares equal to null through UnityEngine.Object equality, which is how
 * disappearance is asserted.
 */
using UnityEngine;
using Xunit;

public class OlderSkillObjectTests : MatchTest
{
    public OlderSkillObjectTests()
    {
        StartMatch();
        StopAi();
        Place(Player, -2, "right");
        Place(Enemy, 2, "left");
    }

    /// <summary>
    /// Builds a named trigger object at (x, y) with an Animator and the component under test; y
    /// defaults to 1, the fighters' height.
    /// </summary>
    static T Skill<T>(string name, float x, float y = 1) where T : Component
    {
        GameObject go = Thing(name, x, y);
        go.AddComponent<Animator>();
        return go.AddComponent<T>();
    }

    /// <summary>
    /// Counts every sound played so far with this clip name, so counts accumulate over a test.
    /// </summary>
    static int Played(string clipName)
    {
        return Engine.playedSounds.FindAll(s => s.clip.name == clipName).Count;
    }

    [Fact]
    public void AFlyingSkillExplodesOnTheEnemyAndGoes()
    {
        // After 0.25 s the ball has exploded and been destroyed, and the explosion clone is
        // expected at the player's x.
        SkillObject ball = Skill<SkillObject>("Ball", 0);
        ball.moveSpeedX = 6;
        Wait(0.25f);
        Assert.True(ball == null);
        Assert.Equal(1, Played("explosion"));
        GameObject explosion = GameObject.Find("Explosion0(Clone)");
        Assert.Equal(Player.transform.position.x, explosion.transform.position.x);
    }

    [Fact]
    public void AnEnemySkillOfTypeFiveSoundsAHitAndASkillGoesWhenNoCameraSeesIt()
    {
        SkillObject ball = Skill<SkillObject>("Ball", 0);
        ball.isSkillOfEnemy = true;
        ball.typeExplosion = 1;
        // Rotated 180° about y, the enemy's ball faces the other way. typeExplosion 1 picks the
        // Explosion1 clone.
        ball.transform.rotation = Quaternion.Euler(0, 180, 0);
        ball.moveSpeedX = 6;
        Wait(0.25f);
        Assert.Equal(1, Played("explosion"));
        Assert.NotNull(GameObject.Find("Explosion1(Clone)"));

        SkillObject hit = Skill<SkillObject>("Hit", -2);
        hit.isSkillOfEnemy = true;
        // Type 5 on an enemy skill touching the player plays a hit sound rather than an explosion.
        hit.typeExplosion = 5;
        Engine.RunFrames(1);
        Assert.Equal(1, Played("hit"));

        // Placed at y = 5 and rising at 20 per second, the stray still exists after one frame and
        // is gone within half a second.
        SkillObject stray = Skill<SkillObject>("Stray", 0, 5);
        stray.moveSpeedY = 20;
        Engine.RunFrames(1);
        Assert.True(stray != null);
        Wait(0.5f);
        Assert.True(stray == null);
    }

    [Fact]
    public void TheLastingSkillDamagesOnEveryEntryAndBreaksSkills()
    {
        // The wall stays in place and deals 10 on each entry. Leaving, resetting to idle and
        // coming back brings health from 90 to 80.
        SkillObjectDontDestroy wall = Skill<SkillObjectDontDestroy>("Wall", -2);
        wall.isSkillOfEnemy = true;
        wall.damage = 10;
        Engine.RunFrames(1);
        Assert.Equal(90, Player.health);
        Place(Player, -5, "right");
        Engine.RunFrames(1);
        Player.ChangeToIdle();
        Place(Player, -2, "right");
        Engine.RunFrames(1);
        Assert.Equal(80, Player.health);
        Assert.True(wall != null);

        // A Skill-tagged object placed on the wall is destroyed, adding the third explosion sound
        // of this test.
        GameObject ball = Thing("Ball", -2, 1);
        ball.tag = "Skill";
        Engine.RunFrames(2);
        Assert.True(ball == null);
        Assert.Equal(3, Played("explosion"));
    }

    [Fact]
    public void TheLegStepsForwardAndHitsTheEnemy()
    {
        BuuLeg leg = Skill<BuuLeg>("Leg", 0);
        leg.deltaXMove = 2;
        leg.damage = 10;
        Engine.RunFrames(1);
        // Move shifts the leg deltaXMove = 2 from x = 0 onto the enemy at 2, which takes 10 and
        // plays one hit sound.
        leg.Move();
        Engine.RunFrames(1);
        Assert.Equal(2, leg.transform.position.x);
        Assert.Equal(90, Enemy.health);
        Assert.Equal(1, Played("hit"));
    }

    [Fact]
    public void TheBodyPartFliesAboveThePlayerLatchesAndExplodes()
    {
        // From (2, 4) at speed 10, the part ends over the player at x = -2 and y = 1 +
        // deltaYPosition 1 = 2. Positions are compared as text to avoid exact float equality.
        BuuBodyPart part = Skill<BuuBodyPart>("Part", 2, 4);
        part.speed = 10;
        part.deltaYPosition = 1;
        part.damage = 10;
        part.timeBeforeExplosion = 0.5f;
        Wait(0.5f);
        Assert.Equal(new Vector2(-2, 2).ToString(), ((Vector2)part.transform.position).ToString());
        Assert.Equal("Target", part.GetComponent<Animator>().currentState);
        Assert.Equal("Damaged", Player.animator.currentState);
        // The charge sound is played by hand. timeBeforeExplosion 0.5 s later, the part explodes
        // for 10 and is destroyed.
        part.MakelightingChargeSound();
        Wait(0.5f);
        Assert.Equal(90, Player.health);
        Assert.Equal(1, Played("mini explosion"));
        Assert.Equal(1, Played("lighting charge"));
        Assert.True(part == null);
    }

    [Fact]
    public void TheAcidIsThrownAndBurnsThePlayer()
    {
        GameObject go = Thing("Acid", 0, 2);
        // The acid needs its own Rigidbody2D for xForce -200 to throw it toward the player on the
        // left. Within a second it burns the player for 10 and is gone.
        go.AddComponent<Rigidbody2D>();
        SaibamenAxit acid = go.AddComponent<SaibamenAxit>();
        acid.xForce = -200;
        acid.damage = 10;
        Wait(1);
        Assert.True(acid == null);
        Assert.Equal(90, Player.health);
        Assert.Equal(1, Played("axit"));
    }

    [Fact]
    public void TheBeamGrowsToItsSizeThenRemovesItsParent()
    {
        GameObject holder = new GameObject("Beam");
        Transform origin = new GameObject("Origin").transform;
        KameSkillObject beam = Skill<KameSkillObject>("Body", 0);
        // The holder is the beam's parent. After two frames the beam is expected at scale 2 with
        // its end marker at x = 2, and once grown the whole holder is destroyed, checked ten
        // frames later.
        beam.transform.parent = holder.transform;
        beam.origionPosition = origin;
        beam.kameEnd = new GameObject("End");
        beam.speed = 0.5f;
        beam.maxSize = 4;
        Engine.RunFrames(2);
        Assert.Equal(2, beam.transform.localScale.x);
        Assert.Equal(0.5f, beam.transform.position.x);
        Assert.Equal(2, beam.kameEnd.transform.position.x);
        Engine.RunFrames(10);
        Assert.True(holder == null);
    }

    [Fact]
    public void ThePlayersSkillMakesTheEnemyBlinkAwayOncePerCooldown()
    {
        Enemy.gameObject.AddComponent<TeleportEnemy>();
        // The detector zone at the enemy's x reacts to a Skill-tagged object by moving the enemy
        // to x = -0.5 in the Teleport clip. A second ball right after, with the enemy put back,
        // leaves it at 2.
        GameObject zone = Thing("Detector", 2, 1);
        DetectorScript detector = zone.AddComponent<DetectorScript>();
        detector.enemy = Enemy.GetComponent<TeleportEnemy>();
        Engine.RunFrames(1);
        SkillObject ball = Skill<SkillObject>("Ball", 2, 1.5f);
        ball.tag = "Skill";
        Engine.RunFrames(1);
        Assert.Equal(-0.5f, Enemy.transform.position.x);
        Assert.Equal("Teleport", Enemy.animator.currentState);

        Place(Enemy, 2, "left");
        Skill<SkillObject>("Ball2", 2, 1.5f).tag = "Skill";
        Engine.RunFrames(1);
        Assert.Equal(2, Enemy.transform.position.x);
    }

    [Fact]
    public void ACoinRisesAndGoesAndEffectsGoAfterTheirTime()
    {
        // The coin appears at y = -0.7, not at the y = 5 passed in. It rises about one unit in
        // 0.25 s and is gone 0.3 s later.
        EffectHelper.instance.GenCoin(new Vector3(1, 5, 0));
        GameObject coin = GameObject.Find("Coin(Clone)");
        Assert.Equal(-0.7f, coin.transform.position.y);
        Wait(0.25f);
        Assert.Equal(0.3f, coin.transform.position.y, 1);
        Wait(0.3f);
        Assert.True(coin == null);

        // The explosion is placed at the enemy's transform, x = 2, and removes itself within 0.4
        // s.
        EffectHelper.instance.GenExplosionEffect(0, Enemy.transform);
        GameObject explosion = GameObject.Find("Explosion0(Clone)");
        Assert.Equal(2, explosion.transform.position.x);
        Wait(0.4f);
        Assert.True(explosion == null);
    }

    [Fact]
    public void ObjectsHideShowAndGetTheirFirstSpriteBack()
    {
        ResultText result = Skill<ResultText>("Result", 0);
        result.textSprite = new[] { new Sprite("win"), new Sprite("lose") };
        Engine.RunFrames(1);
        // SetText(1) shows the second sprite, lose.
        result.SetText(1);
        Assert.Equal("lose", result.sprite.sprite.name);

        MyGameObject thing = Skill<MyGameObject>("Thing", 0);
        SpriteRenderer look = thing.GetComponent<SpriteRenderer>();
        Sprite first = look.sprite;
        Engine.RunFrames(1);
        look.sprite = new Sprite("other");
        // Hide puts back the sprite seen on the first frame and deactivates the object; Show
        // reactivates it.
        thing.Hide();
        Assert.Same(first, look.sprite);
        Assert.False(thing.gameObject.activeSelf);
        thing.Show();
        Assert.True(thing.gameObject.activeSelf);

        look.sprite = new Sprite("other");
        // Moving far up to y = 50 also restores the first sprite after a frame.
        thing.transform.position = new Vector3(0, 50, 0);
        Engine.RunFrames(1);
        Assert.Same(first, look.sprite);
    }
}
