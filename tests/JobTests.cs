// One test a job of shared/JOBS.md, on the scene the example host builds, through its commands.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests
{
    /// <summary>
    /// Play.Find gives null for an absent name, so a missing object ends the test here with a
    /// NullReferenceException rather than a failed assertion.
    /// </summary>
    static Image Picture(string name) => Play.Find(name).GetComponent<Image>();

    /// <summary>
    /// For every active menu preview clone, takes the sprite name of its first child's Image, in
    /// the order Host.Objects holds them; the expected arrays rely on that order.
    /// </summary>
    static string[] Previews() => Host.Objects.Where(g => g.name == "MenuScene(Clone)" && g.activeSelf)
        .Select(g => g.transform.GetChild(0).GetComponent<Image>().sprite.name).ToArray();

    [Fact]
    public void FirstStartSavesDefaultsAndShowsTheMenu()
    {
        using var play = new Play();
        // play.Log holds what was logged so far and Do returns what its own commands logged, so
        // the banner must be absent at start and appear within half a second.
        Assert.DoesNotContain("BannerView shown", play.Log);
        Assert.Contains("BannerView shown", play.Do("wait 0.5"));
        // Saved reads a stored int by key; the expected values set music and sound to 1, level 1's
        // total to 0, and levels 2 and 30 to -1.
        Assert.Equal(new[] { 1, 1, 0, -1, -1 }, new[] { "OptionsMusic", "OptionsSound", "SceneTotalScor_1", "SceneTotalScor_2", "SceneTotalScor_30" }.Select(play.Saved));
        Assert.True(Play.Find("GameDescriptionObject").GetComponent<GameDescriptionScript>().enabled);
        Assert.Equal(new[] { "Level0", "Level1", "Level2" }, Previews());
        Assert.Contains("Achievement: ACHIEVEMENT_FIRST_GAME_ID 100", play.Log);
    }

    [Fact]
    public void LaterStartLoadsTheLastLevelAtOnce()
    {
        // With a first argument of 2 the game opens straight on the level labelled 3/30, one
        // higher than the argument.
        using var play = new Play(Play.Player(2, 15));
        Assert.Equal("Level: 3/30", Scene.Game.LevelText.text);
        Assert.NotNull(Play.Find("Level(Clone)"));
        Assert.Equal(new[] { true, true, false, false }, Scene.Game.BallButtonsGameObject.Select(g => g.activeSelf));
        Assert.Contains("Score: LEADERBOARD_TOTAL_SCORE_ID 1500", play.Log);
        // A Can_Green_Thick in the destroy zone is worth 5; the score text is read after a 0.2 s
        // wait.
        play.Do("overlap DestroyZone Can_Green_Thick", "wait 0.2");
        Assert.Equal("Score: 5/ 100", Scene.Game.scoreText.text);
    }

    [Fact]
    public void MenuMovesBetweenLevels()
    {
        using var play = new Play();
        Assert.Equal("PanelLocked", Play.Find("MenuRight").transform.GetChild(1).GetComponent<Image>().sprite.name);
        // Clicking the right preview moves the menu one level on; the one-second wait covers the
        // slide, whose sound must be in the returned log.
        var log = play.Do("click MenuRight", "wait 1");
        Assert.Equal(1, SceneScript.LocalSceneNumber);
        Assert.Contains("Sound: Slide", log);
        Assert.Equal(1.6f, Play.Find("2").transform.localScale.x, 3);
        Assert.Equal(new[] { "Level0", "Level1", "Level2", "Level3" }, Previews());
        // Pressing at x 1000 and dragging to 900 is a 100-pixel leftward swipe, which moves one
        // level further, to 2.
        play.Do("down SceneControl 1000 500", "drag 900 500", "up", "wait 1");
        Assert.Equal(2, SceneScript.LocalSceneNumber);
        // Clicking the preview named 1 goes back to level 0, after which preview 3 is at scale 1,
        // not the 1.6 seen on preview 2 earlier.
        play.Do("click 1", "wait 2");
        Assert.Equal(0, SceneScript.LocalSceneNumber);
        Assert.Equal(1f, Play.Find("3").transform.localScale.x, 3);
        // Clicking preview 5 and then the centre one starts the level labelled 5/30.
        play.Do("click 5", "wait 5", "click MenuTop", "wait 2");
        Assert.Equal("Level: 5/30", Scene.Game.LevelText.text);
    }

    [Fact]
    public void TappingTheCentrePreviewPlaysItsLevel()
    {
        using var play = new Play();
        var preview = Play.Find("MenuTop");
        // After only 0.2 s the tapped preview is still above half scale; a further second brings
        // the level itself.
        play.Do("click MenuTop", "wait 0.2");
        Assert.True(preview.transform.localScale.x > 0.5f);
        play.Do("wait 1");
        Assert.Equal("Level: 1/30", Scene.Game.LevelText.text);
        Assert.NotNull(Play.Find("Level(Clone)"));
        // Of the four canvas objects checked, only 1 and 2 are shown during a level.
        Assert.Equal(new[] { true, true, false, false }, new[] { 1, 2, 3, 5 }.Select(i => Scene.Game.CanvasObjects[i].activeSelf));
        Assert.True(Scene.Game.DestroyZoneGAmeObject.activeSelf);
    }

    [Fact]
    public void PullAndReleaseShootsTheBall()
    {
        using var play = new Play(Play.Player(2, 0));
        // Pressing on the launcher spawns Ball0 on layer 11 together with a hook; after release
        // the ball is on layer 8.
        play.Do("down Launcher 500 500");
        var ball = Play.Find("Ball0(Clone)");
        Assert.Equal(11, ball.layer);
        Assert.NotNull(Play.Find("Hook(Clone)"));
        // A drag from x 500 to 284 is 216 pixels, which the stub camera's 108 pixels per unit
        // turns into the 2-unit pull below.
        var log = play.Do("drag 284 500", "up");
        var body = ball.GetComponent<Rigidbody2D>();
        Assert.Equal(RigidbodyType2D.Dynamic, body.bodyType);
        // A pull of 2 world units: hook 2 x 2.56 / 0.9; velocity 0.325 x hook^3 x 0.9^4 along the pull.
        float hook = 5.12f / 0.9f;
        // Worked through: hook = 5.12 / 0.9 ≈ 5.689, cubed ≈ 184.1, times 0.325 ≈ 59.84, times
        // 0.6561 ≈ 39.26, compared to two decimals.
        Assert.Equal(0.325f * hook * hook * hook * 0.6561f, body.velocity.x, 2);
        Assert.True(Play.Find("BeamCircle(Clone)").GetComponent<Animator>().GetBool("b6"));
        Assert.Equal(8, ball.layer);
        // One Ball0 shot costs 5 points and counts one ball.
        Assert.Equal(-5, SceneScript.score);
        Assert.Equal(1, SceneScript.ballCount);
        Assert.Contains("Sound: Shoot", log);
    }

    [Fact]
    public void ChosenBallIsLitAndShot()
    {
        using var play = new Play(Play.Player(2, 0));
        // Choosing Ball1 first lights its button to full alpha, dims the other three to 0.6, and
        // makes the shot cost 10 points instead of Ball0's 5.
        play.Do("click Ball1", "down Launcher 500 500", "drag 400 500", "up");
        Assert.Equal(new[] { 0.6f, 1f, 0.6f, 0.6f }, Enumerable.Range(0, 4).Select(i => Picture("Ball" + i).color.a));
        Assert.Equal("BallOn1", Picture("Ball1").sprite.name);
        Assert.NotNull(Play.Find("Ball1(Clone)"));
        Assert.Equal(-10, SceneScript.score);
    }

    [Fact]
    public void BlocksInTheDestroyZoneScoreAndOpenNext()
    {
        using var play = new Play(Play.Player(2, 0));
        play.Do("wait 0.1");
        // Each block entering the destroy zone plays its sound at once; the score text is checked
        // only after a short wait.
        Assert.Contains("Sound: IncreaseScore", play.Do("overlap DestroyZone Can_Green_Thick"));
        Assert.Contains("Sound: DecreaseScore", play.Do("overlap DestroyZone Can_Red_Thin"));
        play.Do("wait 0.2");
        // Worked from the expected texts: green thick gives 5, red thin takes 2 (5 - 2 = 3), then
        // the green big star adds 6 (3 + 6 = 9).
        Assert.Equal("Score: 3/ 100", Scene.Game.scoreText.text);
        play.Do("overlap DestroyZone Can_Green_BigStar", "wait 0.1");
        Assert.Equal("Score: 9/ 100", Scene.Game.scoreText.text);
        // At 9 points nextText reads 3, and 3.1 s later the Next button is up; two red stars then
        // take it away again.
        Assert.Equal("3", Scene.Game.nextText.text);
        play.Do("wait 3.1");
        Assert.True(Scene.Game.nextButton.gameObject.activeSelf);
        play.Do("overlap DestroyZone Can_Red_Star", "overlap DestroyZone Can_Red_Star", "wait 0.1");
        Assert.False(Scene.Game.nextButton.gameObject.activeSelf);
    }

    [Fact]
    public void MissionLightsAndClearsTheStarAndShowsItsHint()
    {
        using var play = new Play(Play.Player(3, 0));
        // The mission star lights when the big green star block lands and goes out once a red thin
        // block follows.
        var log = play.Do("overlap DestroyZone Can_Green_BigStar", "wait 0.1");
        Assert.True(Scene.Game.MissionStar.activeSelf);
        Assert.Contains("Sound: GetStar", log);
        play.Do("overlap DestroyZone Can_Red_Thin", "wait 0.1");
        Assert.False(Scene.Game.MissionStar.activeSelf);
        // After clicking Mission and waiting 2.5 s, the third hint sprite is shown but fading; 0.6
        // s later it is hidden.
        play.Do("click Mission", "wait 2.5");
        var hint = Scene.Game.MissionSprites[2];
        Assert.True(hint.gameObject.activeSelf && hint.color.a < 1f);
        play.Do("wait 0.6");
        Assert.False(hint.gameObject.activeSelf);
    }

    [Fact]
    public void NextSavesTheLevelAndLoadsTheNextOne()
    {
        using var play = new Play(Play.Player(2, 0));
        // Clicking Next after the level is won saves its total and star under key 3, records 3 as
        // the last level and opens 4/30.
        play.Do("wait 30", "overlap DestroyZone Can_Green_BigStar", "wait 3.5");
        var log = play.Do("click Next", "wait 1");
        Assert.Equal(new[] { 160, 1, 0, 3 }, new[] { "SceneTotalScor_3", "SceneStar_3", "SceneTotalScor_4", "LastSceneNumber" }.Select(play.Saved));
        Assert.Equal("Level: 4/30", Scene.Game.LevelText.text);
        Assert.Contains("InterstitialAd shown", log);
    }

    [Fact]
    public void RestartAndMenuRebuildTheScene()
    {
        using var play = new Play(Play.Player(5, 0));
        // Restart rebuilds the level with a zero score and an interstitial; LoadRestart is there
        // after 0.2 s and gone after 1.2 s.
        play.Do("wait 30", "overlap DestroyZone Can_Green_Thick");
        var log = play.Do("click Restart", "wait 0.2");
        Assert.Equal("Score: 0/ 100", Scene.Game.scoreText.text);
        Assert.Contains("InterstitialAd shown", log);
        Assert.NotNull(Play.Find("LoadRestart"));
        play.Do("wait 1");
        Assert.Null(Play.Find("LoadRestart"));
        // Back in the menu after Player(5, 0), previews run from Level3 to Level7 with Level5 in
        // the centre.
        play.Do("click Menu", "wait 1");
        Assert.Equal(new[] { "Level3", "Level4", "Level5", "Level6", "Level7" }, Previews());
        Assert.Equal("Level5", Play.Find("MenuTop").transform.GetChild(0).GetComponent<Image>().sprite.name);
        Assert.True(Scene.Game.CanvasObjects[3].activeSelf);
    }

    [Theory]
    [InlineData(0, "0,0,0,0,0", "")]
    [InlineData(9, "0,0,0,0,0", "ACHIEVEMENT_1_STAR_ID")]
    [InlineData(10, "1,0,0,0,0", "ACHIEVEMENT_10_STARS_ID")]
    [InlineData(15, "1,1,0,0,0", "ACHIEVEMENT_15_STARS_ID")]
    [InlineData(20, "1,1,1,0,0", "ACHIEVEMENT_20_STARS_ID")]
    [InlineData(25, "1,1,1,0,1", "ACHIEVEMENT_25_STARS_ID")]
    [InlineData(30, "1,1,1,1,1", "ACHIEVEMENT_30_STARS_ID")]
    public void StarsUnlockBallsAndSkills(int stars, string skills, string achievement)
    {
        // Each row gives a star count, the skill flags expected at start, and the last star
        // achievement expected in the log; 9 stars still earns only the 1-star one and unlocks
        // nothing.
        using var play = new Play(Play.Player(0, stars));
        Assert.Equal(skills, string.Join(",", SceneScript.Db_Game_Skil));
        // The first four skill flags decide which ball buttons are shown.
        Assert.Equal(SceneScript.Db_Game_Skil.Take(4).Select(s => s == 1), Scene.Game.BallButtonsGameObject.Select(g => g.activeSelf));
        Assert.Equal(stars.ToString(), Scene.Game.TotalStarText.text);
        // Social.ReportProgress logs "Achievement: ID progress", so word 1 is the ID; when no line
        // holds STAR, LastOrDefault gives null and the expected value is an empty string.
        Assert.Equal(achievement, play.Log.Split('\n').Where(l => l.Contains("STAR")).Select(l => l.Split(' ')[1]).LastOrDefault() ?? "");
    }

    [Fact]
    public void SwipesInALevelFreezeAndFireRemoteBombs()
    {
        using var play = new Play(Play.Player(2, 30));
        // Screen y grows upward in the stub camera, so 600 to 200 is a downward swipe; it freezes
        // every non-metal body and costs 10 points, and the upward swipe later sets off the bomb
        // fired with Ball5.
        var log = play.Do("down SceneControl 500 600", "drag 500 200", "up");
        Assert.Contains("Sound: Freeze", log);
        Assert.All(Host.Objects.Where(g => g.GetComponent<NoneMetalObjectsScript>() != null),
            g => Assert.Equal(RigidbodyType2D.Static, g.GetComponent<Rigidbody2D>().bodyType));
        Assert.Equal(-10, SceneScript.score);
        play.Do("wait 0.5", "click Ball5", "down Launcher 500 500", "drag 400 500", "up", "wait 0.5");
        Assert.Null(Play.Find("BombExplosion"));
        play.Do("down SceneControl 500 200", "drag 500 600", "up");
        Assert.NotNull(Play.Find("BombExplosion"));
        Assert.Null(Play.Find("RemoteBomb(Clone)"));
    }

    [Fact]
    public void VortexBallOpensTakesRedBlocksAndExplodes()
    {
        using var play = new Play(Play.Player(2, 30));
        // Aimed from world point (1, 1), beside the red blocks of the placeholder level.
        play.Do("click Ball7", "down Launcher 1068 648", "drag 1000 648", "up");
        // A hit on a green block opens the vortex, and within 5.1 s its heart sound must repeat
        // more than five times; inside it red blocks are taken while green ones stay.
        var log = play.Do("hit VortexBall(Clone) Can_Green_Thick", "wait 5.1");
        Assert.Contains("Achievement: ACHIEVEMENT_USE_VORTEX_ID", play.Log);
        Assert.True(log.Split('\n').Count(l => l == "Sound: HeartOfBall") > 5);
        Assert.Contains("Sound: ActiveVortex", log);
        Assert.True(VortexEffect.vortexActive);
        var red = Play.Find("Can_Red_Thin");
        var green = Play.Find("Can_Green_Star");
        play.Do("overlap Vortex Can_Red_Thin", "overlap Vortex Can_Green_Star");
        Assert.False(red.activeSelf);
        Assert.True(green.activeSelf);
        // Another 5.1 s brings the vortex explosion sound; 0.7 s after that the explosion object
        // exists and vortexActive is false.
        Assert.Contains("Sound: ExplosionVortex", play.Do("wait 5.1"));
        play.Do("wait 0.7");
        Assert.NotNull(Play.Find("VortexExplosion"));
        Assert.False(VortexEffect.vortexActive);
    }

    [Fact]
    public void ExplosiveBoxExplodesOnAHardHitAndPushesBodies()
    {
        using var play = new Play(Play.Player(2, 0));
        // A hit from a block does not set the box off; a hit from a fired Ball0 does, and counts
        // one exploded box.
        play.Do("hit ExplosiveBox Can_Green_Thick");
        Assert.NotNull(Play.Find("ExplosiveBox"));
        play.Do("down Launcher 500 500", "drag 300 500", "up");
        Assert.Contains("Sound: ExplosionBomb", play.Do("hit ExplosiveBox Ball0(Clone)"));
        Assert.Null(Play.Find("ExplosiveBox"));
        Assert.Equal(1, SceneScript.explosiveBoxCount);
        var block = Play.Find("Can_Green_Thick");
        // The explosion's overlap gives the block a speed of exactly 5.
        play.Do("overlap BoxExplosion Can_Green_Thick");
        Assert.Equal(5f, block.GetComponent<Rigidbody2D>().velocity.magnitude, 3);
    }

    [Fact]
    public void SettingsMuteResetAndExit()
    {
        using var play = new Play();
        // Each toggle is saved at once as 0; clicking the menu behind closes the panel, and Reset
        // brings both back to 1 and returns the menu to level 0.
        play.Do("click Settings", "click Music", "click Sound");
        Assert.Equal(new[] { 0, 0 }, new[] { "OptionsMusic", "OptionsSound" }.Select(play.Saved));
        Assert.True(Scene.Game._target.audioSourceMusic.mute);
        Assert.Equal(new[] { "MusicOff", "SoundOff" }, new[] { "Music", "Sound" }.Select(n => Picture(n).sprite.name));
        play.Do("click MenuRight");
        Assert.Null(Play.Find("SettingsPanel"));
        play.Do("click Settings", "click Reset");
        Assert.Equal(new[] { 1, 1 }, new[] { "OptionsMusic", "OptionsSound" }.Select(play.Saved));
        Assert.Equal(0, SceneScript.LocalSceneNumber);
        // Exit only sets Host.QuitRequested through the stub's Application.Quit.
        play.Do("click Settings", "click Exit");
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void BallInfoShowsTheChosenBallAndFillsTheBars()
    {
        using var play = new Play(Play.Player(0, 15));
        // While the info panel is open the 400-pixel leftward swipe leaves the menu on level 0;
        // once Info is clicked again the same swipe moves it.
        play.Do("click Menu", "wait 1", "click Info", "down SceneControl 1000 500", "drag 600 500", "up", "wait 1");
        Assert.Equal(0, SceneScript.LocalSceneNumber);
        play.Do("click InfoBall2", "wait 2");
        var info = Play.Find("InfoPanel").GetComponent<ToggleInfoButtonsScript>();
        Assert.Equal(new[] { false, false, true, false, false }, info.DescriptionImage.Select(d => d.activeSelf));
        // Choosing InfoBall2 shows only the third description and scales the third bar to 1.5.
        Assert.Equal(1.5f, info.ProgressBarRect[2].localScale.x);
        var goals = new[] { 1f, 1f, 0.75f, 0.5f, 0.6f };
        // Each bar must have reached its goal and may pass it by at most 0.02.
        Assert.All(Enumerable.Range(0, 5), i => Assert.InRange(info.ProgressBarsImage[i].fillAmount, goals[i], goals[i] + 0.02f));
        // The first two toggles show On and the chosen third shows Off.
        Assert.Equal(new[] { "InfoOn0", "InfoOn1", "InfoOff2" }, info.ToogleImage.Take(3).Select(i => i.sprite.name));
        play.Do("click Info", "down SceneControl 1000 500", "drag 600 500", "up", "wait 1");
        Assert.NotEqual(0, SceneScript.LocalSceneNumber);
    }

    [Fact]
    public void TutorialDescriptionShowsOnceAndHidesOnTouch()
    {
        using var play = new Play();
        // Opening the first level shows Description0; the first touch on the launcher hides it and
        // saves DescriptionSeen_1 as 1, so after play.Start begins the game again it stays hidden.
        play.Do("click MenuTop", "wait 2");
        Assert.NotNull(Play.Find("Description0"));
        play.Do("down Launcher 500 500");
        Assert.Null(Play.Find("Description0"));
        Assert.Equal(1, play.Saved("DescriptionSeen_1"));
        play.Start();
        play.Do("wait 1");
        Assert.Null(Play.Find("Description0"));
    }

    [Fact]
    public void AdsLoadShowAndReload()
    {
        using var play = new Play();
        Assert.Contains("BannerView loaded", play.Log);
        Assert.Contains("BannerView shown", play.Do("wait 0.5"));
        Assert.Contains("BannerView hidden", play.Do("click MenuTop", "wait 1.5"));
        var log = play.Do("wait 29");
        Assert.Contains("InterstitialAd loaded", log);
        Assert.Contains("RewardBasedVideoAd loaded", log);
        // timeScale must be back at 1 right after the interstitial shown at restart.
        Assert.Contains("InterstitialAd shown", play.Do("click Restart", "wait 0.2"));
        Assert.Equal(1f, Time.timeScale);
        // The interstitial reloads 60 s after it was shown: nothing within 59 s, then a load in
        // the next second.
        Assert.DoesNotContain("InterstitialAd loaded", play.Do("wait 59"));
        Assert.Contains("InterstitialAd loaded", play.Do("wait 1"));
        log = play.Do("click Menu", "wait 1", "click RewardedVideo");
        Assert.Contains("InterstitialAd shown", log);
        Assert.Contains("RewardBasedVideoAd shown", log);
        // Reset in the settings destroys the banner.
        Assert.Contains("BannerView destroyed", play.Do("click Settings", "click Reset"));
    }

    [Fact]
    public void SoundsPlayUntilMuted()
    {
        using var play = new Play();
        // The click and the slide each log a sound; once Sound is off, neither the settings clicks
        // nor the leftward move log any.
        var log = play.Do("click MenuRight", "wait 1");
        Assert.Contains("Sound: Click", log);
        Assert.Contains("Sound: Slide", log);
        Assert.DoesNotContain("Sound:", play.Do("click Settings", "click Sound", "click MenuLeft", "wait 1"));
    }

    [Fact]
    public void CloudsWrapAndZonesStopSpin()
    {
        using var play = new Play(Play.Player(2, 0));
        var cloud = Play.Find("Cloud0").transform;
        // The cloud is near x = -12 at 7.9 s and near x = +12 by 8.1 s, so it wraps from the left
        // edge to the right.
        play.Do("wait 7.9");
        Assert.InRange(cloud.position.x, -12f, -11.9f);
        play.Do("wait 0.2");
        Assert.InRange(cloud.position.x, 11.8f, 12f);
        var block = Play.Find("Can_Green_Thick").GetComponent<Rigidbody2D>();
        block.angularVelocity = 3f;
        // Overlapping ZeroVelocity takes the block's spin, set to 3 just before, to 0.
        play.Do("overlap ZeroVelocity Can_Green_Thick");
        Assert.Equal(0f, block.angularVelocity);
    }

    [Fact]
    public void AlphaMaskRefusesClicksOnTransparentPixels()
    {
        using var play = new Play();
        // Click takes screen coordinates here; at 1755, 955 the Settings image refuses the click
        // and no panel opens, while 1800, 1000 opens it.
        Assert.Contains("click refused: Settings", play.Do("click Settings 1755 955"));
        Assert.Null(Play.Find("SettingsPanel"));
        play.Do("click Settings 1800 1000");
        Assert.NotNull(Play.Find("SettingsPanel"));
    }
}
