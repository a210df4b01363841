/*
 * Builds the game's scene in code: every object is made hidden and listed by name, components are
 * added with their fields filled by reflection, and only at the end are the six top-level objects
 * that are up at the start switched on. Since nothing is live while wiring, no Awake or OnEnable
 * runs on a half-built scene. Saved PlayerPrefs are kept, so a rebuilt scene sees earlier saves.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Does the engine's scene loading: the scene's objects with the real components and their
/// serialized fields wired. Art is blank placeholders with names.
/// </summary>
public static class Scene
{
    /// <summary>
    /// A later Make with a name already listed replaces the entry; the older object stays in the
    /// world.
    /// </summary>
    static Dictionary<string, GameObject> objects;
    /// <summary>
    /// A hidden object, or, under a parent, one shown in itself unless shown says otherwise.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool? shown = null)
    {
        var go = new GameObject(name);
        objects[name] = go;
        // Parenting comes first so that the line SetActive prints depends on the parent being
        // live; while wiring no parent is live, so nothing prints.
        go.transform.SetParent(parent?.transform);
        // Make("Dark") gives a hidden top-level object; Make("Star1", rate_pn) is shown in itself
        // yet stays off screen until Rate_pn shows.
        go.SetActive(shown ?? parent != null);
        return go;
    }
    /// <summary>
    /// Adds a component and sets its fields, given as name, value pairs.
    /// </summary>
    static T Add<T>(GameObject go, params object[] fields) where T : Component, new()
    {
        var c = go.AddComponent<T>();
        for (int a = 0; a < fields.Length; a += 2)
        {
            // Pairs run name, value: a name that T lacks makes GetField return null and SetValue
            // throw, a value of the wrong type throws ArgumentException, and an odd count runs
            // past the array.
            typeof(T).GetField((string)fields[a], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, fields[a + 1]);
        }
        return c;
    }
    /// <summary>
    /// Sprites("cloud", 3) gives sprites named cloud1, cloud2 and cloud3.
    /// </summary>
    static Sprite[] Sprites(string name, int count) => Enumerable.Range(1, count).Select(a => new Sprite(name + a)).ToArray();
    static Song_Script Song(string name, GameObject parent, string nodes, bool locked)
    {
        var song = Make(name, parent);
        // The lock child shows when locked is true; Song_Script's OnEnable hides it if the song's
        // name is saved as 1.
        return Add<Song_Script>(song, "video", Make(name + " lock", song, locked), "Node_Song", nodes);
    }
    /// <summary>
    /// Clears the world, builds the scene and shows what is up at the game's start. Returns the
    /// scene's objects by name.
    /// </summary>
    public static Dictionary<string, GameObject> Build()
    {
        World.Clear();
        objects = new Dictionary<string, GameObject>();
        var menu = Make("MainMenu");
        var dark = Add<Animator>(Make("Dark"));
        var more = Make("More_Game");
        var pos_start = Make("Pos_start").transform;
        var pos_end = Make("Pos_end").transform;
        pos_start.position = new Vector3(-6, 3, 0);
        pos_end.position = new Vector3(6, 3, 0);
        var cloud = Make("Cloud");
        Add<Image>(cloud);
        Add<Cloud>(cloud, "Sprites", Sprites("cloud", 3));
        var light = Make("Light_ef");
        Make("Setting");
        // Removeads is shown in itself, so it appears whenever Remove_popup does.
        var removeads = Make("Removeads", Make("Remove_popup"));
        var sub_popup = Make("Sub_popup");
        var sub_content = Add<Text>(Make("Sub_content", sub_popup));

        var rate_pn = Make("Rate_pn");
        var stars = new Image[5];
        for (int a = 0; a < 5; a++) stars[a] = Add<Image>(Make("Star" + (a + 1), rate_pn));
        var menuSong = Make("MenuSong");
        // Star holds the full sprite at 0 and the empty one at 1; _Star gets Star1 to Star5 in
        // order.
        Add<Menu_Music_Script>(menuSong, "Star", new[] { new Sprite("star_full"), new Sprite("star_empty") }, "_Star", stars, "Rate_im", Make("Rate_im"), "Rate_pn", rate_pn);
        Make("More_im");
        // Each song's name is its save key and the name saved as the chosen song; Twinkle and
        // Wheels on the Bus start locked.
        Song("Twinkle", menuSong, "0 2 2 1", true);
        Song("Wheels on the Bus", menuSong, "3 1 1 0", true);
        Song("Old MacDonald", menuSong, "2 0 1 3", false);

        var win = Make("Win");
        var messa = Make("Messa");
        var popup = Make("Popupvideo");
        Add<Obj_script>(popup);
        var name_Song = Add<Text>(Make("Name_Song"));
        var panels = new List<GameObject>();
        // The order matters: positions 0 to 4 are handed on as Piano to Guitar, and panels[0]
        // becomes MainMenu's PinkPiano.
        foreach (var name in new[] { "Piano", "Xylophone", "Drum", "Trumpet", "Guitar" }) panels.Add(Make(name));
        foreach (var panel in panels)
        {
            var nodes = new GameObject[4];
            for (int a = 0; a < 4; a++) nodes[a] = Make(panel.name + "_Node" + a, panel, false);
            // Each panel gets its own Load_Song_Script, wired to all five panels and the same
            // shared objects.
            Add<Load_Song_Script>(panel, "Node", nodes, "Win", win, "MenuSong", menuSong, "Messa", messa, "Popupvideo", popup, "MainMenu", menu,
                "Piano", panels[0], "Xylophone", panels[1], "Drum", panels[2], "Trumpet", panels[3], "Guitar", panels[4],
                "Dark", dark, "Light_ef", light, "Moregame", more, "Name_Song", name_Song);
        }
        Add<Menu_Instrument_Script>(Make("Instrument"), "Menu_Instrument", Make("Menu_Instrument"));
        var autoPlay = Make("AutoPlay");
        Add<AutoPlay_script>(autoPlay, "Play_bt", Add<Image>(Make("Play_bt")), "play", new Sprite("play"));

        var sleep_bg = Make("Sleep_bg");
        var sleep_ui = Make("Sleep_ui");
        var buttons = new Transform[3];
        var characters = new GameObject[3];
        for (int a = 0; a < 3; a++)
        {
            buttons[a] = Make("Music_bt" + (a + 1), sleep_ui).transform;
            // Only buttons 2 and 3 get a lock child, lock2 and lock3.
            if (a > 0) Make("lock" + (a + 1), buttons[a].gameObject);
            characters[a] = Make("Character" + (a + 1), sleep_ui, false);
        }
        Add<Lullaby_script>(sleep_ui, "Clips", new[] { new AudioClip("lullaby1"), new AudioClip("lullaby2"), new AudioClip("lullaby3") },
            "AdSource", Add<AudioSource>(Make("AdSource")), "MainMenu", menu, "Sleep_Bg", sleep_bg, "Moregame", more, "Dark", dark,
            "SleepLight", Add<Animator>(Make("SleepLight")), "Music_bt", buttons, "Characters", characters,
            "BackGrounds", Sprites("night", 3), "Background", Add<Image>(Make("Background", sleep_bg)));

        var miniGame = Make("MiniGame");
        Add<MiniGamecontrol>(miniGame, "MainMenu", menu, "Moregame", more, "Dark", dark,
            "BG_im", Add<Image>(Make("BG_im", miniGame)), "BG_sp", Sprites("game_bg", 3));
        var game_1 = Make("Game_1");
        Add<Player_game1>(game_1, "MiniGame", miniGame, "MainMenu", menu, "Moregame", more);
        Add<Obj_script>(game_1);
        var game_2 = Make("Game_2");
        Add<Play_Game2>(game_2, "MiniGame", miniGame, "MainMenu", menu, "Moregame", more);
        Add<Obj_script>(game_2);
        foreach (var name in new[] { "Game_3", "Game_4", "Album" }) Make(name);

        var pianoKid = Make("PianoKid");
        // Bingo, made locked under PianoKid, is the song Piano_child unlocks by video.
        Add<Piano_child>(pianoKid, "Song_target", Song("Bingo", pianoKid, "0", true));
        Add<Obj_script>(pianoKid);
        var effect = Make("Effect");
        Add<ParticleSystem>(effect);
        Add<Obj_script>(effect, "Effect", Add<ParticleSystem>(Make("Sparkles")), "Sleep_Light", Add<Animator>(Make("Sleep_Light")),
            "Smoke", Add<ParticleSystem>(Make("Smoke")));

        Add<MainMenu>(menu, "Sleep_bg", sleep_bg, "Sleep_ui", sleep_ui, "BabyPiano", Make("BabyPiano"), "MiniGame", miniGame,
            "PinkPiano", panels[0], "Removeads", removeads, "Light_ef", light, "Cloud_obj", cloud, "More_Game", more,
            "MenuSong", menuSong, "Sub_popup", sub_popup, "PianoKid", pianoKid, "Dark", dark,
            "Pos_start", pos_start, "Pos_end", pos_end, "Sub_content", sub_content);
        // MainMenu comes last, so when its Awake and OnEnable run the other five are already live;
        // everything else stays hidden until a script shows it.
        foreach (var go in new[] { more, dark.gameObject, pos_start.gameObject, pos_end.gameObject, autoPlay, menu }) go.SetActive(true);
        return objects;
    }
}
