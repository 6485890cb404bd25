// The example host's scene: the game's one scene built in code as a scene file would build it
// (shared/SCENE.md), with blank placeholder art and silent clips. No level design: every level is
// the same placeholder.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Build is the scene builder that Program hands to Host: it makes every object of scene 0 and
/// fills Clicks, which Program.Click looks up by the clicked object's name. Game is the SceneScript
/// that Build creates, whose labels Program.Status prints.
/// </summary>
public static class Scene
{
    /// <summary>The UI wiring: the name of a clicked object and the handlers its button calls.</summary>
    public static readonly Dictionary<string, Action<GameObject>> Clicks = new Dictionary<string, Action<GameObject>>();
    public static SceneScript Game;

    /// <summary>
    /// The list order is the index order of sounds.audioClips, and each clip carries its entry as
    /// its name.
    /// </summary>
    static readonly string[] ClipNames = { "Click", "Slide", "Shoot", "IncreaseScore", "DecreaseScore", "CrashObject",
        "TimeCounter", "HeartOfBall", "ActiveVortex", "ExplosionVortex", "ExplosionBomb", "Freeze", "ExterminatorDestroy",
        "ExterminationExplosion", "SkillShoot", "GetStar", "LoadScene" };
    /// <summary>
    /// Level makes 20 blocks for each of the first seven tags, the green ones, and 2 for each of
    /// the five red ones.
    /// </summary>
    static readonly string[] BlockTags = { "Can_Green_Thick", "Can_Green_Tall", "Can_Green_Thin", "Can_Green_Small",
        "Can_Green_Star", "Can_Green_SmallStar", "Can_Green_BigStar", "Can_Red_Thick", "Can_Red_Thin", "Can_Red_Tall",
        "Can_Red_Star", "Can_Red_SmallStar" };
    /// <summary>
    /// Indexed by the number passed to Ball, whose branches give balls 4 to 7 their extra parts.
    /// </summary>
    static readonly string[] BallNames = { "Ball0", "Ball1", "Ball2", "Ball3", "ExterminationBall", "RemoteBomb", "Bomb", "VortexBall" };

    static GameObject Make(string name, GameObject parent = null, bool active = true, bool ui = false)
    {
        // UI objects get a RectTransform in place of a plain Transform.
        var g = ui ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        // Parenting keeps the world position, which is the origin for a new object, so the child's
        // local position is minus the parent's until a caller sets it.
        if (parent != null) g.transform.parent = parent.transform;
        // Objects start active, so only active set to false changes anything here.
        g.SetActive(active);
        return g;
    }

    static T Add<T>(GameObject g) where T : Component => g.AddComponent<T>();

    static Sprite Blank(string name) => new Sprite { name = name, texture = new Texture2D(4, 4), rect = new Rect(0f, 0f, 4f, 4f) };

    static List<Sprite> Blanks(string name, int count) => Enumerable.Range(0, count).Select(i => Blank(name + i)).ToList();

    /// <summary>
    /// make runs for 0 to count - 1 in order, so creation order, and with it script order, follows
    /// the index.
    /// </summary>
    static List<T> Each<T>(int count, Func<int, T> make) => Enumerable.Range(0, count).Select(make).ToList();

    static Image Picture(string name, GameObject parent, bool active = true, float x = 0f, float y = 0f)
    {
        // Each picture gets its own blank sprite named after it; x and y are local to the parent.
        var image = Add<Image>(Make(name, parent, active, true));
        image.sprite = Blank(name);
        image.transform.localPosition = new Vector3(x, y);
        return image;
    }

    static Text Label(string name, GameObject parent, string text, bool active = true)
    {
        var label = Add<Text>(Make(name, parent, active, true));
        label.text = text;
        return label;
    }

    static GameObject Effect(string name, GameObject parent)
    {
        // The effect starts inactive under its parent.
        var effect = Make(name, parent, false);
        Add<Collider2D>(effect);
        Add<ExplosionScript>(effect);
        Add<Destroy>(effect);
        return effect;
    }

