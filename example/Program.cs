// Plays the engine's part: makes the objects, runs the frames through the stand-in and prints what
// the scripts did.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

    public static class Program
    {
        public static void Main()
        {
            // The level-select menu, with only level 2 earned.
            PlayerPrefs.SetInt("SavedLevel1", 1);
            var menu = new Selection { button2 = new Button(), button3 = new Button(), button4 = new Button() };
            new GameObject("Menu", menu);
            // This first Step runs Start on each new behaviour that has one, before the buttons
            // are read.
            StandIn.Step();
            Console.WriteLine($"menu: button2 {menu.button2.interactable}, button3 {menu.button3.interactable}, button4 {menu.button4.interactable}");
            menu.Level2();
            // Steps frames until some code has called SceneManager.LoadScene. The loop has no
            // frame limit, and StandIn.time then gives how long that took after Level2.
            while (SceneManager.loadedScene == null)
            {
                StandIn.Step();
            }
            Console.WriteLine($"menu: loaded {SceneManager.loadedScene} after {StandIn.time:0.00} s");

            // A level: the beam, a spider body and a spawn point.
            StandIn.Reset();
            var beam = new Collider2D();
            new GameObject("Beam", beam) { tag = "Sparks" };
            var holder = new GameObject("Holder");
            var parts = new GameObject[3];
            for (int i = 0; i < parts.Length; i++)
            {
                parts[i] = new GameObject("Part" + i, new Collider2D(), new Rigidbody2D());
            }
            var blast = new GameObject("Blast", new Explosions1 { bodyParts = parts, Holder = holder }, new CircleCollider2D());
            var spawn = new GameObject("Spawn", new SpiderSpawn { spider = new GameObject("Spider", new SpiderDie1 { HitCount = 3 }) });
            spawn.transform.position = new Vector3(4, 1, 0);
            StandIn.Step();
            // Single throws unless exactly one object has this name, which is the original's name
            // plus the (Clone) suffix that Instantiate adds.
            var spider = StandIn.Scene.Single(o => o.name == "Spider(Clone)");
            Console.WriteLine($"spider: spawned at {spider.transform.position}");
            // The beam contact is delivered by hand, once per frame, until Explosions1's shared
            // flag turns true.
            while (!Explosions1.exploded)
            {
                StandIn.Step();
                spider.SendMessage("OnTriggerStay2D", beam);
                Console.WriteLine($"spider: HitCount {spider.GetComponent<SpiderDie1>().HitCount}");
            }
            // From frame 1 every part is non-kinematic, and the colliders go off one part per
            // frame, Part0 first.
            for (int frame = 1; frame <= 3; frame++)
            {
                StandIn.Step();
                foreach (var part in parts)
                {
                    Console.WriteLine($"frame {frame}: {part.name} isKinematic {part.GetComponent<Rigidbody2D>().isKinematic}, collider {part.GetComponent<Collider2D>().enabled}");
                }
            }
            Console.WriteLine($"blast: radius {blast.GetComponent<CircleCollider2D>().radius}");
            // The blast sits at the origin. With no physics, the overlap is reported by sending
            // the trigger message directly.
            parts[0].transform.position = new Vector3(0.5f, 0, 0);
            blast.SendMessage("OnTriggerEnter2D", parts[0].GetComponent<Collider2D>());
            Console.WriteLine($"blast: force on Part0 at 0.5 units {parts[0].GetComponent<Rigidbody2D>().force}");
            // Holder is destroyed 20 s after a Pieces loop ends, which is about a frame after this
            // point, so 20.1 s of steps is enough.
            var blown = StandIn.time;
            while (StandIn.time < blown + 20.1)
            {
                StandIn.Step();
            }
            Console.WriteLine($"Holder {StandIn.time - blown:0.00} s later: {(holder ? "still there" : "gone")}");

            // A TNT, with the player coming near.
            StandIn.Reset();
            var tnt = new GameObject("TNT", new TNTScript(), new Animator());
            var player = new GameObject("Player") { tag = "Player" };
            foreach (var distance in new[] { 3f, 1.5f, 0.5f })
            {
                player.transform.position = new Vector3(distance, 0, 0);
                StandIn.Step();
                var anims = tnt.GetComponent<Animator>();
                Console.WriteLine($"TNT: player at {distance} units, CountDown {anims.GetBool("CountDown")}, Explode {anims.GetBool("Explode")}");
            }
        }
    }
