// The game's scenes, built as the engine would load them: the menu, the level select, one level
// and the end screen. Positions are in world units; the camera shows 13.3 x 10 of them.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Application.LoadLevel refuses any name that is not a key here, so these keys are the only
    /// level names the game's scripts can load; Host runs the builder after removing the old
    /// scene's root objects.
    /// </summary>
    public static void Register()
    {
        Host.scenes["Menu"] = Menu;
        // The level select scene is just one object carrying LevelLoader.
        Host.scenes["LevelSelect"] = () => Make("LevelSelect", 0, 0).AddComponent<LevelLoader>();
        Host.scenes["Level1"] = Level1;
        Host.scenes["giocochiuso"] = EndScreen;
    }

    /// <summary>
    /// The parent is set while the new object is still at the origin, so x and y become local
    /// coordinates scaled by the parent's lossy scale, and width and height are the local scale,
    /// which is also the collider's box size. For example Led, at (0, 1) under LightPlatform at (3,
    /// 1.5) with scale (2, 0.3), ends at world (3, 1.8) with lossy scale (2, 0.3).
    /// </summary>
    static GameObject Make(string name, float x, float y, float width = 1, float height = 1, string tag = "Untagged", Transform parent = null)
    {
        GameObject g = new GameObject(name) { tag = tag };
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, 0);
        g.transform.localScale = new Vector3(width, height, 1);
        return g;
    }

    /// <summary>
    /// A trigger collider only reports overlaps through OnTrigger messages; a solid one also pushes
    /// moving bodies out of it.
    /// </summary>
    static BoxCollider Solid(GameObject g, bool trigger = false)
    {
        BoxCollider c = g.AddComponent<BoxCollider>();
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>
    /// Labels are plain objects at the world origin with scale 1; the text starts as given, empty
    /// by default.
    /// </summary>
    static Text Label(string name, string text = "")
    {
        Text t = Make(name, 0, 0).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static void Menu()
    {
        Make("Menu", 0, 0).AddComponent<LevelLoader>();
        // Caronte is tagged with its own name, so it can be found with
        // FindGameObjectWithTag("Caronte").
        Make("Caronte", 0, 0, tag: "Caronte").AddComponent<TheKeeper>();
    }

    static void EndScreen()
    {
        // The end screen's script gets two labels: one that starts empty and one already reading
        // GAME OVER.
        LoadData data = Make("EndScreen", 0, 0).AddComponent<LoadData>();
        data.toChange = Label("Result");
        data.gameOverText = Label("GameOver", "GAME OVER");
    }

    static void Level1()
    {
        // Objects are created in the order below, and each frame their scripts get Awake, Start
        // and Update in that same order, the camera's first and the game manager's last.
        GameObject camera = Make("Camera", 0, 0, tag: "MainCamera");
        // Make always puts z at 0, so the camera is moved back to z = -10 afterwards.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CharacterController>();
        CameraManager follow = camera.AddComponent<CameraManager>();
        follow.minMargin = 1;
        follow.speed = 2;

        GameObject light = Make("Light", 0, 0, 0.5f, 0.5f);
        Light lamp = light.AddComponent<Light>();
        lamp.enabled = false;
        light.AddComponent<Luce>().scrollSpeed = 10;
        light.AddComponent<Animator>();
        Solid(light, true);
        // A Rigidbody is needed for the light's trigger to be checked at all, since pairs where
        // neither object has one are skipped; kinematic keeps gravity and forces from moving it.
        light.AddComponent<Rigidbody>().isKinematic = true;

        // The player starts on the platform, which takes it down to the ground, then up to the top of the screen.
        GameObject platform = Make("Platform", -5.7f, -0.25f, 2, 0.5f, "Platform");
        // The platform's box spans y -0.5 to 0, and the player's, one unit tall at y 0.5, spans 0
        // to 1, so the player starts resting on the platform's top.
        Solid(platform);
        MovePlatform lift = platform.AddComponent<MovePlatform>();
        lift.verticalMovement = -1.5f;
        lift.verticalMovementLimit = 4;

        GameObject player = Make("Player", -5.7f, 0.5f, tag: "Player");
        Rigidbody body = player.AddComponent<Rigidbody>();
        // With drag 2, each physics step keeps 1 - 2/60 of the player's velocity, about 96.7
        // percent.
        body.drag = 2;
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Animator>();
        Mass mass = player.AddComponent<Mass>();
        mass.controller = body;
        // Mass gets the same Rigidbody and solid collider that physics uses for the player.
        mass.collider = Solid(player);
        mass.speed = 10;
        mass.jumpSpeed = 2000;

        // Walking right along the ground passes the bonus, the ice, the plate and the hint, then the exit.
        Solid(Make("Ground", 0, -4.5f, 14, 1));
        // The bonus is a half-unit trigger spanning y -3.75 to -3.25, a quarter unit above the
        // ground.
        Solid(Make("MassBonus", -3.5f, -3.5f, 0.5f, 0.5f, "MassBonus"), true);
        GameObject ice = Make("Ice", -1.5f, -4.25f, 2, 0.5f);
        Solid(ice);
        ice.AddComponent<Ghiaccio>();
        GameObject plate = Make("Plate", 1, -4.25f, 1, 0.5f);
        Solid(plate);
        // The plate and the bridge's Toggle are both given ID 1.
        plate.AddComponent<Scale>().ID = 1;
        GameObject hint = Make("Hint", 2.5f, -4.25f, 1, 0.5f);
        Solid(hint);
        trigger hintTrigger = hint.AddComponent<trigger>();
        hintTrigger.text = Label("HintText", "MIND THE GAP");
        hintTrigger.text.gameObject.AddComponent<Animator>();
        // The exit, Fine, is a one-unit trigger from x 5 to 6 and y -4 to -3, standing on the
        // ground near its right end.
        Solid(Make("Fine", 5.5f, -3.5f, 1, 1, "Fine"), true);

        GameObject bridge = Make("Bridge", 3, 0, 2, 0.3f, "Toggle");
        // Its collider starts disabled, and physics leaves disabled colliders out of every check,
        // so the bridge is neither solid nor a trigger until a script enables it.
        Solid(bridge).enabled = false;
        bridge.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "BridgeOff" };
        Toggle toggle = bridge.AddComponent<Toggle>();
        toggle.ID = 1;
        toggle.sprite = new Sprite { name = "BridgeOn" };

        GameObject lightPlatform = Make("LightPlatform", 3, 1.5f, 2, 0.3f);
        Solid(lightPlatform);
        MovePlatformOnTrigger onTrigger = lightPlatform.AddComponent<MovePlatformOnTrigger>();
        onTrigger.horizontalSpeed = 1;
        onTrigger.horizontalMovementLimit = 2;
        Make("Led", 0, 1, parent: lightPlatform.transform).AddComponent<SpriteRenderer>().color = Color.red;
        // This child has local position 0 and scale 1, so it covers exactly the platform's box
        // (world (3, 1.5), size 2 x 0.3). Neither it nor the platform has a Rigidbody, so it only
        // reports overlaps with objects that have one, such as the player and the light.
        Solid(Make("PlatformTrigger", 0, 0, tag: "PlatformTrigger", parent: lightPlatform.transform), true);

        GameObject wander = Make("MovingTrigger", 0, 2.5f, 1.5f, 1.5f, "MovingTrigger");
        Solid(wander, true);
        RandomMover mover = wander.AddComponent<RandomMover>();
        mover.speed = 0.5f;
        mover.secondsBetweenChange = 3;

        GameObject fan = Make("Fan", 5.5f, 4, tag: "Wind");
        fan.AddComponent<Ventola>().windPow = 0.5f;
        fan.AddComponent<Animator>().SetBool("isPower", true);

        // Built as a prefab, it is kept out of Host.objects, so its MoveTo gets no messages and
        // Find does not see it; only copies made by Instantiate join the scene, and they start on
        // the next frame.
        GameObject effect = new GameObject("Spark", true);
        effect.AddComponent<MoveTo>();
        effect.AddComponent<SpriteRenderer>();
        CharacterEmitter emitter = Make("Emitter", -2, 3).AddComponent<CharacterEmitter>();
        emitter.effect = effect;
        emitter.target = player;

        Tutorial tutorial = Make("Tutorial", 0, 0).AddComponent<Tutorial>();
        tutorial.lightText = Label("LightTut", "HOLD FIRE1 TO SHINE");
        tutorial.lightToFollow = light;
        tutorial.weightText = Label("WeightTut", "JUMP");
        tutorial.weightToFollow = player;
        tutorial.verPadding = 1;
        tutorial.Placeholder1 = Make("Placeholder1", -3, 3);
        tutorial.Placeholder2 = Make("Placeholder2", -3, 2);
        tutorial.HeightTutText = Label("HeightTut", "FIRE2 GIVES MASS");
        tutorial.HeightTutText.gameObject.AddComponent<Animator>();

        Label("Timer").gameObject.AddComponent<Timer>().Seconds = 300;

        // The wall is a prefab too, so its collider takes part in no physics unless a copy of it
        // joins the scene through Instantiate.
        GameObject wall = new GameObject("muro", true);
        Solid(wall);
        gamemanager manager = Make("GameManager", 0, 0).AddComponent<gamemanager>();
        manager.lightOb = light;
        manager.massOb = player;
        manager.mass = player;
        manager.maincamera = camera.GetComponent<Camera>();
        manager.luce = lamp;
        manager.muro = wall;
        manager.LightLabel = Label("LightLabel");
        manager.WeightLabel = Label("WeightLabel");
    }
}
