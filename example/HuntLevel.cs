// The game's one level, built in code the way the engine loads its scene: each component in its
// place, its references set and its buttons wired as the editor would wire them. Sounds and
// sprites are blank placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEditor.Events;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

/// <summary>
/// Builds the game's single level as a tree of GameObjects, registered with EngineHost as the
/// builder for level 0. Build creates each object through Make and fills in its components. Objects
/// are handed to one another through public fields, or through Serialized for private ones. Click
/// listeners are attached with Wire and Btn. The player, game manager, cars, HUD, minimap, world,
/// animals, main menu and shop start inactive, while the garage, its UI, the menu controller and
/// the service objects start active. EngineHost.LoadLevel refreshes the new root objects only after
/// Build returns, so every reference set here is in place before those objects wake.
/// </summary>
public static class HuntLevel {
    /// <summary>
    /// Parenting happens before SetActive, so an object made inactive stays off wherever it hangs.
    /// Without a parent it is a scene root, one of the objects LoadLevel refreshes after the build.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true, params Type[] components) {
        var go = new GameObject(name, components);
        if (parent != null) go.transform.SetParent(parent.transform);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The text defaults to empty for value labels; only the two price captions pass a text.
    /// </summary>
    static Text Label(string name, GameObject parent, string text = "") {
        Text label = Make(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    // A button with the listeners that the editor wires into the scene.
    static GameObject Wire(GameObject go, params UnityAction[] calls) {
        // An existing Button is reused so that a second Wire on the same object appends listeners.
        // EngineHost.Tap invokes every enabled Button on the object, so a second Button would make
        // the object fire twice.
        Button button = go.GetComponent<Button>() ?? go.AddComponent<Button>();
        // Listeners are added in the order given, so a list such as "close the window, then act"
        // runs left to right on each tap.
        foreach (UnityAction call in calls) UnityEventTools.AddPersistentListener(button.onClick, call);
        return go;
    }

    /// <summary>
    /// Returns the GameObject, not the Button; callers that must hand the Button on fetch it with
    /// GetComponent.
    /// </summary>
    static GameObject Btn(string name, GameObject parent, params UnityAction[] calls) => Wire(Make(name, parent), calls);

    /// <summary>
    /// Each call builds a new closure over go and active; every open and close step in the menus
    /// uses it.
    /// </summary>
    static UnityAction Show(GameObject go, bool active) => () => go.SetActive(active);

    // A private [SerializeField] field, which the editor sets.
    static void Serialized(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    /// <summary>
    /// Objects that later parts refer to (sound, player, camera, gun, game manager, cars) are made
    /// first, then the UI that points at them.
    /// </summary>
    public static void Build() {
        // One empty clip fills every AudioClip field below, and the two sprites are shared by all
        // animals.
        var blankClip = new AudioClip { name = "blank" };
        Sprite aliveMarker = new Sprite { name = "alive" }, deadMarker = new Sprite { name = "dead" };

        // These roots stay active from load, unlike the game objects made further down.
        Make("MoneyController").AddComponent<MoneyController>();
        GameObject soundObject = Make("SoundManager");
        SoundManager sound = soundObject.AddComponent<SoundManager>();
        // Each of the four channels is its own AudioSource on its own child of SoundManager.
        sound._music = Make("Music", soundObject).AddComponent<AudioSource>();
        sound._embient = Make("Ambient", soundObject).AddComponent<AudioSource>();
        sound._sounds = Make("Sounds", soundObject).AddComponent<AudioSource>();
        sound._stepSounds = Make("Steps", soundObject).AddComponent<AudioSource>();
        Make("EventSystem").AddComponent<dontdestroymeny>();
        GameObject loadingScreen = Make("LoadingScreen");
        Make("Loader").AddComponent<LoadingController>().loadingScreen = loadingScreen;
        // The bonus panel starts hidden, and its OK button only hides it again.
        GameObject bonus = Make("BonusPanel", active: false);
        Btn("BonusOk", bonus, Show(bonus, false));
        Make("Push").AddComponent<PushControls>()._panelGetMoneyPush = bonus;

        // The hunter on foot, with the sniper gun on the first-person camera.
        GameObject player = Make("Player", active: false);
        // The player's collider is not a trigger. FixedStep therefore reports OnTriggerEnter only
        // when it overlaps a trigger, such as a road point below.
        player.tag = "Player";
        player.AddComponent<Collider>();
        CharacterMotor motor = player.AddComponent<CharacterMotor>();
        player.AddComponent<FPSInputController>();
        GameObject fpsCamera = Make("FpsCamera", player);
        fpsCamera.AddComponent<Camera>();
        // The first-person camera is a child of the player so it moves with it; each car's camera
        // below is tagged MainCamera as well.
        fpsCamera.tag = "MainCamera";
        Gun gun = fpsCamera.AddComponent<Gun>();
        // The gun starts one round short of its clip size: 4 of 5.
        gun.Clip = 4;
        gun.ClipSize = 5;
        AS_Bullet bullet = fpsCamera.AddComponent<AS_Bullet>();
        // GunHanddle sits on the camera because Shoot casts from its own position along its own
        // forward, so shots follow the view. Zoom needs CurrentGun and a hit needs Bullet, so both
        // are set at once.
        GunHanddle gunHandle = fpsCamera.AddComponent<GunHanddle>();
        gunHandle.CurrentGun = gun;
        gunHandle.Bullet = bullet;

        GameObject managerObject = Make("GameManager", active: false);
        // The manager lives on an inactive root, so its object wakes only when that root is
        // switched on.
        GameManager gm = managerObject.AddComponent<GameManager>();
        gm._player = player;
        gm._fpsCamera = fpsCamera;
        gm._countCatridgeUpdate = 5;
        gm._countAllCollarUpdate = 25;
        // Both clip fields receive the same blank clip through one chained assignment.
        gm._enterExitAutoSound = gm._resetProvisionSound = blankClip;

        // The cars that the garage offers, each with its camera rig, parked until one is taken out.
        var cars = new GameObject[3];
        // cars[i] and carCameras[i] belong to the same car, and the garage loop at the end uses
        // the same i for prices and panels.
        var carCameras = new GameObject[3];
        for (int i = 0; i < cars.Length; i++) {
            GameObject car = cars[i] = Make("Car" + i, active: false);
            // Radius 2 is the size EngineHost uses for overlap tests. The body is kinematic, so
            // FixedStep never moves it by velocity, and the RCC controller starts disabled.
            car.AddComponent<Collider>().radius = 2;
            car.AddComponent<Rigidbody>().isKinematic = true;
            car.AddComponent<RCC_CarControllerV3>().enabled = false;
            car.AddComponent<RespawnCarControl>();
            car.AddComponent<CollisionGreenPointControl>()._gm = gm;
            CarController drive = car.AddComponent<CarController>();
            drive.Torque = 500;
            // COM is a private field, so reflection sets it; the empty COM child supplies the
            // transform.
            Serialized(drive, "COM", Make("COM", car).transform);
            var wheels = new WheelCollider[4];
            var meshes = new Transform[4];
            for (int w = 0; w < 4; w++) {
                // w % 2 picks the side and w < 2 picks the end. w=0 gives (-1,0,1.5) front left,
                // w=1 gives (1,0,1.5) front right, w=2 gives (-1,0,-1.5) back left and w=3 gives
                // (1,0,-1.5) back right. That is the order in which the wheel and mesh fields are
                // assigned below.
                var offset = new Vector3(w % 2 == 0 ? -1 : 1, 0, w < 2 ? 1.5f : -1.5f);
                meshes[w] = Make("WheelMesh" + w, car).transform;
                meshes[w].localPosition = offset;
                // Collider and mesh are separate children at the same offset, and WheelMesh on the
                // collider's object holds its mesh.
                GameObject wheel = Make("Wheel" + w, car);
                wheel.transform.localPosition = offset;
                wheels[w] = wheel.AddComponent<WheelCollider>();
                wheel.AddComponent<WheelMesh>().wheelMesh = meshes[w];
            }
            drive.front_left = wheels[0];
            drive.front_right = wheels[1];
            drive.back_left = wheels[2];
            drive.back_right = wheels[3];
            drive.FL = meshes[0];
            drive.FR = meshes[1];
            drive.BL = meshes[2];
            drive.BR = meshes[3];
            // The camera rig starts inactive under its car.
            carCameras[i] = Make("CarCameras" + i, car, false);
            Make("CarCamera" + i, carCameras[i]).AddComponent<Camera>().gameObject.tag = "MainCamera";
        }
        // At load the manager holds car 0 and its rig; each garage panel holds its own car and rig
        // by index.
        gm._car = cars[0];
        gm._camerasForAutoMode = carCameras[0];

        GameObject minimap = Make("Minimap", active: false);
        MapCanvasController mapCanvas = minimap.AddComponent<MapCanvasController>();
        // The player's map marker is an Image under the minimap.
        gm._markerPlayer = Make("PlayerMarker", minimap).AddComponent<Image>();

        // The HUD: trip total, health, ammo and armour, the car buttons and the windows.
        GameObject hud = Make("Hud", active: false);
        // Each HUD value gets a Text. For health, ammo and armour, GameManager also receives the
        // label's GameObject and an icon object.
        gm._moneyText = Label("MoneyValue", hud);
        gm.HealthIm = Make("HealthIcon", hud);
        gm._healthPlayerText = Label("HealthValue", hud);
        gm.HealthText = gm._healthPlayerText.gameObject;
        gm.WeaponsIm = Make("AmmoIcon", hud);
        gm._collarText = Label("AmmoValue", hud);
        gm.WeaponsText = gm._collarText.gameObject;
        gm.ArmorIm = Make("ArmorIcon", hud);
        gm._bronText = Label("ArmorValue", hud);
        gm.ArmorText = gm._bronText.gameObject;
        // Both money popups start hidden, each with its Text on the popup object itself.
        gm._interimMoneyObj = Make("RewardPopup", hud, false);
        gm._interimMoneyText = gm._interimMoneyObj.AddComponent<Text>();
        gm._interimMoneyObjMinus = Make("BankPopup", hud, false);
        gm._interimMoneyTextMinus = gm._interimMoneyObjMinus.AddComponent<Text>();
        gm._exitAutoButton = Btn("ExitCar", hud, gm.ExitAutoPlayer);
        gm._enterAutoButton = Btn("EnterCar", hud, gm.EnterAutoPlayer);
        gm._butShowAdInCar = Btn("AdInCar", hud, gm.AdShowInCar);
        gm._restartRotCar = Btn("FlipCar", hud, gm.RestartRotationCar);
        gm._butInsertCam = Make("CamZoom", hud);
        gm._butInsertCam.AddComponent<InsertCamContro>();
        // Btn makes active objects, so the four car buttons and the camera zoom object are
        // switched off here together after creation.
        foreach (GameObject carButton in new[] { gm._exitAutoButton, gm._enterAutoButton, gm._butShowAdInCar, gm._restartRotCar, gm._butInsertCam }) carButton.SetActive(false);
        Btn("Bank", hud, gm.GetMoneyOnBase);
        Btn("Armory", hud, gm.ArmoryBack);
        // The tutorial panel starts hidden; the Tutorial button calls tutorhide.
        gm.tutor = Make("TutorialPanel", hud, false);
        Btn("Tutorial", hud, gm.tutorhide);
        Btn("HudToggle", hud, gm.humanInterface);
        gm.AdController = Make("AdBanner", hud);
        gm._autoUi = Make("CarUi", hud, false);
        gm._gameOverSeconChance = Make("SecondChance", hud, false);
        GameObject gameOver = gm._gameOverWindow = Make("GameOver", hud, false);
        // Both recovery buttons first close the game-over window, then run their calls in the
        // order listed. Revive calls ResetParamsNotAd, rewardedAd and RestartGameNotMenu. Respawn
        // puts GetMoneyRestart before the same reset and restart.
        Btn("Revive", gameOver, Show(gameOver, false), gm.ResetParamsNotAd, gm.rewardedAd, gm.RestartGameNotMenu);
        Btn("Respawn", gameOver, Show(gameOver, false), gm.GetMoneyRestart, gm.ResetParamsNotAd, gm.RestartGameNotMenu);
        // NewGame calls RestartGame alone, as does the pause menu's MainMenu button.
        Btn("NewGame", gameOver, gm.RestartGame);

        // The on-foot controls.
        GameObject footUi = Make("FootUi", hud, false);
        // The foot controls and the car UI are handed to GameManager in two separate one-element
        // arrays.
        gm._disableInAutoGame = new[] { footUi };
        gm._enableInAutoGame = new[] { gm._autoUi };
        MoveControlMobile mobile = footUi.AddComponent<MoveControlMobile>();
        mobile._gm = gm;
        mobile._gh = gunHandle;
        mobile._gun = gun;
        mobile._player = player;
        mobile._carModeUiRcc = gm._autoUi;
        // The touch zone's TouchPad is stored alongside it, so MoveControlMobile holds both the
        // object and its pad.
        mobile._touchZone = Make("TouchZone", footUi);
        mobile._tp = mobile._touchZone.AddComponent<TouchPad>();
        // The joystick carries a RectTransform from creation. The JoystickControl is added before
        // Wire runs, so its ReturnPos becomes the tap listener.
        mobile._joystick = Make("Joystick", footUi, true, typeof(RectTransform));
        Wire(mobile._joystick, mobile._joystick.AddComponent<JoystickControl>().ReturnPos);
        mobile._visualPricel = Make("Scope", footUi).AddComponent<Image>();
        // The scope image exists but starts disabled.
        mobile._visualPricel.enabled = false;
        Btn("Shoot", footUi, mobile.ShootPlayer);
        Btn("Zoom", footUi, mobile.ZoomPlayer);

        // The control selection that GameManager opens, and its confirm button.
        GameObject selection = gm._selectControlAutoGame = Make("ControlSelect", hud, false);
        // All three InputSelectControls share one highlights array and each knows its own index in
        // it. Only Highlight0 starts active, so the first control starts highlighted.
        var highlights = new GameObject[3];
        var controls = new InputSelectControl[3];
        string[] controlNames = { "ControlButtons", "ControlTilt", "ControlWheel" };
        for (int i = 0; i < controls.Length; i++) {
            highlights[i] = Make("Highlight" + i, selection, i == 0);
            controls[i] = Make(controlNames[i], selection).AddComponent<InputSelectControl>();
            controls[i]._allButtonsSelectInput = highlights;
            controls[i]._indexButton = i;
            controls[i]._gm = gm;
        }
        // Play hides the selection, then calls ResumeGame on controls[0] and then
        // GameManager.SelectInputType.
        Btn("Play", selection, Show(selection, false), controls[0].ResumeGame, gm.SelectInputType);

        // The pause menu with its own camera, and the PC keys.
        GameObject menuCamera = Make("MenuCamera", active: false);
        // The menu camera and its WASD component start inactive.
        menuCamera.AddComponent<Camera>();
        menuCamera.AddComponent<WASD>();
        // TEstOnPc sits on the GameManager's object, so it shares that object's inactive start.
        TEstOnPc keys = managerObject.AddComponent<TEstOnPc>();
        keys._gm = gm;
        keys._pauseMenu = Make("PauseMenu", hud, false);
        keys._fpsCamera = fpsCamera;
        keys._cameraMenu = menuCamera;
        keys._uiGame = hud;
        keys._aim = Make("Aim", footUi).AddComponent<Image>();
        keys._mcm = mobile;
        // Pause lives on the HUD, while Continue, Restart and MainMenu live in the hidden pause
        // menu.
        Btn("Pause", hud, keys.PressureButton);
        Btn("Continue", keys._pauseMenu, keys.PressureContinue);
        Btn("Restart", keys._pauseMenu, keys.PressureRestart);
        Btn("MainMenu", keys._pauseMenu, gm.RestartGame);

        // The map: road points, the base, and the animals with their spawner.
        GameObject world = Make("World", active: false);
        // Two trigger points stand on the road at z = 20 and z = 40 (20 + 20·i for i = 0, 1).
        // Because they are triggers, FixedStep can report the player entering them.
        for (int i = 0; i < 2; i++) {
            GameObject point = Make("RoadPoint" + i, world);
            point.tag = "RoadStolp";
            point.transform.position = new Vector3(0, 0, 20 + 20 * i);
            Collider trigger = point.AddComponent<Collider>();
            trigger.isTrigger = true;
            point.AddComponent<MapMarker>();
            point.AddComponent<RoadTriggerControl>()._playerPos = player.transform;
            // Each point is given a 90° turn about the y axis.
            point.AddComponent<RotateBehaviour>().RotationAmount = new Vector3(0, 90, 0);
        }
        GameObject baseObject = Make("Base", world);
        // The base sits at z = -150, and the arrow below is pointed at it.
        baseObject.transform.position = new Vector3(0, 0, -150);
        baseObject.AddComponent<MapMarker>();
        baseObject.AddComponent<BaseTrigerControl>()._playerPos = player.transform;
        baseObject.AddComponent<LookAtCameraBehaviour>();
        Make("BaseArrow", world).AddComponent<LookAtBehaviour>().Target = baseObject.transform;

        // Builds one animal as its own inactive root, not under World, using player, the two
        // sprites and the blank clip captured from Build. Its collider is not a trigger and its
        // Rigidbody is not kinematic, so FixedStep moves it by its velocity.
        T Animal<T>(string name, Vector3 spawn, int money) where T : IAnimals {
            GameObject go = Make(name, active: false);
            go.AddComponent<Collider>().radius = 1;
            go.AddComponent<Rigidbody>();
            go.AddComponent<Animation>();
            go.AddComponent<Animator>();
            go.AddComponent<MapMarker>();
            T animal = go.AddComponent<T>();
            animal._pointSpawn = spawn;
            animal._playerPos = player.transform;
            animal._money = money;
            // Index 0 holds the alive sprite and index 1 the dead one.
            animal._markersForAnimals = new[] { aliveMarker, deadMarker };
            animal._nameIdleAnim = "Idle";
            animal._nameRunAnim = "Run";
            animal._nameAttackAnim = "Attack";
            animal._nameDeathAnim = "Death";
            // All four sound fields receive the same blank clip.
            animal._animalHit = animal._reactionOnPlayer = animal._disableAnimal = animal._deathSound = blankClip;
            // The animal gets its own Button, so a tap on its object calls DeactiveAnimals.
            Wire(go, animal.DeactiveAnimals);
            return animal;
        }
        GameObject animalsObject = Make("AnimalsManager", active: false);
        AgressiveAnimals wolf = Animal<AgressiveAnimals>("Wolf", new Vector3(0, 0, 90), 500);
        // Animal returns the component, so the per-kind fields are set afterwards: fast animations
        // on the wolf only, _playerVector on the deer only.
        wolf._isFastAnimations = true;
        ScaredAnimals deer = Animal<ScaredAnimals>("Deer", new Vector3(90, 0, 0), 300);
        deer._playerVector = player.transform;
        // The spawner lists the two animal objects, which stay separate roots.
        animalsObject.AddComponent<Animals>()._animals = new List<GameObject> { wolf.gameObject, deer.gameObject };

        // The main menu, with the free coins that hand this level's balance labels over first.
        GameObject menu = Make("MainMenu", active: false);
        GameObject menuObject = Make("MenuController");
        // The three menu components share one active object, so they exist from load.
        MajorMenuController major = menuObject.AddComponent<MajorMenuController>();
        FreeCoinsControl freeCoins = menuObject.AddComponent<FreeCoinsControl>();
        ResponceIncreaseBudget budget = menuObject.AddComponent<ResponceIncreaseBudget>();
        GameObject shop = Make("Shop", active: false);
        GameObject garage = Make("Garage");
        GameObject garageUi = Make("GarageUi");
        major._mainMenu = menu;
        major._garageMenu = garageUi;
        major._ShopMenu = shop;
        major._garageInScene = garage;
        major._player = player;
        // StartMenu receives the five roots created inactive above, plus the player separately.
        major._gameObjectsForEnabled = new[] { managerObject, hud, minimap, world, animalsObject };
        gm.armoryBack = shop;
        // These two balance labels are reused below: the shop balance by every shop item, the
        // garage balance by the carousel and every car panel.
        freeCoins._actualTextValueGarage = Label("GarageBalance", garageUi);
        freeCoins._actualTextValueArmor = Label("ShopBalance", shop);
        Btn("Start", menu, major.StartMenu);
        Btn("Exit", menu, major.exit);
        Btn("MoreGames", menu, major.clickMoreGames);
        // ArmoryShop only shows the shop; ShopClose hides it again.
        Btn("ArmoryShop", menu, Show(shop, true));
        // The same two calls, SendExamplesText then RepeatSend, are wired to ShopFreeCoins in the
        // shop.
        Btn("FreeCoins", menu, freeCoins.SendExamplesText, budget.RepeatSend);
        SoundButtonsControl soundButtons = Make("SoundButtons", menu).AddComponent<SoundButtonsControl>();
        GameObject soundOn = Make("SoundOn", soundButtons.gameObject), soundOff = Make("SoundOff", soundButtons.gameObject, false);
        GameObject musicOn = Make("MusicOn", soundButtons.gameObject), musicOff = Make("MusicOff", soundButtons.gameObject, false);
        // Each tap calls InsertSound or InsertMusic, then hides the tapped object and shows its
        // partner, swapping which one of the pair is visible.
        Wire(soundOn, soundButtons.InsertSound, Show(soundOn, false), Show(soundOff, true));
        Wire(soundOff, soundButtons.InsertSound, Show(soundOff, false), Show(soundOn, true));
        Wire(musicOn, soundButtons.InsertMusic, Show(musicOn, false), Show(musicOff, true));
        Wire(musicOff, soundButtons.InsertMusic, Show(musicOff, false), Show(musicOn, true));
        // SoundManager and SoundButtonsControl receive the same four objects through chained
        // assignment.
        sound._soundOn = soundButtons._soundOn = soundOn;
        sound._soundOff = soundButtons._soundOff = soundOff;
        sound._musicOn = soundButtons._musicOn = musicOn;
        sound._musicOff = soundButtons._musicOff = musicOff;

        // The armory: one item for each effect; the minimap zoom is unlocked by an ad.
        Text itemPrice = Label("ItemPrice", shop), itemPriceLabel = Label("ItemPriceLabel", shop, "Price:"), itemInfo = Label("ItemInfo", shop);
        GameObject buy = Make("ShopBuy", shop, false);
        // The buy object gets a bare Button with no listener wired here; every item receives that
        // one Button.
        Button buyButton = buy.AddComponent<Button>();
        Label("ShopBuyLabel", buy);
        GameObject question = Make("BuyQuestion", shop, false);
        // GetComponent fetches the Button that the items receive. The only listener wired here
        // closes the question.
        Button questionYes = Btn("ShopYes", question, Show(question, false)).GetComponent<Button>();
        Btn("ShopNo", question, Show(question, false));
        GameObject adWindow = Make("AdWindow", shop, false);
        Button adYes = Btn("AdYes", adWindow, Show(adWindow, false)).GetComponent<Button>();
        Btn("AdNo", adWindow, Show(adWindow, false));
        GameObject noMoney = Make("NoMoney", shop, false);
        Btn("NoMoneyClose", noMoney, Show(noMoney, false));
        Btn("ShopFreeCoins", shop, freeCoins.SendExamplesText, budget.RepeatSend);
        // The close button also carries a CancelButtonShop component.
        Btn("ShopClose", shop, Show(shop, false)).AddComponent<CancelButtonShop>();
        ArmorScreenControl armor = shop.AddComponent<ArmorScreenControl>();
        armor._gm = gm;
        armor._cm = motor;
        armor._mcc = mapCanvas;
        armor._ab = bullet;
        armor._gun = gun;
        // The generic Enum.GetValues returns the values sorted by their underlying numbers, and
        // each value gets one shop item.
        var effects = Enum.GetValues<SelectArmInShop.AllNamesMethodsSelect>();
        // prices[i] pairs with the i-th value of that sorted list, so the enum may have at most
        // nine values. A tenth would throw IndexOutOfRangeException at prices[i].
        int[] prices = { 1000, 500, 800, 0, 1500, 3000, 99999999, 700, 600 };
        // Every item shares this array of Selected frames and also holds its own frame.
        var selectedFrames = new GameObject[effects.Length];
        for (int i = 0; i < effects.Length; i++) {
            GameObject item = Make(effects[i].ToString(), shop);
            selectedFrames[i] = Make("Selected", item, false);
            SelectArmInShop element = item.AddComponent<SelectArmInShop>();
            element._uniqeTextElem = effects[i].ToString();
            element._parentButton = selectedFrames[i];
            element._allParentButtons = selectedFrames;
            element._priceElem = prices[i];
            element._index = i;
            element._ams = effects[i];
            // Only the UpdateZoomMiniMap item is marked as an ad item.
            element._isAdElem = effects[i] == SelectArmInShop.AllNamesMethodsSelect.UpdateZoomMiniMap;
            // These three fields are private, so Serialized writes them. The balance field is the
            // same Text the shop's free-coins label uses.
            Serialized(element, "_priceUi", itemPrice);
            Serialized(element, "_priceTextUi", itemPriceLabel);
            Serialized(element, "_currentBalanceUi", freeCoins._actualTextValueArmor);
            element._buyQuestionYes = questionYes;
            element._buy = buyButton;
            element._adShow = adWindow;
            element._yesAdShow = adYes;
            element._buyQuestion = question;
            element._notMoneyForBuy = noMoney;
            // Each item has its own Lock image, unlike the shared price labels.
            element._lockImage = Make("Lock", item).AddComponent<Image>();
            element._blockInfoElem = itemInfo;
            element._asc = armor;
            element._rib = budget;
        }

        // The garage: the level opens here. Car 0 is free, car 1 affordable, car 2 too dear.
        Make("GarageCamera", garage).AddComponent<Camera>();
        GameObject garageCars = Make("GarageCars", garage);
        // The carousel shares the garage balance label with every car panel.
        SwitchCarInGarage carousel = garageUi.AddComponent<SwitchCarInGarage>();
        carousel._currentBalanceUi = freeCoins._actualTextValueGarage;
        Btn("Right", garageUi, carousel.RightButton);
        Btn("Left", garageUi, carousel.LeftButton);
        Btn("GetMoney", garageUi, carousel.GetMoneyAdShow);
        // There is one price per car, indexed like cars and carCameras.
        int[] carPrices = { 0, 30000, 99999999 };
        carousel._cars = new GameObject[cars.Length];
        carousel._cancelButtons = new GameObject[cars.Length];
        for (int i = 0; i < cars.Length; i++) {
            // Only model 0 and panel 0 start active. The carousel's _cars and _cancelButtons use
            // the same index i as the scene car, its rig and its price.
            GameObject model = carousel._cars[i] = Make("GarageCar" + i, garageCars, i == 0);
            model.AddComponent<Collider>().radius = 2;
            model.AddComponent<Rotator>();
            GameObject panel = carousel._cancelButtons[i] = Make("CarPanel" + i, garageUi, i == 0);
            SelectCarManager choice = panel.AddComponent<SelectCarManager>();
            choice._indexCar = i;
            choice._priceCar = carPrices[i];
            // Both car fields point at scene car i, and both camera fields at its rig.
            choice._needCar = choice._correspondingCarInScene = cars[i];
            choice._needCamera = choice._correspondingCameraInScene = carCameras[i];
            choice._gm = gm;
            choice._garageUi = garageUi;
            choice._garageCarsPrint = garageCars;
            choice._garage = garage;
            choice._startGameMenu = menu;
            choice._currentBalanceUi = carousel._currentBalanceUi;
            choice._lockIcon = Make("Lock", panel).AddComponent<Image>();
            choice._costCarUi = Label("Price", panel);
            choice._textPriceUi = Label("PriceLabel", panel, "Price:");
            choice._textPrice = choice._textPriceUi.gameObject;
            choice._buyWindow = Make("BuyWindow", panel, false);
            // BuyYes calls BuyCarUser before hiding its window; BuyNo only hides it.
            Btn("BuyYes", choice._buyWindow, choice.BuyCarUser, Show(choice._buyWindow, false));
            Btn("BuyNo", choice._buyWindow, Show(choice._buyWindow, false));
            choice._noMoneyBuyWindow = Make("NoMoneyWindow", panel, false);
            Btn("NoMoneyOk", choice._noMoneyBuyWindow, Show(choice._noMoneyBuyWindow, false));
            choice._notSelectCar = Make("NotSelectedWindow", panel, false);
            Btn("NotSelectedOk", choice._notSelectCar, Show(choice._notSelectCar, false));
            // Buy opens ShopCarWindow, and its object is kept as _buyButton; Select calls
            // ExitGarageUser.
            choice._buyButton = Btn("Buy", panel, choice.ShopCarWindow);
            Btn("Select", panel, choice.ExitGarageUser);
        }
    }
}
