// The rules, branches and error paths that the jobs rest on.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds a fresh Play from chosen saved lines, sends it text commands, then checks
/// static game state, values read back from the prefs file, scene objects found by name and the
/// printed log; the using declaration restores the console and deletes that prefs file afterwards.
/// </summary>
public class RuleTests
{
    const string BigStar = "overlap DestroyZone Can_Green_BigStar";
    /// <summary>
    /// Press on the Launcher at (500, 500), drag 100 to the left and release; the missions treat
    /// one copy of this as one ball fired.
    /// </summary>
    static readonly string[] Shot = { "down Launcher 500 500", "drag 400 500", "up" };

    /// <summary>
    /// Repeats one DestroyZone overlap for a tag, such as Score("Can_Green_Thin", 10) giving ten
    /// identical commands.
    /// </summary>
    static string[] Score(string tag, int count) => Enumerable.Repeat("overlap DestroyZone " + tag, count).ToArray();

    /// <summary>
    /// Twenty overlaps of each green tag in this order, 140 commands in all. Take(137) keeps every
    /// group but the last three big stars: with the points table, 100 + 60 + 40 + 20 + 1200 + 200 +
    /// 2720 = 4340 points over 137 greens.
    /// </summary>
    static readonly string[] Greens = new[] { "Thick", "Tall", "Thin", "Small", "Star", "SmallStar", "BigStar" }
        .SelectMany(t => Score("Can_Green_" + t, 20)).ToArray();

    /// <summary>
    /// One overlap on level 2 with no stars must add the tag's points, count one green block for a
    /// positive score or one red for a negative one, and hide the block.
    /// </summary>
    [Theory]
    [InlineData("Can_Green_Thick", 5)]
    [InlineData("Can_Green_Tall", 3)]
    [InlineData("Can_Green_Thin", 2)]
    [InlineData("Can_Green_Small", 1)]
    [InlineData("Can_Green_Star", 60)]
    [InlineData("Can_Green_SmallStar", 10)]
    [InlineData("Can_Green_BigStar", 160)]
    [InlineData("Can_Red_Thick", -5)]
    [InlineData("Can_Red_Thin", -2)]
    [InlineData("Can_Red_Tall", -6)]
    [InlineData("Can_Red_Star", -60)]
    [InlineData("Can_Red_SmallStar", -20)]
    public void EachBlockTagScores(string tag, int points)
    {
        using var play = new Play(Play.Player(2, 0));
        // The block is found before the overlap so the last assert checks that same object after
        // it is hidden.
        var block = Play.Find(tag);
        play.Do("overlap DestroyZone " + tag);
        Assert.Equal(points, SceneScript.score);
        Assert.Equal(points > 0 ? 1 : 0, SceneScript.greenBlockCount);
        Assert.Equal(points < 0 ? 1 : 0, SceneScript.redBlockCount);
        Assert.False(block.activeSelf);
    }

    /// <summary>
    /// Each row holds a level, the commands to play and whether its mission star should be lit. On
    /// level 0, thirty greens light it and twenty-one do not; on level 3 one red clears it; on
    /// level 1 a second shot clears it; on level 12 hitting the explosive box does; on level 29,
    /// 137 greens light it and one red clears it.
    /// </summary>
    public static IEnumerable<object[]> Missions => new[]
    {
        new object[] { 0, Score("Can_Green_Thick", 20).Concat(Score("Can_Green_Thin", 10)).ToArray(), true },
        new object[] { 0, Score("Can_Green_Thick", 20).Append(BigStar).ToArray(), false },
        new object[] { 3, new[] { BigStar }, true },
        new object[] { 3, new[] { BigStar, "overlap DestroyZone Can_Red_Thin" }, false },
        new object[] { 1, Shot.Append(BigStar).ToArray(), true },
        new object[] { 1, Shot.Concat(Shot).Append(BigStar).ToArray(), false },
        new object[] { 12, Shot.Append(BigStar).ToArray(), true },
        new object[] { 12, Shot.Concat(new[] { BigStar, "hit ExplosiveBox Ball0(Clone)" }).ToArray(), false },
        new object[] { 29, Greens.Take(137).ToArray(), true },
        new object[] { 29, Greens.Take(137).Append("overlap DestroyZone Can_Red_Thin").ToArray(), false },
    };

