/*
 * Tests the skill objects built on SkillObjectOnePiece and the components that use it. Each is
 * either cast through a fighter's skill or built here and driven by frames and direct calls. The
 * player stands at x = -2 facing right and the enemy at x = 2 facing left, with AI off. An
 * object's side decides whom its ray and contact hits reach; light hits leave a fighter in Damaged
 * while strong ones put it in Die. Spawned clones are found by name, and destroyed objects compare
 * equal to null.
 */
using UnityEngine;
using Xunit;
using Side = PlayerController.type_object;

public class SkillObjectTests : MatchTest
{
    public SkillObjectTests()
    {
        StartMatch();
        StopAi();
        Place(Player, -2, "right");
        Place(Enemy, 2, "left");
    }

    // A skill object of the player's side at (x, 1), facing right.
    static T Skill<T>(string name, float x) where T : SkillObjectOnePiece
    {
        GameObject go = Thing(name, x, 1);
        go.AddComponent<Animator>();
        T skill = go.AddComponent<T>();
        // Each built object casts its ray from its own position, 1 unit long, for 10 damage.
        skill.rayOrighinal = go.transform;
        skill.rayLength = 1;
        skill.damage = 10;
        return skill;
    }

    [Fact]
    public void TheThrownSwordFliesToThePlayerStrikesAndGoes()
    {
        // The third skill is marked ready, and UseSkill counts from 1, so UseSkill(3) casts it.
        Enemy.skillStatus[2].canUseSkill = true;
        Enemy.UseSkill(3);
        Wait(0.3f);
        GameObject sword = GameObject.Find("Sword(Clone)");
        // The sword belongs to the enemy's side. It reaches the player within 0.6 s for 15 damage,
        // knocks it down and is gone by 0.9 s.
        Assert.Equal(Side.ENEMY, sword.GetComponent<OrochimaruSword>().skillType);
        Wait(0.3f);
        Assert.Equal(85, Player.health);
        Assert.Equal("Die", Player.animator.currentState);
        Wait(0.3f);
        Assert.True(sword == null);

        // A sword that touches the player on its first frame strikes at once.
        Wait(0.5f);
        Enemy.ChangeToIdle();
        Player.ChangeToIdle();
        // Both fighters are reset to idle with the player at x = 0.8, 1.2 from the enemy, so the
        // new sword strikes at once for another 15: 85 - 15 = 70.
        Place(Player, 0.8f, "right");
        Enemy.skillStatus[2].canUseSkill = true;
        Enemy.UseSkill(3);
        Wait(0.25f);
        sword = GameObject.Find("Sword(Clone)");
        Assert.Equal("SwordAtk", sword.GetComponent<Animator>().currentState);
        Assert.Equal(70, Player.health);
    }

    [Fact]
    public void AContactHitIsLightOrStrongAndTheRayHitsOnlyTheOtherSide()
    {
        SkillObjectOnePiece skill = Skill<SkillObjectOnePiece>("Shard", 0);
        // A light contact hit from the shard: the enemy at 0.2 takes 10, plays Damaged and turns
        // to face left, -1.
        skill.isLightSkill = true;
        Place(Enemy, 0.2f, "right");
        Engine.RunFrames(2);
        Assert.Equal(90, Enemy.health);
        Assert.Equal("Damaged", Enemy.animator.currentState);
        Assert.Equal(-1, Enemy.GetIntDirection());
        Assert.Contains(Engine.playedSounds, s => s.clip.name == "hit");
        Assert.True(GameObject.Find("HitEffect1(Clone)") != null || GameObject.Find("HitEffect2(Clone)") != null);

        // With the player at 0.5 also on the ray, CastAttack(1) strikes only the enemy. The strong
        // hit takes it to 80 and knocks it down.
        Place(Player, 0.5f, "left");
        Enemy.ChangeToIdle();
        skill.CastAttack(1);
        Assert.Equal(80, Enemy.health);
        Assert.Equal("Die", Enemy.animator.currentState);
        Assert.Equal(100, Player.health);
    }

    [Fact]
    public void TheLegHitsOnceGoesOutAndComesBack()
    {
        BugyLeg leg = Skill<BugyLeg>("Leg", 1.2f);
        leg.moveSpeedX = 4;
        leg.maxMoveLength = 2;
        leg.delay = 0.2f;
        leg.isLightSkill = true;
        leg.isMoving = true;
        // The leg at 1.2 is 0.8 from the enemy, within its ray length of 1, so IsHitEnemy is true
        // at once.
        Assert.True(leg.IsHitEnemy());
        Wait(0.2f);
        Assert.Equal(90, Enemy.health);
        // Reset to idle after the first hit, the enemy is not hit again on the way out or back.
        // moveSpeedX turning negative shows the leg returning before it is destroyed.
        Enemy.ChangeToIdle();
        Wait(0.5f);
        Assert.Equal(90, Enemy.health);
        Assert.True(leg.moveSpeedX < 0);
        Wait(1);
        Assert.True(leg == null);
        Assert.Equal(90, Enemy.health);
    }

