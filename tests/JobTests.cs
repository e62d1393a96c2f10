// One test a job of the game (../shared/jobs.md), through the scenes that the example builds, then the
// rules those jobs rest on.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's state is static, as Unity's is: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this constructor runs before every test. It
    /// clears the static state that one test could leave for the next: saved prefs, time scale,
    /// device type and held input. Seeding the random generator with 1 makes every random draw
    /// repeat from run to run.
    /// </summary>
    public JobTests()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        SystemInfo.deviceType = DeviceType.Desktop;
        Input.keys.Clear();
        Input.axes.Clear();
        Input.touches.Clear();
        UnityEngine.Random.InitState(1);
    }

    /// <summary>
    /// The difficulty is saved before the scene loads so the loaded scene can read it, and one
    /// frame runs before the player is returned. The default of 3 is the level that the difficulty
    /// theory expects to give no fog and no extra locks.
    /// </summary>
    static Player Game(int dificult = 3)
    {
        PlayerPrefs.SetInt("Dificult", dificult);
        Scenes.Load("Game");
        Scenes.Frame();
        return Scenes.Get<Player>("Player");
    }

    static Vector3 Pos(string name) => Scenes.Get(name).transform.position;
    static MrMeat Meat => Scenes.Get<MrMeat>("Mr_Meat");
    /// <summary>
    /// True once Scenes.Get finds nothing under that name; later tests use it to check that an
    /// object was destroyed.
    /// </summary>
    static bool Gone(string name) => Scenes.Get(name) == null;

    [Fact]
    public void ScenesChange()
    {
        // Walks the full chain of scenes: Intro to Title, Title to Game, Game back to Title
        // through the pause menu, and Ending to Title. Each call is followed by one frame before
        // the current scene is checked.
        Scenes.Load("Intro");
        Scenes.Get<IxvoLia_Intro>("Intro").StartGame();
        Scenes.Frame();
        Assert.Equal("Title", Scenes.current);
        Scenes.Get<Title_Loading_Screen>("Settings").StartGame();
        Scenes.Frame();
        Assert.Equal("Game", Scenes.current);
        // The pause menu is entered with the game frozen, so the assertion that the time scale is
        // 1 on the title shows that leaving through the pause menu unfreezes time.
        Time.timeScale = 0;
        Scenes.Get<Pause>("Pausa").GoToTitle();
        Scenes.Frame();
        Assert.Equal(("Title", 1f), (Scenes.current, Time.timeScale));
        Scenes.Load("Ending");
        Scenes.Get<Ending>("Ending").GoTitle();
        Scenes.Frame();
        Assert.Equal("Title", Scenes.current);
    }

    [Fact]
    public void TitleOpensTheSettingsOnAnyKeyAndTheCameraSways()
    {
        Scenes.Load("Title");
        var camera = Scenes.Get("Main Camera").transform;
        float highest = 0, widest = 0;
        // Over 200 frames the camera must stay within 2 of the origin on x and 0.5 on y. It must
        // also get above 0.4 and 1.5, so a camera that stayed still would fail.
        for (int i = 0; i < 200; i++)
        {
            Scenes.Frame();
            Assert.True(Math.Abs(camera.position.x) <= 2 && Math.Abs(camera.position.y) <= 0.5f);
            (highest, widest) = (Math.Max(highest, camera.position.y), Math.Max(widest, camera.position.x));
        }
        Assert.True(highest > 0.4f && widest > 1.5f);
        Assert.Equal("Press any key to start the game", Scenes.Get<Text>("KeyText").text);
        // On the desktop device that the constructor sets, any key, here E, swaps the title screen
        // for the settings.
        Scenes.Press(KeyCode.E);
        Assert.True(Scenes.Get("Settings").activeSelf);
        Assert.False(Scenes.Get("TitleScreen").activeSelf);
    }

    [Fact]
    public void OnAHandheldOnlyATouchOpensTheSettings()
    {
        SystemInfo.deviceType = DeviceType.Handheld;
        Scenes.Load("Title");
        // On a handheld, a key press is ignored and the prompt asks for a touch. Mouse0 stands in
        // for that touch.
        Scenes.Press(KeyCode.E);
        Assert.Equal("Touch the screen to start the game", Scenes.Get<Text>("KeyText").text);
        Assert.False(Scenes.Get("Settings").activeSelf);
        Scenes.Press(KeyCode.Mouse0);
        Assert.True(Scenes.Get("Settings").activeSelf);
    }

    [Fact]
    public void SettingsMoveTheirSelectorsAreSavedAndRestored()
    {
        // A Nightmare value already saved must show as a ticked toggle when the settings open.
        PlayerPrefs.SetInt("Nightmare", 1);
        Scenes.Load("Title");
        Scenes.Press(KeyCode.E);
        var settings = Scenes.Get<Title_Settings>("Settings");
        Assert.True(settings.nightmareToggle.isOn);
        settings.SetDificult(4);
        settings.SetQuality(2);
        settings.darkerToggle.isOn = true;
        settings.musicToggle.isOn = false;
        // Sixty frames give both selectors time to move onto the entries chosen: difficulty 4 and
        // quality 2.
        Scenes.Frame(60);
        Assert.Equal(settings.dificults[4].position, settings.dificultSelector.position);
        Assert.Equal(settings.qualitys[2].position, settings.qualitySelector.position);
        // Saved values in key order: difficulty 4, quality 2, Nightmare 1, Darker 1, ExtraLocks 0,
        // Music 0. Reading with a default of -1 makes a key that was never written fail, where a
        // default of 0 could let it pass.
        Assert.Equal(new[] { 4, 2, 1, 1, 0, 0 }, new[] { "Dificult", "Quality", "Nightmare", "Darker", "ExtraLocks", "Music" }.Select(k => PlayerPrefs.GetInt(k, -1)));
        // The title only saves the chosen quality; the quality level itself is still 0 here,
        // unlike after the pause menu's SetQuality.
        Assert.Equal(0, QualitySettings.GetQualityLevel());

        // Loading the title again must bring back the saved difficulty, quality and both toggles.
        Scenes.Load("Title");
        Scenes.Press(KeyCode.E);
        settings = Scenes.Get<Title_Settings>("Settings");
        Assert.Equal((4, 2, true, false), (settings.dificult, settings.quality, settings.darkerToggle.isOn, settings.musicToggle.isOn));
    }

    [Theory]
    [InlineData(0, 8, 100, true)]
    [InlineData(1, 6, 500, false)]
    [InlineData(2, 4, 1000, false)]
    [InlineData(3, 2, 0, false)]
    public void DifficultySetsMrMeatsSpeedAndTheFloorsChance(int dificult, float speed, int chance, bool darkerAndLocks)
    {
        var player = Game(dificult);
        Assert.Equal((speed, chance), (Meat.speed, player.CrackingFloorChanse));
        Assert.Equal((darkerAndLocks, darkerAndLocks), (RenderSettings.fog, Scenes.Get("ExtraLocks").activeSelf));
    }

    [Fact]
    public void TheEasiestDifficultyRemovesMrMeat()
    {
        // Level 4 removes Mr Meat. The five frames that follow must still run without an error
        // while he is gone.
        Game(4);
        Assert.Null(GameObject.Find("Mr_Meat"));
        Scenes.Frame(5);
    }

    [Fact]
    public void NightmareSwapsTexturesSoundsAndMusicAndMusicCanBeMuted()
    {
        // Nightmare changes the detail texture of every material, the step clip and the chase
        // music. Music 0 mutes both the normal and the chase music.
        PlayerPrefs.SetInt("Nightmare", 1);
        PlayerPrefs.SetInt("Music", 0);
        Game();
        var grafics = Scenes.Get<SetGrafics>("SetGrafics");
        Assert.All(grafics.mats, m => Assert.Same(grafics.TextureNightmare, m.GetTexture("_DetailAlbedoMap")));
        Assert.Same(grafics.stepNightmare, grafics.steper1.clip);
        Assert.Same(grafics.musicChaseNightmare, Meat.couchMusic.clip);
        Assert.True(Meat.normalMusic.mute && Meat.couchMusic.mute);
        Assert.True(Scenes.Get("Lamp1").activeSelf && Scenes.Get("PCInterface").activeSelf);
        Assert.False(Scenes.Get("AndroidButtons").activeSelf);
    }

    [Fact]
    public void AHandheldGetsTheAndroidInterfaceItsLightAndNoLamps()
    {
        SystemInfo.deviceType = DeviceType.Handheld;
        Game();
        // On a handheld, fog is on even at the default difficulty 3, where the difficulty theory
        // expects none on a desktop.
        Assert.True(Scenes.Get("AndroidButtons").activeSelf);
        Assert.False(Scenes.Get("PCInterface").activeSelf || Scenes.Get("Lamp1").activeSelf || Scenes.Get("Lamp3").activeSelf);
        Assert.Equal(Scenes.Get<SetGrafics>("SetGrafics").AndroidLightColor, RenderSettings.ambientLight);
        Assert.True(RenderSettings.fog);
    }

    [Fact]
    public void ThePlayerWalksAndLooksWithTheSavedSensitivity()
    {
        PlayerPrefs.SetFloat("Sen", 100);
        var player = Game();
        // Vertical held at 1 for 10 frames moves the player 1.4 forward, so 0.14 a frame. The
        // walking animation speed is 1 while moving and 0 after one frame with no input.
        Scenes.Hold("Vertical", 1, 10);
        Assert.Equal(new Vector3(0, 0, 1.4f), player.transform.position);
        Assert.Equal(1, Scenes.Get<Animator>("AnimCam").GetFloat("speed"));
        Scenes.Frame();
        Assert.Equal(0, Scenes.Get<Animator>("AnimCam").GetFloat("speed"));
        // With the saved sensitivity of 100, one frame of Mouse X at 45 turns the player a quarter
        // turn, from forward to right.
        Scenes.Hold("Mouse X", 45, 1);
        Assert.Equal(Vector3.right, player.transform.forward);
        // Huge Mouse Y values show the pitch is clamped: 90 looking down, and 270 looking up. The
        // 270 is -90 wrapped into 0 to 360, as eulerAngles does.
        Scenes.Hold("Mouse Y", -1000, 1);
        Assert.Equal(90, Scenes.Get("cam").transform.localRotation.eulerAngles.x, 1);
        Scenes.Hold("Mouse Y", 1000, 1);
        Assert.Equal(270, Scenes.Get("cam").transform.localRotation.eulerAngles.x, 1);
    }

    [Fact]
    public void OnAHandheldTheJoystickWalksAndADraggedFingerOnTheRightTurns()
    {
        SystemInfo.deviceType = DeviceType.Handheld;
        var player = Game();
        // A joystick pushed fully forward, local y 1, moves the player 1.4 in 10 frames, the same
        // as the keyboard.
        Scenes.Get("JoyTraductor").transform.localPosition = new Vector3(0, 1, 0);
        Scenes.Frame(10);
        Assert.Equal(new Vector3(0, 0, 1.4f), player.transform.position);
        Scenes.Get("JoyTraductor").transform.localPosition = Vector3.zero;
        // A finger that holds still does not turn the player. A drag at x 500 is ignored, and the
        // same drag at x 1500 turns the player.
        Input.touches.Add(new Touch { phase = TouchPhase.Stationary, position = new Vector2(1500, 300) });
        Scenes.Frame(5);
        Assert.Equal(Vector3.forward, player.transform.forward);
        Input.touches[0] = new Touch { phase = TouchPhase.Moved, position = new Vector2(500, 300), deltaPosition = new Vector2(100, 0) };
        Scenes.Frame();
        Assert.Equal(Vector3.forward, player.transform.forward);
        Input.touches[0] = new Touch { phase = TouchPhase.Moved, position = new Vector2(1500, 300), deltaPosition = new Vector2(100, 0) };
        Scenes.Frame();
        Assert.NotEqual(Vector3.forward, player.transform.forward);
    }

    [Fact]
    public void CrouchingHalvesTheSpeedAndNoStandingUpUnderACeiling()
    {
        var player = Game();
        // Crouching lowers the camera to 0.75 over 60 frames, sets the controller height to 1 and
        // halves the walk: 10 frames now cover 0.7 instead of 1.4.
        Scenes.Press(KeyCode.C);
        Scenes.Frame(60);
        Assert.Equal(0.75f, Scenes.Get("cam").transform.localPosition.y, 2);
        Assert.Equal(1, player.GetComponent<CharacterController>().height);
        Scenes.Hold("Vertical", 1, 10);
        Assert.Equal(new Vector3(0, 0, 0.7f), player.transform.position);
        // At x -4 the mark that allows standing is hidden, and C leaves the player crouched. Back
        // at 0 the mark shows and Agacharse stands the player up.
        Scenes.WalkTo(-4);
        Assert.False(Scenes.Get("AgacharseMark").activeSelf);
        Scenes.Press(KeyCode.C);
        Assert.True(player.agachado);
        Scenes.WalkTo(0);
        Assert.True(Scenes.Get("AgacharseMark").activeSelf);
        player.Agacharse();
        Assert.False(player.agachado);
    }

    [Fact]
    public void APadlockedDoorOpensOnceItsPadlockTakesItsKey()
    {
        var player = Game();
        Assert.True(Scenes.Get("Puntero2").activeSelf && Scenes.Get("Select").activeSelf);
        // With empty hands, E at the padlock only plays its sound. A direct Abrir on the padlocked
        // door leaves it shut and plays the padlock's sound a second time.
        Scenes.WalkTo(6);
        Scenes.Press(KeyCode.E);
        Assert.False(Gone("Candado"));
        Assert.Equal(1, Scenes.Get<AudioSource>("Candado").plays);
        Scenes.Get<Door>("Puerta").Abrir();
        Assert.False(Scenes.Get<Door>("Puerta").open);
        Assert.Equal(2, Scenes.Get<AudioSource>("Candado").plays);

        // The key is picked up at the start, x 0, then used at x 6. The padlock is replaced by an
        // open one at the same spot, the next E opens the door, and the key stays in hand.
        Scenes.WalkTo(0);
        Scenes.Press(KeyCode.E);
        Scenes.WalkTo(6);
        Scenes.Press(KeyCode.E);
        Assert.True(Gone("Candado"));
        Assert.Equal(Pos("Candado"), GameObject.Find("CandadoAbierto(Clone)").transform.position);
        Scenes.Press(KeyCode.E);
        Assert.True(Scenes.Get<Door>("Puerta").open);
        Assert.Equal("Llave", player.item.name);
    }

    [Fact]
    public void ADrawerOpensAndCloses()
    {
        Game();
        // The drawer rests at z about 4. Each E moves it to 3 or back, given 100 frames, and each
        // E plays its sound once.
        Scenes.WalkTo(3);
        Scenes.Frame(100);
        Assert.Equal(4, Pos("Cajon").z, 1);
        Scenes.Press(KeyCode.E);
        Scenes.Frame(100);
        Assert.Equal(3, Pos("Cajon").z, 1);
        Scenes.Press(KeyCode.E);
        Scenes.Frame(100);
        Assert.Equal(4, Pos("Cajon").z, 1);
        Assert.Equal(2, Scenes.Get<AudioSource>("Cajon").plays);
    }

    [Fact]
    public void AnItemIsPickedUpIntoObjectPosTheOneHeldDroppedFirst()
    {
        var player = Game();
        // A picked-up item is put under ObjectPos with physics off. When E picks up a second item,
        // the held one drops free with physics back on.
        Scenes.WalkTo(14);
        Scenes.Press(KeyCode.E);
        Assert.Same(Scenes.Get("ObjectPos").transform, Scenes.Get("Fusible").transform.parent);
        Assert.True(Scenes.Get<Rigidbody>("Fusible").isKinematic);
        Scenes.WalkTo(Pos("Llave Final").x);
        Assert.True(Scenes.Get("DropMark").activeSelf);
        Scenes.Press(KeyCode.E);
        Assert.Equal("Llave Final", player.item.name);
        Assert.Null(Scenes.Get("Fusible").transform.parent);
        Assert.False(Scenes.Get<Rigidbody>("Fusible").isKinematic);
    }

    [Fact]
    public void SpaceThrowsTheHeldItemForward()
    {
        var player = Game();
        // The key starts within reach at x 0. Space frees it with gravity, empties the hands and
        // pushes it 500 along the player's forward z.
        Scenes.Press(KeyCode.E);
        Scenes.Press(KeyCode.Space);
        var key = Scenes.Get("Llave");
        Assert.Null(player.item);
        Assert.Null(key.transform.parent);
        Assert.Equal((false, true), (key.GetComponent<Rigidbody>().isKinematic, key.GetComponent<Rigidbody>().useGravity));
        Assert.Equal(new Vector3(0, 0, 500), key.GetComponent<Rigidbody>().force);
        Assert.False(Scenes.Get("DropMark").activeSelf);
    }

    [Fact]
    public void TheFinalDoorNeedsItsItem()
    {
        var player = Game();
        // With the ordinary key the final door does nothing. With Llave Final the game moves to
        // the Ending scene.
        Scenes.Press(KeyCode.E);
        Scenes.WalkTo(21);
        Scenes.Press(KeyCode.E);
        Assert.Equal("Game", Scenes.current);
        Scenes.WalkTo(Pos("Llave Final").x);
        Scenes.Press(KeyCode.E);
        Scenes.WalkTo(21);
        Scenes.Press(KeyCode.E);
        Assert.Equal("Ending", Scenes.current);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ACableActivatesItsObjectAndUsesTheItemUpWhenQuitarItem(bool quitarItem)
    {
        var player = Game();
        Scenes.Get<Cable>("Cable").QuitarItem = quitarItem;
        // The key does not fit the cable. The fuse, picked up at 14, removes the cable and turns
        // on Termica. It is used up, leaving empty hands, only when QuitarItem is set.
        Scenes.Press(KeyCode.E);
        Scenes.WalkTo(12);
        Scenes.Press(KeyCode.E);
        Assert.False(Gone("Cable"));
        Scenes.WalkTo(14);
        Scenes.Press(KeyCode.E);
        Scenes.WalkTo(12);
        Scenes.Press(KeyCode.E);
        Assert.True(Gone("Cable") && Scenes.Get("Termica").activeSelf);
        Assert.Equal(quitarItem, Gone("Fusible"));
        Assert.Equal(quitarItem, player.item == null);
    }

    [Fact]
    public void EscapePausesAndResumesSavingQualityAndSensitivity()
    {
        var player = Game();
        // Pausing sets the time scale to 0 and disables both the player and Mr Meat. Resuming
        // restores them and saves the sensitivity and quality; the quality, unlike on the title,
        // is also applied.
        Scenes.Press(KeyCode.Escape);
        var pause = Scenes.Get<Pause>("Pausa");
        Assert.True(pause.gameObject.activeSelf);
        Assert.Equal((0f, false, false), (Time.timeScale, player.enabled, Meat.enabled));
        pause.SenSlide.value = 50;
        pause.SetQuality(1);
        Scenes.Press(KeyCode.Escape);
        Assert.False(pause.gameObject.activeSelf);
        Assert.Equal((1f, true, true), (Time.timeScale, player.enabled, Meat.enabled));
        Assert.Equal((50f, 1, 1), (PlayerPrefs.GetFloat("Sen"), PlayerPrefs.GetInt("Quality"), QualitySettings.GetQualityLevel()));
        // After a second pause, Resume called directly must re-enable the player, as Escape does.
        Scenes.Press(KeyCode.Escape);
        pause.Resume();
        Assert.True(player.enabled);
    }

    [Fact]
    public void MrMeatPatrolsSlowlyAndChasesThePlayerHeSees()
    {
        Game();
        var start = Pos("Mr_Meat");
        Scenes.Frame(10);
        // Patrolling covers 1.5 × 0.02 × 10 = 0.3 in 10 frames, checked to three decimals, without
        // running.
        Assert.Equal(1.5f * 0.02f * 10, Vector3.Distance(start, Pos("Mr_Meat")), 3);
        Assert.False(Meat.seePlayer || Scenes.Get<Animator>("Mr_Meat").GetBool("run"));
        // Placed 8 ahead of the player, who faces forward from the origin, Mr Meat sees the player
        // within 2 frames. He then says his line, the chase music replaces the normal music, and
        // his target moves onto the player.
        Scenes.Get("Mr_Meat").transform.position = new Vector3(0, 0, 8);
        Scenes.Frame(2);
        Assert.True(Meat.seePlayer);
        Assert.Same(Meat.seeSound, Scenes.Get<AudioSource>("VoiceLines").lastPlayed);
        Assert.Equal((1f, 0f), (Meat.couchMusic.volume, Meat.normalMusic.volume));
        Assert.Equal(Pos("Player"), Pos("MrMeatGo"));
        Assert.True(Scenes.Get<Animator>("Mr_Meat").GetBool("run"));
    }

    [Fact]
    public void MrMeatStandingStill200FramesSpeaksAndPatrolsElsewhere()
    {
        Game();
        // Puts his target where he stands. At 195 frames the target is unchanged; by 205 he has
        // picked a patrol point and played one of his out lines, so the limit lies between them.
        Scenes.Get("MrMeatGo").transform.position = Pos("Mr_Meat");
        Scenes.Frame(195);
        Assert.Equal(Pos("Mr_Meat"), Pos("MrMeatGo"));
        Scenes.Frame(10);
        Assert.Contains(Pos("MrMeatGo"), Meat.points.Select(p => p.position));
        Assert.Contains(Scenes.Get<AudioSource>("VoiceLines").lastPlayed, Meat.outAudios);
    }

    [Fact]
    public void MrMeatOpensOnlyAnUnlockedClosedDoor()
    {
        Game();
        var collider = Scenes.Get<BoxCollider>("Mr_Meat");
        // Mr Meat's collider does not open the door while it is padlocked, but does once the
        // padlock has taken the key.
        Scenes.Get<Door>("Puerta").OnTriggerEnter(collider);
        Assert.False(Scenes.Get<Door>("Puerta").open);
        Scenes.Get<Candado>("Candado").Abrir("Llave");
        Scenes.Get<Door>("Puerta").OnTriggerEnter(collider);
        Assert.True(Scenes.Get<Door>("Puerta").open);
    }

    [Fact]
    public void CaughtThePlayerDiesAndComesBackThroughTheDeathAnimation()
    {
        var player = Game();
        // With Mr Meat at x 3, the catch turns the player to face him, to the right, and sets both
        // dead flags and the attack and death animations. Five frames of walking then leave the
        // player at the origin.
        Scenes.Get("Mr_Meat").transform.position = new Vector3(3, 0, 0);
        Meat.OnTriggerEnter(player.GetComponent<CharacterController>());
        Assert.True(player.dead && Meat.dead);
        Assert.Equal(Vector3.right, player.transform.forward);
        Assert.True(Scenes.Get<Animator>("Mr_Meat").GetBool("attack") && Scenes.Get<Animator>("AnimCam").GetBool("Dead"));
        Scenes.Hold("Vertical", 1, 5);
        Assert.Equal(Vector3.zero, Pos("Player"));

        // The death animation's steps are called by hand: a transition sound, a reset of both
        // positions to their start markers, and a gameplay reset that clears both dead flags.
        var camAnim = Scenes.Get<CamAnim>("AnimCam");
        camAnim.DeadSound();
        Assert.Equal(1, Scenes.Get<AudioSource>("Trancicion").plays);
        player.transform.position = new Vector3(5, 0, 5);
        camAnim.ResetPlayerPos();
        Assert.Equal((Pos("StartPos"), Pos("MrMeatStartPos"), Pos("MrMeatStartPos")), (Pos("Player"), Pos("Mr_Meat"), Pos("MrMeatGo")));
        camAnim.ResetGameplay();
        Assert.False(player.dead || Meat.dead);
        // Each step sound pans to the other side: first -0.5, then 0.5.
        camAnim.Sound();
        var steps = Scenes.Get<AudioSource>("AnimCam");
        Assert.Equal(-0.5f, steps.panStereo);
        camAnim.Sound();
        Assert.Equal(0.5f, steps.panStereo);
    }

    [Fact]
    public void TheFloorCracksAtRandomAndSendsMrMeatToThePlayer()
    {
        var player = Game();
        // A chance of 3 with walking one frame at a time, up to 100 frames, stops at the first
        // crack. Because the constructor seeded the generator with 1, the draws repeat, so the
        // first crack sound is always the one played. It also sends Mr Meat's target to the
        // player.
        player.CrackingFloorChanse = 3;
        var sound = player.GetComponent<AudioSource>();
        for (int i = 0; i < 100 && sound.plays == 0; i++) Scenes.Hold("Vertical", 1, 1);
        Assert.Same(player.CrackingFloorSounds[0], sound.lastPlayed);
        Assert.Equal(Pos("Player"), Pos("MrMeatGo"));
    }

    [Fact]
    public void APictureAndALandingItemMakeNoisesThatSendMrMeat()
    {
        var player = Game();
        var floor = Scenes.Get<BoxCollider>("Suelo");
        // The key lands silently while held. After the throw, its landing plays once and draws Mr
        // Meat to it.
        Scenes.Press(KeyCode.E);
        Scenes.Get<Item>("Llave").OnTriggerEnter(floor);
        Assert.Equal(0, Scenes.Get<AudioSource>("Llave").plays);
        Scenes.Press(KeyCode.Space);
        Scenes.Get<Item>("Llave").OnTriggerEnter(floor);
        Assert.Equal(1, Scenes.Get<AudioSource>("Llave").plays);
        Assert.Equal(Pos("Llave"), Pos("MrMeatGo"));

        var cuadro = Scenes.Get<Cuadro>("Cuadro");
        // The picture ignores the floor until the player has touched it and freed its physics.
        // Moved to (1.5, 0, -1), its landing plays once and draws Mr Meat.
        cuadro.OnTriggerEnter(floor);
        Assert.Equal(0, Scenes.Get<AudioSource>("Cuadro").plays);
        cuadro.OnTriggerEnter(player.GetComponent<CharacterController>());
        Assert.False(Scenes.Get<Rigidbody>("Cuadro").isKinematic);
        var start = Pos("Cuadro");
        cuadro.transform.position = new Vector3(1.5f, 0, -1);
        cuadro.OnTriggerEnter(floor);
        Assert.Equal(1, Scenes.Get<AudioSource>("Cuadro").plays);
        Assert.Equal(Pos("Cuadro"), Pos("MrMeatGo"));
        // The picture is still away after 499 frames. It is back at its start, with physics off
        // again, on the 500th.
        Scenes.Frame(499);
        Assert.NotEqual(start, Pos("Cuadro"));
        Scenes.Frame();
        Assert.Equal(start, Pos("Cuadro"));
        Assert.True(Scenes.Get<Rigidbody>("Cuadro").isKinematic);
    }

    [Fact]
    public void PuzzlesSecretDoorLightsLockAndRandomPlaces()
    {
        Game();
        // Single fails unless exactly one of the random places holds Llave Final, and the item
        // must be parented to that place.
        var place = Scenes.Get<UbicadorAleatorioDeItems>("Ubicador").Poses.Single(p => p.position == Pos("Llave Final"));
        Assert.Same(place, Scenes.Get("Llave Final").transform.parent);
        // The secret padlock takes the key, and one frame later the secret door is gone.
        Scenes.Get<Candado>("CandadoSecreto").Abrir("Llave");
        Scenes.Frame();
        Assert.True(Gone("PuertaSecreta"));

        // Carrying the fuse to x 12 leaves the light padlock in place and Luz1 showing its off
        // material. E there turns both lights on with their on material and removes the padlock.
        Scenes.WalkTo(14);
        Scenes.Press(KeyCode.E);
        Scenes.WalkTo(12);
        Scenes.Frame(5);
        Assert.False(Gone("CandadoDeLuces"));
        Assert.Same(Scenes.Get<Luces>("Luz1").matOff, Scenes.Get<Renderer>("Luz1").material);
        Scenes.Press(KeyCode.E);
        Assert.True(Scenes.Get<Luces>("Luz1").on && Scenes.Get<Luces>("Luz2").on);
        Assert.Same(Scenes.Get<Luces>("Luz2").matOn, Scenes.Get<Renderer>("Luz2").material);
        Assert.True(Gone("CandadoDeLuces"));
    }
}