    // Green count, one ball, no red, no explosive box, green and red together.
    [Theory]
    [MemberData(nameof(Missions))]
    public void MissionsLightOrClearTheStar(int level, string[] commands, bool star)
    {
        // No stars are saved, so the star slot for the level starts at 0 and a lit result can only
        // come from this run.
        using var play = new Play(Play.Player(level, 0));
        play.Do("wait 0.1");
        play.Do(commands);
        play.Do("wait 0.1");
        Assert.Equal(star, Scene.Game.MissionStar.activeSelf);
        Assert.Equal(star ? 1 : 0, SceneScript.Db_Scene_Star[level]);
    }

    [Fact]
    public void NextKeepsAHigherBestScore()
    {
        // Level 2's save with the key-3 best raised from 100 to 500 and key 4 set from -1 to 0. A
        // big star scores only 160, so after Next the 500 must stay, key 4 must stay 0 and
        // LastSceneNumber moves from 2 to 3.
        var saved = Play.Player(2, 0).Select(l => l == "SceneTotalScor_3=100" ? "SceneTotalScor_3=500" : l == "SceneTotalScor_4=-1" ? "SceneTotalScor_4=0" : l);
        using var play = new Play(saved.ToArray());
        play.Do(BigStar, "wait 3.5", "click Next", "wait 1");
        Assert.Equal(new[] { 500, 0, 3 }, new[] { "SceneTotalScor_3", "SceneTotalScor_4", "LastSceneNumber" }.Select(play.Saved));
    }

    [Fact]
    public void NextAfterLevelThirtyShowsTheCredits()
    {
        // Level 29 is the last of thirty; Next there must open the credits instead of a level,
        // save 30 as the last scene, report the all-stars achievement and print no error.
        using var play = new Play(Play.Player(29, 0));
        play.Do(BigStar, "wait 3.5");
        var log = play.Do("click Next", "wait 1");
        Assert.NotNull(Play.Find("Credits(Clone)"));
        Assert.Null(Play.Find("Level(Clone)"));
        Assert.Equal(30, play.Saved("LastSceneNumber"));
        Assert.Contains("Achievement: ACHIEVEMENT_ALL_STARS_ID 100", log);
        Assert.DoesNotContain("Error:", log);
        Assert.False(Scene.Game.scoreText.gameObject.activeSelf);
    }

    /// <summary>
    /// At level 0 a drag from 600 to 1000 and at level 29 a drag from 1000 to 600 must leave the
    /// level unchanged, play no slide sound and show no arrow toward the missing level.
    /// </summary>
    [Theory]
    [InlineData(0, 600, 1000)]
    [InlineData(29, 1000, 600)]
    public void MenuStopsAtTheFirstAndLastLevel(int level, int from, int to)
    {
        using var play = new Play(Play.Player(level, 0));
        play.Do("click Menu", "wait 1");
        var log = play.Do("down SceneControl " + from + " 500", "drag " + to + " 500", "up", "wait 2");
        Assert.Equal(level, SceneScript.LocalSceneNumber);
        Assert.DoesNotContain("Sound: Slide", log);
        Assert.Null(Play.Find(level == 0 ? "MenuLeft" : "MenuRight"));
    }

    [Fact]
    public void PreviewTapsWaitForASlideToEnd()
    {
        using var play = new Play(Play.Player(5, 0));
        // MenuTop is clicked straight after MenuRight, while the slide to level 6 still runs; the
        // test expects level 6 to be chosen with the fourth canvas object shown.
        play.Do("click Menu", "wait 1", "click MenuRight", "click MenuTop", "wait 2");
        Assert.Equal(6, SceneScript.LocalSceneNumber);
        Assert.True(Scene.Game.CanvasObjects[3].activeSelf);
    }

    [Fact]
    public void TutorialStepsAreKeptAcrossARestart()
    {
        using var play = new Play(Play.Player(1, 0));
        play.Do("wait 0.5");
        Assert.NotNull(Play.Find("Description1"));
        play.Do("down Launcher 500 500");
        Assert.Null(Play.Find("Description1"));
        Assert.NotNull(Play.Find("Description2"));
        play.Do("drag 400 500", "up");
        Assert.Null(Play.Find("Description2"));
        // Start restarts on the same prefs file, so the steps seen before must keep the first
        // description hidden.
        play.Start();
        play.Do("wait 1");
        Assert.Null(Play.Find("Description1"));
    }

    [Fact]
    public void ADescriptionWaitsWhileAnotherShows()
    {
        // With no saved lines this is a first start. A green score right after MenuTop must not
        // show Description3 nor mark it seen; after a shot the same score shows it.
        using var play = new Play();
        play.Do("click MenuTop", "wait 2", "overlap DestroyZone Can_Green_Thick");
        Assert.Null(Play.Find("Description3"));
        Assert.Equal(0, play.Saved("DescriptionSeen_4"));
        play.Do(Shot);
        play.Do("overlap DestroyZone Can_Green_Thick");
        Assert.NotNull(Play.Find("Description3"));
    }

