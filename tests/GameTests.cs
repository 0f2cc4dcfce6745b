/*
 * Plays the title scene and the level frame by frame and checks what the game's scripts do with
 * the input. Play holds keys for a number of frames and reads positions, panels, the laser and
 * which character is playing, all by object name. JobTests checks what each action does and
 * RuleTests the limits on it. Each test builds its scene with Scenes.Title or Scenes.Level, which
 * clear the engine; NewScene itself leaves Inv's flags as they are.
 */
using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static readonly string[] Characters = { "ADA", "Spooky", "Phantom", "Chuck" };

    /// <summary>
    /// The keys are held in every frame, so a GetKeyDown on them fires only in the first; with no
    /// keys, all are released.
    /// </summary>
    public static void Run(int frames, params KeyCode[] keys)
    {
        for (int i = 0; i < frames; i++)
            Engine.Frame(keys);
    }

    // A press in a frame with no fixed step, then a frame that has one.
    public static void PressBetweenSteps(KeyCode key)
    {
        // With steps 0, only Update sees the key-down; the next frame has one fixed step and no
        // keys, so a press that only FixedUpdate reads would be lost.
        Engine.Frame(new[] { key }, steps: 0);
        Run(1);
    }

    public static GameObject Find(string name) => GameObject.Find(name);
    public static Vector3 At(string name) => Find(name).transform.position;
    public static bool Shown(string panel) => Find("Canvas - UI").transform.Find(panel).gameObject.activeSelf;
    public static bool Playing(string character) => Find(character).GetComponent<MonoBehaviour>().enabled;
    public static bool Armed => Find("Laser").transform.Find("Beam").gameObject.activeSelf;

    // A fresh level after its first frame, ADA playing.
    public static void Level()
    {
        Scenes.Level();
        // That first frame runs Start on every live script.
        Run(1);
    }
}

public class JobTests
{
    [Fact]
    public void AnyKeyOnTheTitleScreenLoadsTheMainMenu()
    {
        Scenes.Title();
        Play.Run(2);
        Assert.Null(Engine.LoadedScene);
        Play.Run(1, KeyCode.Space);
        Assert.Equal("Scene/MainMenu", Engine.LoadedScene);
    }

    [Fact]
    public void KeysOneToFourSwitchToOneCharacterAndStopTheOthers()
    {
        Play.Level();
        var keys = new[] { KeyCode.Alpha1, KeyCode.Alpha2, KeyCode.Alpha3, KeyCode.Alpha4 };
        foreach (var chosen in new[] { 1, 2, 3, 0 })
        {
            // Walking first gives the current character a velocity, so the zero checks below show
            // that switching stopped it.
            Play.Run(3, KeyCode.W);
            Play.Run(1, KeyCode.W, keys[chosen]);
            for (int i = 0; i < 4; i++)
            {
                var character = Play.Find(Play.Characters[i]);
                var cam = Scenes.CameraOf(character);
                bool on = i == chosen;
                Assert.Equal(on, Play.Playing(Play.Characters[i]));
                Assert.Equal(on, cam.GetComponent<CameraRotate>().enabled);
                Assert.Equal(on, i == 0 ? cam.GetComponent<Camera>().enabled : cam.activeSelf);
                Assert.Equal(on, Play.Shown("Ui - " + Play.Characters[i]));
                if (!on)
                    Assert.Equal(0f, character.GetComponent<Rigidbody>().velocity.magnitude);
            }
        }
    }

    [Fact]
    public void EscapeOpensTheExitMenuAndGivesControlBackOnClose()
    {
        Play.Level();
        Play.Run(1, KeyCode.Alpha3);
        // A frame without keys releases the key, so the next Escape is a new key-down.
        Play.Run(1);
        Play.Run(1, KeyCode.Escape);
        Assert.True(Play.Shown("MenuExit"));
        Assert.True(Cursor.visible);
        foreach (var name in Play.Characters)
        {
            Assert.False(Play.Playing(name));
            Assert.False(Scenes.CameraOf(Play.Find(name)).GetComponent<CameraRotate>().enabled);
        }

        Play.Run(1);
        Play.Run(1, KeyCode.Escape);
        Assert.False(Play.Shown("MenuExit"));
        Assert.False(Cursor.visible);
        foreach (var name in Play.Characters)
        {
            Assert.Equal(name == "Phantom", Play.Playing(name));
            Assert.Equal(name == "Phantom", Scenes.CameraOf(Play.Find(name)).GetComponent<CameraRotate>().enabled);
        }
    }