    /// <summary>
    /// A second registration under the same name replaces the first, so clickable names must
    /// differ.
    /// </summary>
    static void Click(string name, Action<GameObject> handler) => Clicks[name] = handler;

    /// <summary>Scene 0. Creation order is the script execution order.</summary>
    public static void Build()
    {
        // LoadScene can run Build again; clearing drops the handlers bound to the old scene's
        // objects.
        Clicks.Clear();
        var camera = Make("Main Camera");
        // This is the tag Camera.main looks for; Host.Frame sends OnRenderImage to that camera,
        // whose VortexEffect gets the material below.
        camera.tag = "MainCamera";
        Add<Camera>(camera);
        Add<VortexEffect>(camera).m_Mat = new Material();

        var soundObject = Make("GameControlSounds");
        Add<AudioSource>(soundObject);
        var sounds = Add<GameControlSoundsScript>(soundObject);
        sounds.audioClips = ClipNames.Select(n => new AudioClip { name = n }).ToList();
        sounds.audioSourceMusic = Add<AudioSource>(Make("Music", soundObject));

        // Slots 1, 2 and 6 come from levels 1 and 4 (0-based).
        var tutorialObject = Make("GameDescriptionObject");
        var tutorial = Add<GameDescriptionScript>(tutorialObject);
        // Twelve slots: the null ones are skipped by ShowDescription until they are filled, and
        // the others are inactive pictures under the tutorial object.
        tutorial.DescriptionObjectsImage = Each(12, i => i == 1 || i == 2 || i == 6 ? null : Picture("Description" + i, tutorialObject, false));
        // Kept in step with the images, null wherever the image is null.
        tutorial.DescriptionObjects = tutorial.DescriptionObjectsImage.Select(i => i?.gameObject).ToList();

        var playGames = Add<GooglePlaygameScript>(Make("GooglePlayManager"));
        var ads = Make("Ads");
        var banner = Add<BannerViewScript>(ads);
        var interstitial = Add<InterstitialAdScript>(ads);
        var rewarded = Add<RewardBasedVideoAdScript>(ads);

        var control = Make("SceneControl");
        Add<Collider2D>(control);
        var game = Game = Add<SceneScript>(control);
        game.googlePlayGame = playGames;
        game.bvscript = banner;
        game.iascript = interstitial;
        game._gtarget = tutorial;
        game._target = sounds;

        // 0 the background, 1 and 2 the level's UI, 3-5 the menu's, off until the menu shows.
        game.CanvasObjects = Each(6, i => Make("Canvas" + i, null, i < 3, true));
        var canvas = game.CanvasObjects;
        Picture("Background", canvas[0]);
        game.scoreText = Label("ScoreText", canvas[1], "Score: 0/ 100");
        game.LevelText = Label("LevelText", canvas[1], "Level: 1/30");
        // Starts inactive, so Status leaves out the Next countdown until the game shows it.
        game.nextText = Label("NextText", canvas[1], "3", false);
        game.nextButton = Add<Toggle>(Picture("Next", canvas[1], false).gameObject);
        var restart = Picture("Restart", canvas[1]);
        Picture("Menu", canvas[1]);
        var mission = Picture("Mission", canvas[1]);
        game.MissionStar = Make("MissionStar", canvas[1]);
        // Inactive roots, outside any canvas.
        game.MissionSprites = Each(5, i => Add<SpriteRenderer>(Make("Mission" + i, null, false)));
        game.TotalStarText = Label("TotalStarText", canvas[3], "0");
        game.CreditsClosedObjects = new List<GameObject> { game.scoreText.gameObject, restart.gameObject, mission.gameObject, canvas[2] };
        Click("Restart", g => game.RestartGame());
        Click("Menu", g => game.MenuGame());
        Click("Mission", g => game.MissionButton());
        // Next also hides tutorial description 5.
        Click("Next", g =>
        {
            game.NextGame();
            tutorial.Trigger_5();
        });

        var ballButtons = Make("BallButtons", canvas[2], true, true);
        var balls = Add<ToogleBallButtons>(ballButtons);
        // Slots for balls 4 to 7, named BallSlot4 to BallSlot7 and off at first.
        game.BallButtonsGameObject = Each(4, i => Make("BallSlot" + (i + 4), ballButtons, false, true));
        // Balls 0 to 3 sit directly in BallButtons, and ball i from 4 up sits in slot i - 4, so
        // ball 5 is under BallSlot5 and hidden while that slot is off.
        balls.ToogleImage = Each(8, i => Picture("Ball" + i, i < 4 ? ballButtons : game.BallButtonsGameObject[i - 4]));
        balls.ActiveOffSprites = Blanks("BallOff", 8);
        balls.ActiveOnSprites = Blanks("BallOn", 8);
        // Every ball picture runs the same OnClick with no index; by then Program.Click has made
        // the clicked picture the EventSystem's selected object.
        foreach (var ball in balls.ToogleImage) Click(ball.name, g => balls.OnClick());

        // Thirty buttons named 1 to 30, spaced 100 apart: button 1 at x -1450, button 30 at x
        // 1450, all at y -230.
        game.LevelButtonsGameObject = Each(30, i => Picture((i + 1).ToString(), canvas[4], true, 100f * i - 1450f, -230f).gameObject);
        foreach (var button in game.LevelButtonsGameObject) Click(button.name, g => game.LevelButtonPressed());

        var destroyZone = game.DestroyZoneGAmeObject = Make("DestroyZone");
        Add<Collider2D>(destroyZone);
        var events = Add<EventScript>(destroyZone);
        events._target = sounds;
        events._gtarget = tutorial;

        game.LoadSceneAnimation = new[] { "LoadMenu", "LoadNext", "LoadRestart" }.Select(Timed).ToList();
        game.RemoteAnimation = new[] { "FreezeAnimation", "RemoteAnimation" }.Select(Timed).ToList();

        // A prefab stays outside the scene until it is instantiated; its clones are named
        // MenuScene(Clone), the name the handler below is registered under.
        var preview = Host.Prefab("MenuScene");
        Add<MenuPanelClickScript>(preview);
        Picture("Picture", preview);
        Picture("Panel", preview);
        Label("Best", preview, "BEST: ");
        Picture("Star", preview, false);
        game.MenuSceneCanvasGameObject = preview;
        // On a device a tap on a preview lands on SceneControl's screen-wide collider too.
        Click("MenuScene(Clone)", g =>
        {
            // Down, a frame, then up on SceneControl, all before the preview's own OnClick, as one
            // tap would reach both.
            Host.Send(game.gameObject, "OnMouseDown");
            Host.Frame();
            Host.Send(game.gameObject, "OnMouseUp");
            g.GetComponent<MenuPanelClickScript>().OnClick();
        });
        game.SceneSprites = Blanks("Level", 30);
        game.MenuPanelSprite = new[] { Blank("PanelOpen"), Blank("PanelLocked") };
        var level = Level(0);
        // Levels 1 and 4 get their own build with tutorial pictures; the other 28 entries share
        // one Level(0) transform.
        game.Scenes = Each(30, i => i == 1 || i == 4 ? Level(i) : level);
        // Credits is the 31st entry, at index 30.
        game.Scenes.Add(Host.Prefab("Credits").transform);

        // The Settings button answers clicks on the opaque pixels of its sprite only.
        var settingsButton = Picture("Settings", canvas[5], true, 1800f, 1000f);
        var texture = new Texture2D(8, 8);
        // Only the four 2 by 2 corners go transparent: (0,0) and (7,6) are clear, while (0,3) and
        // (4,4) are left as made; 16 of the 64 pixels in all.
        for (int x = 0; x < 8; x++)
            for (int y = 0; y < 8; y++)
                if ((x < 2 || x > 5) && (y < 2 || y > 5)) texture.SetPixel(x, y, new Color(1f, 1f, 1f, 0f));
        settingsButton.sprite = new Sprite { name = "Settings", texture = texture, rect = new Rect(0f, 0f, 8f, 8f) };
        Add<AlphaButtonClickMask>(settingsButton.gameObject);
        // Settings and SceneScript each get a reference to the other.
        var settings = game._starget = Add<SettingsScript>(settingsButton.gameObject);
        settings._starget = game;
        settings.SettingsPanel = Make("SettingsPanel", canvas[5], false, true);
        settings.SettingsButtons = new List<Image> { Picture("Music", settings.SettingsPanel), Picture("Sound", settings.SettingsPanel) };
        Picture("Reset", settings.SettingsPanel);
        Picture("Exit", settings.SettingsPanel);
        // The order is on, then off for music, then on, then off for sound.
        settings.MSButtonSprites = new[] { "MusicOn", "MusicOff", "SoundOn", "SoundOff" }.Select(Blank).ToList();
        Click("Settings", g => settings.SettingsButtonClick());
        Click("Music", g => settings.MusicButtonClick());
        Click("Sound", g => settings.SoundButtonClick());
        Click("Reset", g => settings.ResetPlayerDataClick());
        Click("Exit", g => settings.ExitClick());

        // Settings, Info and RewardedVideo form a column at x 1800, 120 apart: y 1000, 880 and
        // 760.
        var info = Add<InfoScript>(Picture("Info", canvas[5], true, 1800f, 880f).gameObject);
        var panel = info.InfoPanel = Make("InfoPanel", canvas[5], false, true);
        var infoBalls = Add<ToggleInfoButtonsScript>(panel);
        infoBalls.DescriptionImage = Each(5, i => Make("InfoDescription" + i, panel, false, true));
        infoBalls.ToogleImage = Each(5, i => Picture("InfoBall" + i, panel));
        infoBalls.ActiveOnSprites = Blanks("InfoOn", 5);
        infoBalls.PassiveOnSprites = Blanks("InfoOff", 5);
        infoBalls.ProgressBarsImage = Each(5, i => Picture("InfoBar" + i, panel));
        infoBalls.ProgressBarRect = infoBalls.ProgressBarsImage.Select(i => i.rectTransform).ToList();
        infoBalls.Off_Back = Each(5, i => Picture("InfoOffBack" + i, panel));
        infoBalls.Off_Progress = Each(5, i => Picture("InfoOffProgress" + i, panel));
        infoBalls.Off_Text = Each(5, i => Picture("InfoOffText" + i, panel));
        Click("Info", g => info.InfoButtonClick());
        foreach (var ball in infoBalls.ToogleImage) Click(ball.name, g => infoBalls.OnClick());

        Picture("RewardedVideo", canvas[5], true, 1800f, 760f);
        Click("RewardedVideo", g => rewarded.ShowRewardBaseAd());

        var launcher = Make("Launcher");
        Add<Collider2D>(launcher);
        var touch = Add<TouchScript>(launcher);
        touch.CurrentScene = Make("CurrentScene").transform;
        // Ball prefabs 0 to 7, built by Ball in index order.
        touch.SelectedBall = Each(8, Ball);
        touch.Hook = Host.Prefab("Hook");
        touch.Hook.layer = 10;
        Add<SpriteRenderer>(touch.Hook);
        // Three arrows at local x 0.2, 0.4 and 0.6 on the hook.
        for (int i = 0; i < 3; i++) Make("Arrow" + i, touch.Hook).transform.localPosition = new Vector3(0.2f * (i + 1), 0f);
        touch.BeamCircle = Host.Prefab("BeamCircle");
        touch.BeamCircle.layer = 12;
        Add<Animator>(touch.BeamCircle);

        var clouds = Add<CloudAnim>(Make("Clouds"));
        clouds.CloudSpeed = new List<float> { 0.5f, 1f, 1.5f };
        clouds.Clouds = Each(3, i =>
        {
            var cloud = Make("Cloud" + i, clouds.gameObject);
            cloud.tag = "Cloud";
            // Clouds at x -8, 0 and 8, all at y 4, each moving at the speed of the same index.
            cloud.transform.localPosition = new Vector3(8f * i - 8f, 4f);
            return cloud.transform;
        });

        Add<EventSystem>(Make("EventSystem"));
    }