    // Descriptions 0, 1, 2, 3, 5 and 6 are saved under DescriptionSeen_1 .. _7.
    [Theory]
    [InlineData("1,2,3,4,6,7", false)]
    [InlineData("1,2,3,4,6", true)]
    public void TutorialTurnsOffWhenAllIsSeen(string seen, bool on)
    {
        // The seen flags are appended to level 0's save. "1,2,3,4,6,7" marks all six descriptions
        // seen and disables the tutorial; dropping 7 leaves description 6 unseen and keeps it on.
        using var play = new Play(Play.Player(0, 0).Concat(seen.Split(',').Select(n => "DescriptionSeen_" + n + "=1")).ToArray());
        Assert.Equal(on, Play.Find("GameDescriptionObject").GetComponent<GameDescriptionScript>().enabled);
    }

    [Fact]
    public void MusicAndSoundSettingsAreKeptAcrossARestart()
    {
        using var play = new Play();
        // Each click toggles one setting; the restart must bring back both as muted, with the Off
        // sprites on the settings buttons.
        play.Do("click Settings", "click Music", "click Sound");
        play.Start();
        play.Do("click Menu", "wait 1");
        Assert.True(Scene.Game._target.audioSourceMusic.mute);
        Assert.True(Play.Find("GameControlSounds").GetComponent<AudioSource>().mute);
        Assert.Equal(new[] { "MusicOff", "SoundOff" }, Scene.Game._starget.SettingsButtons.Select(i => i.sprite.name));
    }

    [Fact]
    public void NoAdLoadsWithTheNetworkOff()
    {
        using var play = new Play();
        // With the network off for 31 seconds and through a settings reset, no ad may report
        // loading and no banner may be shown.
        var log = play.Do("network off", "wait 31", "click Settings", "click Reset", "wait 1");
        Assert.DoesNotContain(" loaded", log);
        Assert.DoesNotContain("BannerView shown", log);
    }

    [Fact]
    public void BombExplodesOnBlocksButNotOnTheBackground()
    {
        // Thirty stars are saved so that the ball buttons used below can be chosen on level 2.
        using var play = new Play(Play.Player(2, 30));
        play.Do("click Ball6");
        play.Do(Shot);
        play.Do("hit Bomb(Clone) BackGround");
        Assert.NotNull(Play.Find("Bomb(Clone)"));
        Assert.Contains("Sound: ExplosionBomb", play.Do("hit Bomb(Clone) Can_Green_Thick"));
        Assert.Null(Play.Find("Bomb(Clone)"));
        Assert.NotNull(Play.Find("BombExplosion"));
    }

    [Fact]
    public void RemoteBombsWaitOnContactAndMoreThanTenFadeTheOlder()
    {
        using var play = new Play(Play.Player(2, 30));
        play.Do("click Ball5");
        for (int i = 0; i < 10; i++) play.Do(Shot);
        // The ten bombs are listed before the eleventh shot, since Find returns a single object by
        // name.
        var older = Host.Objects.Where(g => g.name == "RemoteBomb(Clone)").ToList();
        // A remote bomb touching a block must not explode by itself, so all ten stay active.
        play.Do("hit RemoteBomb(Clone) Can_Green_Thick", "wait 1");
        Assert.Null(Play.Find("BombExplosion"));
        Assert.Equal(10, older.Count(g => g.activeSelf));
        // The eleventh remote bomb must remove all ten older ones, with the exterminator sound.
        play.Do(Shot);
        Assert.Contains("Sound: ExterminatorDestroy", play.Do("wait 1"));
        Assert.Equal(0, older.Count(g => g.activeSelf));
    }

    [Fact]
    public void ExterminationRemovesWhatItTouchesButNotTheBackground()
    {
        using var play = new Play(Play.Player(2, 30));
        play.Do("click Ball4");
        play.Do(Shot);
        Assert.Contains("Sound: ExterminationExplosion", play.Do("hit ExterminationBall(Clone) Can_Green_Thick"));
        var block = Play.Find("Can_Red_Thick");
        // The extermination area must hide the red block it overlaps while the background stays.
        var log = play.Do("overlap Extermination Can_Red_Thick", "overlap Extermination BackGround");
        Assert.False(block.activeSelf);
        Assert.NotNull(Play.Find("BackGround"));
        Assert.Contains("Sound: ExterminatorDestroy", log);
    }
}
