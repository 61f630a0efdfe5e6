// The host's part of Unity: builds each scene's objects when SceneManager raises sceneLoaded, as a
// Unity scene file would hold them: the scripts, the fields the inspector fills, and the children
// that the scripts reach. There is no art: every object is a blank placeholder that carries the
// plain engine components the scripts look up (renderers, bodies, colliders, animator, UI).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CompleteProject;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The linkId that the main menu's LoadAPIID reads its remote settings from.</summary>
    public static string settingsUrl;

    /// <summary>
    /// Every placeholder carries all of these, so any GetComponent lookup a script makes on a built
    /// object finds a component.
    /// </summary>
    static readonly Type[] blankParts =
    {
        typeof(Animator), typeof(Rigidbody2D), typeof(Rigidbody), typeof(CapsuleCollider2D), typeof(BoxCollider2D),
        typeof(CircleCollider2D), typeof(PolygonCollider2D), typeof(CapsuleCollider), typeof(BoxCollider), typeof(SphereCollider),
        typeof(HingeJoint2D), typeof(DistanceJoint2D), typeof(WheelJoint2D), typeof(CharacterJoint), typeof(SpriteRenderer),
        typeof(SkinnedMeshRenderer), typeof(MeshRenderer), typeof(LineRenderer), typeof(AudioSource), typeof(AreaEffector2D),
        typeof(Text), typeof(Image), typeof(Button), typeof(RectTransform),
    };

    // Scripts that a field's object carries, by "Script.field" (the scene's own set-up).
    static readonly Dictionary<string, Type[]> parts = new Dictionary<string, Type[]>
    {
        ["Story14.player"] = new[] { typeof(Playerlv3) },
        ["Story14.playerGun"] = new[] { typeof(Enamy), typeof(GetGun) },
        ["Story14.ax2D"] = new[] { typeof(Ax2D) },
        ["Story2.playerBoy"] = new[] { typeof(Playerlv3) },
        ["Story2.playerGirl"] = new[] { typeof(Playerlv3) },
        ["Story9.slayerSit"] = new[] { typeof(Playerlv3) },
        ["Story9.slayerWalk"] = new[] { typeof(Playerlv3) },
        ["Story9.slayerIdie"] = new[] { typeof(Playerlv3) },
        ["ManagerTroll1.playerShoot"] = new[] { typeof(SetPosition) },
        ["PlayerShoot.amin"] = new[] { typeof(EnamyIK) },
        ["PlayerShoot.bullet"] = new[] { typeof(Bullet) },
        ["GetGun.bullet"] = new[] { typeof(Bullet) },
        ["Uimanager.sound"] = new[] { typeof(SoundManager) },
        ["Uimanager.dieth"] = new[] { typeof(Dieth) },
        ["Enamy.amin"] = new[] { typeof(EnamyIK) },
        ["GetGun.gun2D"] = new[] { typeof(Gun2D) },
        ["PlayerNogun.amin"] = new[] { typeof(AnimatorCheck) },
        ["ManagerTroll4.boxFireBall"] = new[] { typeof(BallCheckSC5Lv4) },
        ["ManagerTroll5.ball"] = new[] { typeof(RotayBall) },
        ["ManagerTroll5.boxCheckJump"] = new[] { typeof(JumpCheck) },
        ["ManagerTroll7.keckcheck"] = new[] { typeof(KickCheck) },
        ["ManagerTroll8.playerGun"] = new[] { typeof(Enamy), typeof(GetGun) },
        ["ManagerTroll9.playerGun"] = new[] { typeof(Enamy), typeof(GetGun) },
        ["ManagerTroll11.playerGun"] = new[] { typeof(Enamy), typeof(GetGun) },
        ["ManagerTroll11.ax2D"] = new[] { typeof(Ax2D) },
    };

    // Fields that hold an object of the scene that is built before them, by its name.
    static readonly Dictionary<string, string> same = new Dictionary<string, string>
    {
        ["BallCheckSC5Lv4.ballUp"] = "Ball", ["BallCheckSC5Lv4.ballDown"] = "Ball2", ["ManagerTroll4.aminsit"] = "Sitter0",
        ["RotayBall.ballToKick"] = "Kicked", ["JumpCheck.playerJump"] = "Victim1", ["KickCheck.ball"] = "Ball", ["KickCheck.player"] = "Kicker",
        ["ManagerTroll8.car"] = "Car",
    };

    // Fields that hold prefabs (assets outside the scene that the scripts Instantiate).
    static readonly HashSet<string> prefabs = new HashSet<string>
    {
        "Story14.ax2D", "GetGun.bullet", "PlayerShoot.bullet", "GetGun.gun2D", "Enamy.blood", "Uimanager.sound", "Uimanager.dieth", "Uimanager.keyMove",
        "TimeDelayGetKey.keyPaticall", "ManagerTroll11.ax2D",
    };

    // The characters that the player can pick, by the field of the level script that holds them (a
    // GameObject field's character carries Playerlv3 unless parts names its scripts).
    static readonly HashSet<string> characters = new HashSet<string>
    {
        "Story14.player", "Story14.playerGun", "Story2.playerBoy", "Story2.playerGirl", "Story9.slayerSit", "Story9.slayerWalk", "Story9.slayerIdie", "ManagerTroll1.playerShoot",
        "ManagerTroll6.playerRight", "ManagerTroll6.playerLeft", "ManagerTroll7.playerMain", "ManagerTroll8.playerMain", "ManagerTroll8.playerGun",
        "ManagerTroll9.playerGun", "ManagerTroll9.playerRope", "ManagerTroll10.playerMain", "ManagerTroll10.playerRun", "ManagerTroll11.playerGun",
        "ManagerTroll11.player",
    };

    // Objects of the scene that no field of the level script holds, by level script: a name (a path
    // for a child), its scripts, and whether the player can pick it. They are built before the level
    // script, in this order.
    static readonly Dictionary<string, (string name, Type[] parts, bool pick)[]> sceneObjects = new Dictionary<string, (string, Type[], bool)[]>
    {
        // Entries are built in array order. A path such as "Kicker/Foot" finds its parent with
        // GameObject.Find, so the parent must come earlier in the same array. These names are also
        // what Rounds and the same map look up, such as "DieCheck" and "Car".
        ["ManagerTroll1"] = new[] { ("PlayerIdie", new[] { typeof(PlayerIdie), typeof(SetPosition) }, true), ("Balance", new[] { typeof(Balance) }, false),
            ("DieCheck", Type.EmptyTypes, false) },
        ["Story2"] = new[] { ("Messenger", new[] { typeof(Messenger) }, false) },
        ["ManagerTroll3"] = new[] { ("Victim0", new[] { typeof(Playerlv3) }, true), ("Victim1", new[] { typeof(Playerlv3) }, true) },
        ["DominoLevelManager"] = new[] { ("Cranes", new[] { typeof(Cranes) }, false), ("dm", Type.EmptyTypes, false), ("Ball", new[] { typeof(ballSound) }, false),
            ("Victim0", new[] { typeof(Playerlv3) }, true), ("Victim1", new[] { typeof(Playerlv3) }, true), ("Victim2", new[] { typeof(Playerlv3) }, true) },
        ["ManagerTroll2"] = new[] { ("PlayerNogun", new[] { typeof(Enamy), typeof(PlayerNogun) }, true), ("PlayerGun", new[] { typeof(Enamy), typeof(GetGun) }, true),
            ("bapbenh", Type.EmptyTypes, false), ("DieCheck", Type.EmptyTypes, false) },
        ["ManagerTroll4"] = new[] { ("Sitter", new[] { typeof(Playerlv3) }, true) },
        ["ManagerTroll5"] = new[] { ("Victim0", new[] { typeof(Playerlv3) }, true), ("Victim1", new[] { typeof(Playerlv3) }, true), ("Kicked", Type.EmptyTypes, false),
            ("Rotay", new[] { typeof(KillEnamy2D) }, false) },
        ["ManagerTroll6"] = new[] { ("Rope", new[] { typeof(Rope) }, false) },
        ["ManagerTroll7"] = new[] { ("Kicker", new[] { typeof(Playerlv3) }, true), ("Kicker/Foot", new[] { typeof(IsKickCheck) }, false) },
        ["ManagerTroll8"] = new[] { ("Car", Type.EmptyTypes, false), ("Car/well (1)", Type.EmptyTypes, false), ("Car/well (2)", Type.EmptyTypes, false) },
        ["ManagerTroll9"] = new[] { ("Rope", new[] { typeof(Rope) }, false) },
    };

    // Numbers that the inspector sets, by field.
    static readonly Dictionary<string, float> numbers = new Dictionary<string, float> { ["Balance.speed"] = 1f };

    // Where the scene places objects on x, by field.
    static readonly Dictionary<string, float> positions = new Dictionary<string, float>
    {
        ["Story9.slayerIdie"] = 0.5f, ["Story9.slayerWalk"] = -0.5f, ["Story9.slayerSit"] = -1.5f,
    };

    // Objects that the scene holds inactive until a script shows them.
    static readonly HashSet<string> hidden = new HashSet<string>
    {
        "Uimanager.panelResult", "Uimanager.playBtn", "Uimanager.skipBtn", "Uimanager.notSeleted", "Uimanager.mainmenuPanel",
        "Uimanager.shop", "Uimanager.howPlay", "Uimanager.bntFall", "Uimanager.bntWin", "Uimanager.bntFallReplay",
        "Uimanager.showStoryInfo", "Enamy.blood", "UImanagerMain.showNotInoughMoney", "UImanagerMain.panelLis",
        "UImanagerMain.panelMenuStory", "UImanagerMain.coinsAdd", "UImanagerMain.shop",
        "ManagerTroll4.boxFireBall", "ManagerTroll5.boxCheckJump",
    };

    // Fields that the scene leaves empty: the scripts fill them at run time.
    static readonly HashSet<string> empty = new HashSet<string>
    {
        "Playerlv3.choseUi", "Playerlv3.icon", "Enamy.choseUi", "Uimanager.chosedObject", "Uimanager.dieObject",
        "Uimanager.shopSet", "UImanagerMain.ratingPanel", "UImanagerMain.btnLevel", "UImanagerMain.btnLevelStory",
    };

    // Tags that the scene gives objects, by field or scene object (characters are tagged Player).
    static readonly Dictionary<string, string> tags = new Dictionary<string, string>
    {
        ["GetGun.bullet"] = "bullet", ["ManagerTroll3.ball"] = "ball", ["PlayerShoot.bullet"] = "bullet",
        ["ManagerTroll1.DieCheck"] = "diecheck", ["DominoLevelManager.Ball"] = "ball", ["DominoLevelManager.Cranes"] = "crane",
        ["ManagerTroll2.PlayerNogun"] = "playernogun", ["ManagerTroll2.DieCheck"] = "diecheck", ["ManagerTroll4.ball"] = "ball",
        ["ManagerTroll4.ball2"] = "ball", ["ManagerTroll5.ball"] = "ball", ["ManagerTroll5.Kicked"] = "ball", ["ManagerTroll5.Rotay"] = "rotay",
        ["ManagerTroll6.ball"] = "ball", ["ManagerTroll7.ball"] = "ball", ["ManagerTroll8.Car"] = "ball", ["ManagerTroll9.ball"] = "ball",
        ["ManagerTroll9.Rope"] = "rope", ["ManagerTroll10.ball"] = "ball", ["ManagerTroll11.ball"] = "ball", ["ManagerTroll11.ax2D"] = "ball",
    };

    /// <summary>
    /// This overrides the object name that Make derives from the field. Without an entry,
    /// "Uimanager.panelResult" becomes "PanelResult".
    /// </summary>
    static readonly Dictionary<string, string> names = new Dictionary<string, string> { ["Uimanager.howPlay"] = "HowPlay" };

    /// <summary>
    /// Register hooks the builder to sceneLoaded and makes the "icon" prefab once. The prefab is a
    /// placeholder with a Faces child that has four children, and it carries an Icon script filled
    /// one level deep.
    /// </summary>
    public static void Register()
    {
        // The scene is built from Application.loadedLevelName, not from the scene argument.
        SceneManager.sceneLoaded += (scene, mode) => Build(Application.loadedLevelName);
        var icon = FrameLoop.Prefab("Icon", blankParts);
        FrameLoop.Build(() =>
        {
            Blank("Faces", 1, icon.transform);
            Fill(icon.AddComponent<Icon>(), 1);
        });
        FrameLoop.AddResource("icon", icon);
    }

    static void Build(string scene)
    {
        if (scene == "Main") BuildMain();
        else BuildLevel(scene);
    }

    /// <summary>A blank placeholder: the plain engine parts, and children to the given depth.</summary>
    public static GameObject Blank(string name, int depth = 1, Transform parent = null)
    {
        // Each level adds four children named with an index. Blank("Sitter", 2) gives Sitter,
        // Sitter0 to Sitter3, and sixteen grandchildren such as Sitter00: 21 objects in all. Depth
        // 0 gives no children.
        var g = new GameObject(name, blankParts);
        if (parent != null) g.transform.SetParent(parent);
        for (int i = 0; depth > 0 && i < 4; i++) Blank(name + i, depth - 1, g.transform);
        return g;
    }

    /// <summary>
    /// Script builds a one-level placeholder, adds T, and fills T's fields two levels deep.
    /// </summary>
    static T Script<T>(string name, Transform parent = null) where T : MonoBehaviour
    {
        var g = Blank(name, 1, parent);
        var script = g.AddComponent<T>();
        Fill(script, 2);
        return script;
    }

    /// <summary>Fills the script's empty public fields as the inspector would.</summary>
    static void Fill(MonoBehaviour script, int depth)
    {
        var type = script.GetType();
        // Only public instance fields are filled. Each is keyed by its declaring class, so an
        // inherited field uses its base class's entries.
        foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            string key = f.DeclaringType.Name + "." + f.Name;
            var value = f.GetValue(script);
            // A number is written before the skip test, and that test still looks at the value
            // read before the write.
            if (numbers.TryGetValue(key, out var number)) f.SetValue(script, number);
            var list = value as IList;
            // Skipped are fields left to the scripts, live Unity objects, and any other non-null
            // value except an empty list. Null references, destroyed objects and empty lists get
            // filled; ints, bools and other value types never do.
            if (empty.Contains(key) || value is UnityEngine.Object o && o || value != null && (list == null || list.Count > 0))
                continue;
            var fieldType = f.FieldType;
            // Object references are built by Make. A Transform or component field receives the
            // built object's transform or matching component.
            if (fieldType == typeof(GameObject) || fieldType == typeof(Transform) || typeof(Component).IsAssignableFrom(fieldType))
                f.SetValue(script, Make(key, fieldType, script.transform, depth));
            else if (fieldType == typeof(Material) || fieldType == typeof(PhysicsMaterial2D)) f.SetValue(script, Activator.CreateInstance(fieldType));
            else if (fieldType.IsGenericType && fieldType.GetGenericArguments()[0] is Type item && (item == typeof(GameObject) || typeof(Component).IsAssignableFrom(item)))
                for (int i = 0; i < 3; i++) list.Add(Make(key + i, item, script.transform, depth));
        }
    }

    static object Make(string key, Type type, Transform parent, int depth)
    {
        bool prefab = prefabs.Contains(key);
        // The name is the field name with its first letter raised. For example,
        // "Story9.slayerIdie" gives "SlayerIdie", which is the name Rounds.Pick looks for.
        string name = names.TryGetValue(key, out var n) ? n : char.ToUpper(key.Split('.')[1][0]) + key.Split('.')[1].Substring(1);
        // A field listed in same reuses the scene object of that name, which must already exist. A
        // prefab comes from FrameLoop.Prefab. Anything else is a new placeholder: two levels deep
        // while depth exceeds 1, one level otherwise, placed at the root for characters and under
        // the script's object for everything else.
        var g = same.TryGetValue(key, out var other) ? GameObject.Find(other) : prefab ? FrameLoop.Prefab(name, blankParts)
            : Blank(name, depth > 1 ? 2 : 1, characters.Contains(key) ? null : parent);
        // Prefabs get four children, each one level deep.
        for (int i = 0; prefab && i < 4; i++) Blank(name + i, 1, g.transform);
        // Scripts come from parts. Failing that, a character held in a GameObject field gets
        // Playerlv3, and any other field gets none. Each script is filled one level shallower than
        // the field.
        var playerlv3 = characters.Contains(key) && type == typeof(GameObject) ? new[] { typeof(Playerlv3) } : Type.EmptyTypes;
        foreach (var part in parts.TryGetValue(key, out var p) ? p : playerlv3)
            Fill((MonoBehaviour)Add(g, part), depth - 1);
        // Only components on the object itself are considered, such as a blank part or a script
        // just added from parts.
        var component = type == typeof(GameObject) || type == typeof(Transform) ? null
            : g.GetComponentsInChildren<Component>().FirstOrDefault(c => c.gameObject == g && type.IsInstanceOfType(c));
        // A component type not present yet, such as a script outside blankParts, is added and, if
        // it is a script, filled.
        if (component == null && typeof(Component).IsAssignableFrom(type))
        {
            component = Add(g, type);
            if (component is MonoBehaviour script) Fill(script, depth - 1);
        }
        // Position, active state and tag are applied after the scripts are filled, so a hidden
        // object is fully built before it is switched off.
        if (positions.TryGetValue(key, out var x)) g.transform.position = new Vector3(x, 0f, 0f);
        if (hidden.Contains(key)) g.SetActive(false);
        if (tags.TryGetValue(key, out var tag)) g.tag = tag;
        // The return value matches the field's type: the object, its transform, or the component.
        return type == typeof(GameObject) ? g : type == typeof(Transform) ? g.transform : (object)component;
    }

    /// <summary>
    /// AddComponent is called through reflection because the type is only known at run time.
    /// </summary>
    static Component Add(GameObject g, Type type) =>
        (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(g, null);

    static void BuildMain()
    {
        var kept = Blank("AdmodADS");
        kept.AddComponent<AdmodADS>();
        // linkId takes settingsUrl, so settingsUrl must be set before Main loads.
        kept.AddComponent<LoadAPIID>().linkId = settingsUrl;
        kept.AddComponent<LeaderboardController>();
        kept.AddComponent<UnityAds>();
        var purchaser = Blank("Purchaser", 4).AddComponent<Purchaser>();
        // coinsText is the purchaser's first child, which is then hidden.
        purchaser.coinsText = purchaser.transform.GetChild(0).GetComponent<Text>();
        purchaser.transform.GetChild(0).gameObject.SetActive(false);
        Script<SoundManager>("Sound");
        Script<MainMenuShare>("MainMenuShare");
        var canvas = Blank("Canvas");
        var menu = canvas.AddComponent<UImanagerMain>();
        // Both lists are set before Fill, so Fill treats them as already filled and skips them.
        menu.panelLislevel = LevelList("ListDomino", canvas.transform);
        menu.panelLislevelStory = LevelList("ListStory", canvas.transform);
        Fill(menu, 2);
        // This is built after the menu is filled, under the same canvas.
        Script<TimeDelayGetKey>("TimeDelayGetKey", canvas.transform);
    }

    /// <summary>
    /// LevelList returns the list inside an inactive scroll object. The list's thirty children,
    /// Level1 to Level30, each carry two levels of children.
    /// </summary>
    static GameObject LevelList(string name, Transform parent)
    {
        var scroll = Blank(name + "Scroll", 0, parent);
        scroll.SetActive(false);
        var list = Blank(name, 0, scroll.transform);
        for (int i = 0; i < 30; i++) Blank("Level" + (i + 1), 2, list.transform);
        return list;
    }

    /// <summary>
    /// Build order is Managerlv, camera, UI, the domino bodies, the scene objects, then the level
    /// script. That order lets the level script's same fields, such as ManagerTroll8.car, find
    /// scene objects that are already built.
    /// </summary>
    static void BuildLevel(string scene)
    {
        Script<Managerlv>("Managerlv");
        var camera = Blank("CameraManager");
        // The camera is the rig's first child, tagged MainCamera.
        camera.transform.GetChild(0).gameObject.AddComponent<Camera>();
        camera.transform.GetChild(0).gameObject.tag = "MainCamera";
        camera.AddComponent<CameraManager>();
        var ui = Blank("Uimanager");
        ui.AddComponent<Canvas>();
        Fill(ui.AddComponent<Uimanager>(), 2);
        var type = LevelScript(scene);
        if (type == typeof(DominoLevelManager))
        {
            // The bodies that LevelScript finds by path and tunes (blist's children are its blocks).
            var maps = Blank("maps", 0).transform;
            Blank("WheelMain", 1, Blank("M7", 0, maps).transform);
            Blank("aXX16", 0, Blank("Phz", 0, Blank("M16", 0, maps).transform).transform);
            var m28 = Blank("Phz", 0, Blank("M28", 0, maps).transform).transform;
            Blank("Soccer-Ball", 0, m28);
            Blank("Soccer-Ball (1)", 0, m28);
            Blank("blist", 1, m28);
            var m24 = Blank("Phz", 0, Blank("M24", 0, maps).transform).transform;
            Blank("Soccer-Ball", 0, m24);
            Blank("Wheel", 0, m24);
            Blank("Wheel (1)", 0, m24);
        }
        foreach (var (name, scripts, pick) in sceneObjects.TryGetValue(type.Name, out var list) ? list : Array.Empty<(string, Type[], bool)>())
        {
            int cut = name.LastIndexOf('/');
            // For "Kicker/Foot" the cut falls at index 6, so the object is named Foot and placed
            // under the object found as Kicker. Names without a slash go at the root.
            var g = Blank(name.Substring(cut + 1), 2, cut < 0 ? null : GameObject.Find(name.Substring(0, cut)).transform);
            foreach (var script in scripts) Fill((MonoBehaviour)Add(g, script), 1);
            // The tag key uses the full entry name, for example "ManagerTroll5.Rotay".
            if (tags.TryGetValue(type.Name + "." + name, out var tag)) g.tag = tag;
            if (pick) Marker(g.transform);
        }
        // Domino levels get no Level object here; their bodies come from maps and sceneObjects.
        if (type != typeof(DominoLevelManager))
        {
            var level = (MonoBehaviour)Add(Blank("Level"), type);
            Fill(level, 3);
            // Markers go to every field listed in characters and to every field of type Playerlv3
            // or Enamy. A GameObject value supplies its own transform, a component its object's
            // transform.
            foreach (var f in type.GetFields().Where(f => characters.Contains(type.Name + "." + f.Name) || f.FieldType == typeof(Playerlv3) || f.FieldType == typeof(Enamy)))
                Marker(f.GetValue(level) is GameObject g ? g.transform : ((Component)f.GetValue(level)).transform);
        }
    }

    /// <summary>The pick marker that follows a character.</summary>
    static void Marker(Transform target)
    {
        // Only an untagged object carrying Playerlv3 becomes Player, so tags set earlier stay.
        if (target.GetComponent<Playerlv3>() && target.gameObject.CompareTag("Untagged")) target.gameObject.tag = "Player";
        // The marker is a separate root object named "Choose " plus the target's name, and its
        // ChooseEnamy.taget points at the target.
        var marker = Blank("Choose " + target.name, 3);
        marker.AddComponent<ChooseEnamy>().taget = target;
    }

    /// <summary>The level's own script, as Managerlv.OnPlay reaches it for the scene's name.</summary>
    public static Type LevelScript(string scene)
    {
        // The digits of the name give n. "StoryLv24" gives 24, which is listed in trollStory and
        // so resolves to ManagerTroll8. Story numbers not listed give Story n, with 33 mapped to
        // 14 and 52 to 55 mapped to 52.
        int n = Number(scene);
        // Types are looked up in the Game assembly; Type.GetType returns null when no such type
        // exists.
        if (scene.StartsWith("TrollLv")) return Type.GetType("ManagerTroll" + n + ", Game");
        if (scene.StartsWith("Level")) return typeof(DominoLevelManager);
        if (trollStory.TryGetValue(n, out var t)) return Type.GetType("ManagerTroll" + t.manager + ", Game");
        return Type.GetType("Story" + (n == 33 ? 14 : n >= 52 && n <= 55 ? 52 : n) + ", Game");
    }

    /// <summary>
    /// Every digit in the name is concatenated, so "TrollLv11" gives 11. A name with no digits
    /// makes int.Parse throw FormatException.
    /// </summary>
    static int Number(string scene) => int.Parse(new string(scene.Where(char.IsDigit).ToArray()));

    // Story levels that replay a troll manager: its number and the scenario that Managerlv.OnPlay gives it.
    static readonly Dictionary<int, (int manager, int scenario)> trollStory = new Dictionary<int, (int, int)>
    {
        // Each key is a story level number; each value is a troll manager number and its scenario.
        // [20] = (8, 5) makes StoryLv20 play ManagerTroll8 in scenario 5. Scenario reads the
        // second number only for StoryLv scenes.
        [20] = (8, 5), [21] = (2, 1), [22] = (11, 4), [23] = (1, 1), [24] = (8, 4), [25] = (9, 1), [26] = (3, 1), [27] = (4, 1), [28] = (5, 1),
        [29] = (6, 1), [30] = (10, 1), [32] = (8, 5), [34] = (4, 6), [35] = (4, 6), [40] = (6, 1), [41] = (6, 3),
    };

    /// <summary>The scenario that the level's troll manager plays: fixed in story mode, else Managerlv's pick.</summary>
    public static int Scenario(string scene) =>
        scene.StartsWith("StoryLv") && trollStory.TryGetValue(Number(scene), out var t) ? t.scenario : Managerlv.instance.script;

    /// <summary>Whether the example builds the level's scene in full, with the contacts its rounds wait for.</summary>
    public static bool Built(string scene) =>
        !scene.StartsWith("StoryLv") || LevelScript(scene).Name is var name && (name is "Story14" or "Story9" || name.StartsWith("ManagerTroll"));
}
