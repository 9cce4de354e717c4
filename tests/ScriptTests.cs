// Each test drives the scripts of src/ through the stand-in's frame step, from an emptied scene.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

    public class ScriptTests
    {
        public ScriptTests() => StandIn.Reset();

        static void Steps(int n)
        {
            for (int i = 0; i < n; i++)
            {
                StandIn.Step();
            }
        }

        /// <summary>
        /// Each call makes three fresh parts, each with a collider and a rigidbody, which are the
        /// components Explosions1 looks up without a check.
        /// </summary>
        static GameObject[] Parts() =>
            Enumerable.Range(0, 3).Select(i => new GameObject("Part" + i, new Collider2D(), new Rigidbody2D())).ToArray();

        /// <summary>
        /// True while a part is still held together: kinematic, with its collider on.
        /// </summary>
        static bool Whole(GameObject part) =>
            part.GetComponent<Rigidbody2D>().isKinematic && part.GetComponent<Collider2D>().enabled;

        /// <summary>
        /// In the third row, a 1 stored under SavedLevel2 must leave level 3 locked while levels 2
        /// and 4 unlock, because each key must hold its own level's number.
        /// </summary>
        [Theory]
        [InlineData(1, 2, 3, true, true, true)]
        [InlineData(0, 0, 0, false, false, false)]
        [InlineData(1, 1, 3, true, false, true)]
        public void Selection_unlocks_each_level_whose_key_holds_its_number(int saved1, int saved2, int saved3, bool level2, bool level3, bool level4)
        {
            PlayerPrefs.SetInt("SavedLevel1", saved1);
            PlayerPrefs.SetInt("SavedLevel2", saved2);
            PlayerPrefs.SetInt("SavedLevel3", saved3);
            var menu = new Selection { button2 = new Button(), button3 = new Button(), button4 = new Button() };
            new GameObject("Menu", menu);
            Steps(1);
            Assert.Equal((level2, level3, level4), (menu.button2.interactable, menu.button3.interactable, menu.button4.interactable));
        }

        [Fact]
        public void Selection_loads_the_level_once_two_seconds_have_passed()
        {
            var menu = new Selection { button2 = new Button(), button3 = new Button(), button4 = new Button() };
            new GameObject("Menu", menu);
            Steps(1);
            menu.Level3();
            // These 99 steps move the clock 1.98 s past the Level3 call and must leave no scene
            // loaded. The next step, at 2.00 s, must load Level-3.
            Steps(99);
            Assert.Null(SceneManager.loadedScene);
            Steps(1);
            Assert.Equal("Level-3", SceneManager.loadedScene);
        }

        [Fact]
        public void SpiderDie1_sets_off_its_own_body_on_the_last_beam_contact()
        {
            var beam = new Collider2D();
            new GameObject("Beam", beam) { tag = "Sparks" };
            var other = new Collider2D();
            new GameObject("Rock", other);
            var own = Parts();
            var others = Parts();
            new GameObject("Blast1", new Explosions1 { bodyParts = own, Holder = new GameObject("Holder1") }, new CircleCollider2D());
            new GameObject("Blast2", new Explosions2 { bodyParts = others, Holder = new GameObject("Holder2") }, new CircleCollider2D());
            // With HitCount 2, the contact with the untagged Rock must not count. The second beam
            // contact must set Explosions1's flag but not Explosions2's, whose parts must stay
            // whole.
            var spider = new GameObject("Spider", new SpiderDie1 { HitCount = 2 });
            Steps(1);
            spider.SendMessage("OnTriggerStay2D", other);
            spider.SendMessage("OnTriggerStay2D", beam);
            Assert.False(Explosions1.exploded);
            spider.SendMessage("OnTriggerStay2D", beam);
            Assert.True(Explosions1.exploded);
            Steps(3);
            Assert.DoesNotContain(own, Whole);
            Assert.All(others, p => Assert.True(Whole(p)));
        }

        [Fact]
        public void SpiderDie_counts_entry_and_stay()
        {
            var beam = new Collider2D();
            new GameObject("Beam", beam) { tag = "Sparks" };
            var spider = new GameObject("Spider", new SpiderDie { HitCount = 2 });
            // No Explosions object exists here to run Start, and StandIn.Reset does not touch
            // static flags, so the flag is cleared by hand.
            Explosions.exploded = false;
            Steps(1);
            // With HitCount 2, one Enter and one Stay together must set the flag, so both messages
            // have to count.
            spider.SendMessage("OnTriggerEnter2D", beam);
            Assert.False(Explosions.exploded);
            spider.SendMessage("OnTriggerStay2D", beam);
            Assert.True(Explosions.exploded);
        }

        [Fact]
        public void Explosions1_blows_the_body_apart_and_removes_Holder_after_20_seconds()
        {
            var parts = Parts();
            var holder = new GameObject("Holder");
            var blast = new GameObject("Blast", new Explosions1 { bodyParts = parts, Holder = holder }, new CircleCollider2D());
            Steps(1);
            Assert.All(parts, p => Assert.True(Whole(p)));
            Explosions1.exploded = true;
            // One step after the flag is set, every part must be non-kinematic, and Pieces must
            // have turned off only Part0's collider. The next step turns off Part1's.
            Steps(1);
            Assert.All(parts, p => Assert.False(p.GetComponent<Rigidbody2D>().isKinematic));
            Assert.Equal(new[] { false, true, true }, parts.Select(p => p.GetComponent<Collider2D>().enabled));
            Steps(1);
            Assert.Equal(new[] { false, false, true }, parts.Select(p => p.GetComponent<Collider2D>().enabled));
            Assert.Equal(1f, blast.GetComponent<CircleCollider2D>().radius);
            parts[0].transform.position = new Vector3(0.5f, 0, 0);
            blast.SendMessage("OnTriggerEnter2D", parts[0].GetComponent<Collider2D>());
            // Part0 sits 0.5 units to the right of the blast at the origin: (0.5, 0) * 50 = (25,
            // 0).
            Assert.Equal(new Vector2(25, 0), parts[0].GetComponent<Rigidbody2D>().force);
            // The first Pieces loop ends two steps from here, at 0.10 s on the clock, so the
            // removal is due at 20.10 s. These 998 steps end at 20.02 s, and the next 10 steps
            // reach 20.22 s.
            Steps(998);
            Assert.True(holder);
            Steps(10);
            Assert.False(holder);
        }

        [Fact]
        public void Explosions1_Start_resets_the_flag_and_pushes_nothing_before_it()
        {
            var parts = Parts();
            var blast = new GameObject("Blast", new Explosions1 { bodyParts = parts, Holder = new GameObject("Holder") }, new CircleCollider2D());
            // The flag is set before the first Step, so Start clears it again. The trigger must
            // then push nothing, and the parts must stay whole.
            Explosions1.exploded = true;
            Steps(1);
            Assert.False(Explosions1.exploded);
            blast.SendMessage("OnTriggerEnter2D", parts[0].GetComponent<Collider2D>());
            Assert.Equal(default, parts[0].GetComponent<Rigidbody2D>().force);
            Assert.All(parts, p => Assert.True(Whole(p)));
        }

        [Fact]
        public void SpiderSpawn_makes_one_spider_at_its_point()
        {
            var spawn = new GameObject("Spawn", new SpiderSpawn { spider = new GameObject("Spider", new SpiderDie1 { HitCount = 3 }) });
            spawn.transform.position = new Vector3(4, 1, 0);
            // A non-default rotation checks that the spawn's rotation, and not only its position,
            // reaches the copy.
            spawn.transform.rotation = new Quaternion(0, 0, 1, 0);
            Steps(2);
            var copy = Assert.Single(StandIn.Scene, o => o.name == "Spider(Clone)");
            Assert.Equal(spawn.transform.position, copy.transform.position);
            Assert.Equal(spawn.transform.rotation, copy.transform.rotation);
            Assert.Equal(3, copy.GetComponent<SpiderDie1>().HitCount);
        }

        /// <summary>
        /// At 3 units neither flag may be set, at 1.5 units only CountDown, and at 0.5 units only
        /// Explode.
        /// </summary>
        [Theory]
        [InlineData(3f, false, false)]
        [InlineData(1.5f, true, false)]
        [InlineData(0.5f, false, true)]
        public void TNT_counts_down_near_the_player_and_explodes_close_by(float distance, bool countDown, bool explode)
        {
            var tnt = new GameObject("TNT", new TNTScript(), new Animator());
            new GameObject("Player") { tag = "Player" }.transform.position = new Vector3(distance, 0, 0);
            Steps(1);
            var anims = tnt.GetComponent<Animator>();
            Assert.Equal((countDown, explode), (anims.GetBool("CountDown"), anims.GetBool("Explode")));
        }
    }
