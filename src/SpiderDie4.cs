/*
 * Counts physics steps in which the Beam object overlaps this trigger and raises
 * Explosions4.exploded when the count reaches zero.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

    public class SpiderDie4 : MonoBehaviour
    {

        public int HitCount;
        public GameObject Beam;

        // Use this for initialization
        void Start()
        {
            // An unassigned Beam falls back to the first object tagged Sparks.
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
                HitCount -= 1;
                // With HitCount 3, the third overlapping step gives 0 and raises the flag. Later
                // steps go negative without raising it again.
                if (HitCount == 0)
                {
                    Explosions4.exploded = true;
                }
            }
        }
    }