    [Fact]
    public void TheWebHoldsTheEnemyUnlessItDefends()
    {
        KidomaruWeb web = Skill<KidomaruWeb>("Web", 0);
        web.moveSpeedX = 4;
        web.explosionName = "WebCatch";
        // At 4 per second from x = 0 the web reaches the enemy within 0.5 s and catches it. It
        // then follows the enemy when it is moved to x = 3.
        Wait(0.5f);
        Assert.True(web.isCatching);
        Assert.Equal("WebCatch", web.GetComponent<Animator>().currentState);
        Place(Enemy, 3, "left");
        Engine.RunFrames(1);
        Assert.Equal(Enemy.transform.position.x, web.transform.position.x);

        // Once the enemy is put in its defending state, a second web next to it is destroyed
        // without catching it.
        Enemy.ChangeToBatTu();
        KidomaruWeb second = Skill<KidomaruWeb>("Web2", 2.8f);
        Engine.RunFrames(2);
        Assert.True(second == null);
    }

    [Fact]
    public void ThePuppetAttacksOnItsRayThenReturnsItsOwnerToIdle()
    {
        Pupet1 puppet = Skill<Pupet1>("Puppet", -1);
        puppet.moveAttackSpeed = 4;
        puppet.moveFinishSpeed = -4;
        puppet.maxMoveLength = 5;
        puppet.deltaXToFinishPlayer = 1;
        puppet.attackName = "PuppetAttack";
        puppet.finishName = "PuppetFinish";
        puppet.isMoving = true;
        // SetParentObject ties the puppet to the player, whose first skill is then used. After 0.5
        // s the puppet plays its attack clip and the enemy still has full health.
        puppet.SetParentObject(Player);
        Player.UseSkill(1);
        Wait(0.5f);
        Assert.Equal("PuppetAttack", puppet.GetComponent<Animator>().currentState);
        Assert.Equal(100, Enemy.health);

        // After the finish, the player's charge is cut back to IDLE within at most 120 frames.
        puppet.ChangeToFinish();
        Player.Charge();
        for (int i = 0; i < 120 && Player.currentState == PlayerController.type_state.CHARGE; i++)
        {
            Engine.RunFrames(1);
        }
        Assert.Equal(PlayerController.type_state.IDLE, Player.currentState);
        // The owner is returned to idle once: a charge right after it holds.
        Player.Charge();
        Wait(1);
        Assert.Equal(PlayerController.type_state.CHARGE, Player.currentState);
        Assert.True(puppet == null);
    }

    [Fact]
    public void TheCatchingPuppetHoldsShrinksAndThrowsTheEnemy()
    {
        Pupet3 puppet = Skill<Pupet3>("Puppet", 0.5f);
        puppet.gameObject.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        puppet.rayLength = 2;
        puppet.catchTransform = puppet.transform;
        Engine.RunFrames(1);
        // CatchEnemy pulls the enemy onto the catch transform at x = 0.5, shrinks it to 0.1 and
        // stuns it.
        puppet.CatchEnemy();
        Assert.Equal(0.5f, Enemy.transform.position.x);
        Assert.Equal(0.1f, Enemy.transform.localScale.x);
        Assert.True(Enemy.IsStun());

        // CastAttack(0) deals 10. GenEnemy deals 10 more, restores full scale and a dynamic body,
        // and knocks the enemy down.
        puppet.CastAttack(0);
        Assert.Equal(90, Enemy.health);
        puppet.GenEnemy();
        Assert.Equal(80, Enemy.health);
        Assert.Equal(1, Enemy.transform.localScale.x);
        Assert.Equal(RigidbodyType2D.Dynamic, Enemy.rig2d.bodyType);
        Assert.Equal("Die", Enemy.animator.currentState);
    }

