/*
 * Builds each scene in code when the engine asks for one: Build sends index 0 to Menu and any
 * other index to Level. Make creates a named, tagged object at a position under an optional
 * parent, and Box adds a square 2D collider to it. Level first makes inactive template objects and
 * then the canvas, data holder, player and level objects, wiring their references through Set by
 * name. Objects that point at each other must be created first, so the order of steps inside Level
 * matters.
 */
using System.Collections.Generic;
using DialogSystem;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.UI;

// The game's scenes, built in code as Unity would load them from its scene files: scene 0 is the main menu,
// every other index is one level that holds each script once. Art is blank placeholders.
public static class Scenes
{
    public static void Build(int index)
    {
        // Any nonzero index, such as the 2 given to the exit below, builds the same level layout.
        if (index == 0) Menu();
        else Level();
    }

    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged", bool active = true)
    {
        var g = new GameObject(name) { tag = tag };
        // With no parent, parent?.transform is null and the object stays at the root.
        g.transform.SetParent(parent?.transform);
        g.transform.position = new Vector2(x, y);
        // Inactive objects are not activeInHierarchy, so Look in Program does not report them.
        g.SetActive(active);
        return g;
    }

    static BoxCollider2D Box(GameObject g, bool trigger = true, float size = 1)
    {
        // Colliders are triggers by default; only the player's box is solid.
        var box = g.AddComponent<BoxCollider2D>();
        box.isTrigger = trigger;
        box.size = new Vector2(size, size);
        return box;
    }

    static void Menu()
    {
        // The Continue button is created but cannot be pressed.
        Make("Continue").AddComponent<Button>().interactable = false;
        var fade = Make("Fade");
        // The fade's changerScenes uses the Animator on the same object, and StartGame on Menu is
        // handed that changerScenes.
        var cs = fade.AddComponent<changerScenes>().Set("anim", fade.AddComponent<Animator>());
        Make("Menu").AddComponent<StartGame>().Set("cs", cs);
    }

