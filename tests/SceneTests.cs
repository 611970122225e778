using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each thing the game does, through the scenes that the player builds and the
// commands that it reads.
public class SceneTests
{
    /// <summary>
    /// Points XDG_DATA_HOME at a "circles-tests" folder under the temp path, then builds the save
    /// path from Application.persistentDataPath. Every helper and test that reads, writes or
    /// deletes the save goes through this method.
    /// </summary>
    static string SaveFile()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "circles-tests"));
        return Path.Combine(Application.persistentDataPath, "json.data");
    }

    static void Begin(string culture = "en-US")
    {
        // The culture is set before Program.Start, so the language test can switch languages just
        // by calling Begin again with another culture.
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        // Deleting the save gives each test a fresh start. RestartSpendsASavedPlay then expects 3
        // plays, so a missing save starts at 3.
        File.Delete(SaveFile());
        Program.Start();
        Run("frames 2");
    }

    static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Command(line);
        }
    }

    static string Shown(string name)
    {
        GameObject g = GameObject.Find(name);
        // Returns null when no object has that name, so callers can assert that a label is absent
        // as well as read its text.
        return g == null ? null : g.GetComponent<Text>().text;
    }

    static void PlayUntilEnd()
    {
        // Taps at (540, 1500) every frame until a "stop" object appears. The tests treat any y of
        // 960 or more as the left player's half. The cap of 300 taps bounds the loop if the match
        // never ends.
        Run("click start", "frames 100");
        for (int i = 0; i < 300 && GameObject.Find("stop") == null; i++)
        {
            Run("tap 540 1500", "frames 1");
        }
    }

    static int SavedPlays()
    {
        // The save is read as UTF-16 (Encoding.Unicode), the same encoding the zero-plays test
        // uses when it writes one.
        return JsonUtility.FromJson<jsonobj>(File.ReadAllText(SaveFile(), System.Text.Encoding.Unicode)).playnum;
    }

    [Fact]
    public void SplashLoadsMain()
    {
        // Begin is skipped on purpose: "game" must be absent before one frame runs and present
        // after it.
        Program.Start();
        Assert.Null(GameObject.Find("game"));
        Run("frames 1");
        Assert.NotNull(GameObject.Find("game"));
        Assert.Null(GameObject.Find("splash"));
    }

    [Fact]
    public void TapsOnTheUpperHalfWinTheMatch()
    {
        Begin();
        Run("click start", "frames 30");
        Assert.Equal("2", Shown("wait"));
        Assert.Null(GameObject.Find("start"));
        PlayUntilEnd();
        Assert.Equal("You win!", Shown("leftwinloss"));
        Assert.Equal("You lose", Shown("rightwinloss"));
        Assert.NotNull(GameObject.Find("restart"));
        // Circles start at 10000, as the restart test checks, so the winner's circle must have
        // grown past three times that.
        Assert.True(GameObject.Find("left").GetComponent<circlefly>().curvalue > 30000);
    }

    [Fact]
    public void RestartSpendsASavedPlayAndPutsTheCirclesBack()
    {
        Begin();
        Assert.Equal(3, SavedPlays());
        PlayUntilEnd();
        Run("frames 1");
        Assert.Equal("3", Shown("Text"));
        Run("click restart", "frames 100");
        // Restart spends one play: 3 becomes 2.
        Assert.Equal(2, SavedPlays());
        Assert.Equal(10000, GameObject.Find("left").GetComponent<circlefly>().curvalue);
        Assert.Null(GameObject.Find("stop"));
        Assert.Null(GameObject.Find("leftwinloss"));
    }

    [Fact]
    public void AtZeroPlaysTheAdIconAndShareShowAndAClickGrantsOne()
    {
        Begin();
        // Writes zero plays after Begin, so the match ends in the zero-plays state, where "Image"
        // is shown.
        File.WriteAllText(SaveFile(), "{\"playnum\":0}", System.Text.Encoding.Unicode);
        PlayUntilEnd();
        Run("frames 1");
        Assert.NotNull(GameObject.Find("Image"));
        TextWriter stdout = Console.Out;
        StringWriter log = new StringWriter();
        // Console.Out is swapped to capture what the share click prints, then restored before the
        // assertion.
        Console.SetOut(log);
        Run("click share");
        Console.SetOut(stdout);
        Assert.Equal("shareclick\n", log.ToString());
        Run("click restart", "frames 1");
        Assert.Equal(1, SavedPlays());
        Assert.Equal("1", Shown("Text"));
    }

    [Fact]
    public void AnAddItemFliesAndGrowsTheCircleOfWhoCatchesIt()
    {
        Begin();
        Run("click start", "frames 100");
        flycontrol fly = null;
        // Polls for up to 3000 frames for the first flycontrol whose type is 2. If none shows up,
        // fly stays null and the next line throws.
        for (int i = 0; i < 3000 && fly == null; i++)
        {
            Run("frames 1");
            fly = Engine.Walk(Engine.roots).Select(g => g.GetComponent<flycontrol>()).FirstOrDefault(f => f != null && f.type == 2);
        }
        Vector3 at = fly.transform.position;
        // The player is chosen the same way taps are: a y of 960 or more is the left player.
        string tapper = at.y >= 960 ? "left" : "right";
        string other = tapper == "left" ? "right" : "left";
        Run("tap " + at.x + " " + at.y, "frames 1");
        Assert.False(fly.gameObject.activeSelf);
        // A tap adds 1000 by itself, and the item adds 1000 for each snum. For example, snum 2
        // gives 10000 + 1000 + 2000 = 13000. The other circle must stay at its start value.
        Assert.Equal(11000 + 1000 * fly.snum, GameObject.Find(tapper).GetComponent<circlefly>().curvalue);
        Assert.Equal(10000, GameObject.Find(other).GetComponent<circlefly>().curvalue);
    }

    [Fact]
    public void TwoTouchesOnOneHalfInOneFrameGrowThatCircleOnce()
    {
        Begin();
        // Both taps fall at y of 960 or more in one frame. Only one growth of 1000 and one point
        // marker (point0) may result.
        Run("click start", "frames 100", "tap 540 1500", "tap 300 1600", "frames 1");
        Assert.Equal(11000, GameObject.Find("left").GetComponent<circlefly>().curvalue);
        Assert.NotNull(GameObject.Find("point0"));
        Assert.Null(GameObject.Find("point1"));
        Assert.True(GameObject.Find("Sliderleft").GetComponent<Slider>().value > 0.5f);
        Assert.True(GameObject.Find("Sliderright").GetComponent<Slider>().value < 0.1f);
    }

    [Fact]
    public void AScreenPointMapsOntoACirclesPlaneAndPreworkPutsTheCirclesBack()
    {
        Begin();
        PlayUntilEnd();
        playcontr match = GameObject.Find("game").GetComponent<playcontr>();
        Transform left = GameObject.Find("left").transform;
        // The string compares the mapped point to one decimal place.
        Assert.Equal("(0.0, 25.0, 1.0)", match.MyscreenToworld(new Vector3(540, 1440, 0), left).ToString());
        // Called directly here: prework alone must reset the circles, bring back "middle" and
        // remove "stop".
        match.prework();
        Assert.Equal(10000, left.GetComponent<circlefly>().curvalue);
        Assert.NotNull(GameObject.Find("middle"));
        Assert.Null(GameObject.Find("stop"));
    }

    [Fact]
    public void TextsFollowTheDeviceLanguageFallBackToEnglishAndSwitch()
    {
        Begin("zh-CN");
        Assert.Equal("点击你的半屏，让你的球变大", Shown("label"));
        // French has no label of its own, so it falls back to English. The command below then
        // switches at runtime, and two frames later the label matches the zh-CN one.
        Begin("fr-FR");
        Assert.Equal("Tap your half to grow your circle", Shown("label"));
        Run("lang 40", "frames 2");
        Assert.Equal("点击你的半屏，让你的球变大", Shown("label"));
    }

    [Fact]
    public void TexturesAndSpritesAreLookedUpInTheCurrentLanguageThenEnglish()
    {
        Begin("zh-CN");
        MLan.LanguageContentOp content = MultiLanguageOp.Inst.languageContent;
        // Item 1 has zh entries. Item 2 has none, so its paths fall back to en while its sprite
        // name stays the same.
        Assert.Equal("Textures/zh/title", content.GetTexturePath(1));
        Assert.Equal("Atlas/zh/buttons", content.GetSpriteAtlasPath(1));
        Assert.Equal("start", content.GetSpriteName(1));
        Assert.Equal("Textures/en/help", content.GetTexturePath(2));
        Assert.Equal("Atlas/en/buttons", content.GetSpriteAtlasPath(2));
        Assert.Equal("share", content.GetSpriteName(2));
    }

    [Fact]
    public void TheDebugLogDrawsATapsLinesUntilClearTime()
    {
        Begin();
        Run("click start", "frames 100", "tap 540 1500", "frames 1");
        Assert.Contains("first: x:540y1500", GUI.drawn);
        // After 150 more frames the tap's debug line must no longer be drawn.
        Run("frames 150");
        Assert.DoesNotContain("first: x:540y1500", GUI.drawn);
    }
}