    [Fact]
    public void TheFallingSkillsLandAndTheGateLeavesAHarmfulGroundEffect()
    {
        // The ground effect is a prefab whose own SkillObjectOnePiece deals 5, and the gate spawns
        // it at the player's transform.
        GameObject groundEffect = Thing("GroundEffect", 0, 0, true, true);
        groundEffect.AddComponent<SkillObjectOnePiece>().damage = 5;
        SakonGate gate = Skill<SakonGate>("Gate", 2);
        // From y = 4 at -10 per second, the gate needs 0.3 s to reach minY 1. By 0.4 s it has
        // landed, the bomb sound has played, and the ground effect has cost the player 5.
        gate.transform.position = new Vector3(2, 4, 0);
        gate.moveSpeedY = -10;
        gate.minY = 1;
        gate.isMoving = true;
        gate.skillType = Side.ENEMY;
        gate.groundEffect = groundEffect;
        gate.groundEffectTransform = Player.transform;
        gate.smokeEffect = Engine.Prefab("Smoke");
        gate.smokeEffectTransform = gate.transform;
        gate.delayToDissappear = 0.2f;
        gate.delayToRemove = 0.2f;
        ShankSkillCenterObj center = Skill<ShankSkillCenterObj>("Center", -4);
        // The center object falls the same way and switches to Boom at explosionY 1.
        center.transform.position = new Vector3(-4, 3, 0);
        center.moveSpeedY = -10;
        center.explosionY = 1;
        center.explosionState = "Boom";

        Wait(0.4f);
        Assert.Equal(1, gate.transform.position.y);
        Assert.Contains(Engine.playedSounds, s => s.clip.name == "bomb");
        Assert.Equal(95, Player.health);
        Assert.Equal("Boom", center.GetComponent<Animator>().currentState);
        Assert.Equal(1, center.transform.position.y);
        // With 0.2 s to disappear and 0.2 s to remove, the gate is gone 0.4 s later and leaves its
        // Smoke clone.
        Wait(0.4f);
        Assert.True(gate == null);
        Assert.NotNull(GameObject.Find("Smoke(Clone)"));
    }

    [Fact]
    public void TheIceMirrorSpawnsHarmfulShardsWhileAnOpponentIsOnItsRayThenEnds()
    {
        GameObject shard = Thing("Shard", 0, 0, true, true);
        SkillObjectOnePiece shardScript = shard.AddComponent<SkillObjectOnePiece>();
        shardScript.damage = 5;
        // The mirror sits on a player-side object, so its shards hurt the enemy, and both spawn
        // points are the enemy's transform.
        SkillObjectOnePiece mirrorSide = Skill<SkillObjectOnePiece>("Mirror", 0);
        IceMirror mirror = mirrorSide.gameObject.AddComponent<IceMirror>();
        mirror.rayOrigional = mirror.transform;
        mirror.rayLength = 3;
        mirror.spawnObject = shard;
        mirror.spawnPoints = new[] { Enemy.transform, Enemy.transform };
        mirror.spawnCooldown = 0.5f;
        mirror.timeAlive = 0.7f;
        mirror.delayToDissappear = 0.2f;
        mirror.endName = "MirrorEnd";
        mirror.playerAppearTransform = Enemy.transform;
        mirror.SetParentObject(Player);
        Engine.RunFrames(1);

        // One shard lands within 0.1 s for 5. Over the mirror's 0.7 s life at a 0.5 s cooldown two
        // throw sounds play, then the end clip starts.
        mirror.ChangeToLoop();
        Wait(0.1f);
        Assert.Equal(95, Enemy.health);
        Wait(1);
        Assert.Equal(2, Engine.playedSounds.FindAll(s => s.clip.name == "throw").Count);
        Assert.Equal("MirrorEnd", mirror.GetComponent<Animator>().currentState);
        // PlayerAppear brings the owner back at playerAppearTransform, the enemy's x, in the
        // HakuAppear clip.
        mirror.PlayerAppear();
        Assert.Equal("HakuAppear", Player.animator.currentState);
        Assert.Equal(Enemy.transform.position.x, Player.transform.position.x);
    }

    [Fact]
    public void TheSummonHelperPlacesKeepsTheSideOfAndShowsItsObjects()
    {
        SkillObjectOnePiece owner = Skill<SkillObjectOnePiece>("Owner", -6);
        // The owner is on the enemy's side, placed away from everyone at x = -6.
        owner.skillType = Side.ENEMY;
        GameObject hidden = Thing("Hidden", 0, 5);
        hidden.SetActive(false);
        GameObject bullet = Thing("Bullet", 0, 0, true, true);
        bullet.AddComponent<SkillObjectOnePiece>();
        SkillHelper helper = owner.gameObject.AddComponent<SkillHelper>();
        helper.objects = new[] { hidden, bullet };
        helper.transforms = new[] { Player.transform, Player.transform };

        // SumonObject activates an existing object at transforms[0], the player's x = -2.
        // SumonDestroyableObject clones its object instead and gives the clone the owner's side.
        helper.SumonObject(0);
        Assert.True(hidden.activeSelf);
        Assert.Equal(-2, hidden.transform.position.x);
        helper.SumonDestroyableObject(1);
        Assert.Equal(Side.ENEMY, GameObject.Find("Bullet(Clone)").GetComponent<SkillObjectOnePiece>().skillType);
        // SlowTimeScale sets time to 0.2, and NormalTimeScale sets it back to 1.
        helper.SlowTimeScale();
        Assert.Equal(0.2f, Time.timeScale);
        helper.NormalTimeScale();
        Assert.Equal(1f, Time.timeScale);
    }
}