    static void Level()
    {
        // prefabs
        var stone = Make("камушек", tag: "Bullet", active: false);
        stone.AddComponent<camen>();
        stone.AddComponent<Rigidbody2D>().drag = 3;
        Box(stone, size: 0.3f);
        var debris = Make("debris", active: false);
        debris.AddComponent<SpriteRenderer>();
        debris.AddComponent<Rigidbody2D>();
        var ball = Make("ball", tag: "Dangerous", active: false);
        ball.AddComponent<Tenis>();
        ball.AddComponent<Rigidbody2D>();
        Box(ball, size: 0.3f);

        var canvas = Make("Canvas");
        Make("Pause", parent: canvas);
        canvas.AddComponent<Pause>();
        var fade = Make("Fade", parent: canvas).AddComponent<Animator>();
        var data = Make("Data");
        data.AddComponent<Chek>();

        // The "Player" tag is what Look uses to print the player's position.
        var player = Make("Player", tag: "Player");
        player.AddComponent<Move>();
        player.AddComponent<Rigidbody2D>();
        Box(player, false);
        var anim = player.AddComponent<Animator>();
        anim.runtimeAnimatorController = new RuntimeAnimatorController { name = "Player" };
        player.AddComponent<SpriteRenderer>();
        var shoot = player.AddComponent<shoot>().Set("bulletsData", new[] { stone });
        // The player's changerScenes is the one the exit uses, with the Data object and the canvas
        // Fade animator.
        var cs = player.AddComponent<changerScenes>().Set("data", data).Set("anim", fade);
        var hitB = Make("HitB", parent: player);
        hitB.AddComponent<HitB>();
        Box(hitB, size: 0.5f);
        Make("пушка1", 0, 0.5f, Make("gun", parent: player)).AddComponent<SpriteRenderer>();
        Make("Camera", parent: player).AddComponent<CameraPos>().Set("zero", new Vector2(0, -1));
        Make("BackGround");

        GameObject Npc(string name, float x, GameObject parent, params string[] lines)
        {
            // Each dialog holder starts hidden under the canvas and gets one Line child per text,
            // so Talker gets two lines and the givers one each.
            var holder = Make(name + "Dialog", parent: canvas, active: false);
            holder.AddComponent<DialogHolder>();
            foreach (var text in lines)
            {
                var line = Make("Line", parent: holder);
                line.AddComponent<Text>();
                line.AddComponent<DialogLine>().Set("input", text).Set("delay", Engine.Step)
                    .Set("characterSprite", new Sprite()).Set("imageHolder", line.AddComponent<Image>());
            }
            var npc = Make(name, x, -1, parent, "NPC");
            Box(npc);
            npc.AddComponent<NPC_Controller>().Set("dialogue", holder);
            return npc;
        }
        Npc("Talker", 0, null, "Hello.", "Bye.");
        // GunGiver hands out the player's shoot component and StoneGiver the stone template; both
        // sit under Data, as the door does.
        Npc("GunGiver", 3, data, "Take it.").AddComponent<TakeGun>().Set("scriptShoot", shoot);
        Npc("StoneGiver", 6, data, "A stone.").AddComponent<takeBullet>().Set("b", stone);

        // The door starts with the "default" material, and Outline and OutlineScript share this
        // one outline material.
        var outline = new Material { name = "outline" };
        var door = Make("Door", 9, -1, data);
        door.AddComponent<SpriteRenderer>().material = new Material { name = "default" };
        Box(door);
        door.AddComponent<open>();
        door.AddComponent<Outline>().Set("outlineMaterial", outline);
        door.AddComponent<OutlineScript>().Set("outline", outline);

        var sign = Make("Sign", 12, -1);
        Box(sign);
        sign.AddComponent<Animator>();
        sign.AddComponent<DialogAndAnim>();

        var leverScene = Make("LeverScene", active: false);
        // The lever's cutscene is hidden and lasts 1 unit; Fix gets the player's animator.
        leverScene.AddComponent<PlayableDirector>().duration = 1;
        leverScene.AddComponent<Fix>().playerAnim = anim;
        var lever = Make("Lever", 15, -1);
        Box(lever);
        lever.AddComponent<Cont>().Set("scene", leverScene);

        var exit = Make("Exit", 18, -1);
        Box(exit);
        // The exit targets scene 2 at (1, 1); "Bridge" matches the name of the object VariousLoad
        // holds as stok.
        exit.AddComponent<changeScene>().Set("cs", cs).Set("scene", 2).Set("newPos", new Vector2(1, 1)).Set("changeOnLoad", "Bridge");

        var cutscene = Make("Cutscene", -6, -1);
        Box(cutscene);
        var director = cutscene.AddComponent<PlayableDirector>();
        // This director does not start by itself when awake.
        director.playOnAwake = false;
        director.duration = 1;
        cutscene.AddComponent<Eve_Controller>();

        var rock = Make("Rock", 0, 3);
        Box(rock);
        rock.AddComponent<Animator>();
        rock.AddComponent<AudioSource>();
        rock.AddComponent<Sounds>().Set("clips", new[] { new AudioClip { name = "boom" } });
        // The rock gets the debris template, three blank fragment sprites, the visible WhiteWind
        // and the hidden AfterBoom.
        rock.AddComponent<boom>().Set("pref", debris).Set("oblomki", new[] { new Sprite(), new Sprite(), new Sprite() })
            .Set("player", player).Set("whitewind", Make("WhiteWind")).Set("afterBoom", Make("AfterBoom", active: false));

        var rita = Make("Rita", 0, 10);
        Box(rita);
        rita.AddComponent<Animator>();
        // Two turrets at x = -3 and x = 3, both aimed at the player, also go to Rita as her list.
        var turs = new List<GameObject> { Make("Turel", -3, 8), Make("Turel", 3, 8) };
        foreach (var t in turs) t.AddComponent<Turel>().Set("target", player.transform);
        var r = rita.AddComponent<Rita>().Set("shield", Make("Shield", 0, 10, rita, active: false))
            .Set("projectile", ball).Set("turs", turs).Set("kd", 0.1f);
        // count and power are assigned directly rather than through Set.
        r.count = 2;
        r.power = 3;

        Make("VariousLoad").AddComponent<VariousLoad>()
            .Set("stok", Make("Bridge", -6, 3, active: false)).Set("next", Make("NewBridge", -6, 3, active: false));
        Make("Visits").AddComponent<DestrSomething>().Set("destr", "Visited");
    }
}
