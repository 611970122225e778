/*
 * Checks four game rules by calling the scripts' methods directly on objects built by hand, with
 * no scene loaded and no frame played. Each test builds its own objects and does not add them to
 * the scene's roots. Parallel runs are turned off because the last test swaps the process-wide
 * standard output.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The rules that the game rests on, through the scripts' own methods.
public class RuleTests
{
    [Fact]
    public void CaughtItemsBoomCutAndAddTheCircleWithAFloorOf10000()
    {
        GameObject circle = new GameObject("left");
        circlefly ics = circle.AddComponent<circlefly>();
        flycontrol fly = new GameObject("fly").AddComponent<flycontrol>();
        float[] after = new float[3];
        foreach (int type in new[] { 0, 1, 2 })
        {
            // Each catch starts again from 40000 with snum 4. A type 0 catch falls to the 10000
            // floor, type 1 lands at 36000 and type 2 at 44000.
            ics.curvalue = 40000;
            fly.type = type;
            fly.snum = 4;
            fly.Catchobj(circle);
            after[type] = ics.curvalue;
        }
        Assert.Equal(new float[] { 10000, 36000, 44000 }, after);
        // A type 1 catch from 12000 would cut below the floor, so the value must stop at exactly
        // 10000.
        ics.curvalue = 12000;
        fly.type = 1;
        fly.Catchobj(circle);
        Assert.Equal(10000, ics.curvalue);
    }

    [Fact]
    public void PressAddsBelowAThirdDoublesBelowAHalfAndFillsAbove()
    {
        GameObject bar = new GameObject("Sliderleft");
        Slider slider = bar.AddComponent<Slider>();
        pressblood blood = bar.AddComponent<pressblood>();
        // The pairs trace the three bands. 0.2 gains 0.3, 0.4 doubles to 0.8, and 0.6 fills to 1.
        foreach ((float before, float after) in new[] { (0.2f, 0.5f), (0.4f, 0.8f), (0.6f, 1f) })
        {
            slider.value = before;
            blood.Press();
            // The comparison uses five decimal places because the float results need not be exact.
            Assert.Equal(after, slider.value, 5);
        }
    }

    [Fact]
    public void NonNumericIdsAndCommentsInTheXmlAreDropped()
    {
        MLan.StatementContent content = new MLan.StatementContent();
        // Three entries should be dropped: the statement with id "one", the XML comment, and the
        // whole language whose lan_id is "zh".
        content.OnInit(new TextAsset("<languages><language lan_id=\"10\" title=\"English\"><statement id=\"one\" value=\"bad id\" /><!-- note --><statement id=\"1\" value=\"kept\" /></language>"
            + "<language lan_id=\"zh\" title=\"bad\"><statement id=\"0\" value=\"bad language\" /></language></languages>"));
        content.OnLanguageChanged(0);
        content.SetDefaultLanguage(10);
        // Statement 0 existed only under the dropped "zh" language, so it comes back empty.
        // Language 0 is missing from the XML, and the test expects statement 1 to be read from the
        // default, language 10.
        Assert.Equal("", content.GetStatement(0));
        Assert.Equal("kept", content.GetStatement(1));
    }

    [Fact]
    public void EachPlayerHasItsOwnTapSound()
    {
        GameObject voice = new GameObject("voice");
        voice.AddComponent<AudioSource>();
        voicepress press = voice.AddComponent<voicepress>();
        press.clips = new[] { new AudioClip { name = "upper" }, new AudioClip { name = "lower" } };
        StringWriter speaker = new StringWriter();
        TextWriter stdout = System.Console.Out;
        System.Console.SetOut(speaker);
        // PlaySting(n) plays clips[n - 1], so 2 gives the lower clip and 1 the upper. The stub
        // speaker prints each name to the captured writer.
        press.PlaySting(2);
        press.PlaySting(1);
        System.Console.SetOut(stdout);
        Assert.Equal("sound lower\nsound upper\n", speaker.ToString());
    }
}
