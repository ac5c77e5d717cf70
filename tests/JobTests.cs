/*
 * Plays the loaded level through each of the game's jobs as a player would, then checks the
 * visible objects, texts, saved prefs and component fields that result. Each test starts from the
 * fresh level that the base class builds. The test taps named objects, presses keys, sets input
 * axes and advances single frames or whole seconds. Within a test the order of steps matters,
 * because most steps act on the screen the previous step left: Select must come before Start, and
 * ExitCar must come before any on-foot action.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

// One test for each job of the game, started as the player or the engine starts it.
public class JobTests : LevelTest {
    [Fact]
    public void MainMenu() {
        // Ads are initialised with no id here, and the level is then reloaded, so the game id
        // checked below can only come from the menu's own start-up code.
        Advertisement.Initialize(null, true);
        Reload();
        Assert.Equal("YOUR_UNITY_ADS_GAME_ID", Advertisement.gameId);
        // Select leaves the garage for the main menu, where the More Games, Exit and Start buttons
        // live.
        Click("Select");
        Click("MoreGames");
        // Opening the store page is only visible as a line the engine writes to the console, which
        // the base class captures in Log.
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Game+Developer", Log.ToString());
        Click("Exit");
        // Exit does not stop the test process; the engine records a quit request that the test
        // reads back.
        Assert.True(EngineHost.quitRequested);
        Click("Start");
        // Start hands over from the menu to play: the game, animal and HUD objects appear, while
        // the menu and garage hide.
        Assert.True(Shown("GameManager") && Shown("AnimalsManager") && Shown("Hud") && !Shown("MainMenu") && !Shown("Garage"));
        Assert.True(Get<AudioSource>("Ambient").isPlaying);
        // Starting a round also asks for an interstitial ad, which shows up only as a logged line.
        Assert.Contains("AdMob interstitial: YOUR_ADMOB_INTERSTITIAL_UNIT_ID", Log.ToString());
    }

    [Fact]
    public void GarageCarousel() {
        // The carousel starts on car 0, and exactly one car model with its matching panel is shown
        // at a time.
        Assert.True(Shown("GarageCar0") && Shown("CarPanel0") && !Shown("GarageCar1"));
        Assert.Equal("5201314", Text("GarageBalance"));
        Click("Right");
        Assert.True(Shown("GarageCar1") && Shown("CarPanel1") && !Shown("GarageCar0") && !Shown("CarPanel0"));
        Click("Left");
        // Left goes down from car 1 to car 0 and then wraps around to car 2, so the carousel holds
        // three cars in a loop.
        Click("Left");
        Assert.True(Shown("GarageCar2") && Shown("CarPanel2"));
        // Right from the last car wraps back to car 0.
        Click("Right");
        Assert.True(Shown("GarageCar0") && !Shown("GarageCar2"));
        Click("GetMoney");
        // GetMoney adds 2500 to the balance: 5201314 + 2500 = 5203814.
        Assert.Equal("5203814", Text("GarageBalance"));
    }

    [Fact]
    public void BuyAndPickACar() {
        // Car 0 is owned from the start, so it shows no lock and no Buy button.
        Assert.False(Active<Image>("Lock").enabled || Shown("Buy"));
        Click("Right");
        Assert.True(Active<Image>("Lock").enabled && Shown("Buy"));
        // The Price text is read from whichever panel is active now, which is car 1's panel.
        Assert.Equal("30000", Active<Text>("Price").text);
        Click("Buy");
        // Buying takes two taps: Buy opens a confirmation window and BuyYes pays.
        Click("BuyYes");
        Assert.Equal(5201314 - 30000, MoneyController._money);
        // A purchase writes the new balance to prefs straight away, and it records ownership of
        // car 1 under the key carsGarage1.
        Assert.Equal(MoneyController._money, PlayerPrefs.GetInt("_money"));
        Assert.Equal(1, PlayerPrefs.GetInt("carsGarage1"));
        Assert.False(Active<Image>("Lock").enabled || Shown("BuyWindow") || Shown("Buy"));
        Click("Right");
        Click("Buy");
        // Car 2 costs more than the balance that remains, so Buy opens the no-money window instead
        // of the confirmation.
        Assert.True(Shown("NoMoneyWindow") && !Shown("BuyWindow"));
        Click("Select");
        // Selecting a car that is not owned shows a warning and keeps the garage open.
        Assert.True(Shown("NotSelectedWindow") && Shown("GarageUi"));
        Click("Left");
        Click("Select");
        // Selecting an owned car hands both the car object and its camera set to the GameManager.
        Assert.Same(Obj("Car1"), Gm._car);
        Assert.Same(Obj("CarCameras1"), Gm._camerasForAutoMode);
        Assert.True(Shown("MainMenu") && !Shown("GarageUi") && !Shown("Garage"));
    }

    [Fact]
    public void TurnTheGarageModel() {
        Transform model = Get<Transform>("GarageCar0");
        float start = model.rotation.eulerAngles.y;
        // Dragging the model 128 pixels to the right turns it to (start + 310) % 360, which is 50
        // degrees the other way.
        EngineHost.PointerDown(model.gameObject, new Vector3(100, 100, 0));
        EngineHost.Frame();
        EngineHost.PointerMove(new Vector3(228, 100, 0));
        EngineHost.Frame();
        Near((start + 310) % 360, model.rotation.eulerAngles.y);
        EngineHost.PointerUp(model.gameObject);
        EngineHost.Frame();
        float released = model.rotation.eulerAngles.y;
        // This press lands on the garage UI rather than on the model, so the drag does not follow
        // the pointer; after one second the model has turned only 10 degrees.
        EngineHost.PointerDown(Obj("GarageUi"), new Vector3(100, 100, 0));
        EngineHost.PointerMove(new Vector3(228, 100, 0));
        Run(1);
        Near((released + 10) % 360, model.rotation.eulerAngles.y);
    }

    [Fact]
    public void Money() {
        // The money holder is captured here so that the test can show that a reload keeps this
        // same object.
        MoneyController kept = MoneyController._instance;
        Assert.Equal(5201314, MoneyController._money);
        Click("Select");
        Click("FreeCoins");
        Assert.Equal("5203814", Text("GarageBalance"));
        // A FreeCoins gain updates the garage label and the shop label together, and it writes
        // 5203814 to prefs.
        Assert.Equal("5203814", Text("ShopBalance"));
        Assert.Equal(5203814, PlayerPrefs.GetInt("_money"));
        Reload();
        // After a reload exactly one money holder exists, including inactive ones, and it is the
        // original object, so the copy placed by the new level does not survive next to it.
        Assert.Same(kept, Assert.Single(UnityEngine.Object.FindObjectsOfType<MoneyController>(true)));
        Assert.Same(kept, MoneyController._instance);
        MoneyController._money = 42;
        // Disabling the holder saves the current static balance to prefs, which is how 42 ends up
        // stored.
        kept.enabled = false;
        Assert.Equal(42, PlayerPrefs.GetInt("_money"));
        UnityEngine.Object.Destroy(kept.gameObject);
        // With the holder destroyed, the reloaded level creates a new one, and that new holder
        // reads the balance back from prefs as 42.
        Reload();
        Assert.Equal(42, MoneyController._money);
    }

    [Fact]
    public void Sound() {
        SoundManager kept = SoundManager._sm;
        Click("Select");
        Click("MusicOn");
        // The music toggle clears the music flag and mutes the music, ambience and step sources,
        // while the effects source stays audible.
        Assert.False(kept._statusMucis);
        Assert.True(kept._music.mute && kept._embient.mute && kept._stepSounds.mute && !kept._sounds.mute);
        Click("SoundOn");
        Assert.False(kept._statusSound);
        // The sound toggle mutes the effects source and swaps its button for the Off version.
        Assert.True(kept._sounds.mute && Shown("SoundOff") && !Shown("SoundOn"));
        FPSInputController._verticalOutAxis = 1;
        EngineHost.Frame();
        // Step sounds follow the on-foot vertical axis: they play while the axis is nonzero and
        // stop once it returns to 0.
        Assert.True(kept._stepSounds.isPlaying);
        FPSInputController._verticalOutAxis = 0;
        EngineHost.Frame();
        Assert.False(kept._stepSounds.isPlaying);
        Reload();
        Assert.Same(kept, Assert.Single(UnityEngine.Object.FindObjectsOfType<SoundManager>(true)));
        // After a reload the kept sound manager is still the only one, and the menu buttons are
        // drawn from its saved state, so both show Off.
        Assert.True(Obj("MusicOff").activeSelf && !Obj("MusicOn").activeSelf && Obj("SoundOff").activeSelf && !Obj("SoundOn").activeSelf);
        kept._statusMucis = true;
        Click("Select");
        // Setting the music flag directly does not redraw the buttons on the same frame; the
        // buttons change only after 0.1 seconds of play.
        Assert.False(Shown("MusicOn"));
        Run(0.1f);
        Assert.True(Shown("MusicOn") && !Shown("MusicOff") && Shown("SoundOff"));
    }

    [Fact]
    public void ChooseControlsAndStartPlay() {
        Click("Select");
        Click("Start");
        // Start freezes time and shows the control picker first, and health already starts at 100.
        Assert.Equal(0, Time.timeScale);
        Assert.True(Shown("ControlSelect"));
        Assert.Equal(100, Gm._healthPlayer);
        Click("ControlWheel");
        Assert.True(Shown("Highlight2") && !Shown("Highlight0") && !Shown("Highlight1"));
        // Picking the wheel control stores index 2 and moves the highlight to the third option
        // only.
        Assert.Equal(2, Gm._indexSelectControlAuto);
        Click("Play");
        // Play fills the HUD with money 0, health 100, armor 100 and ammo shown as clip/reserve,
        // 5/25.
        Assert.Equal(new[] { "0", "100", "100", "5/25" }, new[] { Text("MoneyValue"), Text("HealthValue"), Text("ArmorValue"), Text("AmmoValue") });
        Assert.True(RCC_Settings.Instance.useSteeringWheelForSteering && !RCC_Settings.Instance.useAccelerometerForSteering);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shown("ControlSelect") || Shown("Player"));
        // The game begins inside car 0: time runs again, and the hidden player is parented to the
        // car.
        Assert.Same(Obj("Car0").transform, Obj("Player").transform.parent);
    }

    [Fact]
    public void EnterAndLeaveTheCar() {
        Play();
        GameObject car = Obj("Car0"), player = Obj("Player");
        Assert.True(Shown("CarUi") && Shown("ExitCar") && !Shown("FootUi") && !player.activeSelf);
        // While someone drives, the car's controller is on and its rigidbody is not kinematic.
        Assert.True(car.GetComponent<RCC_CarControllerV3>().enabled && !car.GetComponent<Rigidbody>().isKinematic);
        car.transform.position = new Vector3(10, 0, 10);
        SoundManager._sm._sounds.Stop();
        // The N key leaves the car; the effects sound is stopped first so that the test can see
        // leaving play it again.
        Key(KeyCode.N);
        Assert.True(player.activeSelf && player.transform.parent == null && SoundManager._sm._sounds.isPlaying);
        // The player is placed at an offset from the car: a car at (10, 0, 10) puts the player at
        // (8, 4, 10), which is 2 units along -x and 4 units up.
        Assert.Equal(new Vector3(8, 4, 10), player.transform.position);
        Assert.True(Shown("FootUi") && !Shown("CarUi") && !Shown("ExitCar") && !Shown("EnterCar"));
        // An empty car is frozen: its rigidbody turns kinematic and its controller is disabled.
        Assert.True(car.GetComponent<Rigidbody>().isKinematic && !car.GetComponent<RCC_CarControllerV3>().enabled);
        // The Y key enters the car again, which re-parents and hides the player and brings the car
        // UI back.
        Key(KeyCode.Y);
        Assert.True(player.transform.parent == car.transform && !player.activeSelf && Shown("CarUi") && !Shown("FootUi"));
        Assert.True(car.GetComponent<RCC_CarControllerV3>().enabled);
    }

    [Fact]
    public void Drive() {
        Play();
        CarController drive = Get<CarController>("Car0");
        EngineHost.SetAxis("Vertical", 1);
        EngineHost.SetAxis("Horizontal", 1);
        EngineHost.Frame();
        // Full throttle drives only the rear wheels, both with the same torque, and that torque is
        // negative in this controller's sign convention.
        Assert.True(drive.back_left.motorTorque < 0 && drive.back_right.motorTorque == drive.back_left.motorTorque && drive.front_left.motorTorque == 0);
        Assert.Equal(0, drive.front_left.brakeTorque);
        // Full right input at a standstill gives a steer angle of 40 degrees.
        Near(40, drive.front_left.steerAngle);
        Transform mesh = drive.front_left.GetComponent<WheelMesh>().wheelMesh;
        // Each wheel mesh is moved onto its collider's position and turned to its steer angle
        // every frame.
        Assert.Equal(drive.front_left.transform.position, mesh.position);
        Near(40, mesh.rotation.eulerAngles.y);
        EngineHost.SetAxis("Vertical", 0);
        EngineHost.Frame();
        // Releasing the throttle holds the car with infinite brake torque and no motor torque.
        Assert.Equal(Mathf.Infinity, drive.front_left.brakeTorque);
        Assert.Equal(0, drive.back_left.motorTorque);
        GameObject car = Obj("Car0");
        car.transform.position = new Vector3(5, 0, 5);
        car.SetActive(false);
        car.SetActive(true);
        // Re-enabling the car puts it back at the origin, whatever position it had before.
        Assert.Equal(Vector3.zero, car.transform.position);
        // The GameManager is turned to 30 degrees so that the test shows flipping does not copy
        // the manager's heading.
        Get<Transform>("GameManager").rotation = Quaternion.Euler(0, 30, 0);
        car.transform.rotation = Quaternion.Euler(20, 50, 10);
        Click("FlipCar");
        Vector3 euler = car.transform.rotation.eulerAngles;
        Near(0, euler.x);
        Near(50, euler.y);
        // Flip clears pitch and roll and keeps the car's own yaw: (20, 50, 10) becomes (0, 50, 0).
        Near(0, euler.z);
    }

    [Fact]
    public void InCarCameraZoom() {
        Play();
        var seen = new List<float>();
        for (int i = 0; i < 4; i++) {
            Click("CamZoom");
            seen.Add(Get<Camera>("CarCamera0").fieldOfView);
        }
        // Each tap steps the field of view through 75, 35 and 50 and then back to 75.
        Assert.Equal(new float[] { 75, 35, 50, 75 }, seen);
    }

    [Fact]
    public void RoadPointsAndMarkers() {
        Play();
        Transform car = Obj("Car0").transform;
        car.position = new Vector3(0, 0, 20);
        Run(0.1f);
        // Driving to z = 20 collects road point 0, which hides it and adds 100 to the trip money
        // shown in the HUD and in the popup.
        Assert.False(Obj("RoadPoint0").activeSelf);
        Assert.Equal(100, Gm._sumMoneyInterim);
        Assert.Equal("100", Active<Text>("RewardPopup").text);
        Assert.Equal("100", Text("MoneyValue"));
        // Collecting one point turns on the map markers for the next point and for the base.
        Assert.True(Get<MapMarker>("RoadPoint1").isActive && Get<MapMarker>("Base").isActive);
        car.position = new Vector3(0, 0, 160);
        Run(0.1f);
        // At z = 160 both markers turn off again.
        Assert.False(Get<MapMarker>("RoadPoint1").isActive || Get<MapMarker>("Base").isActive);
    }

    [Fact]
    public void BankTheTripAtBase() {
        Play();
        Obj("Car0").transform.position = new Vector3(0, 0, 20);
        // Two road points are collected here, at z = 20 and at z = 40, for 200 in trip money.
        Run(0.1f);
        Obj("Car0").transform.position = new Vector3(0, 0, 40);
        Run(0.1f);
        Click("Bank");
        // Banking at the base moves the 200 trip money into the saved balance.
        Assert.Equal(5201314 + 200, MoneyController._money);
        Assert.Equal(MoneyController._money, PlayerPrefs.GetInt("_money"));
        Assert.Equal("100", Text("MoneyValue"));
        Assert.Equal("100", Active<Text>("BankPopup").text);
        Time.timeScale = 0;
        Run(3);
        // With time frozen, three seconds of running leave the HUD text unchanged, so whatever
        // updates it depends on scaled time.
        Assert.Equal("100", Text("MoneyValue"));
        Time.timeScale = 1;
        Obj("Wolf").SetActive(true);
        // Tapping an active wolf collects it, and the next bank adds 500 more to the balance,
        // making 700 in all.
        Click("Wolf");
        Click("Bank");
        Assert.Equal(5201314 + 700, MoneyController._money);
        Run(2);
        Obj("Deer").SetActive(true);
        Click("Deer");
        Run(4);
        Assert.Equal("300", Text("MoneyValue"));
        Gm._sumMoneyInterim = 300;
        Gm._countCatridge = 1;
        Obj("GameOver").SetActive(true);
        // Respawn from the game-over screen clears the trip money and refills ammo to 5/25.
        Click("Respawn");
        Assert.Equal(0, Gm._sumMoneyInterim);
        Assert.Equal("0", Text("MoneyValue"));
        Assert.Equal("5/25", Text("AmmoValue"));
    }

    [Fact]
    public void ShootAndZoom() {
        PlayOnFoot();
        // Five shots empty the 5-round clip, and the clip is refilled from the reserve, so 5/25
        // becomes 5/20.
        for (int i = 0; i < 5; i++) Click("Shoot");
        Assert.Equal("5/20", Text("AmmoValue"));
        Gun gun = Get<Gun>();
        TouchPad pad = Get<TouchPad>();
        Click("Zoom");
        Assert.True(gun.Zooming);
        // Zooming lowers the touch-pad look sensitivity to 0.01 on both axes, and un-zooming
        // restores 0.1.
        Assert.Equal(0.01f, pad.Xsensitivity);
        Click("Zoom");
        Assert.False(gun.Zooming);
        Assert.Equal(0.1f, pad.Ysensitivity);
        Click("Zoom");
        Obj("Joystick").SetActive(false);
        // While zoomed on foot, the C key cancels the zoom, hides the scope, restores the
        // sensitivity and shows the on-foot controls again.
        Key(KeyCode.C);
        Assert.False(gun.Zooming || Get<Image>("Scope").enabled);
        Assert.Equal(0.1f, pad.Xsensitivity);
        Assert.True(Shown("Joystick") && Shown("TouchZone") && !Shown("CarUi"));
        Key(KeyCode.Y);
        Obj("CarUi").SetActive(false);
        // Inside the car the same key shows the car UI instead.
        Key(KeyCode.C);
        Assert.True(Shown("CarUi"));
    }

    [Fact]
    public void TakeDamageAndDie() {
        PlayOnFoot();
        Gm.SetDamage(30);
        // While armor remains it takes the damage first: 30 damage turns 100 armor into 70.
        Assert.Equal("70", Text("ArmorValue"));
        Gm._isArmor = true;
        Gm.SetDamage(15);
        // With armor mode on, 15 damage takes only 7 off armor, 70 down to 63.
        Assert.Equal(63, Gm._bronPlayer);
        Gm.SetDamage(200);
        Assert.Equal(0, Gm._bronPlayer);
        // A hit bigger than the armor left empties the armor but does not spill over into health.
        Assert.Equal(100, Gm._healthPlayer);
        Gm.SetDamage(60);
        // With armor mode on and no armor left, 60 damage takes only 30 off health.
        Assert.Equal("70", Text("HealthValue"));
        Obj("Player").transform.position = new Vector3(50, 0, 50);
        Gm.SetDamage(300);
        Assert.Equal(new[] { "100", "100", "5/25" }, new[] { Text("HealthValue"), Text("ArmorValue"), Text("AmmoValue") });
        Assert.Equal(1, Time.timeScale);
        // The first death respawns the player at once at (-2, 4, 0) with full stats, without
        // showing the game-over screen.
        Assert.Equal(new Vector3(-2, 4, 0), Obj("Player").transform.position);
        Assert.False(Shown("GameOver"));
        EngineHost.Frame();
        // The interstitial ad is requested one frame after the death, not on the same frame.
        Assert.Contains("AdMob interstitial", Log.ToString());
        Gm.SetDamage(300);
        Gm.SetDamage(300);
        // The third death shows the game-over screen and freezes time.
        Assert.True(Shown("GameOver"));
        Assert.Equal(0, Time.timeScale);
        Click("NewGame");
        Play();
        Gm.SetDamage(300);
        Gm.SetDamage(300);
        // NewGame resets the death count, so two deaths in the new round still do not end it.
        Assert.False(Shown("GameOver"));
    }

    [Fact]
    public void RestoreAndRestart() {
        PlayOnFoot();
        Gm.SetDamage(100);
        Gm.SetDamage(30);
        Gm._countCatridge = 2;
        Obj("Car0").transform.rotation = Quaternion.Euler(0, 0, 90);
        Obj("GameOver").SetActive(true);
        Time.timeScale = 0;
        // Revive restores health, armor and ammo, unfreezes time, rights car 0 and shows the
        // player again, and it requests an ad.
        Click("Revive");
        Assert.Equal(new[] { "100", "100", "5/25" }, new[] { Text("HealthValue"), Text("ArmorValue"), Text("AmmoValue") });
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(Quaternion.identity.eulerAngles, Obj("Car0").transform.rotation.eulerAngles);
        Assert.True(Shown("Player") && !Shown("GameOver"));
        Assert.Contains("AdMob interstitial", Log.ToString());
        Key(KeyCode.Y);
        Gm.SetDamage(100);
        Time.timeScale = 0;
        // The in-car ad button refills armor and unfreezes time.
        Click("AdInCar");
        Assert.Equal("100", Text("ArmorValue"));
        Assert.Equal(1, Time.timeScale);
        MoneyController._money = 77;
        Key(KeyCode.P);
        // Leaving to the main menu from pause goes back to the garage, whose balance shows the
        // current static money.
        Click("MainMenu");
        EngineHost.Frame();
        Assert.True(Shown("GarageUi") && !Shown("Hud"));
        Assert.Equal("77", Text("GarageBalance"));
        Assert.Single(UnityEngine.Object.FindObjectsOfType<MoneyController>());
        // Returning to the menu creates no second money holder or sound manager.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<SoundManager>());
    }

    [Fact]
    public void PauseMenuAndPcKeys() {
        PlayOnFoot();
        Key(KeyCode.P);
        Assert.Equal(0, Time.timeScale);
        // Pausing with P swaps the FPS camera for the menu camera, stops the ambience and hides
        // the aim.
        Assert.True(Shown("PauseMenu") && Shown("MenuCamera") && !Shown("FpsCamera"));
        Assert.False(Get<AudioSource>("Ambient").isPlaying || Get<Image>("Aim").enabled);
        Key(KeyCode.C);
        Assert.Equal(1, Time.timeScale);
        Assert.True(!Shown("PauseMenu") && !Shown("MenuCamera") && Shown("FpsCamera") && Get<AudioSource>("Ambient").isPlaying);
        Key(KeyCode.Y);
        Key(KeyCode.P);
        // Pausing in the car and then pressing R brings the player back on foot and unpaused.
        Key(KeyCode.R);
        Assert.True(Shown("Player") && Shown("FootUi") && !Shown("PauseMenu") && !Shown("MenuCamera"));
        Assert.Equal(1, Time.timeScale);
        // The M key is held for 0.05 seconds, which drives the vertical move axis to 1; releasing
        // it zeroes both the move value and the axis.
        EngineHost.Key(KeyCode.M, true);
        Run(0.05f);
        Assert.Equal(1, FPSInputController._verticalOutAxis);
        EngineHost.Key(KeyCode.M, false);
        Run(0.05f);
        Assert.Equal(0, TEstOnPc._moveSim);
        Assert.Equal(0, FPSInputController._verticalOutAxis);
    }

    [Fact]
    public void AnimalSpawning() {
        Play();
        Animals spawner = Get<Animals>();
        Run(1.1f);
        // After 1.1 seconds exactly one of the two animals is active.
        IAnimals spawned = Assert.Single(new[] { Get<IAnimals>("Wolf"), Get<IAnimals>("Deer") }, a => a.gameObject.activeSelf);
        Assert.DoesNotContain(spawned.gameObject, spawner._animals);
        // A spawned animal leaves the spawner's pool, stands at its own spawn point and shows the
        // live map icon.
        Assert.Equal(spawned._pointSpawn, spawned.transform.position);
        Assert.Equal("alive", spawned.GetComponent<MapMarker>().markerSprite.name);
        spawned._isNoticedPlayer = true;
        spawned.GetDamageAnimals(1);
        spawned.gameObject.SetActive(false);
        // Disabling an animal returns it to the spawner's pool.
        Assert.Contains(spawned.gameObject, spawner._animals);
        spawned.gameObject.SetActive(true);
        spawned.GetDamageAnimals(2);
        // After it is re-enabled, a 2-point hit leaves it neither alerted nor dead.
        Assert.False(spawned._isNoticedPlayer || spawned._isDead);
    }

    [Fact]
    public void AggressiveAnimal() {
        PlayOnFoot();
        GameObject wolf = Obj("Wolf");
        wolf.SetActive(true);
        Animation anim = wolf.GetComponent<Animation>();
        wolf.transform.position = new Vector3(-2, 4, 2);
        // A wolf 2 units in front of the on-foot player starts its attack animation.
        Run(0.1f);
        Assert.True(anim.IsPlaying("Attack"));
        Assert.Equal(100, Gm._bronPlayer);
        Run(0.15f);
        // The bite lands later than the animation starts, somewhere in the next 0.15 seconds, and
        // takes 30 off armor.
        Assert.Equal(70, Gm._bronPlayer);
        wolf.transform.position = new Vector3(-2, 4, 8);
        Run(0.5f);
        // At 8 units away the wolf runs toward the player, and its map marker stays on.
        Assert.True(anim.IsPlaying("Run") && wolf.transform.position.z < 8);
        Assert.True(wolf.GetComponent<MapMarker>().isActive);
        wolf.transform.position = new Vector3(-2, 4, 95);
        Run(0.1f);
        Assert.True(anim.IsPlaying("Idle"));
        // At 95 units it goes idle and its marker turns off.
        Assert.False(wolf.GetComponent<MapMarker>().isActive);
        Key(KeyCode.Y);
        wolf.transform.position = new Vector3(0, 0, 2);
        Run(1);
        Assert.Equal(70, Gm._bronPlayer);
        Assert.True(anim.IsPlaying("Run"));
        // A player inside the car cannot be bitten, and the wolf keeps running at a speed of 2.
        Near(2, wolf.GetComponent<Rigidbody>().velocity.magnitude);
    }

    [Fact]
    public void ScaredAnimal() {
        PlayOnFoot();
        GameObject deer = Obj("Deer");
        deer.SetActive(true);
        Animation anim = deer.GetComponent<Animation>();
        deer.transform.position = new Vector3(-2, 4, 5);
        Run(0.1f);
        Assert.True(anim.IsPlaying("Run"));
        // A deer 5 units away runs at a speed of 2.
        Near(2, deer.GetComponent<Rigidbody>().velocity.magnitude);
        deer.transform.position = new Vector3(-2, 4, 60);
        Run(1);
        // A deer 60 units away goes idle.
        Assert.True(anim.IsPlaying("Idle"));
        deer.GetComponent<IAnimals>()._isNoticedPlayer = true;
        Run(0.1f);
        // The alert flag makes it run even at a distance.
        Assert.True(anim.IsPlaying("Run"));
        deer.GetComponent<IAnimals>()._isNoticedPlayer = false;
        deer.transform.position = new Vector3(-2, 4, 60);
        Run(1);
        Assert.True(anim.IsPlaying("Idle"));
        Run(4);
        // After the deer has idled, four more seconds at the same distance set it running again.
        Assert.True(anim.IsPlaying("Run"));
    }

    [Fact]
    public void AnimalHitDeathAndCollection() {
        PlayOnFoot();
        GameObject wolf = Obj("Wolf");
        wolf.SetActive(true);
        IAnimals animal = wolf.GetComponent<IAnimals>();
        Animator animator = wolf.GetComponent<Animator>();
        wolf.transform.position = new Vector3(-2, 4, 30);
        Click("Shoot");
        Click("Shoot");
        // Two shots alert the wolf without killing it, and the third kills it.
        Assert.True(animal._isNoticedPlayer);
        Assert.False(animal._isDead);
        Click("Shoot");
        Assert.True(animal._isDead && wolf.GetComponent<Animation>().IsPlaying("Death"));
        Assert.Equal("dead", wolf.GetComponent<MapMarker>().markerSprite.name);
        // Death plays the death clip, swaps the map icon and sets the animator integer to 2.
        Assert.Equal(2, animator.GetInteger("Int"));
        Vector3 at = wolf.transform.position;
        animator.SetInteger("Int", 0);
        animal.GetDamageAnimals(1);
        // Hitting a dead animal again does not touch its animator.
        Assert.Equal(0, animator.GetInteger("Int"));
        Run(10.1f);
        Assert.Equal(at, wolf.transform.position);
        // The corpse stays where it fell for 10.1 seconds and stops counting as alerted.
        Assert.False(animal._isNoticedPlayer);
        Click("Wolf");
        Assert.Equal(500, Gm._sumMoneyInterim);
        Assert.False(wolf.activeSelf);
        // Collecting the corpse adds 500 to the trip money and returns the wolf to the spawner's
        // pool.
        Assert.Contains(wolf, Get<Animals>()._animals);
    }

    [Fact]
    public void ArmoryShop() {
        PlayOnFoot();
        // Pref arbBuing1 marks the speed upgrade as owned; the image under each row marks items
        // not yet owned.
        PlayerPrefs.SetInt("arbBuing1", 1);
        Click("Armory");
        Assert.True(Obj("EnabledArmorMode").GetComponentInChildren<Image>().enabled);
        Assert.False(Obj("UpdateSpeepPlayer").GetComponentInChildren<Image>().enabled);
        Click("AddHealthPlayer");
        Assert.Equal("AddHealthPlayer", Text("ItemInfo"));
        Assert.Equal("800", Text("ItemPrice"));
        // Tapping an item shows its info and price, and it moves the Selected marker under that
        // item.
        Assert.Equal("AddHealthPlayer", GameObject.Find("Selected").transform.parent.name);
        Click("ShopBuy");
        Click("ShopYes");
        Assert.Equal(5201314 - 800, MoneyController._money);
        Assert.Equal(1, PlayerPrefs.GetInt("arbBuing2"));
        // Buying the health item for 800 stores ownership as arbBuing2 and raises health to 125.
        Assert.Equal(125, Gm._healthPlayer);
        Assert.False(Shown("BuyQuestion") || Shown("ShopBuy") || Obj("AddHealthPlayer").GetComponentInChildren<Image>().enabled);
        Click("UpdateZoomMiniMap");
        Assert.Equal("Watch Ad", Text("ShopBuyLabel"));
        // The minimap zoom is paid for by an ad, so its button label and price change.
        Assert.Equal("AD", Text("ItemPrice"));
        Click("ShopBuy");
        Click("AdYes");
        Assert.Equal(1, Get<MapCanvasController>().scale);
        Assert.Equal(1, PlayerPrefs.GetInt("arbBuing3"));
        // The ad purchase unlocks the zoom and sets the map scale to 1 without taking money.
        Assert.Equal(5201314 - 800, MoneyController._money);
        Click("AddDamageWeapon2");
        Click("ShopBuy");
        // The dearer weapon upgrade costs more than the balance, so a no-money panel opens instead
        // of the question.
        Assert.True(Shown("NoMoney") && !Shown("BuyQuestion"));
        Click("NoMoneyClose");
        Click("UpdateSpeepPlayer");
        // Tapping an owned item applies it at once, with no Buy button shown.
        Assert.Equal(6, Get<CharacterMotor>().maxForwardSpeed);
        Assert.False(Shown("ShopBuy"));
        Click("AddDamageWeapon");
        Get<Text>("ItemInfo").text = "";
        Click("ShopFreeCoins");
        Assert.Equal(5201314 - 800 + 2500, MoneyController._money);
        Assert.Equal("5203014", Text("ShopBalance"));
        // Free coins add 2500, from 5200514 to 5203014, and the item info is redrawn for the
        // selected item.
        Assert.Equal("AddDamageWeapon", Text("ItemInfo"));
        PlayerPrefs.SetInt("arbBuing2", 0);
        Click("ShopClose");
        Assert.False(Shown("Shop"));
        Click("Armory");
        // Reopening the shop after the pref is cleared still leaves the health item's marker
        // hidden.
        Assert.False(Obj("AddHealthPlayer").GetComponentInChildren<Image>().enabled);
    }

    [Fact]
    public void ArmoryEffects() {
        PlayOnFoot();
        // Prefs arbBuing0 to arbBuing8 are set so that every item counts as owned.
        for (int i = 0; i < 9; i++) PlayerPrefs.SetInt("arbBuing" + i, 1);
        Click("Armory");
        AS_Bullet bullet = Get<AS_Bullet>();
        Click("AddDamageWeapon2");
        Assert.Equal(4, bullet.Damage);
        Click("AddDamageWeapon");
        Click("AddDamageWeapon1");
        // Damage never drops: after level 2 sets it to 4, levels 0 and 1 leave it at 4.
        Assert.Equal(4, bullet.Damage);
        bullet.Damage = 1;
        Click("AddDamageWeapon");
        Assert.Equal(2, bullet.Damage);
        Click("AddDamageWeapon1");
        // From 1, the lower levels raise damage to 2 and then to 3.
        Assert.Equal(3, bullet.Damage);
        Click("EnabledArmorMode");
        Assert.True(Gm._isArmor);
        Click("AddHealthPlayer");
        Click("AddHealthPlayer");
        // Applying the health item twice still gives 125, and the health flag is saved.
        Assert.Equal(125, Gm._healthPlayer);
        Assert.Equal(1, PlayerPrefs.GetInt("addHealthTrue"));
        Click("UpdateSpeepPlayer");
        CharacterMotor motor = Get<CharacterMotor>();
        Assert.Equal(new float[] { 6, 6, 6 }, new[] { motor.maxForwardSpeed, motor.maxSidewaysSpeed, motor.maxBackwardsSpeed });
        Click("UpdateZoomMiniMap");
        Assert.Equal(1, Get<MapCanvasController>().scale);
        Gun gun = Get<Gun>();
        Click("AddPatrons");
        Assert.Equal(new[] { 75, 3, 2, 3 }, new[] { Gm._countAllCollarUpdate, Gm._countCatridgeUpdate, gun.Clip, gun.ClipSize });
        Click("IncreaseCollar");
        // Patrons and Collar set the reserve and the clip size differently: 75 with a clip of 3,
        // or 25 with a clip of 5, and the loaded clip is one less than the size.
        Assert.Equal(new[] { 25, 5, 4, 5 }, new[] { Gm._countAllCollarUpdate, Gm._countCatridgeUpdate, gun.Clip, gun.ClipSize });
    }

    [Fact]
    public void ReturnBonusAndReminders() {
        PlayerPrefs.SetString("dateClosedApp", DateTime.Now.AddHours(-3).ToString());
        PlayerPrefs.SetInt("_money", 1000);
        Reload();
        Assert.True(Shown("BonusPanel"));
        // A return three hours after closing shows the bonus panel and adds 500, from 1000 to
        // 1500.
        Assert.Equal(1500, MoneyController._money);
        Assert.Equal(1500, PlayerPrefs.GetInt("_money"));
        int hour = DateTime.Now.Hour;
        // The number of scheduled notifications depends on the hour: 3 in the morning, 2 around
        // midday, 1 in the afternoon, and none otherwise.
        Assert.Equal(hour > 6 && hour < 12 ? 3 : hour >= 12 && hour < 15 ? 2 : hour >= 15 && hour < 18 ? 1 : 0, LocalNotification.scheduled.Count);
        // The close time is rewritten with the current time on start-up.
        Assert.InRange(DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("dateClosedApp")), TimeSpan.Zero, TimeSpan.FromMinutes(1));
        PlayerPrefs.SetString("dateClosedApp", DateTime.Now.AddHours(-3).AddMinutes(1).ToString());
        Reload();
        // A gap one minute shorter than three hours gives no bonus.
        Assert.False(Shown("BonusPanel"));
        Assert.Equal(1500, MoneyController._money);
    }

    [Fact]
    public void HudPanels() {
        Play();
        Click("Armory");
        Assert.True(Shown("Shop"));
        Click("Armory");
        Assert.False(Shown("Shop"));
        Click("Tutorial");
        Assert.True(Shown("TutorialPanel"));
        Click("Tutorial");
        Assert.False(Shown("TutorialPanel"));
        string[] hud = { "HealthIcon", "HealthValue", "AmmoIcon", "AmmoValue", "ArmorIcon", "ArmorValue" };
        Click("HudToggle");
        // One toggle hides all six health, ammo and armor items, and a second toggle shows them
        // all.
        Assert.DoesNotContain(hud, Shown);
        Click("HudToggle");
        Assert.All(hud, name => Assert.True(Shown(name)));
    }

    [Fact]
    public void LoadingScreen() {
        GameObject screen = GameObject.Find("LoadingScreen");
        Run(2.9f);
        Assert.True(screen != null);
        Run(0.2f);
        // The loading screen is destroyed between 2.9 and 3.1 seconds, and a destroyed object
        // compares equal to null.
        Assert.True(screen == null);
    }

    [Fact]
    public void HelperBehaviours() {
        Play();
        Transform arrow = Get<Transform>("BaseArrow"), baseTransform = Get<Transform>("Base");
        // The base arrow points straight at the base.
        Near(1, Vector3.Dot(arrow.forward, (baseTransform.position - arrow.position).normalized));
        Obj("Car0").transform.position = new Vector3(30, 5, -150);
        Run(0.1f);
        // Moving the car to (30, 5, -150) turns the base so that it faces +x.
        Near(1, baseTransform.forward.x);
        Transform point = Get<Transform>("RoadPoint1");
        float start = point.rotation.eulerAngles.y;
        Run(1);
        // Road points spin 90 degrees per second.
        Near((start + 90) % 360, point.rotation.eulerAngles.y);
        GameObject freeCamera = Obj("MenuCamera");
        freeCamera.SetActive(true);
        EngineHost.Key(KeyCode.W, true);
        EngineHost.Key(KeyCode.Q, true);
        Run(1);
        Near(5, freeCamera.transform.position.y);
        // Holding W and Q moves the free camera 5 units up and 5 units forward in one second.
        Near(5, freeCamera.transform.position.z);
        Key(KeyCode.N);
        Click("Joystick");
        // Tapping the joystick snaps it to this anchored position.
        Assert.Equal(new Vector2(-0.184f, 0.2f), Get<RectTransform>("Joystick").anchoredPosition);
        GameObject events = Obj("EventSystem");
        Reload();
        // The event system object survives a level reload.
        Assert.True(events != null);
    }
}
