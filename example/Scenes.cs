/*
 * Builds the game's two scenes in code. Scene 0 holds the data, ad and sound managers; scene 1
 * holds ground, walls, game controller, UI, camera, effect helpers and two or four fighters with
 * their skills and animation clips. StartMatch registers both builders with Engine, loads one
 * scene and then the other, and runs two frames. Objects made with Make stay inactive in a shared
 * list until Activate wakes them all at once, so every field is set before any of them wakes.
 * Children made with Child are set active or inactive directly and only wake with their parent.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lays out the game's two scenes in code, as the engine's scene files would, with blank
/// placeholder art. Scene 0 holds the persistent managers, scene 1 one match.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// These three flags are read only when BuildMatch runs, so changing them later has no effect
    /// on the current match.
    /// </summary>
    public static bool isTrainingMode;
    public static bool isTeamBattle;
    public static bool isTestSkillMode;
    /// <summary>
    /// Objects made by Make and not yet activated; Activate empties it, so each scene's build
    /// starts from an empty list.
    /// </summary>
    static readonly List<GameObject> built = new List<GameObject>();

    /// <summary>
    /// Registers the scenes, loads the first, then the match as a menu would, and returns once the
    /// match has started.
    /// </summary>
    public static void StartMatch()
    {
        // The layers are defined before any scene is built, so that their names exist when the
        // fighters' scripts use them.
        Engine.DefineLayer(LayerCollisionController.normalLayerNamePlayer);
        Engine.DefineLayer(LayerCollisionController.normalLayerNameEnemy);
        Engine.DefineLayer(LayerCollisionController.invisibleLayerName);
        Engine.RegisterScene(0, BuildFirstScene);
        Engine.RegisterScene(1, BuildMatch);
        Engine.LoadFirstScene();
        // This only asks for scene 1; it is built at the end of the current frame, as the
        // following comment says.
        Application.LoadLevel(1);
        // The match is built at the end of the first frame and starts in the second.
        Engine.RunFrames(2);
    }

    static void BuildFirstScene()
    {
        Make("DataScript").AddComponent<DataScript>();
        // A watched reward video pays 100 coins, twice the solo win reward of 50.
        Make("AdmobManager").AddComponent<AdmobManager>().rewardValue = 100;
        OnePieceSoundManager onePieceSound = Make("OnePieceSoundManager").AddComponent<OnePieceSoundManager>();
        onePieceSound.dapSound = Clip("dap");
        onePieceSound.hitSound = Clip("hit");
        onePieceSound.bombSound = Clip("bomb");
        onePieceSound.swordSound = Clip("sword");
        onePieceSound.throwSound = Clip("throw");
        SoundManager sound = Make("SoundManager").AddComponent<SoundManager>();
        sound.clickSound = Clip("click");
        sound.explosionSound = Clip("explosion");
        sound.hitSound = Clip("hit");
        sound.miniExplosionSound = Clip("mini explosion");
        sound.lightingChargeSound = Clip("lighting charge");
        sound.axitSound = Clip("axit");
        // Wakes the managers only after every sound clip is assigned.
        Activate();
    }

    static void BuildMatch()
    {
        GameObject ground = Make("Ground");
        ground.tag = "Ground";
        // The box is 1 high and centred at y -0.5, so the ground's top is at y 0; 40 wide, it
        // spans x -20 to 20.
        ground.transform.position = new Vector3(0, -0.5f, 0);
        ground.AddComponent<BoxCollider2D>().size = new Vector2(40, 1);
        // The walls stop a knocked-back fighter's centre at minPointX and maxPointX.
        foreach (float side in new float[] { -1, 1 })
        {
            GameObject wall = Make(side < 0 ? "LeftWall" : "RightWall");
            // A 1-wide wall centred at x ±9 has its inner face at ±8.5, so a 1-wide fighter's
            // centre stops at ±8, the same as minPointX and maxPointX. At height 21 centred on y
            // 10, it reaches from -0.5 to 20.5.
            wall.transform.position = new Vector3(9 * side, 10, 0);
            wall.AddComponent<BoxCollider2D>().size = new Vector2(1, 21);
        }

        GameController game = Make("GameController").AddComponent<GameController>();
        game.delayGameOver = 1;
        game.minPointX = -8;
        game.maxPointX = 8;
        game.appUrl = "https://example.com/rate";
        // Only the info group starts visible, and the game-over, pause, help, reward and
        // double-coin panels start hidden.
        game.infoGroup = Child("InfoGroup", game.transform, true);
        game.gameoverPanel = Child("GameoverPanel", game.transform, false);
        game.pausePanel = Child("PausePanel", game.transform, false);
        game.helpPanel = Child("HelpPanel", game.transform, false);
        game.rewardVideoBtn = Child("RewardVideoBtn", game.transform, false);
        game.doubleCoinPanel = Child("DoubleCoinPanel", game.transform, false);
        // The result and coin texts sit inside the game-over panel, so they show only when that
        // panel does.
        game.resultText = Child("ResultText", game.gameoverPanel.transform, true).AddComponent<Text>();
        game.coinTxt = Child("CoinText", game.gameoverPanel.transform, true).AddComponent<Text>();

        Make("HealthWatcher").AddComponent<HealthWatcher>();
        Make("CoinController").AddComponent<CoinController>();
        GameObject playerBar = Make("PlayerHealthBar");
        // Both bars start full, matching the full health sums HealthWatcher takes at Start.
        playerBar.AddComponent<Slider>().value = 1;
        playerBar.AddComponent<PlayerHealthBar>();
        GameObject enemyBar = Make("EnemyHealthBar");
        enemyBar.AddComponent<Slider>().value = 1;
        enemyBar.AddComponent<EnemyHealthBar>();

        SkillControlGroup skills = Make("SkillControlGroup").AddComponent<SkillControlGroup>();
        skills.skillBtns = new GameObject[3];
        skills.overlayBtn = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            skills.skillBtns[i] = Child("SkillBtn" + (i + 1), skills.transform, true);
            // Each skill button gets one overlay image, and overlayBtn[i] belongs to skillBtns[i].
            skills.overlayBtn[i] = Child("Overlay", skills.skillBtns[i].transform, true).AddComponent<Image>();
        }
        // The match begins at once, as after the intro animation.
        Make("InputController").AddComponent<InputController>().hasStart = true;

        // Program finds the camera by this exact name when it prints the zoom.
        GameObject cameraObject = Make("Main Camera");
        cameraObject.tag = "MainCamera";
        cameraObject.transform.position = new Vector3(0, 2, -10);
        cameraObject.AddComponent<Camera>();
        CameraScript cameraScript = cameraObject.AddComponent<CameraScript>();
        // The zoom ranges and the size limits of 4 to 7 are all in world units.
        cameraScript.rangeToZoomOut = 6;
        cameraScript.rangeToZoomIn = 3;
        cameraScript.moveSpeed = 2;
        cameraScript.minZoomDistance = 4;
        cameraScript.maxZoomDistance = 7;

        EffectHelper effects = Make("EffectHelper").AddComponent<EffectHelper>();
        effects.objects = new GameObject[6];
        for (int i = 0; i < effects.objects.Length; i++)
        {
            // Six explosion prefabs, Explosion0 to Explosion5, each removed 0.3 s after it is
            // spawned.
            effects.objects[i] = Effect("Explosion" + i);
        }
        effects.transforms = new Transform[] { Child("PlayerEffectPoint", effects.transform, true).transform, Child("EnemyEffectPoint", effects.transform, true).transform };
        // Both effect points start at the same spot, one unit above the origin.
        effects.transforms[0].position = new Vector3(0, 1, 0);
        effects.transforms[1].position = new Vector3(0, 1, 0);
        // The coin is made as a prefab, not with Make, so it is not in the list of built objects
        // and Activate does not wake it.
        effects.coinItem = Engine.Prefab("Coin");
        effects.coinItem.AddComponent<SpriteRenderer>().sprite = new Sprite("Coin");
        effects.coinItem.AddComponent<ItemDrop>().moveSpeed = 4;
        SpecialEffectsHelper specialEffects = Make("SpecialEffectsHelper").AddComponent<SpecialEffectsHelper>();
        // Two hit effects for the random pick in GenRandomSkillEffect, plus the lava explosion
        // used by the player's first skill.
        specialEffects.skillEffects = new GameObject[] { Effect("HitEffect1"), Effect("HitEffect2") };
        specialEffects.dungNhamExplosionEffect = Effect("LavaExplosion");

        PlayerSpawner spawner = Make("PlayerSpawner").AddComponent<PlayerSpawner>();
        spawner.isTrainingMode = isTrainingMode;
        spawner.isTeamBattle = isTeamBattle;
        spawner.isTestSkillMode = isTestSkillMode;
        // The holder is an active child of the inactive spawner, so it wakes when the spawner
        // does.
        spawner.characterHolder = Child("CharacterHolder", spawner.transform, true).AddComponent<CharacterHolder>();

        // The enemy side wakes first, and the player last, so PlayerController.instance is the
        // player.
        PlayerController enemy = Enemy("Enemy", 4);
        // In a team battle the mates stand further out, at x ±6, behind the main fighters at ±4.
        PlayerController enemyMate = isTeamBattle ? Enemy("Enemy2", 6) : null;
        PlayerController playerMate = isTeamBattle ? Player("Player2", -6) : null;
        PlayerController player = Player("Player", -4);
        if (isTeamBattle)
        {
            // The player's mate is driven by its AI, unlike the player, whose AI Player turns off.
            playerMate.autoController = true;
            playerMate.aiController.enabled = true;
        }
        // The player comes first, because players[0] is the fighter the touch buttons drive. Team
        // order is player, mate, enemy, enemy mate.
        spawner.characterHolder.players = isTeamBattle
            ? new PlayerController[] { player, playerMate, enemy, enemyMate }
            : new PlayerController[] { player, enemy };
        Activate();
    }

    static PlayerController Player(string name, float x)
    {
        PlayerController fighter = Fighter(name, "Player", PlayerController.type_object.PLAYER, x);
        // The keys drive this fighter, so its AI stays off; the skill scripts still read its
        // arena bounds and ray helper.
        AddAi(fighter).enabled = false;
        // The player kit: skill 1 a lava punch, skill 2 a ray attack, and skill 3 a dash that ends
        // in a strike.
        fighter.gameObject.AddComponent<AkainuPunchHelper>().playerController = fighter;
        NejiHoiThien hoiThien = fighter.gameObject.AddComponent<NejiHoiThien>();
        hoiThien.rayOrigional = fighter.transform;
        hoiThien.rayLength = 3;
        hoiThien.atkDamage = 15;
        DashAttack dash = fighter.gameObject.AddComponent<DashAttack>();
        dash.atkDamage = 20;
        dash.atkLength = 1.5f;
        dash.moveSpeed = 8;
        dash.MAX_TIME_MOVING = 0.8f;
        dash.hitXForce = 200;
        dash.hitYForce = 300;
        dash.movingName = "DashMove";
        dash.atkName = "DashAtk";
        Animator animator = fighter.GetComponent<Animator>();
        // Skill1 fires DungNhamAtk with 1 at 0.2 s and returns to idle at 0.5 s; Skill2 follows
        // the same timing with CastHoiThienAttack.
        animator.AddClip(new AnimationClip("Skill1", 0.5f, false, new AnimationEvent(0.2f, "DungNhamAtk", 1), new AnimationEvent(0.5f, "ReturnIdleAfterUseSkill")));
        animator.AddClip(new AnimationClip("Skill2", 0.5f, false, new AnimationEvent(0.2f, "CastHoiThienAttack", 1), new AnimationEvent(0.5f, "ReturnIdleAfterUseSkill")));
        // Skill3 calls ChangeToMove at once, switching straight into the looping DashMove. The
        // dash hits at 0.2 s into DashAtk.
        animator.AddClip(new AnimationClip("Skill3", 0.1f, false, new AnimationEvent(0, "ChangeToMove")));
        animator.AddClip(new AnimationClip("DashMove", 0.5f, true));
        animator.AddClip(new AnimationClip("DashAtk", 0.4f, false, new AnimationEvent(0.2f, "CastAtkDashAttack"), new AnimationEvent(0.4f, "ReturnIdleAfterUseSkill")));
        return fighter;
    }

    static PlayerController Enemy(string name, float x)
    {
        PlayerController fighter = Fighter(name, "Enemy", PlayerController.type_object.ENEMY, x);
        // Turned 180 degrees about y, the enemy starts facing left, toward the player.
        fighter.transform.rotation = Quaternion.Euler(0, 180, 0);
        // The AI stays enabled here, so the enemy plays itself.
        AddAi(fighter);
        KyubiFastAtk kyubi = fighter.gameObject.AddComponent<KyubiFastAtk>();
        kyubi.atkDamage = 15;
        kyubi.atkLength = 1.5f;
        kyubi.moveSpeed = 8;
        kyubi.MAX_TIME_MOVING = 0.6f;
        kyubi.hitXForce = 150;
        kyubi.hitYForce = 250;
        kyubi.atk1AnimationName = "KyubiAtk";
        Neji64Combo combo = fighter.gameObject.AddComponent<Neji64Combo>();
        combo.rayOrigional = fighter.transform;
        combo.atkDamage = 3;
        combo.rayLength = 2;
        combo.castAtkDelay = 0.2f;
        combo.skillTime = 1;
        combo.loopName = "Skill2Loop";
        combo.endName = "Skill2End";
        SkillHelper summons = fighter.gameObject.AddComponent<SkillHelper>();
        Transform summonPoint = Child("SummonPoint", fighter.transform, true).transform;
        // The local offset of one unit forward becomes world x -1 for the turned enemy, so summons
        // appear in front of it.
        summonPoint.localPosition = new Vector3(1, 0, 0);
        // Entry 0 is the fox shadow and entry 1 the sword, and both spawn at the same summon
        // point.
        summons.objects = new GameObject[] { Effect("KyubiShadow"), Sword() };
        summons.transforms = new Transform[] { summonPoint, summonPoint };
        Animator animator = fighter.GetComponent<Animator>();
        animator.AddClip(new AnimationClip("Skill1", 1f, false, new AnimationEvent(0, "ChangeToMove")));
        animator.AddClip(new AnimationClip("KyubiAtk", 0.4f, false, new AnimationEvent(0.2f, "CastAtkKyubi"), new AnimationEvent(0.4f, "ReturnIdleAfterUseSkill")));
        // Skill2 switches into Skill2Loop at 0.2 s; Neji64Combo picks it up from there, and
        // Skill2End returns to idle at 0.3 s.
        animator.AddClip(new AnimationClip("Skill2", 0.2f, false, new AnimationEvent(0.2f, "ChangeToloop")));
        animator.AddClip(new AnimationClip("Skill2Loop", 0.4f, true));
        animator.AddClip(new AnimationClip("Skill2End", 0.3f, false, new AnimationEvent(0.3f, "ReturnIdleAfterUseSkill")));
        // Skill3 summons at 0.2 s with argument 1, which with two objects gives the sword.
        animator.AddClip(new AnimationClip("Skill3", 0.5f, false, new AnimationEvent(0.2f, "SumonDumbObject", 1), new AnimationEvent(0.5f, "ReturnIdleAfterUseSkill")));
        return fighter;
    }

    static AI AddAi(PlayerController fighter)
    {
        AI ai = fighter.gameObject.AddComponent<AI>();
        fighter.aiController = ai;
        // The AI's bounds, -8 to 8, match the game controller's minPointX and maxPointX.
        ai.minX = -8;
        ai.maxX = 8;
        ai.current_behaviour = AI.type_behaviour.IDLE;
        ai.firstTimeIdle = true;
        // One entry per skill: the first skill triggers within 4 units, the second within 2, the
        // third within 6.
        ai.skillViewsLength = new float[] { 4, 2, 6 };
        ai.skillWaitPlayerIdle = new bool[] { false, false, false };
        ai.periodTimeInRunaway = 1;
        fighter.gameObject.AddComponent<FindTarget>();
        fighter.gameObject.AddComponent<UtilSkillHelper>();
        return ai;
    }

    static PlayerController Fighter(string name, string tag, PlayerController.type_object type, float x)
    {
        GameObject go = Make(name);
        go.tag = tag;
        // The fighter is 2 high and centred at y 1, so its feet rest on the ground's top at y 0.
        go.transform.position = new Vector3(x, 1, 0);
        go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        go.AddComponent<BoxCollider2D>().size = new Vector2(1, 2);
        // Frozen rotation keeps knocks and jumps from tipping the body over.
        go.AddComponent<Rigidbody2D>().freezeRotation = true;
        Animator animator = go.AddComponent<Animator>();
        PlayerController fighter = go.AddComponent<PlayerController>();
        fighter.currentTypeObject = type;
        fighter.health = 100;
        fighter.normalMoveSpeed = 3;
        fighter.fastMoveSpeed = 6;
        fighter.jumpForce = 400;
        fighter.maxNumJump = 2;
        fighter.maxTypeAtk = 3;
        fighter.attackDamages = new float[] { 5, 5, 10 };
        fighter.skillAttackDamages = new float[] { 15, 20, 25 };
        fighter.MAX_COMBO_TIME = 1;
        fighter.delayTimeAtk = 0.1f;
        fighter.attackLength = 1.5f;
        fighter.stunDelay = 0.5f;
        fighter.shockDelay = 1;
        fighter.shockXForce = 200;
        fighter.shockYFoce = 300;
        fighter.teleportPoint = Child("TeleportPoint", go.transform, true).transform;
        // The teleport target is 2.5 units ahead of the fighter and 1 unit up, in its local space.
        fighter.teleportPoint.localPosition = new Vector3(2.5f, 1, 0);
        fighter.skillStatus = new SkillStatus[3];
        for (int i = 0; i < 3; i++)
        {
            SkillStatus slot = Child("Skill" + (i + 1), go.transform, true).AddComponent<SkillStatus>();
            slot.indexSkill = i + 1;
            // Cooldowns grow by 2.5 s per slot: 5, 7.5 and 10 s. indexSkill counts from 1.
            slot.MAX_COOLDOWN = 5 + 2.5f * i;
            slot.fastChargeSpeed = 4;
            fighter.skillStatus[i] = slot;
        }
        animator.AddClip(new AnimationClip("Idle", 1, true));
        animator.AddClip(new AnimationClip("Move", 0.5f, true));
        animator.AddClip(new AnimationClip("FastMove", 0.5f, true));
        animator.AddClip(new AnimationClip("Charge", 0.5f, true));
        animator.AddClip(new AnimationClip("Jump", 0.5f, false));
        animator.AddClip(new AnimationClip("Damaged", 0.3f, false));
        animator.AddClip(new AnimationClip("Die", 1, false));
        animator.AddClip(new AnimationClip("Teleport", 0.3f, false, new AnimationEvent(0.3f, "ChangeToDynamicBody")));
        // With maxTypeAtk 3 this makes Attack1 and Attack2, the light hits, and Attack3, the
        // strong one.
        for (int i = 1; i <= fighter.maxTypeAtk; i++)
        {
            // The last hit of the combo is the strong one.
            int isStrongAtk = i == fighter.maxTypeAtk ? 1 : 0;
            // Each attack hits at 0.15 s and frees the fighter at 0.3 s, the end of the clip.
            animator.AddClip(new AnimationClip("Attack" + i, 0.3f, false, new AnimationEvent(0.15f, "CastAttack", isStrongAtk), new AnimationEvent(0.3f, "ReturnIdleAfterAttack")));
        }
        return fighter;
    }

    static GameObject Sword()
    {
        GameObject sword = Engine.Prefab("Sword");
        sword.AddComponent<SpriteRenderer>().sprite = new Sprite("Sword");
        BoxCollider2D box = sword.AddComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = new Vector2(1, 0.5f);
        Animator animator = sword.AddComponent<Animator>();
        animator.AddClip(new AnimationClip("SwordFly", 0.3f, true));
        // The sword flies until SwordAtk plays; it hits strongly at 0.1 s and removes itself at
        // 0.3 s, and AutoDestroyObject clears it after 3 s if it never strikes.
        animator.AddClip(new AnimationClip("SwordAtk", 0.3f, false, new AnimationEvent(0.1f, "CastAttack", 1), new AnimationEvent(0.3f, "Remove")));
        OrochimaruSword script = sword.AddComponent<OrochimaruSword>();
        // Marked as the enemy side, the sword hits only the player's side.
        script.skillType = PlayerController.type_object.ENEMY;
        script.damage = 15;
        script.isMoving = true;
        script.moveSpeedX = 8;
        script.atkName = "SwordAtk";
        script.rayOrighinal = sword.transform;
        script.rayLength = 1;
        sword.AddComponent<AutoDestroyObject>().timeAlive = 3;
        return sword;
    }

    static GameObject Effect(string name)
    {
        GameObject effect = Engine.Prefab(name);
        effect.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        // Every effect lives 0.3 s after it is spawned.
        effect.AddComponent<AutoDestroyObject>().timeAlive = 0.3f;
        return effect;
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip(name, 0.5f);
    }

    // Scene objects are made inactive and woken together once their fields are set, as a loaded
    // scene is.
    static GameObject Make(string name)
    {
        GameObject go = new GameObject(name);
        // Starting inactive lets callers set fields before the object wakes with the rest of its
        // scene.
        go.SetActive(false);
        built.Add(go);
        return go;
    }

    static GameObject Child(string name, Transform parent, bool active)
    {
        GameObject go = new GameObject(name);
        // A child is not added to the list of built objects; its own active flag holds, and it
        // wakes only when its parent is active.
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.SetActive(active);
        return go;
    }

    static void Activate()
    {
        foreach (GameObject go in built)
        {
            go.SetActive(true);
        }
        // Clearing the list keeps the first scene's objects from being woken again when the match
        // is built.
        built.Clear();
    }
}
