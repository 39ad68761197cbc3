/*
 * Drives scene 0 through Program.Step with scripted input lines and checks the resulting state of
 * the players, their burts, the title and the buttons. xUnit makes a new instance for each test,
 * and its constructor registers the scene builder, reseeds Random with 0 and loads scene 0, so
 * Scene.players and Scene.title hold new objects and random draws repeat. A line's leading number
 * is a frame count, followed by axis values, buttons, or enter, exit, click or key events.
 * Parallel runs are off because the tests share the static Scene fields and SceneManager.loads.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job played on scene 0 through the frame loop, with input lines as the example reads them.
public class JobTests
{
    /// <summary>
    /// Index 0 is P1, as Build fills the array.
    /// </summary>
    static PlayerControl P1 => Scene.players[0];
    static PlayerControl P2 => Scene.players[1];
    static BurtScript Burt(PlayerControl p) => p.burt.GetComponent<BurtScript>();

    /// <summary>
    /// Register comes first so that LoadScene(0) has a builder, and the seed is set before the load
    /// so that anything drawn while building uses seed 0.
    /// </summary>
    public JobTests()
    {
        Scene.Register();
        UnityEngine.Random.InitState(0);
        SceneManager.LoadScene(0);
    }

    static void Play(params string[] lines)
    {
        // The line itself is the failure message, so the first line Step rejects is named in the
        // output.
        foreach (var line in lines) Assert.True(Program.Step(line), line);
    }

    /// <summary>
    /// Both ready presses, then 100 frames, as J1 waits before the arms respond.
    /// </summary>
    static void StartGame() => Play("1, joystick 1 button 0", "1, joystick 2 button 0", "100");

    // Plays 10 frames at a time until done; gives the lowest x that the player's arm reached meanwhile.
    static float PlayUntil(Func<bool> done, PlayerControl p)
    {
        // minX includes the starting x. Each round plays 10 frames, so the 300-round limit is 3000
        // frames, which the message counts as 60 s (50 frames a second).
        float minX = p.transform.position.x;
        for (int i = 0; !done(); i++)
        {
            Assert.True(i < 300, "not reached in 60 s");
            Play("10");
            minX = Math.Min(minX, p.transform.position.x);
        }
        return minX;
    }

    static float X(PlayerControl p) => p.transform.position.x;
    static float Y(PlayerControl p) => p.transform.position.y;
    static float Rotation(PlayerControl p) => p.GetComponent<Rigidbody2D>().rotation;

    [Fact]
    public void J1_BothReadyMoveTheTitleOutAndStartTheArms()
    {
        // With only P1 ready, the title stays at y 0 and P1 ignores Vertical.
        Play("1, joystick 1 button 0", "50, Vertical=1");
        Assert.Equal("player1_pressed", P1.playerButton.state);
        Assert.Equal("ready", Scene.title.GetComponent<AudioSource>().played.name);
        Assert.True(Scene.title.p1Ready);
        Assert.Equal(0, Scene.title.transform.position.y);
        Assert.Equal(0, Y(P1));

        // Vertical drives P1 and Vertical1 drives P2; after both are ready, the title ends at y 10
        // and both arms rise.
        Play("1, joystick 2 button 0", "100", "30, Vertical=1, Vertical1=1");
        Assert.Equal("player2_pressed", P2.playerButton.state);
        Assert.Equal(10, Scene.title.transform.position.y);
        Assert.True(Y(P1) > 0.5f && Y(P2) > 0.5f);
    }

    [Fact]
    public void J2_TheArmMovesAndTurnsWithinItsCollidersAndLimits()
    {
        StartGame();
        // A precision of 2 rounds the distance to two decimals, so the pivot must be within about
        // 0.005 of the centre of mass.
        Assert.Equal(0, Vector3.Distance(P1.pivot.transform.position, P1.transform.TransformPoint(P1.GetComponent<Rigidbody2D>().centerOfMass)), 2);
        float x = X(P1), y = Y(P1);
        // Even with no input, the arm's position changes over 30 frames.
        Play("30");
        Assert.NotEqual((x, y), (X(P1), Y(P1)));

        x = X(P1);
        // Before the side collider is entered, Horizontal gains under 0.5; after ArmCollider1
        // enters SideCollider1, HorizontalAD gains over 0.8.
        Play("30, Horizontal=1");
        Assert.True(X(P1) < x + 0.5f);
        Play("1, enter ArmCollider1 SideCollider1", "30, HorizontalAD=1");
        Assert.True(X(P1) > x + 0.8f);
        // 150 frames of leftward input end between -7.5 and -5.5, within 2 of the start at -5.5.
        Play("150, Horizontal=-1");
        Assert.InRange(X(P1), -7.5f, -5.5f);

        y = Y(P1);
        // While Arm1 touches UpperCollider1, upward input gains under 0.5; after the exit, it
        // gains over 0.8.
        Play("1, enter Arm1 UpperCollider1", "30, VerticalWS=1");
        Assert.True(Y(P1) < y + 0.5f);
        Play("1, exit Arm1 UpperCollider1", "30, Vertical=1");
        Assert.True(Y(P1) > y + 0.8f);
        Assert.False(P1.idle);

        Play("20, joystick 1 button 1");
        Assert.False(P1.idle);
        // Held for 150 frames, button 1 turns P1 to between -60 and -45; J5 shows button 0 turning
        // the other way.
        Play("130, joystick 1 button 1");
        Assert.InRange(Rotation(P1), -60, -45);
        Play("10, joystick 1 button 0");
        Assert.False(P1.idle);
    }

    [Fact]
    public void P2HasTheMirroredControlsAndLimits()
    {
        StartGame();
        float x = X(P2);
        Play("30, Horizontal1=-1");
        Assert.True(X(P2) > x - 0.5f);
        Play("1, enter ArmCollider2 SideCollider2", "30, HorizontalArrow=-1");
        Assert.True(X(P2) < x - 0.8f);
        Assert.False(P2.idle);
        Play("150, Horizontal1=1");
        Assert.InRange(X(P2), 5.5f, 7.5f);

        // P2 is mirrored: button 0 turns it to between 45 and 60 instead.
        Play("150, joystick 2 button 0");
        Assert.InRange(Rotation(P2), 45, 60);
        float turned = Rotation(P2);
        // While Burt2 touches SideCollider2, the turn loses under 5 degrees; once out, 150 frames
        // go past -60 and the burt falls.
        Play("1, enter Burt2 SideCollider2", "50, joystick 2 button 1");
        Assert.True(Rotation(P2) > turned - 5);
        Play("1, exit Burt2 SideCollider2", "150, joystick 2 button 1");
        Assert.True(Rotation(P2) < -60);
        PlayUntil(() => Burt(P2).burtFalling, P2);
    }

    [Fact]
    public void J3_AGrilledBurtIsCarriedOffAndCounted()
    {
        StartGame();
        // 50 frames down, then 100 still, bring grillProgress above 1.
        Play("50, Vertical=-1", "100");
        Assert.True(Burt(P1).grillProgress > 1);
        float minX = PlayUntil(() => P1.grilledText.text == "Buøtù upeèeno: 1", P1);
        // The arm goes off to x -15 or beyond and comes back to near its start at -5.5.
        Assert.True(minX <= -15);
        Assert.True(X(P1) >= -5.6f);
        Assert.Equal(1, P1.grilled);
        Assert.StartsWith("whistle", P1.aSource3.played.name);
        Assert.Equal(0, Burt(P1).grillProgress);
    }

    [Fact]
    public void J4_ABurtHeldInTheFireBurnsAndIsReplaced()
    {
        StartGame();
        Play("1, enter ArmCollider1 SideCollider1", "60, Vertical=-1", "30, Horizontal=1");
        PlayUntil(() => Burt(P1).burtBurned, P1);
        Assert.Equal("burt_burned", P1.BurtSprite.sprite.name);
        // Once burned, the burt is carried off and replaced, with progress, sprite and count
        // reset.
        float minX = PlayUntil(() => !Burt(P1).burtBurned, P1);
        Assert.True(minX <= -15);
        Assert.StartsWith("grunt", P1.aSource3.played.name);
        Assert.Equal(0, Burt(P1).burtBurnedProgress);
        Assert.Equal(0, Burt(P1).grillProgress);
        Assert.Equal("burt", P1.BurtSprite.sprite.name);
        Assert.Equal(0, P1.grilled);
    }

    [Fact]
    public void J5_ABurtTiltedTooFarFallsAndIsFetchedAgain()
    {
        StartGame();
        // 100 frames of button 0 tilt P1 past 60, which makes the burt fall.
        Play("100, joystick 1 button 0");
        Assert.True(Rotation(P1) > 60);
        PlayUntil(() => Burt(P1).burtFalling, P1);
        float y = P1.burt.transform.position.y;
        Play("10");
        // A falling burt drops more than 0.1 in 10 frames.
        Assert.True(P1.burt.transform.position.y < y - 0.1f);
        float minX = PlayUntil(() => !Burt(P1).burtFalling, P1);
        Assert.True(minX <= -15);
        Assert.Equal(0, Rotation(P1), 1);
        // Once the burt is fetched, the arm is level again to one decimal and the burt is back 4
        // along x from the arm.
        Assert.Equal(P1.transform.position.x + 4, P1.burt.transform.position.x, 2);
        Assert.Equal(0, P1.grilled);
    }

    [Fact]
    public void J6_AHandHeldNearTheFireBurnsAndKeepsItsBandage()
    {
        StartGame();
        // The hand's sprite must pass through each burned stage in order, and the bandage stays
        // for 200 more frames.
        Play("1, enter ArmCollider1 SideCollider1", "80, Horizontal=1", "45, Vertical=-1");
        var hand = P1.GetComponent<SpriteRenderer>();
        PlayUntil(() => hand.sprite.name == "hand_burned1", P1);
        PlayUntil(() => hand.sprite.name == "hand_burned2", P1);
        PlayUntil(() => P1.aSource.played != null, P1);
        Assert.Equal("burn", P1.aSource.played.name);
        float minX = PlayUntil(() => hand.sprite.name == "hand_bandage", P1);
        Assert.True(minX <= -15);
        Play("200");
        Assert.Equal("hand_bandage", hand.sprite.name);
    }

    [Fact]
    public void J7_TheThirdBurtWinsAndAReadyPressPlaysAgain()
    {
        // Blank lines and lines starting with # are skipped; the last three lines are held back so
        // the states between them can be checked.
        var match = File.ReadAllLines("match.txt").Where(line => line.Trim() != "" && !line.StartsWith("#")).ToArray();
        Play(match[..^3]);
        Assert.Equal(3, P1.grilled);
        Assert.InRange(Scene.title.transform.position.y, 0, 0.1f);
        // After P1's third burt, P1's arm and burt are hidden, P2 is inactive and only the first
        // win button shows.
        Assert.False(P1.PlayerSprite.enabled || P1.BurtSprite.enabled);
        Assert.False(P2.gameObject.activeSelf || P2.burt.activeSelf);
        Assert.True(P1.winButtons[0].activeSelf);
        Assert.False(P1.winButtons[1].activeSelf || P1.endButton.activeSelf);

        // The third-last line brings up the end button and sets GameOver; the last two reload once
        // and clear both.
        Play(match[^3]);
        Assert.True(P1.endButton.activeSelf && Scene.title.GameOver);
        int loads = SceneManager.loads;
        Play(match[^2..]);
        Assert.Equal(loads + 1, SceneManager.loads);
        Assert.False(Scene.title.GameOver || P1.endButton.activeSelf);
        Assert.Equal(0, P1.grilled);
    }

    [Fact]
    public void J8_TheEndButtonReloadsAfter30SecondsOrOnAClick()
    {
        StartGame();
        // Setting grilled to 3 directly stands for a win.
        P1.grilled = 3;
        Play("300");
        Assert.True(P1.endButton.activeSelf);
        int loads = SceneManager.loads;
        // No reload after 1700 frames in all, one by 1800; at 50 frames a second, 30 s is 1500
        // frames after the end button appears.
        Play("1400");
        Assert.Equal(loads, SceneManager.loads);
        Play("100");
        Assert.Equal(loads + 1, SceneManager.loads);

        // P1 refers to the reloaded objects because each run of Build replaces Scene.players.
        StartGame();
        P1.grilled = 3;
        Play("300", "1, click EndButton1");
        Assert.Equal(loads + 2, SceneManager.loads);
    }

    [Fact]
    public void J9_PTakesAScreenshotAndLogsItsPath()
    {
        var stdout = Console.Out;
        var log = new StringWriter();
        // Console output is captured only around the two frames, so that only the screenshot line
        // is searched.
        Console.SetOut(log);
        Play("1, key P", "1");
        Console.SetOut(stdout);
        var paths = log.ToString().Split('\n').Where(line => line.Contains("Screenshot_")).ToArray();
        var path = Assert.Single(paths).Trim();
        Assert.StartsWith(Directory.GetCurrentDirectory() + "/Screenshots/", path);
        // The name is Screenshot_ followed by digit groups of 2, 2, 4, 2, 2 and 2, joined by
        // dashes, then .png.
        Assert.Matches(@"Screenshot_\d\d-\d\d-\d{4}-\d\d-\d\d-\d\d\.png$", path);
        Assert.True(File.Exists(path));
        // Deleted so that runs leave no files.
        File.Delete(path);
    }

    [Fact]
    public void J10_TheCurrentBurtsBarFillsAndGrows()
    {
        StartGame();
        var bars = P1.GetComponent<UIProgressBar>().prBar01;
        Play("50, Vertical=-1", "60");
        var sprite = bars[0].sprite;
        Play("8");
        // The current bar's sprite changes over 8 frames, and its fill tracks grillProgress /
        // grillFinish to one decimal.
        Assert.NotEqual(sprite, bars[0].sprite);
        Assert.Equal(Burt(P1).grillProgress / Burt(P1).grillFinish, bars[0].fillAmount, 1);
        Assert.True(bars[0].fillAmount > 0.2f);
        // The current bar's outline grows past 0.55, while the next stays near the 0.5 set in
        // Scene.
        Assert.True(bars[0].transform.parent.localScale.x > 0.55f);
        Assert.True(bars[1].transform.parent.localScale.x < 0.51f);
        PlayUntil(() => P1.grilled == 1, P1);
        Play("150");
        // Once the first burt is counted, bar 0 stays full and the growth moves to bar 1.
        Assert.Equal(1, bars[0].fillAmount);
        Assert.True(bars[0].transform.parent.localScale.x < 0.55f && bars[1].transform.parent.localScale.x > 0.55f);
    }
}
