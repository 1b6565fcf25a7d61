// The start: does the engine's part for the level "easy". It builds the round's scene in code, as
// the level's scene file would hold it, and feeds it touches, buttons and joysticks from typed commands.
using System;
using System.Globalization;
using UnityEngine;
using RootMotion.FinalIK.Demos;

public static class Round
{
    /// <summary>
    /// Printed in place of a status line when Run meets a word it can't parse or finds a word
    /// missing.
    /// </summary>
    const string Usage = "commands: wait S | touch X Y S | button NAME down|up | joystick NAME X Y | joystick NAME end | hit | explosion";

    // A named object at a point of the scene.
    public static GameObject Place(string name, float x, float y, float z)
    {
        GameObject obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y, z);
        return obj;
    }

    static T Make<T>(string name, float x, float y, float z) where T : Component, new()
    {
        // AddComponent runs the new component's Awake at once, but Start waits for the first frame
        // of Time.Pass, so fields set after Make are in place before Start.
        return Place(name, x, y, z).AddComponent<T>();
    }

    // The scene of the level "easy": the view looks along z at the monster, whose hit points Spine,
    // Head and Hand stand at screen points (400, 240), (400, 344) and (504, 240).
    static void Build(string level)
    {
        // Any other level name, such as the "Menu" the game loads to leave, gives an empty scene
        // with no camera.
        if (level != "easy")
            return;
        Make<GameManager>("GameManager", 0, 0, 0);
        Camera cam = Make<Camera>("Main Camera", 0, -17.5f, 0);
        // easy shares the camera's object, so moving its transform moves the view.
        easy game = cam.gameObject.AddComponent<easy>();
        game.gauche = Place("gauche", -10, -17.5f, 0);
        game.droite = Place("droite", 10, -17.5f, 0);
        game.lookpos = Place("lookpos", 0, -17.5f, 20).transform;
        game.H = -17.5f;
        game.ani = Make<Animator>("Monster", 0, -17.5f, 20).gameObject.AddComponent<AnimationManager>();
        game.obj_monster = new AnimationManager[] { game.ani };
        game.scripthit = game.ani.gameObject.AddComponent<HitReaction>();
        game.scripthit.debugWeapon = cam.transform;
        // Head is 5 above Spine and 20 ahead of the camera: slope 5/20 = 0.25, over tan 30° ≈
        // 0.577 gives 0.433, and (1 + 0.433) × 240 ≈ 344, with the camera not yet turned.
        game.scripthit.hitPoints = new Rigidbody[] { Make<Rigidbody>("Spine", 0, -17.5f, 20), Make<Rigidbody>("Head", 0, -12.5f, 20), Make<Rigidbody>("Hand", 5, -17.5f, 20) };
        foreach (Rigidbody point in game.scripthit.hitPoints)
            point.gameObject.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
        game.ShootForce = 100;
        game.txtinfo = Make<EasyFontTextMesh>("txtinfo", 0, 0, 0);
        game.txtscore = Make<EasyFontTextMesh>("txtscore", 0, 0, 0);
        game.txtscore.Text = "Score: 0";
        game.txtbest = Make<EasyFontTextMesh>("txtbest", 0, 0, 0);
        game.txttotal = Make<EasyFontTextMesh>("txttotal", 0, 0, 0);
        game.bar_de_vie = Make<EnergyBar>("bar_de_vie", 0, 0, 0);
        game.bar_de_vie.SetValueCurrent(100);
        game.bar_de_pow = Make<EnergyBar>("bar_de_pow", 0, 0, 0);
        // Length 1 keeps isPlaying true for one second after Play.
        AudioClip blank = new AudioClip { name = "blank", length = 1 };
        game.son = Make<AudioSource>("son", 0, 0, 0);
        game.son_dead = Make<AudioSource>("son_dead", 0, 0, 0);
        game.son_hit = new AudioSource[] { Make<AudioSource>("son_hit", 0, 0, 0) };
        game.son.clip = game.son_dead.clip = game.son_hit[0].clip = blank;
        game.sonclip = new AudioClip[] { blank };
        game.hit_obj = new GameObject("hit_effect");
        game.hit_obj.SetActive(false);
        game.Menu = new GameObject("Menu");
        game.Menu.SetActive(false);
        game.Sub_Menu = new GameObject("Sub_Menu");
        game.Sub_Menu.SetActive(false);
    }

    // The screen, and the level "easy" loaded as the game's first scene.
    public static void Begin()
    {
        Screen.width = 800;
        Screen.height = 480;
        // levelLoaded must be set before LoadLevel, which removes every object and then calls it,
        // so a second Begin gives a fresh scene.
        Application.levelLoaded = Build;
        Application.LoadLevel("easy");
    }

    // A finger goes down at the point, stays the given seconds and lifts.
    public static void Touch(float x, float y, float seconds)
    {
        // One Gesture serves start, every down and up, so actionTime adds up: 0.5 s is 30 frames,
        // 0.5 at the lift. A 0-second touch runs no frame, so up follows start at once, a tap.
        Gesture gesture = new Gesture { position = new Vector2(x, y) };
        if (EasyTouch.On_TouchStart != null) EasyTouch.On_TouchStart(gesture);
        Time.Pass(seconds, delegate ()
        {
            gesture.actionTime += Time.deltaTime;
            if (EasyTouch.On_TouchDown != null) EasyTouch.On_TouchDown(gesture);
        });
        if (EasyTouch.On_TouchUp != null) EasyTouch.On_TouchUp(gesture);
    }

    static void Run(string[] w)
    {
        // A missing word throws IndexOutOfRangeException and a bad number or keyword
        // FormatException; Main turns both into the usage text. An event nobody subscribed is
        // skipped.
        switch (w[0])
        {
            // Watch runs after each frame, so an info text that changes mid-wait is printed when
            // it changes.
            case "wait": Time.Pass(float.Parse(w[1]), Watch); break;
            case "touch": Touch(float.Parse(w[1]), float.Parse(w[2]), float.Parse(w[3])); break;
            case "button":
                Action<string> button = w[2] == "down" ? EasyButton.On_ButtonDown : w[2] == "up" ? EasyButton.On_ButtonUp : throw new FormatException();
                if (button != null) button(w[1]);
                break;
            case "joystick":
                MovingJoystick move = new MovingJoystick { joystickName = w[1] };
                Action<MovingJoystick> joystick = EasyJoystick.On_JoystickMoveEnd;
                // With "end" the axis stays zero and MoveEnd is raised; otherwise X and Y are read
                // for Move.
                if (w[2] != "end")
                {
                    move.joystickAxis = new Vector2(float.Parse(w[2]), float.Parse(w[3]));
                    joystick = EasyJoystick.On_JoystickMove;
                }
                if (joystick != null) joystick(move);
                break;
            case "hit": easy.me.hitplayer(); break;
            case "explosion": easy.me.Explosion(); break;
            default: throw new FormatException();
        }
    }

    /// <summary>
    /// The info text last printed; Status sets it, so Watch prints only on a change.
    /// </summary>
    static string shown;

    // A short-lived info text such as "Ready" is shown as soon as it changes while time passes.
    static void Watch()
    {
        if (easy.me.txtinfo.Text != shown) Console.WriteLine(Status());
    }

    // What the player would see.
    static string Status()
    {
        easy g = easy.me;
        shown = g.txtinfo.Text;
        return string.Format("t={0:0.00} info='{1}' score='{2}' best='{3}' total='{4}' life={5} pow={6} lerpx={7:0.00} monster={8} menu={9} submenu={10} level={11} jump={12} crouch={13} shoot={14} move=({15:0.00}, {16:0.00}) look=({17:0.00}, {18:0.00})",
            Time.time, g.txtinfo.Text, g.txtscore.Text, g.txtbest.Text, g.txttotal.Text, g.bar_de_vie.valueCurrent, g.bar_de_pow.valueCurrent, g.lerpx, g.ani.info,
            g.Menu.activeSelf, g.Sub_Menu.activeSelf, Application.loadedLevelName, g.Jump, g.Crouch, g.Shoot, g.move_player.x, g.move_player.y, g.move_cam.x, g.move_cam.y);
    }

    static void Main()
    {
        // Invariant culture makes float.Parse read "0.5" with a dot and Status print dots on any
        // locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Begin();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                // An empty line gives no words, so w[0] throws and the usage text is printed.
                Run(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                Console.WriteLine(Status());
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine(Usage);
            }
        }
    }
}
