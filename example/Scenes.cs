// Unity's part: builds each scene of the game in code, in place of Unity's scene files, with the fields that
// Unity's inspector fills; plays frames, feeds the keys a player presses, and calls the triggers Unity calls.
// Art is blank placeholders named for what they stand for.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public static class Scenes
{
    public static string current;
    /// <summary>
    /// Filled by Make only; a second object with the same name replaces the first entry, and Get
    /// throws KeyNotFoundException for a name never made.
    /// </summary>
    static readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

    public static GameObject Get(string name) => objects[name];
    public static T Get<T>(string name) where T : Component => objects[name].GetComponent<T>();

    /// <summary>
    /// Destroys all objects and empties the name table, then sets loadedLevelName and current to
    /// the same scene before building it, so Frame sees no pending change; a name other than the
    /// four builds an empty scene.
    /// </summary>
    public static void Load(string scene)
    {
        Engine.Clear();
        objects.Clear();
        Application.loadedLevelName = current = scene;
        if (scene == "Intro") Make("Intro").AddComponent<IxvoLia_Intro>().NextScene = "Title";
        if (scene == "Title") Title();
        if (scene == "Game") Game();
        if (scene == "Ending") Make("Ending").AddComponent<Ending>();
    }

    // Plays frames; a scene asked for during a frame is built at its end. Mr Meat's trigger meets the player.
    public static void Frame(int count = 1)
    {
        for (int i = 0; i < count; i++)
        {
            Engine.Frame();
            // A script that calls Application.LoadLevel only changes loadedLevelName; the mismatch
            // with current is caught here, and the new scene is built before the next frame runs.
            if (Application.loadedLevelName != current) Load(Application.loadedLevelName);
            // With no trigger physics, contact is a distance check on the two positions: under 1
            // unit, the player's controller goes to Mr Meat's OnTriggerEnter on every frame they
            // stay that close. Find returns null for either one when it is inactive or absent, as
            // in scenes other than Game.
            var meat = GameObject.Find("Mr_Meat");
            var player = GameObject.Find("Player");
            if (meat && player && Vector3.Distance(meat.transform.position, player.transform.position) < 1)
                meat.GetComponent<MrMeat>().OnTriggerEnter(player.GetComponent<CharacterController>());
        }
    }

    // A key down in one frame, up in the next.
    public static void Press(KeyCode key)
    {
        // GetKeyDown holds only in the first frame a key is present, as Input compares with the
        // previous frame's keys; releasing it for a frame lets the next Press of the same key
        // count again.
        Input.keys.Add(key);
        Frame();
        Input.keys.Remove(key);
        Frame();
    }

    /// <summary>
    /// Removing the axis afterwards makes GetAxis fall back to 0.
    /// </summary>
    public static void Hold(string axis, float value, int frames)
    {
        Input.axes[axis] = value;
        Frame(frames);
        Input.axes.Remove(axis);
    }

    // Strafes the player along x until it stands before x.
    public static void WalkTo(float x)
    {
        // Each pass holds Horizontal at +1 or -1 for one frame, then measures again: walking to 6
        // from x = 0 presses right until the player stands within 0.1 of 6.
        var player = Get("Player").transform;
        while (System.Math.Abs(player.position.x - x) > 0.1f) Hold("Horizontal", x > player.position.x ? 1 : -1, 1);
    }

    /// <summary>
    /// The parent is set before localPosition, so the coordinates are relative to it: ObjectPos at
    /// (0, 0, 0.3) under cam lies 0.3 along the camera's forward axis.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent) go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, z);
        return objects[name] = go;
    }

    static GameObject Box(GameObject go, float sx = 1, float sy = 1, float sz = 1)
    {
        go.AddComponent<BoxCollider>().size = new Vector3(sx, sy, sz);
        return go;
    }

    static AudioSource Sound(GameObject go, string clip)
    {
        var source = go.AddComponent<AudioSource>();
        source.clip = Art<AudioClip>(clip);
        return source;
    }

    static T Art<T>(string name) where T : Object, new() => new T { name = name };

    /// <summary>
    /// Places("Dificult", 5, menu) gives Dificult0 to Dificult4 at x = 0, 2, 4, 6 and 8 under the
    /// menu.
    /// </summary>
    static Transform[] Places(string name, int count, GameObject parent) =>
        Enumerable.Range(0, count).Select(i => Make(name + i, i * 2, 0, 0, parent).transform).ToArray();

    static void Title()
    {
        var camera = Make("Main Camera", 0, 1, -10);
        var sway = camera.AddComponent<Title_Camera>();
        (sway.Rango, sway.speed) = (new Vector2(2, 0.5f), 1);
        var menu = Make("Settings");
        var settings = menu.AddComponent<Title_Settings>();
        settings.dificults = Places("Dificult", 5, menu);
        settings.dificultSelector = Make("DificultSelector", 0, 0, 0, menu).transform;
        settings.qualitys = Places("Quality", 3, menu);
        settings.qualitySelector = Make("QualitySelector", 0, 0, 0, menu).transform;
        settings.nightmareToggle = Make("NightmareToggle", parent: menu).AddComponent<Toggle>();
        settings.darkerToggle = Make("DarkerToggle", parent: menu).AddComponent<Toggle>();
        settings.extraLocksToggle = Make("ExtraLocksToggle", parent: menu).AddComponent<Toggle>();
        settings.musicToggle = Make("MusicToggle", parent: menu).AddComponent<Toggle>();
        menu.AddComponent<Title_Loading_Screen>();
        // An inactive menu runs none of its behaviours, Start included, until something turns it
        // on.
        menu.SetActive(false);
        var title = Make("TitleScreen").AddComponent<Title_Pantalla_Inicial>();
        title.otherMenu = menu;
        title.KeyText = Make("KeyText", parent: title.gameObject).AddComponent<Text>();
    }

    // Things the player can use are tagged "hand" and have a collider; they stand at eye height along z = 3.
    static GameObject Usable(string name, float x, float z = 3, float size = 1) => Box(Make(name, x, 2.5f, z, tag: "hand"), size, size, size);

    static GameObject Pickup(string name, float x)
    {
        var item = Usable(name, x);
        item.AddComponent<Item>();
        item.AddComponent<Rigidbody>();
        Sound(item, "ItemFalls");
        return item;
    }

    /// <summary>
    /// A padlock is 0.5 wide at z = 2.5, in front of its door at z = 3.5 on the same x, so a ray
    /// along +z at eye height meets it first. Its drop, named as the padlock plus Abierto, is made
    /// under Prefabs.
    /// </summary>
    static Candado Padlock(string name, float x, GameObject prefabs)
    {
        var padlock = Usable(name, x, 2.5f, 0.5f).AddComponent<Candado>();
        padlock.keyName = "Llave";
        padlock.drop = Make(name + "Abierto", parent: prefabs);
        Sound(padlock.gameObject, "PadlockLocked");
        return padlock;
    }

    static void Game()
    {
        // Prefabs stays inactive, so its children are skipped by Find, Raycast and the frame loop;
        // only clones of them take part.
        var prefabs = Make("Prefabs");
        prefabs.SetActive(false);
        // Centred at y = -0.5 with height 1, the floor's top is at y = 0, where the player's feet
        // stand.
        Box(Make("Suelo", 0, -0.5f, 0), 100, 1, 100);
        Box(Make("Pared", 10, 2.5f, 10), 40, 5, 1);
        Box(Make("Mesa", -4, 2.2f, 0), 2, 0.4f, 2);
        Make("StartPos");

        var playerObj = Make("Player", tag: "Player");
        var controller = playerObj.AddComponent<CharacterController>();
        // Height 3 around centre 1.5 spans y = 0 to 3 from the feet.
        controller.height = 3;
        controller.center = new Vector3(0, 1.5f, 0);
        Sound(playerObj, "PickUp");
        // At 2.5 the camera is level with usable things, and as the player's child it moves with
        // the player.
        var cam = Make("cam", 0, 2.5f, 0, playerObj);
        var animCam = Make("AnimCam", parent: cam);
        animCam.AddComponent<Animator>();
        Sound(animCam, "Step");
        Make("ItemCam", parent: cam);
        Make("ObjectPos", 0, 0, 0.3f, cam);
        Make("ObjectRot");
        Make("ObjectCollectVisuals", 0, 100, 0);
        var player = playerObj.AddComponent<Player>();
        animCam.AddComponent<CamAnim>().Pla = player;
        player.Puntero1 = Make("Puntero1");
        player.Puntero2 = Make("Puntero2");
        player.SelectObject = Make("Select");
        player.AgachadoObject = Make("AgacharseMark");
        player.DropObject = Make("DropMark");
        player.CrackingFloorSounds = new[] { Art<AudioClip>("FloorCracks") };
        var pcInterface = Make("PCInterface");
        var androidInterface = Make("AndroidButtons");
        player.JoyTraductor = Make("JoyTraductor", parent: androidInterface).transform;
        player.AgachButton = Make("AgachButton", parent: androidInterface).AddComponent<Image>();
        player.Agach1 = Art<Sprite>("Stand");
        player.Agach2 = Art<Sprite>("Crouch");
        var pausa = Make("Pausa");
        var pause = pausa.AddComponent<Pause>();
        pause.SenSlide = Make("SenSlide", parent: pausa).AddComponent<Slider>();
        pause.qualitys = Places("PauseQuality", 3, pausa);
        pause.qualitySelector = Make("PauseQualitySelector", parent: pausa).transform;
        pausa.SetActive(false);
        player.Pausa = pausa;

        // The box, lifted 1.5, stands Mr Meat on the floor at (0, 0, 20), 20 units ahead of the
        // player's start.
        var meatObj = Box(Make("Mr_Meat", 0, 0, 20), 1, 3, 1);
        meatObj.GetComponent<BoxCollider>().center = new Vector3(0, 1.5f, 0);
        var meat = meatObj.AddComponent<MrMeat>();
        // The stub agent walks straight to its destination at a default speed of 3.5 units per
        // second.
        meatObj.AddComponent<NavMeshAgent>();
        meatObj.AddComponent<Animator>();
        meat.mira = Make("mira", 0, 2.5f, 0, meatObj).transform;
        meat.points = new[] { Make("Punto1", -5, 0, 20).transform, Make("Punto2", 25, 0, 20).transform, Make("Punto3", 10, 0, 30).transform };
        meat.seeSound = Art<AudioClip>("MrMeatSees");
        meat.seeAudios = new[] { Art<AudioClip>("Voice:There you are"), Art<AudioClip>("Voice:Come here") };
        meat.outAudios = new[] { Art<AudioClip>("Voice:Where are you"), Art<AudioClip>("Voice:I will find you") };
        // Normal music starts at volume 1 and chase music at 0.
        meat.normalMusic = Sound(Make("Music"), "Music");
        meat.couchMusic = Sound(Make("ChaseMusic"), "ChaseMusic");
        meat.couchMusic.volume = 0;
        meat.espera = 200;
        Make("MrMeatGo", -5, 0, 20);
        Make("MrMeatStartPos", 0, 0, 20);
        Sound(Make("VoiceLines"), "Voice");
        var trancicion = Make("Trancicion");
        trancicion.AddComponent<Animator>();
        Sound(trancicion, "DeadSound");

        // The first key lies at (0, 2.5, 3), level with the camera and straight ahead of the
        // player's start.
        Pickup("Llave", 0);
        var chest = Make("Comoda", 3, 2.5f, 3);
        chest.transform.rotation = Quaternion.Euler(0, -90, 0);
        // The drawer sits at the chest's place, (3, 2.5, 3), as its child and is tagged hand.
        Sound(Box(Make("Cajon", 0, 0, 0, chest, "hand")), "Drawer").gameObject.AddComponent<Cajon>();
        var door = Usable("Puerta", 6, 3.5f).AddComponent<Door>();
        Sound(door.gameObject, "Door");
        door.padlock = Padlock("Candado", 6, prefabs);
        Box(Make("PuertaSecreta", 9, 2.5f, 3.5f)).AddComponent<SecretDoor>().Candado = Padlock("CandadoSecreto", 9, prefabs).gameObject;
        var termica = Make("Termica", 12, 4, 3);
        termica.SetActive(false);
        var cable = Usable("Cable", 12).AddComponent<Cable>();
        cable.objectNeed = "Fusible";
        cable.activate = termica;
        cable.QuitarItem = true;
        // ToArray runs the lambda once per light; left as a lazy Select, each enumeration would
        // add another Luces and Renderer. Each renderer starts with the off material.
        var lights = new[] { Make("Luz1", 11, 4, 5), Make("Luz2", 13, 4, 5) }.Select(l =>
        {
            var luz = l.AddComponent<Luces>();
            luz.Termica = termica;
            luz.matOff = Art<Material>("LightOff");
            luz.matOn = Art<Material>("LightOn");
            l.AddComponent<Renderer>().material = luz.matOff;
            return luz;
        }).ToArray();
        Box(Make("CandadoDeLuces", 12, 2.5f, 6)).AddComponent<CandadoDeLuces>().lights = lights;
        Pickup("Fusible", 14);
        // The final key starts far off at x = -20, and the locator is given two spots, at x = 16
        // and 18.
        var ubicador = Make("Ubicador").AddComponent<UbicadorAleatorioDeItems>();
        ubicador.item = Pickup("Llave Final", -20).transform;
        ubicador.Poses = new[] { Make("Lugar1", 16, 2.5f, 3).transform, Make("Lugar2", 18, 2.5f, 3).transform };
        var finalDoor = Usable("PuertaFinal", 21).AddComponent<FinalDoor>();
        finalDoor.itemNeed = "Llave Final";
        finalDoor.EndScene = "Ending";
        var cuadro = Box(Make("Cuadro", 1.5f, 2.5f, -1));
        var hung = cuadro.AddComponent<Rigidbody>();
        (hung.isKinematic, hung.useGravity) = (true, false);
        Sound(cuadro, "PictureFalls");
        cuadro.AddComponent<Cuadro>();
        var extraLocks = Make("ExtraLocks");
        // SetParent keeps the world place, so the extra padlock stays at x = -8.
        Padlock("CandadoExtra", -8, prefabs).transform.SetParent(extraLocks.transform);

        // steper1 reuses the camera's Step source, and musicNormal and musicChase are the same
        // sources Mr Meat holds.
        var grafics = Make("SetGrafics").AddComponent<SetGrafics>();
        grafics.PlayerObj = player;
        grafics.MrMeatObj = meatObj;
        grafics.pcInterfas = pcInterface;
        grafics.androidInterfas = androidInterface;
        grafics.mats = new[] { Art<Material>("Walls"), Art<Material>("Floor") };
        grafics.TextureDefault = Art<Texture2D>("Texture");
        grafics.TextureNightmare = Art<Texture2D>("TextureNightmare");
        grafics.NormalDefault = Art<Texture2D>("Normal");
        grafics.NormalNightmare = Art<Texture2D>("NormalNightmare");
        grafics.stepNightmare = Art<AudioClip>("StepNightmare");
        grafics.steper1 = animCam.GetComponent<AudioSource>();
        grafics.steper2 = Sound(meatObj, "MrMeatStep");
        grafics.musicNormalNightmare = Art<AudioClip>("MusicNightmare");
        grafics.musicChaseNightmare = Art<AudioClip>("ChaseMusicNightmare");
        grafics.musicNormal = meat.normalMusic;
        grafics.musicChase = meat.couchMusic;
        grafics.light1 = Make("Lamp1", 0, 5, 0);
        grafics.light2 = Make("Lamp2", 10, 5, 0);
        grafics.AndroidLightColor = new Color(0.4f, 0.4f, 0.4f, 1);
        grafics.ExtraLocksObj = extraLocks;
        var grafics2 = Make("SetGrafics2").AddComponent<SetGrafics2>();
        grafics2.lightObj = Make("Lamp3", 20, 5, 0);
        grafics2.AndroidLightColor = grafics.AndroidLightColor;
    }
}