    [Fact]
    public void AdaWalksRunsAndJumps()
    {
        Play.Level();
        Play.Run(2, KeyCode.W);
        float z = Play.At("ADA").z;
        // Five frames at 0.2 per fixed step give 1.0.
        Play.Run(5, KeyCode.W);
        Assert.Equal(1.0f, Play.At("ADA").z - z, 3);

        Play.Run(1, KeyCode.W, KeyCode.LeftShift);
        z = Play.At("ADA").z;
        // Running doubles that to 2.0 over five frames.
        Play.Run(5, KeyCode.W, KeyCode.LeftShift);
        Assert.Equal(2.0f, Play.At("ADA").z - z, 3);

        Play.Run(1, KeyCode.Space);
        Play.Run(5);
        Assert.True(Play.At("ADA").y > 3);

        // A second fresh level checks a jump pressed in a frame with no fixed step.
        Play.Level();
        Play.PressBetweenSteps(KeyCode.Space);
        Play.Run(4);
        Assert.True(Play.At("ADA").y > 3);
    }

    [Fact]
    public void ChuckWalksAndPunchesWithE()
    {
        Play.Level();
        Play.Run(1, KeyCode.Alpha4);
        Play.Run(6, KeyCode.W);
        Assert.Equal(0.4f, Play.At("Chuck").z, 3);
        var animator = Play.Find("Chuck").GetComponent<Animator>();
        Assert.False(animator.GetBool("Punch"));
        Play.Run(1, KeyCode.E);
        Assert.True(animator.GetBool("Punch"));
    }

    [Fact]
    public void PhantomRisesWithRHoversAndComesDownWithF()
    {
        Play.Level();
        Play.Run(1, KeyCode.Alpha3);
        Play.Run(10, KeyCode.R);
        Play.Run(1);
        Assert.Equal(2.0f, Play.At("Phantom").y, 3);
        Play.Run(10);
        Assert.Equal(2.0f, Play.At("Phantom").y, 3);
        Play.Run(20, KeyCode.F);
        Assert.Equal(1.0f, Play.At("Phantom").y, 3);
        // The R press lands in a frame without a fixed step, then R is held for ten frames.
        Engine.Frame(new[] { KeyCode.R }, steps: 0);
        Play.Run(10, KeyCode.R);
        Assert.Equal(2.0f, Play.At("Phantom").y, 3);
    }

    [Fact]
    public void SpookyWalksAfterKeyTwo()
    {
        Play.Level();
        Play.Run(1, KeyCode.Alpha2);
        Play.Run(6, KeyCode.W);
        Assert.Equal(1.0f, Play.At("Spooky").z, 3);
        Assert.Equal(0f, Play.At("ADA").z);
    }

    [Fact]
    public void MouseYPitchesThePlayingCameraUpToSixtyDegrees()
    {
        Play.Level();
        // Mouse Y of 2 at sensitivity 15 gives rotationY 30 and pitch -30; the next -20 adds -300,
        // giving -270, which is clamped to -60, so the pitch is 60.
        Engine.Frame(new KeyCode[0], 0, 2);
        var cam = Scenes.CameraOf(Play.Find("ADA")).transform;
        Assert.Equal(-30f, cam.localEulerAngles.x);
        Engine.Frame(new KeyCode[0], 0, -20);
        Assert.Equal(60f, cam.localEulerAngles.x);
        // Spooky is not playing, so its camera pitch stays 0.
        Assert.Equal(0f, Scenes.CameraOf(Play.Find("Spooky")).transform.localEulerAngles.x);
    }

    [Fact]
    public void AdaTakesTheOrangeKeyWithE()
    {
        Play.Level();
        // Boxes touch when their centres are within half their summed sizes: the key at z 4 and
        // ADA, both 1 deep, touch once ADA reaches z 3.
        Play.Run(18, KeyCode.W);
        Assert.True(Play.Shown("TxtCarte"));
        Play.PressBetweenSteps(KeyCode.E);
        Assert.True(Play.Find("TakeItem").GetComponent<AudioSource>().isPlaying);
        Assert.True(Inv.COrange);
        Assert.False(Play.Shown("TxtCarte"));
        Play.Run(1);
        Assert.Null(Play.Find("ClefOrange"));
    }

