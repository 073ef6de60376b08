/*
 * Drives the game's scenes through the Play helpers, one test per player action, and checks what
 * the scripts leave behind. Each test starts with Play.Menu or Play.Level, which reset the host
 * and reload the scenes. It then sets Input (buttons, axes, mouse position) before the frames that
 * should read it, and advances with Play.Run or Play.Tap. Play.Tap costs two frames, press then
 * release, which the frame counts below include. Results are read from transforms and bodies, UI
 * text, Animator flags, the static energies of Luce and Mass, and the TheKeeper on the object
 * named Caronte.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test for each thing the game lets a player do, through the game's scripts as the example's scenes join them.
public class JobTests
{
    [Fact]
    public void MenuShowsCursorGoesToLevelSelectOnlyAfterSetActiveLoadsLevelsAndCloses()
    {
        Play.Menu();
        // Clearing the flag first shows that the menu's own frames turn the cursor on. Until
        // SetActive is sent, the Submit tap is expected to leave the scene at Menu.
        Screen.showCursor = false;
        Play.Tap("Submit");
        Assert.True(Screen.showCursor);
        Assert.Equal("Menu", Application.loadedLevelName);
        Play.Get("Menu").SendMessage("SetActive");
        Play.Tap("Submit");
        Assert.Equal("LevelSelect", Application.loadedLevelName);
        Play.Get("LevelSelect").SendMessage("LevelLoad", "Level1");
        Play.Run(1);
        Assert.Equal("Level1", Application.loadedLevelName);
        Play.Menu();
        Play.Get("Menu").SendMessage("Close");
        Assert.True(Application.quit);
    }

    [Fact]
    public void LevelStartHidesCursorFillsTheLightAndWallsTheScreen()
    {
        Play.Level();
        Assert.False(Screen.showCursor);
        Assert.Equal("100", Play.Text("LightLabel"));
        // At the starting energy of 100 the intensity is 2. With 75 giving 1.5 elsewhere and 200
        // capped at 3, the tests fit energy / 50 within the bounds.
        Assert.Equal(2, Play.Get("Light").GetComponent<Light>().intensity, 4);
        Transform[] walls = Host.objects.Where(g => g.name == "muro").Select(g => g.transform).ToArray();
        Assert.Equal(new[] { 6.833, -6.833 }, walls.Select(w => System.Math.Round(w.position.x, 3)));
        Assert.All(walls, w => Assert.Equal(new Vector3(1, 10000, 1), w.localScale));
        Assert.All(walls, w => Assert.Equal(Play.Get("Player").transform.position.z, w.position.z));
    }

    [Fact]
    public void LightFollowsTheMouseAndShinesWhileFire1IsHeld()
    {
        Play.Level();
        // The tests' mouse-to-world pairs fit 60 pixels per unit about screen point (400, 300):
        // here (100 - 400) / 60 = -5 and (450 - 300) / 60 = 2.5.
        Input.mousePosition = new Vector3(100, 450, 0);
        Input.Press("Fire1");
        Play.Run(1);
        Light light = Play.Get("Light").GetComponent<Light>();
        Play.Near(new Vector3(-5, 2.5f, 0), light.transform.position);
        Assert.True(light.enabled && Play.Flag("Light", "isEmitting"));
        Input.Release("Fire1");
        Play.Run(1);
        Assert.False(light.enabled || Play.Flag("Light", "isEmitting"));
    }

    [Fact]
    public void Fire2AndFire3TradeEnergyTheBodyFollowsAndNoMassEndsTheLevel()
    {
        Play.Level();
        Transform player = Play.Put("Player", 4, -3.5f);
        Play.Run(2);
        // One Fire2 tap moves 5 from light to mass, 100 to 95 and 50 to 55. The body's mass and
        // height scale follow as 55 / 50 = 1.1.
        Play.Tap("Fire2");
        Assert.Equal(95, Luce.Energy);
        Assert.Equal(55, Mass.Energy);
        Assert.Equal("95", Play.Text("LightLabel"));
        Assert.Equal("55", Play.Text("WeightLabel"));
        Assert.Equal(1.1, player.gameObject.rigidbody.mass, 4);
        Assert.Equal(1.1, player.localScale.y, 4);
        // At 5 per Fire3 tap, eleven taps take mass from 55 to 0. That loads the end scene, with
        // the keeper holding the message and the level to return to.
        for (int i = 0; i < 11; i++)
            Play.Tap("Fire3");
        Assert.Equal("giocochiuso", Application.loadedLevelName);
        Assert.Equal("YOU RAN OUT OF MASS!", Play.Keeper.displayText);
        Assert.Equal("Level1", Play.Keeper.actualLevel);
    }

    [Fact]
    public void HorizontalWalksAndJumpWorksOnlyFromTheGround()
    {
        Play.Level();
        Rigidbody body = Play.Get("Player").rigidbody;
        Play.Run(30);
        Input.SetAxis("Horizontal", 1);
        Play.Run(5);
        Assert.True(body.velocity.x > 0.5f);
        Input.SetAxis("Horizontal", 0);
        Play.Tap("Jump");
        Assert.True(body.velocity.y > 20);
        float rising = body.velocity.y;
        // This tap comes while the body is rising, so no new impulse is expected and the vertical
        // speed has only dropped.
        Play.Tap("Jump");
        Assert.True(body.velocity.y < rising);
    }

    [Fact]
    public void PlatformTurnsBackAtItsLimitAndCarriesThePlayerUntilItLeaves()
    {
        Play.Level();
        Transform platform = Play.Get("Platform").transform, player = Play.Get("Player").transform;
        Play.Run(60);
        Assert.Equal(platform, player.parent);
        Assert.Equal(-1.75, platform.position.y, 1);
        Assert.Equal(0.75, player.position.y - platform.position.y, 1);
        // By 180 frames the platform has passed its lower limit and turned, so its vertical
        // movement is positive while the player stays its child.
        Play.Run(120);
        Assert.True(platform.GetComponent<MovePlatform>().verticalMovement > 0);
        Assert.InRange(platform.position.y, -4.3, -3.5);
        Assert.Equal(platform, player.parent);
        Input.SetAxis("Horizontal", 1);
        Play.Run(60);
        Assert.Null(player.parent);
    }

    [Fact]
    public void LightIntensityFollowsEnergyFire1DrainsAndScrollChangesRange()
    {
        Play.Level();
        Light light = Play.Get("Light").GetComponent<Light>();
        Luce.Energy = 75;
        // Setting Luce.Energy changes the intensity at once, with no frame run.
        Assert.Equal(1.5, light.intensity, 4);
        Luce.Energy = 100;
        Input.Press("Fire1");
        Play.Run(60);
        // Sixty frames with Fire1 held are expected to cost 3.2 energy, leaving 96.8, checked to
        // two places.
        Assert.Equal(100 - 0.32 * 10, Luce.Energy, 2);
        Input.SetAxis("Mouse ScrollWheel", 0.5f);
        Play.Run(1);
        Assert.Equal(15, light.range);
    }

    [Fact]
    public void LightMovesPlatformTriggersInRangeAndLedGoesRedAfterATenthOfASecond()
    {
        Play.Level();
        Transform platform = Play.Get("LightPlatform").transform;
        SpriteRenderer led = Play.Get("Led").GetComponent<SpriteRenderer>();
        Input.mousePosition = new Vector3(400, 390, 0);
        Input.Press("Fire1");
        Play.Run(30);
        Assert.Equal(3.5, platform.position.x, 1);
        Assert.Equal(Color.green, led.color);
        Play.Run(120);
        Assert.True(platform.GetComponent<MovePlatformOnTrigger>().horizontalSpeed < 0);
        Assert.True(platform.position.x <= 5.02f);
        Input.Release("Fire1");
        Play.Run(3);
        Assert.Equal(Color.green, led.color);
        // At the 60 frames a second the timer test counts with, a tenth of a second is 6 frames.
        // That falls between the checks made 3 and 8 frames after release.
        Play.Run(5);
        Assert.Equal(Color.red, led.color);
    }

    [Theory]
    [InlineData(8, 0)]
    [InlineData(-8, 0)]
    [InlineData(0, 6)]
    [InlineData(0, -6)]
    public void MovingTriggerPastAScreenEdgeTurnsBackInward(float x, float y)
    {
        Play.Level();
        Transform mover = Play.Put("MovingTrigger", x, y);
        Play.Run(10);
        // For (8, 0), |y| < 0 can never hold, so only a smaller x passes. Each case thus checks
        // just the axis it was pushed past.
        Assert.True(System.Math.Abs(mover.position.x) < System.Math.Abs(x) || System.Math.Abs(mover.position.y) < System.Math.Abs(y));
    }

    [Fact]
    public void LightInTheMovingTriggerActivatesItStopsTheDrainAndTheFan()
    {
        Play.Level();
        Transform mover = Play.Put("MovingTrigger", 0, 2.5f);
        Input.mousePosition = new Vector3(400, 450, 0);
        Play.Run(1);
        Input.Press("Fire1");
        Play.Run(30);
        Assert.True(mover.GetComponent<RandomMover>().attivo && Luce.inTrigger);
        Assert.False(Play.Flag("Fan", "isPower"));
        // Energy left at 100 after 30 held frames, against 3.2 lost over 60 in the drain test,
        // shows no drain while the light is in the trigger.
        Assert.Equal(100, Luce.Energy);
        Input.mousePosition = new Vector3(400, 100, 0);
        Play.Run(1);
        Assert.False(mover.GetComponent<RandomMover>().attivo || Luce.inTrigger);
        Assert.True(Play.Flag("Fan", "isPower"));
    }

    [Fact]
    public void FanPullsThePlayerTowardItUnlessTooWeakOrTheLightIsInTheMovingTrigger()
    {
        Play.Level();
        Rigidbody body = Play.Get("Player").rigidbody;
        // Zeroing the velocity before the single frame means the returned x speed comes from that
        // frame alone.
        System.Func<float, float> pullAt = x =>
        {
            Play.Put("Player", x, 4);
            body.velocity = new Vector3();
            Play.Run(1);
            return body.velocity.x;
        };
        Assert.True(pullAt(3.5f) > 0);
        Assert.Equal(0, pullAt(-10));
        Play.Put("MovingTrigger", 0, -2);
        // (400, 180) maps to (0, -2), the trigger's new place, so the light sits inside it and the
        // pull at 3.5 is expected to vanish.
        Input.mousePosition = new Vector3(400, 180, 0);
        Play.Run(1);
        Assert.Equal(0, pullAt(3.5f));
    }

    [Fact]
    public void MassBonusAddsFifteenAndIsRemoved()
    {
        Play.Level();
        Play.Put("Player", -3.5f, -3.5f);
        Play.Run(1);
        Assert.Equal(65, Mass.Energy);
        Assert.Equal(0, Play.Count("MassBonus"));
    }

    [Fact]
    public void ExitStoresTheScoreAndEndsTheLevel()
    {
        Play.Level();
        Play.Put("Player", 5.5f, -3.5f);
        Play.Run(1);
        // (299 + 50 + 100) × 563 = 449 × 563 = 252787, so the expected text is SCORE: 252787.
        Assert.Equal("SCORE: " + (299 + 50 + 100) * 563, Play.Keeper.displayText);
        Assert.Equal("Level1", Play.Keeper.actualLevel);
        Assert.Equal("giocochiuso", Application.loadedLevelName);
    }

    [Fact]
    public void TimerShowsTheSecondsLeftAndEndsTheLevelAtZero()
    {
        Play.Level();
        Assert.Equal("- 300 -", Play.Text("Timer"));
        Play.Put("Player", 4, -3.5f);
        // Level already ran 2 frames, and 17930 more at 60 a second fall just short of 299
        // seconds, with one second expected on the label. Twenty frames later the time is up.
        Play.Run(299 * 60 - 10);
        Assert.Equal("- 1 -", Play.Text("Timer"));
        Play.Run(20);
        Assert.Equal("YOU RAN OUT OF TIME!", Play.Keeper.displayText);
        Assert.Equal("giocochiuso", Application.loadedLevelName);
    }

    [Fact]
    public void EndScreenShowsTheKeepersTextWinsOnlyOnAScoreAndRetries()
    {
        Play.Level();
        GameObject keeper = Play.Get("Caronte");
        Play.Put("Player", 5.5f, -3.5f);
        Play.Run(2);
        // The same object is found after the end scene loads, so the keeper outlives the level
        // change and its text fills the Result label.
        Assert.Same(keeper, Play.Get("Caronte"));
        Assert.Equal(Play.Keeper.displayText, Play.Text("Result"));
        Assert.Equal("YOU WIN", Play.Text("GameOver"));
        Play.Get("EndScreen").SendMessage("onRetryClicked");
        Play.Run(1);
        Assert.Equal("Level1", Application.loadedLevelName);
        Play.Run(1);
        for (int i = 0; i < 10; i++)
            Play.Tap("Fire3");
        Play.Run(1);
        Assert.Equal("YOU RAN OUT OF MASS!", Play.Text("Result"));
        Assert.Equal("GAME OVER", Play.Text("GameOver"));
    }

    [Fact]
    public void CameraEasesTowardThePlayerNearTheTopEdge()
    {
        Play.Level();
        Transform camera = Play.Get("Camera").transform, player = Play.Get("Player").transform;
        // The camera holds height 0 for 440 frames. Forty frames later it has risen at least 0.2
        // but, easing, is still below the player, at depth -10.
        Play.Run(440);
        Assert.Equal(0, camera.position.y);
        Play.Run(40);
        Assert.InRange(camera.position.y, 0.2, player.position.y);
        Assert.Equal(-10, camera.position.z);
    }

    [Fact]
    public void IceRemovesThePlayersDragWhileTouched()
    {
        Play.Level();
        Rigidbody body = Play.Get("Player").rigidbody;
        Play.Put("Player", -1.5f, -3.5f);
        Play.Run(2);
        Assert.Equal(0, body.drag);
        Play.Put("Player", 4, -3.5f);
        Play.Run(2);
        Assert.Equal(2, body.drag);
    }

    [Fact]
    public void PlateSwitchesItsTogglesOnlyUnderFiftyEnergyOrMore()
    {
        Play.Level();
        GameObject bridge = Play.Get("Bridge");
        // One Fire3 tap leaves mass at 45, under 50, so the plate leaves the bridge's collider off
        // and stays in place. One Fire2 tap brings mass to 50, and the plate switches the bridge
        // while still stood on, then is removed.
        Play.Tap("Fire3");
        Play.Put("Player", 1, -3.5f);
        Play.Run(2);
        Assert.False(bridge.collider.enabled);
        Assert.Equal(1, Play.Count("Plate"));
        Play.Tap("Fire2");
        Assert.True(bridge.collider.enabled);
        Assert.Equal("BridgeOn", bridge.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(0, Play.Count("Plate"));
    }

    [Fact]
    public void EmitterSendsSparksToItsTargetAfterItsFirstSecondUntilStopped()
    {
        Play.Level();
        Transform player = Play.Put("Player", 4, -3.5f);
        Play.Get("Emitter").SendMessage("StartEmitting");
        // No spark at 50 frames and one at 70 bracket the first second, 60 frames. The same spark
        // is then closer to the player 10 frames on.
        Play.Run(50);
        Assert.Equal(0, Play.Count("Spark"));
        Play.Run(20);
        Assert.Equal(1, Play.Count("Spark"));
        Transform spark = GameObject.Find("Spark").transform;
        float distance = Vector3.Distance(spark.position, player.position);
        Play.Run(10);
        Assert.True(Vector3.Distance(spark.position, player.position) < distance);
        Play.Get("Emitter").SendMessage("stopEmitting");
        Play.Run(300);
        Assert.Equal(0, Play.Count("Spark"));
    }

    [Fact]
    public void TutorialLabelsFollowTheirObjectsAndHintsLightUp()
    {
        Play.Level();
        Play.Put("Player", 2.5f, -3.5f);
        Play.Run(1);
        Play.Near(new Vector3(400, 360, 10), Play.Get("LightTut").transform.position);
        Play.Near(new Vector3(550, 150, 10), Play.Get("WeightTut").transform.position);
        Play.Near(new Vector3(220, 480, 10), Play.Get("HeightTut").transform.position);
        Assert.True(Play.Flag("HintText", "isActive"));
        Assert.False(Play.Flag("HeightTut", "isActive"));
        Play.Put("Player", 0, 2.5f);
        Play.Run(1);
        Assert.True(Play.Flag("HeightTut", "isActive"));
    }
}
