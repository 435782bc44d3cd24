// The engine's part, in place of Unity: builds each scene's objects in code (placeholder art: blank
// named sprites and clips), runs the frames, plays the player's animator controller and passes on
// the commands read from the input, one a line, as clicks, pointer and animation events.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Engine
{
    /// <summary>
    /// step is the fixed length of every frame in seconds, and kickLength is how long the kick
    /// state lasts before play returns to Idle; both are also read by the tests.
    /// </summary>
    public const float step = 0.05f, kickLength = 0.3f;
    /// <summary>
    /// Full-path state hashes, compared with Animator.state; the same StringToHash gives the
    /// player's Animator its starting Idle value, so the two match.
    /// </summary>
    static readonly int idle = Animator.StringToHash("Base Layer.Idle"), kick = Animator.StringToHash("Base Layer.Kick");
    /// <summary>
    /// Objects that have already had Awake and Start. HashSet.Add returns true only the first time,
    /// so each object gets them once, in the first frame it is seen.
    /// </summary>
    static readonly HashSet<GameObject> started = new HashSet<GameObject>();
    /// <summary>
    /// The time at which each animator's current kick ends, set when the kick starts.
    /// </summary>
    static readonly Dictionary<Animator, float> kickEnds = new Dictionary<Animator, float>();
    /// <summary>
    /// The scene whose objects have been built. Null forces a build even when the same scene name
    /// is loaded again.
    /// </summary>
    static string built;

    public static void Main()
    {
        // Starts with "load Intro" before any input is read, and stops when ReadLine returns null
        // at the end of the input.
        for (string line = "load Intro"; line != null; line = Console.ReadLine())
        {
            command(line);
            show();
        }
    }

    /// <summary>`Type.method [arg]`, `wait seconds` or `load scene`.</summary>
    public static void command(string line)
    {
        // Splitting on the first space only keeps the rest of the line as one argument;
        // "IntroScene.startGame" splits into a type name and a method name.
        string[] words = line.Trim().Split(' ', 2), target = words[0].Split('.');
        string arg = words.Length > 1 ? words[1] : null;
        // The half-step margin absorbs float error in Time.time. From time 0.05, "wait 0.25" sets
        // end 0.30 and runs frames while time < 0.275, so exactly five frames run, reaching 0.30.
        // A wait whose number does not parse falls through to "nothing answers".
        if (words[0] == "wait" && float.TryParse(arg, CultureInfo.InvariantCulture, out float seconds))
            for (float end = Time.time + seconds; Time.time < end - step / 2; )
                frame();
        else if (words[0] == "load" && arg != null)
        {
            // LoadLevel has just removed the old scene's objects. Clearing built makes loaded()
            // rebuild the scene even when its name is unchanged, as in "load GameOver" twice.
            Application.LoadLevel(arg);
            built = null;
        }
        else if (target.Length == 2 && typeof(IntroScene).Assembly.GetType(target[0]) is Type type
            && UnityEngine.Object.FindObjectOfType(type) is Component component)
            component.gameObject.SendMessage(target[1], arg);
        else
            Console.WriteLine("nothing answers " + line);
        // Runs after every command, so a level loaded by a script's method (a button's handler,
        // say) is built and gets its first frame before the next command.
        loaded();
    }

    static void loaded()
    {
        // The scene is built only when the loaded level differs from the one built. frame() calls
        // back here, so a level loaded during that first frame is built in turn.
        if (Application.loadedLevelName == built) return;
        build(built = Application.loadedLevelName);
        frame();
    }

    static void frame()
    {
        Time.deltaTime = step;
        Time.time += step;
        // A snapshot: objects made during this frame, such as Instantiate clones, get Awake, Start
        // and Update from the next frame on.
        GameObject[] objects = GameObject.scene.ToArray();
        foreach (GameObject o in objects.Where(started.Add))
        {
            o.SendMessage("Awake");
            o.SendMessage("Start");
        }
        // Contains skips objects that an earlier Awake, Start or Update in this same frame took
        // out of the scene.
        foreach (GameObject o in objects.Where(GameObject.scene.Contains))
            o.SendMessage("Update");
        // The controller runs after every Update, so a Kick trigger set in an Update is acted on
        // in the same frame.
        foreach (Animator animator in GameObject.scene.Select(o => o.GetComponent<Animator>()).Where(a => a != null))
            play(animator, animator.GetComponent<BoxCollider2D>());
        loaded();
    }

    /// <summary>The player's controller: a Kick trigger in Idle plays the kick clip, which widens the collider; its end goes back to Idle.</summary>
    static void play(Animator animator, BoxCollider2D box)
    {
        // Because of &&, the Kick key is removed only in Idle. Removing it consumes the trigger,
        // so a trigger set during a kick stays until the state is Idle again.
        if (animator.state == idle && animator.parameters.Remove(Animator.StringToHash("Kick")))
        {
            animator.state = kick;
            // A kick started at time 1.00 ends once Time.time reaches 1.30 minus half a step.
            kickEnds[animator] = Time.time + kickLength;
            // Only the width doubles, 0.5 to 1 for the player built below. Nothing here narrows it
            // back; that is left to whatever answers the messages sent when the kick ends.
            box.size = new Vector2(box.size.x * 2, box.size.y);
        }
        else if (animator.state == kick && Time.time >= kickEnds[animator] - step / 2)
        {
            // The state is already Idle when endKick and then goIdle are sent, so their receivers
            // see Idle.
            animator.state = idle;
            animator.gameObject.SendMessage("endKick");
            animator.gameObject.SendMessage("goIdle");
        }
    }

    /// <summary>
    /// A blank asset that carries only its name; show and the tests read that name.
    /// </summary>
    static T art<T>(string name) where T : UnityEngine.Object, new() => new T { name = name };

    /// <summary>
    /// Any other scene name builds no objects.
    /// </summary>
    static void build(string scene)
    {
        if (scene == "Intro")
        {
            GameObject intro = new GameObject("Intro");
            intro.AddComponent<AudioSource>();
            intro.AddComponent<IntroScene>().playButtonSound = art<AudioClip>("play");
        }
        else if (scene == "ChooseCharacter")
        {
            new GameObject("ChoosePlayer").AddComponent<ChoosePlayer>();
            GameObject button = new GameObject("CharacterButton");
            button.AddComponent<Image>().sprite = art<Sprite>("character0");
            button.AddComponent<Button>();
            // Listed in character order, so entry 1 is the sprite for the player value 1 that the
            // tests save.
            button.AddComponent<ChoosePlayerButton>().playersprites = new[] { art<Sprite>("character0"), art<Sprite>("character1") };
        }
        else if (scene == "horaDelTe")
        {
            GameObject bg = new GameObject("BG");
            bg.AddComponent<Image>();
            bg.AddComponent<BgChanger>().backgrounds = new[] { art<Sprite>("background0"), art<Sprite>("background1") };
            foreach (string name in new[] { "Foco1", "Foco2" })
            {
                GameObject light = new GameObject(name);
                light.AddComponent<Image>().sprite = art<Sprite>("light");
                light.AddComponent<BlinkingLight>();
            }
            GameObject optionsObject = new GameObject("GameOptions");
            optionsObject.AddComponent<AudioSource>();
            GameOptions options = optionsObject.AddComponent<GameOptions>();
            options.gameOverSound = art<AudioClip>("gameOver");
            options.grabBonus = art<AudioClip>("bonus");
            options.blastBonus = art<AudioClip>("blast");
            // One prefab per character, in the same order as the character sprites and
            // backgrounds.
            options.players = new[] { prefab("player0", player), prefab("player1", player) };
            EnemySpawn spawn = new GameObject("EnemySpawn").AddComponent<EnemySpawn>();
            spawn.enemy = Enumerable.Range(0, 4).Select(i => prefab("enemy" + i, e => e.AddComponent<enemyController>())).ToArray();
            // The left and right spawn points, at the same height the tests expect of the player.
            spawn.initSpawn = new Vector2(-6, -0.732f);
            spawn.initSpawn2 = new Vector2(4, -0.732f);
            spawn.SpawnFromRight = true;
            GameObject kickButton = new GameObject("KickButton");
            kickButton.AddComponent<Image>().sprite = art<Sprite>("kick");
            kickButton.AddComponent<PressedCheck>();
            GameObject particles = new GameObject("Particles");
            particles.AddComponent<Renderer>();
            particles.AddComponent<ScaleParticle>();
        }
        else if (scene == "GameOver")
        {
            new GameObject("score").AddComponent<Text>();
            new GameObject("highscore").AddComponent<Text>();
            GameObject gameOver = new GameObject("GameOver");
            gameOver.AddComponent<AudioSource>();
            gameOver.AddComponent<GameOver>().pressSound = art<AudioClip>("press");
        }
    }

    static void player(GameObject player)
    {
        // The tag is how FindWithTag and the tests find the live player clone.
        player.tag = "Player";
        player.AddComponent<Animator>();
        player.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 1);
        player.AddComponent<PlayerAnimation>();
        player.AddComponent<playerController>();
    }

    /// <summary>A prefab is not live in the scene; Instantiate makes live copies of it.</summary>
    static GameObject prefab(string name, Action<GameObject> parts)
    {
        GameObject prefab = new GameObject(name);
        // Taking the prefab out of the scene keeps it out of frames, finds and show; Instantiate
        // puts copies of it into the scene.
        GameObject.scene.Remove(prefab);
        parts(prefab);
        return prefab;
    }

    /// <summary>Prints the scene and what shows of each live object.</summary>
    static void show()
    {
        Console.WriteLine("== " + Application.loadedLevelName);
        // Each line gives the name and position of a live object, then what its Image, Text or
        // Animator shows.
        foreach (GameObject o in GameObject.scene)
        {
            Image image = o.GetComponent<Image>();
            Text text = o.GetComponent<Text>();
            Animator animator = o.GetComponent<Animator>();
            Console.WriteLine("  " + o.name + " " + o.transform.position
                + (image == null ? "" : " sprite " + image.sprite?.name + (image.enabled ? "" : " hidden") + " alpha " + image.color.a)
                + (text == null ? "" : " text " + text.text)
                + (animator == null ? "" : (animator.state == kick ? " Kick" : " Idle") + " collider " + o.GetComponent<BoxCollider2D>().size));
        }
    }
}
