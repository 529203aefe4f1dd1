using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    [Fact]
    public void J12_OpeningPagesThenTheStageTutorialThenTheWalk()
    {
        using var run = new GameRun(clearStageNo: 1);
        run.Do("press OpenStage", "wait 1.2", "press Stage2", "press Ok", "wait 0.5");
        Assert.Equal(0f, run.Find("Message").GetComponent<CanvasGroup>().alpha);
        run.Do("wait 1");
        Assert.Contains("text Text: Yui went into the corridor and did not come back.", run.Look());
        run.Do("press Message/Text", "wait 0.5");
        Assert.Contains("text Text: Find what was left behind and get out.", run.Look());
        run.Do("press Skip", "wait 0.5");
        Assert.True(run.Find("NewTutorial(Clone)/Panel4") != null);
        float z = run.Z("Player");
        run.Do("wait 1");
        Assert.Equal(z, run.Z("Player"));
        run.Do("press Close", "wait 1");
        Assert.Null(run.Find("NewTutorial(Clone)"));
        Assert.True(run.Z("Player") > z + 10);
    }

    [Fact]
    public void J13_WalkingTurningAutoRotateCorridorAndDistanceTutorials()
    {
        using var run = new GameRun();
        run.Play(0);
        run.Until(() => run.Find("NewTutorial(Clone)/Panel1") != null, 8);
        Assert.InRange(run.Z("Player"), 100f, 101f);
        Assert.Contains("[sound] Player plays StepLeft", run.Log);
        run.Do("press Close", "wait 0.5", "turn 24");
        float z = run.Z("Player");
        Assert.Equal(24f, run.Find("CameraCarrier").transform.eulerAngles.y, 2);
        Assert.NotEqual(0f, run.Find("Compas").GetComponent<RawImage>().uvRect.x);
        run.Do("wait 0.5");
        Assert.Equal(z, run.Z("Player"));
        run.Do("turn -24", "wait 0.5");
        Assert.True(run.Z("Player") > z + 5);
        run.Do("turn 96", "press AutoRotate", "wait 0.5");
        Assert.Equal(0f, run.Find("CameraCarrier").transform.eulerAngles.y, 2);
        Assert.Contains("button AutoRotate (not interactable)", run.Look());
        run.Do("wait 0.6");
        Assert.Contains("button AutoRotate", run.Look());
        run.Until(() => run.Find("NewTutorial(Clone)/Panel2") != null, 10);
        run.Do("press Close");
        run.Until(() => run.Find("NewTutorial(Clone)/Panel3") != null, 10);
        run.Do("press Close");
        run.Until(() => run.Z("Road0") == 800f, 20);
    }

    [Fact]
    public void J14_TimerCountsDownOpensTheExitOrLoosesTheMonkey()
    {
        using var run = new GameRun(clearStageNo: 4);
        run.Play(1);
        Assert.Equal("00:20", run.Find("CountDown").GetComponent<Text>().text);
        run.Do("wait 5.5");
        Assert.Equal("00:15", run.Find("CountDown").GetComponent<Text>().text);
        run.Until(() => run.Find("CountDown").GetComponent<Text>().text.Contains("出口"), 16);
        Assert.True(PlayingDataScript.GetInstance().collectionGetFlag[0]);

        run.Do("wait 2");
        Scenes.Boot();
        run.Play(3);
        Assert.Equal("00:35", run.Find("CountDown").GetComponent<Text>().text);
        Assert.Null(run.Find("MonkeyGhost"));
        run.Until(() => run.Find("CountDown").GetComponent<Text>().text.Contains("時間切れ"), 36);
        Assert.Null(run.Find("MonkeyGhost").transform.parent);
    }

    [Fact]
    public void J15_CollectingEverythingPlacesTheGoalAndClearingOpensTheResult()
    {
        using var run = new GameRun(clearStageNo: 0);
        run.Play(1);
        Assert.Equal("2", run.Find("ItemCounter").GetComponent<Text>().text);
        run.TapInRange("Cloth(Clone)");
        Assert.Null(run.Find("Cloth(Clone)"));
        Assert.Equal("1", run.Find("ItemCounter").GetComponent<Text>().text);
        Assert.Equal(1, run.Find("PickUpItem").transform.childCount);
        run.TapInRange("ArmR(Clone)");
        Assert.Equal("0", run.Find("ItemCounter").GetComponent<Text>().text);
        run.Until(() => run.Z("Goal") == 800f, 30);
        run.Until(() => run.Find("Message").GetComponent<CanvasGroup>().alpha == 1f, 10);
        Assert.Contains("text Text: You found what Ken left behind.", run.Look());
        Assert.Contains("\"ClearStageNo\":1", File.ReadAllText(run.SavePath));
        run.Do("press Skip", "wait 1");
        var look = run.Look();
        Assert.Contains("text CharactorName: Ken", look);
        Assert.Contains("text StageNo: Case:02", look);
        run.Do("press ToSelect", "wait 1.2");
        Assert.Contains("button Stage2", run.Look());
    }

    [Fact]
    public void J16_ANoteInRangePausesPlayAndShowsItsPage()
    {
        using var run = new GameRun(clearStageNo: 0);
        run.Play(1);
        var adNote = run.Find("AdNote(Clone)");
        int slot = int.Parse(adNote.transform.parent.name.Substring(8));
        int area = int.Parse(adNote.transform.parent.parent.name.Substring(5));
        Assert.Equal(0, new[] { new[] { 1, 0, 0, 0 }, new[] { 0, 2, 0, 0 } }[area][slot]);
        run.TapInRange("ClickableNote(Clone)");
        run.Do("wait 0.5");
        Assert.Contains("text Text: Note 2: Do not look back for long.", run.Look());
        float z = run.Z("Player");
        run.Do("wait 1");
        Assert.Equal(z, run.Z("Player"));
        run.Do("press Message/Text", "wait 1");
        Assert.Equal(0f, run.Find("Message").GetComponent<CanvasGroup>().alpha);
        Assert.True(run.Z("Player") > z + 5);
    }
}