    static GameObject Timed(string name)
    {
        // An inactive root; its script gets Awake only once the object is turned on.
        var g = Make(name, null, false);
        Add<DestroyLoadSceneScript>(g);
        return g;
    }

    // Blocks of every tag (Tall ones non-metal), an explosive box and a zero-velocity zone.
    static Transform Level(int number)
    {
        // The root is a prefab, so a level stays out of the scene and gets no messages until it is
        // instantiated.
        var root = Host.Prefab("Level");
        var background = Make("BackGround", root);
        background.tag = "BackGround";
        background.layer = 9;
        Add<Collider2D>(background);
        // 150 blocks in all: 7 tags times 20 plus 5 tags times 2.
        for (int t = 0; t < BlockTags.Length; t++)
            for (int i = 0; i < (t < 7 ? 20 : 2); i++)
            {
                var block = Make(BlockTags[t], root);
                block.tag = BlockTags[t];
                block.layer = 9;
                // One row per tag, rows 0.5 apart from y -3, and blocks 0.25 apart from x 1; the
                // first tag's 20th block is at (5.75, -3), and the last tag's row is at y 2.5.
                block.transform.localPosition = new Vector3(1f + 0.25f * i, 0.5f * t - 3f);
                Add<Rigidbody2D>(block);
                Add<Collider2D>(block);
                // Matches Can_Green_Tall and Can_Red_Tall.
                if (BlockTags[t].EndsWith("Tall")) Add<NoneMetalObjectsScript>(block);
            }
        var box = Make("ExplosiveBox", root);
        box.layer = 9;
        box.transform.localPosition = new Vector3(-2f, -3f);
        Add<Rigidbody2D>(box);
        Add<Collider2D>(box);
        Add<ExplosiveBoxScript>(box).currentTransform = root.transform;
        Effect("BoxExplosion", box);
        var zone = Make("ZeroVelocity", root);
        Add<Collider2D>(zone);
        Add<ZeroVelocityScript>(zone);
        // Only levels 1 and 4 carry tutorial pictures: slots 1 and 2 for level 1, slot 6 for level
        // 4, each inactive under the level root.
        if (number == 1 || number == 4)
        {
            var child = Add<GameDescriptionChildScript>(root);
            child.SceneNumber = number;
            child.DescriptionGameObjectImage = (number == 1 ? new[] { 1, 2 } : new[] { 6 }).Select(n => Picture("Description" + n, root, false)).ToList();
            child.DescriptionGameObject = child.DescriptionGameObjectImage.Select(i => i.gameObject).ToList();
        }
        return root.transform;
    }