    [Fact]
    public void TheReaderWithTheKeyShowsTheCardAndOpensTheLaser()
    {
        Play.Level();
        Inv.COrange = true;
        // The reader at z 8 is 2 deep, so ADA touches it from z 6.5.
        Play.Run(36, KeyCode.W);
        Play.PressBetweenSteps(KeyCode.E);
        Assert.True(Play.Find("Unlock").GetComponent<AudioSource>().isPlaying);
        Assert.False(Play.Armed);
        var card = GetCard();
        Play.Run(10);
        Assert.True(card.activeSelf);
        Assert.True(card.transform.position.y < 2);
        Play.Run(15);
        Assert.False(card.activeSelf);
        Assert.Equal(2f, card.transform.position.y);
        Play.Run(1, KeyCode.E);
        Play.Run(1);
        Assert.False(Play.Armed);
    }

    // The card is inactive at first, so GameObject.Find can't see it; the reader holds it.
    static GameObject GetCard() => Play.Find("Lecteur").GetComponent<LecteurManager>().KeyTodisplay;

    [Fact]
    public void TheArmedLaserSendsACharacterBackToItsStart()
    {
        Play.Level();
        // The laser at z 12 is 0.5 deep, so ADA touches it from z 11.25; two more frames send it
        // back near z 0.
        Play.Run(57, KeyCode.W);
        Assert.True(Play.At("ADA").z > 11);
        Play.Run(2, KeyCode.W);
        Assert.True(Play.At("ADA").z < 1);
    }

    [Fact]
    public void TheEndButtonPressesInAndOutAndLoadsTheCredits()
    {
        Play.Level();
        // With the laser opened by message, ADA can walk on to the button at z 16, touched from z
        // 14.5.
        Play.Find("Laser").SendMessage("Open");
        Play.Run(76, KeyCode.W);
        Assert.True(Play.Shown("TxtInterraction"));
        Play.PressBetweenSteps(KeyCode.E);
        Assert.True(Cursor.visible);
        Assert.Equal("Scene/Credit", Engine.LoadedScene);
        Play.Run(4);
        // The button sits 0.05 further back in z here and returns to 16 ten frames later.
        Assert.Equal(15.95f, Play.At("EndButton").z, 3);
        Play.Run(10);
        Assert.Equal(16f, Play.At("EndButton").z, 3);
    }
}

public class RuleTests
{
    [Fact]
    public void TheReaderWithoutTheKeyShowsAnErrorForOneAndAHalfSeconds()
    {
        Play.Level();
        Play.Run(36, KeyCode.W);
        Assert.True(Play.Shown("TxtInterraction"));
        Play.Run(1, KeyCode.E);
        Play.Run(1);
        Assert.True(Play.Find("Error").GetComponent<AudioSource>().isPlaying);
        Assert.False(Play.Shown("TxtInterraction"));
        // 1.5 seconds is 75 frames of 0.02; the panel is still shown after 74 more frames and gone
        // after one more.
        Play.Run(74);
        Assert.True(Play.Shown("TxtErrorCart"));
        Play.Run(1);
        Assert.False(Play.Shown("TxtErrorCart"));
        Assert.True(Play.Armed);
    }

    [Fact]
    public void OnlyAdaCanTakeTheKey()
    {
        Play.Level();
        // Moving the key onto Spooky makes them touch without walking.
        Play.Find("ClefOrange").transform.position = Play.At("Spooky");
        Play.Run(1, KeyCode.Alpha2);
        Play.Run(1, KeyCode.E);
        Play.Run(1);
        Assert.False(Inv.COrange);
        Assert.False(Play.Shown("TxtCarte"));
        Assert.NotNull(Play.Find("ClefOrange"));
    }

    [Fact]
    public void ASecondOpenArmsTheLaserAgain()
    {
        Play.Level();
        Play.Find("Laser").SendMessage("Open");
        Assert.False(Play.Armed);
        // Open toggles the beam, so a second call arms it again and ADA walking into it is sent
        // back.
        Play.Find("Laser").SendMessage("Open");
        Assert.True(Play.Armed);
        Play.Run(59, KeyCode.W);
        Assert.True(Play.At("ADA").z < 1);
    }

    [Fact]
    public void ShiftInTheAirDoesNotMakeAdaRun()
    {
        Play.Level();
        // Shift is pressed after the jump, while ADA is in the air, and the five frames cover 1.0,
        // the walking distance, not 2.0.
        Play.Run(1, KeyCode.Space);
        Play.Run(2, KeyCode.W);
        Play.Run(1, KeyCode.W, KeyCode.LeftShift);
        float z = Play.At("ADA").z;
        Play.Run(5, KeyCode.W, KeyCode.LeftShift);
        Assert.Equal(1.0f, Play.At("ADA").z - z, 3);
    }
}
