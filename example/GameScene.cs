// The game's scene, laid out as the scripts expect it: the objects, components and field wiring
// they read. Sprites and clips are blank placeholders. Prefabs sit under an inactive object so
// that they don't wake.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the whole scene in one call to Build. The helpers above Build only create objects and
/// components. Build then stores each object it creates in a field of some manager, so the scripts
/// find the objects through those fields.
/// </summary>
public static class GameScene
{
    /// <summary>
    /// Program registers Build under this name and then loads the scene by it, so both uses always
    /// name the same scene.
    /// </summary>
    public const string Name = "GameScene";

    /// <summary>
    /// Passing false for worldPositionStays puts the child in its parent's space, so any
    /// localPosition set later is relative to the parent. A null parent leaves the object at the
    /// scene root.
    /// </summary>
    static GameObject Add(string name, Transform parent, bool active = true)
    {
        var obj = new GameObject(name);
        obj.transform.SetParent(parent, false);
        obj.SetActive(active);
        return obj;
    }

    /// <summary>
    /// The object is created and given its active flag first, then gets one component of type T.
    /// The new() constraint limits T to components with a parameterless constructor. The component
    /// is returned, so callers reach the object through .gameObject.
    /// </summary>
    static T Add<T>(string name, Transform parent, bool active = true) where T : Component, new()
    {
        return Add(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// The text defaults to empty. That matters to Program.Show, which lists only texts with at
    /// least one character, so a label built with no text stays off the printed screen.
    /// </summary>
    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    /// <summary>
    /// Each source gets its own blank clip, whose only content is the name passed in.
    /// </summary>
    static AudioSource Source(string name, Transform parent, string clip)
    {
        AudioSource source = Add<AudioSource>(name, parent);
        source.clip = new AudioClip { name = clip };
        return source;
    }

    static List<Sprite> Sprites(string name, int count)
    {
        // Names are the prefix plus the index, so Sprites("redBall", 4) gives redBall0, redBall1,
        // redBall2 and redBall3.
        return Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToList();
    }

    static List<Color> Shades(Color color, int count)
    {
        // Keeps the hue and lowers alpha by 0.1 per step. Six shades run alpha 1.0, 0.9, 0.8, 0.7,
        // 0.6 and 0.5. At a count of 11 the last shade has alpha 0.
        return Enumerable.Range(0, count).Select(i => new Color(color.r, color.g, color.b, 1f - 0.1f * i)).ToList();
    }

    static GameObject Collider(string name, Transform parent, string tag, bool active = true)
    {
        GameObject obj = Add(name, parent, active);
        // The tag is what Program.Contact uses to pick these colliders under the current level, so
        // the tag strings here and the ones in Contact must match exactly.
        obj.tag = tag;
        obj.AddComponent<Collider2D>();
        return obj;
    }

    /// <summary>
    /// Child 0 holds the PatternManager and the main circle (outer and inner circle, each with its
    /// ring of pieces); child 2 stands off the root by the camera's offset.
    /// </summary>
    static GameObject Level(int index, Transform parent)
    {
        // Build calls this with indices 0 to 19, giving Level0 to Level19.
        GameObject level = Add("Level" + index, parent);
        PatternManager pattern = Add<PatternManager>("Pattern", level.transform);
        GameObject mainCircle = Add("MainCircle", pattern.transform);
        GameObject[] rings = new GameObject[2];
        for (int c = 0; c < 2; c++)
        {
            string side = c == 0 ? "Outer" : "Inner";
            GameObject circle = Add<SpriteRenderer>(side + "Circle", mainCircle.transform).gameObject;
            // The rings object carrying the PatternScript starts inactive, while the circle sprite
            // that parents it stays active.
            rings[c] = Add<PatternScript>(side + "Rings", circle.transform, false).gameObject;
            // The outer ring gets 2 + index % 3 pieces, cycling 2, 3, 4. The inner ring gets 1 +
            // index % 2, alternating 1, 2. For index 5 that is 2 + 2 = 4 outer pieces and 1 + 1 =
            // 2 inner pieces.
            for (int p = 0; p < (c == 0 ? 2 + index % 3 : 1 + index % 2); p++)
            {
                // Every piece is tagged RingCollider, the tag that Program's hit action looks for,
                // and also carries a sprite.
                Collider(side + "Ring" + p, rings[c].transform, "RingCollider").AddComponent<SpriteRenderer>();
            }
        }
        pattern.outerRing = rings[0];
        pattern.innerRing = rings[1];
        // Only the gap collider is kept in a PatternManager field. The NearlyMiss collider on the
        // next line is reached by its tag alone.
        pattern.innerRingGapCollider = Collider("Gap", pattern.transform, "RingGapCollider", false);
        Collider("NearMiss", pattern.transform, "NearlyMiss");
        Add<SpriteRenderer>("Path", level.transform);
        Add("CameraPoint", level.transform).transform.localPosition = new Vector3(0f, -3f, 0f);
        return level;
    }

    /// <summary>
    /// Works in stages: managers, then cameras and world, background, one canvas per state, audio
    /// and prefabs. The field wiring that joins these parts comes last. Objects given a null parent
    /// sit at the scene root.
    /// </summary>
    public static void Build()
    {
        // Scripts wake in the order they are added: UIManager before GameManager, whose Awake reads
        // UIManager.instance.
        Transform managers = new GameObject("Managers").transform;
        UIManager ui = Add<UIManager>("UIManager", managers);
        GameManager game = Add<GameManager>("GameManager", managers);
        LevelManager levelManager = Add<LevelManager>("LevelManager", managers);
        LevelCreationManager creation = Add<LevelCreationManager>("LevelCreationManager", managers);
        Levels levels = Add<Levels>("Levels", managers);
        AudioManager audio = Add<AudioManager>("AudioManager", managers);
        NativeSharing sharing = Add<NativeSharing>("NativeSharing", managers);
        Add<AppQuit>("AppQuit", managers);
        LifeManager life = Add<LifeManager>("LifeManager", managers);
        Add<CaptureScreenShot>("CaptureScreenShot", managers);
        Add<CustomScriptOfGameAnalytics>("GameAnalytics", managers);
        Add<TestCircleEffect>("TestCircleEffect", managers);
        CoinObjects coins = Add<CoinObjects>("CoinObjects", managers);
        // CoinObjects spawns each coin at its own position, so placing it at y 2 is where every
        // coin starts its flight.
        coins.transform.position = new Vector3(0f, 2f, 0f);
        Add<FaceBookManager>("FaceBookManager", managers);
        Add<RewardAdsHandler>("RewardAdsHandler", managers);
        Add<UniLocalNotificationSample>("LocalNotifications", managers);

        // Cameras and the world the levels and snakes live in.
        Camera mainCamera = Add<Camera>("Main Camera", null);
        // The MainCamera tag marks this as the scene's main camera. Its y of -1.5 equals
        // WorldSnakePlayer's y set below, so the camera starts level with the snake. A z of -10
        // keeps it in front of the world at z 0.
        mainCamera.gameObject.tag = "MainCamera";
        mainCamera.transform.position = new Vector3(0f, -1.5f, -10f);
        CameraFollow follow = mainCamera.gameObject.AddComponent<CameraFollow>();
        // The UI camera stays at the origin. Further down it is stored in both LifeManager.camUI
        // and UIManager.UICam.
        Camera uiCamera = Add<Camera>("UI Camera", null);
        uiCamera.transform.position = new Vector3(0f, 0f, -10f);
        Transform world = new GameObject("World").transform;
        Transform patterns = Add("WorldLevelPatterns", world).transform;
        Transform snakePlayer = Add("WorldSnakePlayer", world).transform;
        snakePlayer.position = new Vector3(0f, -1.5f, 0f);
        Transform collected = Add("CollectedSnakeBallz", world).transform;
        Transform tempCollected = Add("TempCollectedSnakeBallz", world).transform;
        Transform stars = Add("StarParticles", world).transform;
        Transform checkPointParticles = Add("CheckPointParticles", world).transform;
        // RedLayer starts inactive and is reached through GameManager.RedLayer.
        GameObject redLayer = Add("RedLayer", world, false);

        // Background, behind the screens.
        Transform background = new GameObject("BackgroundCanvas").transform;
        Image backgroundImage = Add<Image>("BackgroundImage", background);
        Image nextBackgroundImage = Add<Image>("NextBackgroundImage", background);
        // The next background starts fully transparent (alpha 0) on top of the current one.
        nextBackgroundImage.color = new Color(1f, 1f, 1f, 0f);
        MoveLines lines = Add<MoveLines>("Lines", background);
        for (int i = 0; i < 3; i++)
        {
            GameObject line = Add("Line" + i, lines.transform);
            // The angle is 30 * (i - 1), so for i = 0, 1, 2 the lines fan out at -30, 0 and 30
            // degrees.
            line.transform.localEulerAngles = new Vector3(0f, 0f, 30f * (i - 1));
            lines.lines_list.Add(line);
        }
        // line refers to the first list entry, the -30 degree line.
        lines.line = lines.lines_list[0];

        // One canvas per GameStates value, in its order.
        GameObject[] canvases = Enum.GetNames(typeof(GameStates)).Select(state => Add(char.ToUpper(state[0]) + state.Substring(1) + "Canvas", null)).ToArray();
        Transform menu = canvases[(int)GameStates.MainMenu].transform;
        ui.mainMenuLogoImage = Add("LogoImage", menu);
        Add<MainMenuLogoCircleMove>("LogoCircle", ui.mainMenuLogoImage.transform);
        ui.mainMenuPlayButton = Add("PlayButton", menu);
        ui.mainMenuSnake = Add("MenuSnake", menu);
        // The menu snake sits 100 units above the menu canvas origin.
        ui.mainMenuSnake.transform.localPosition = new Vector3(0f, 100f, 0f);
        ui.mainMenuFooterButton = Add("FooterButton", menu);
        Transform footer = ui.mainMenuFooterButton.transform;
        ui.soundOnImage = Add("SoundOnIcon", footer);
        ui.soundOffImage = Add("SoundOffIcon", footer);
        ui.vibrationOnImage = Add("VibrationOnIcon", footer);
        ui.vibrationOffImage = Add("VibrationOffIcon", footer);
        ui.NoAdsButton = Add("NoAdsButton", footer);

        Transform play = canvases[(int)GameStates.Gameplay].transform;
        ui.Score_text = Label("ScoreText", play, "0");
        ui.SubLevel_text = Label("SubLevelText", play);
        ui.game_play_remaining_snakeball_text = Label("SnakeBallzText", play);
        Label("HoldToShootText", play);
        ui.CoinText = Label("CoinText", play);
        ui.SubLevel1FillImage = Add<Image>("SubLevel1FillIcon", play);
        ui.Sublevel2FillImage = Add<Image>("SubLevel2FillIcon", play);
        ui.SubLevel3FillImage = Add<Image>("SubLevel3FillIcon", play);
        // The three fill icons start disabled. Show skips disabled Graphics, so they stay off the
        // printed screen until something enables them.
        ui.SubLevel1FillImage.enabled = ui.Sublevel2FillImage.enabled = ui.SubLevel3FillImage.enabled = false;
        ui.parentOfText = Add("Phrases", play);
        ui.GamePlayScreenShotPopup = Add("GamePlayScreenshotPopup", play, false);
        // The popup starts hidden and sits at z -10 in front of its canvas.
        ui.GamePlayScreenShotPopup.transform.localPosition = new Vector3(0f, 0f, -10f);
        // NativeSharing and UIManager hold this same popup object, not two copies.
        sharing.ScreenshotPopup_GamePlay = ui.GamePlayScreenShotPopup;
        sharing.ScreenShot_img = Add<Image>("Screenshot", ui.GamePlayScreenShotPopup.transform);
        ui.SaveCheckPointBackgroud = Add("LevelClearedPanel", play, false);
        Transform cleared = ui.SaveCheckPointBackgroud.transform;
        ui.LevelClearedText = Label("LevelClearedText", cleared);
        ui.LevelClearedCurrentScoretext = Label("LevelClearedScoreText", cleared);
        ui.LevelClearedBestScoretext = Label("LevelClearedBestText", cleared);
        ui.nextlevelButton = Add<Button>("NextButton", cleared).gameObject;
        // The next-level button exists from the start but cannot be pressed until something sets
        // interactable.
        ui.nextlevelButton.GetComponent<Button>().interactable = false;
        life.camUI = ui.UICam = uiCamera;
        life.LifeGameObjectSingleplayer = Add<Image>("LifeIcon", play).gameObject;
        Add<Image>("Heart", life.LifeGameObjectSingleplayer.transform);
        // The life counter's text starts at "2".
        life.Life_text_single_player = Label("LifeText", life.LifeGameObjectSingleplayer.transform, "2");

        Transform over = canvases[(int)GameStates.GameOver].transform;
        ui.currentScore_text = Label("CurrentScoreText", over);
        ui.HighScore_text = Label("HighScoreText", over);
        ui.GameOverScreenShotPopup = Add("GameOverScreenshotPopup", over, false);
        sharing.ScreenshotPoup = ui.GameOverScreenShotPopup;
        sharing.screenshotIMG = Add<Image>("Screenshot", ui.GameOverScreenShotPopup.transform);

        ui.RevivePanel = Add("RevivePanel", canvases[(int)GameStates.Revive].transform);
        ui.ReviveLifeText = Label("ReviveLifeText", ui.RevivePanel.transform);

        Transform shop = canvases[(int)GameStates.shop].transform;
        ui.shopCoinValue = Label("ShopCoinText", shop);
        ui.SnakePatternPanel = Add("SnakePatternPanel", shop);
        ui.selected = new Sprite { name = "selected" };
        ui.select = new Sprite { name = "select" };
        var selectButtons = new GameObject[6];
        var buyButtons = new GameObject[6];
        // Six select buttons are made, and only the first starts active. Each button's image uses
        // the shared select sprite.
        for (int i = 0; i < 6; i++)
        {
            selectButtons[i] = Add<Image>("SelectPattern" + i + "Button", ui.SnakePatternPanel.transform, i == 0).gameObject;
            selectButtons[i].GetComponent<Image>().sprite = ui.select;
            // Buy buttons exist only for patterns 1 to 5, matching Prefs.buyPattern1 to
            // buyPattern5. Slot 0 stays null and is never assigned to a field.
            buyButtons[i] = i == 0 ? null : Add("BuyPattern" + i + "Button", ui.SnakePatternPanel.transform);
        }
        (ui.selectButton0, ui.selectButton1, ui.selectButton2, ui.selectButton3, ui.selectButton4, ui.selectButton5) = (selectButtons[0], selectButtons[1], selectButtons[2], selectButtons[3], selectButtons[4], selectButtons[5]);
        (ui.BuyButton1, ui.BuyButton2, ui.BuyButton3, ui.BuyButton4, ui.BuyButton5) = (buyButtons[1], buyButtons[2], buyButtons[3], buyButtons[4], buyButtons[5]);
        ui.BuyCoinsButton = Add("BuyCoinsButton", shop);
        ui.CoinShopPanel = Add("CoinShopPanel", shop, false);
        ui.shopBlackBackground = Add("NotEnoughCoinsPanel", shop, false);
        // RateUsCanvas is a root object ending in Canvas but starts inactive, apart from the
        // GameStates canvases.
        ui.RateUsCanvas = Add("RateUsCanvas", null, false);
        // UICanvas is non-public, so reflection sets it to the canvases array in GameStates order.
        // GetField returns null when no such field exists, and the SetValue call would then throw
        // a NullReferenceException.
        typeof(UIManager).GetField("UICanvas", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ui, canvases);
        // The background music source sits under Managers, not under AudioManager, and has its own
        // clip.
        ui.backgroundAudioSource = Source("BackgroundMusic", managers, "music");

        // Sounds: one clip per Sounds value.
        audio.soundAudioSource = Source("SoundSource", audio.transform, "sound");
        audio.ballshootAudioSource = Source("BallShootSource", audio.transform, "ballshoot");
        audio.fantasticAudioSource = Source("FantasticSource", audio.transform, "fantastic");
        audio.amazingAudioSource = Source("AmazingSource", audio.transform, "amazing");
        audio.awesomeAudioSource = Source("AwesomeSource", audio.transform, "awesome");
        // Clip names follow Sounds in value order, so index (int)sound holds the clip of that
        // sound's name.
        audio.clips = Enum.GetNames(typeof(Sounds)).Select(sound => new AudioClip { name = sound }).ToArray();

        // Prefabs.
        Transform prefabs = Add("Prefabs", null, false).transform;
        GameObject snake = Add("Snake", prefabs);
        snake.transform.localPosition = new Vector3(0f, -2f, 0f);
        PlayerManager player = snake.AddComponent<PlayerManager>();
        // The snake prefab's Snakeprefab points at its own transform. The same object becomes
        // game.snakeprefab in the wiring below.
        player.Snakeprefab = snake.transform;
        player.parentGameObjectOfSnake = Add("SnakePlayer", snake.transform).transform;
        GameObject ball = Add<SnakeBallManager>("SnakeBall", prefabs).gameObject;
        // The ball's Rigidbody2D has every constraint frozen, so physics cannot move or rotate it.
        ball.AddComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
        ball.AddComponent<SpriteRenderer>();
        ball.AddComponent<Collider2D>();
        foreach (string part in new[] { "Glow", "Eyes", "Shadow" })
        {
            // Glow, Eyes and Shadow are hidden children of the ball.
            Add(part, ball.transform, false);
        }
        Add<SpriteRenderer>("Pattern", ball.transform, false);
        player.snakePlayerPrefab = ball;
        // Each colour gets six shades, with alpha falling from 1.0 to 0.5.
        player.snakeBlueColor = Shades(new Color(0.1f, 0.4f, 1f), 6);
        player.snakePurpleColor = Shades(new Color(0.6f, 0.2f, 0.9f), 6);
        player.snakeRedColor = Shades(new Color(0.9f, 0.1f, 0.1f), 6);
        player.snakeGreenColor = Shades(new Color(0.1f, 0.8f, 0.2f), 6);
        player.blueColorSnakeSpriteList = Sprites("blueBall", 4);
        player.purpleColorSnakeSpriteList = Sprites("purpleBall", 4);
        player.greenColorSnakeSpriteList = Sprites("greenBall", 4);
        player.redColorSnakeSpriteList = Sprites("redBall", 4);
        player.snakePatternList = Sprites("pattern", 6);
        // Twenty level prefabs, Level0 to Level19, in index order. Their ring counts cycle as
        // computed in Level.
        creation.Level_prefab_list = Enumerable.Range(0, 20).Select(i => Level(i, prefabs)).ToList();
        game.BallParticles = Add<ParticleSystem>("BallParticles", prefabs).gameObject;
        ui.fantastic_prefab = Label("FantasticText", prefabs, "Fantastic").gameObject;
        ui.amazing_prefab = Label("AmazingText", prefabs, "Amazing").gameObject;
        ui.awesome_prefab = Label("AwesomeText", prefabs, "Awesome").gameObject;
        ui.nearMiss_prefab = Label("NearMissText", prefabs, "Near Miss").gameObject;
        ui.levelComplete_prefab = Label("LevelCompleteText", prefabs, "Level Complete").gameObject;
        CoinCollectionAnimation coin = Add<CoinCollectionAnimation>("Coin", prefabs);
        // The linear curve maps 0 to 0 and 1 to 1, so the coin animation runs at even speed.
        coin.curve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
        coins.coinPrefab = coin.gameObject;
        game.prefab_obj_snake_move = Add<Snake360>("SnakeMove", prefabs).gameObject;
        levelManager.waveParticlePrefab = Add<ParticleSystem>("WaveParticle", prefabs).gameObject;
        levelManager.starparticleprefab = Add<ParticleSystem>("StarParticle", prefabs).gameObject;
        levelManager.megido_particle_prefab = Add<ParticleSystem>("MegidoParticle", prefabs).gameObject;
        levelManager.fairydust_particle_prefab = Add<ParticleSystem>("FairydustParticle", prefabs).gameObject;

        // Wiring between the managers and the world.
        game.gameMode = GameMode.singleplayer;
        game.snakeprefab = snake;
        // One WorldLevelPatterns object is shared by GameManager and CameraFollow.
        game.WorldLevelPatterns = follow.WorldLevelPatterns = patterns.gameObject;
        game.WorldSnakePlayer = snakePlayer.gameObject;
        game.CollectedGameObject = collected.gameObject;
        game.tempCollectedGameObject = tempCollected.gameObject;
        game.BackGroundImage = backgroundImage.gameObject;
        game.NextCheckPointBackGroundImage = nextBackgroundImage.gameObject;
        game.RedLayer = redLayer;
        levelManager.backgroundCanvas = background.gameObject;
        levelManager.starParticle = stars.gameObject;
        levelManager.parentCheckPointGameObject = checkPointParticles.gameObject;
        creation.WorldLevelPatterns = patterns;
        // LevelCreationManager and CameraFollow get the same main camera.
        creation.mainCamera = follow.mainCamera = mainCamera;
        // Five obstacle colours.
        levels.color_of_obstacle_list = new List<Color> { new Color(0.66f, 0.14f, 0.15f), new Color(0.4f, 0.66f, 0f), new Color(0.76f, 0.44f, 0.07f), new Color(0.1f, 0.55f, 0.74f), new Color(0.31f, 0.21f, 0.75f) };
        // One background sprite per obstacle colour, so both lists have five entries: background0
        // to background4.
        levels.background_image_list = Sprites("background", levels.color_of_obstacle_list.Count);
        // The current and next images are the same objects GameManager holds as BackGroundImage
        // and NextCheckPointBackGroundImage.
        levels.currentCheckPointImageObj = backgroundImage.gameObject;
        levels.nextCheckPointImageObj = nextBackgroundImage.gameObject;
        follow.WorldSnakePlayer = snakePlayer;
        follow.CollectedSnakeBallz = collected;
        follow.TempCollectedSnakeBallz = tempCollected;
        // SnakeMoveParent and WhiteLayer are created here during wiring, directly under World.
        follow.parent_snake_move_obj = Add("SnakeMoveParent", world).transform;
        follow.whiteLayer = Add("WhiteLayer", world).transform;
        follow.parentCheckPointParticle = checkPointParticles;
    }
}