    // 0-3 plain balls of growing size, 4 extermination, 5 remote bomb, 6 bomb, 7 vortex.
    static GameObject Ball(int number)
    {
        var ball = Host.Prefab(BallNames[number]);
        // Plain balls scale to 0.9, 1.0, 1.1 and 1.2; the special balls keep a scale of 1.
        float size = number < 4 ? 0.9f + 0.1f * number : 1f;
        ball.transform.localScale = new Vector3(size, size, 1f);
        Add<SpriteRenderer>(ball);
        Add<Collider2D>(ball);
        Add<Rigidbody2D>(ball).bodyType = RigidbodyType2D.Kinematic;
        if (number == 4)
        {
            ball.tag = "Ball_Extermination";
            Add<BombScript>(ball);
            var effect = Make("Extermination", ball, false);
            Add<Collider2D>(effect);
            Add<ExterminationScript>(effect);
        }
        else if (number == 5 || number == 6)
        {
            // Remote is set only for ball 5; balls 5 and 6 each get a bomb explosion effect.
            Add<BombScript>(ball).Remote = number == 5;
            Effect("BombExplosion", ball);
        }
        else if (number == 7)
        {
            Add<VortexTriggerScript>(ball);
            Add<Animator>(ball);
            var vortex = Make("Vortex", ball, false);
            Add<Collider2D>(vortex);
            Add<VortexScript>(vortex);
            // The vortex explosion nests under the inactive Vortex child.
            Effect("VortexExplosion", vortex);
        }
        return ball;
    }
}
