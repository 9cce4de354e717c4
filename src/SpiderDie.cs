/*
 * Counts contacts between this object's trigger and the Beam object and raises Explosions.exploded
 * when the count reaches zero.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

    public class SpiderDie : MonoBehaviour
    {

        public int HitCount;
        public GameObject Beam;

        // Use this for initialization
        void Start()
        {
            // An unassigned Beam falls back to the first object tagged Sparks. If none exists,
            // Beam stays null.
            if (Beam == null)
            {
                if (GameObject.FindWithTag("Sparks"))
                {
                    Beam = GameObject.FindWithTag("Sparks").gameObject;
                }
            }

        }

        // Update is called once per frame
        void Update()
        {

        }

        private void OnTriggerStay2D(Collider2D col)
        {
            if (col.gameObject == Beam.gameObject)
            {
                // Enter and stay both decrement, so a touch subtracts once on entry and again on
                // each physics step it lasts.
                HitCount -= 1;
                // With HitCount 3, the third decrement reaches 0 and raises the flag. Later
                // decrements go negative and do not raise it again.
                if (HitCount == 0)
                {
                    Explosions.exploded = true;
                }
            }
        }

        private void OnTriggerEnter2D(Collider2D col)
        {
            if (col.gameObject == Beam.gameObject)
            {
                HitCount -= 1;
                if (HitCount == 0)
                {
                    Explosions.exploded = true;
                }
            }
        }
    }
