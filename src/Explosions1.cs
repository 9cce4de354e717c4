/*
 * Keeps a body whole until the class-wide exploded flag turns true, then breaks it up. Until then,
 * Update holds each body part kinematic with its collider on. Afterwards it frees the parts and
 * starts Pieces, which turns the colliders off one part per frame and then has Holder destroyed 20
 * seconds later. Meanwhile FixedUpdate widens the trigger circle, and OnTriggerEnter2D pushes
 * entering rigidbodies outward.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;


    public class Explosions1 : MonoBehaviour
    {
        /// <summary>
        /// Static, so every Explosions1 in the scene shares one flag. Start resets it to false, and
        /// setting it sets off all of them at once.
        /// </summary>
        public static bool exploded = false;
        private float current_Radi;
        private CircleCollider2D explosionRadi;
        public GameObject[] bodyParts;
        public GameObject Holder;
        float explosion_max_size = 0.1f;
        float explosion_max_speed = 0.15f;
        float explosion_rate = 1f;

        // Use this for initialization
        void Start()
        {
            explosionRadi = GetComponent<CircleCollider2D>();
            // Setting the flag before this object's first frame is undone here.
            exploded = false;
        }

        // Update is called once per frame
        void Update()
        {
            // Every part needs a Collider2D and a Rigidbody2D, because neither lookup is checked.
            for (int i = 0; i < bodyParts.Length; i++)
            {
                if (!exploded)
                {
                    bodyParts[i].GetComponent<Collider2D>().enabled = true;
                    bodyParts[i].GetComponent<Rigidbody2D>().isKinematic = true;
                }
                if (exploded)
                {
                    StartCoroutine(Pieces());
                    bodyParts[i].GetComponent<Rigidbody2D>().isKinematic = false;
                }

            }

        }

        IEnumerator Pieces()
        {
            int i = 0;
            while (i < bodyParts.Length)
            {
                bodyParts[i].GetComponent<Collider2D>().enabled = false;
                yield return true;
                i++;
            }
            Destroy(Holder, 20);
        }

        void FixedUpdate()
        {
            if (exploded)
            {
                // With a rate of 1 and a cap of 0.1, the radius jumps from 0 to 1 on the first
                // fixed step after the flag is set, and then stays at 1.
                if (current_Radi < explosion_max_size)
                {
                    current_Radi += explosion_rate;
                }
                explosionRadi.radius = current_Radi;
            }
        }

        void OnTriggerEnter2D(Collider2D col)
        {
            if (exploded)
            {
                if (col.GetComponent<Rigidbody2D>() != null)
                {
                    Vector2 target = col.gameObject.transform.position;
                    Vector2 myPos = gameObject.transform.position;
                    // The push grows with distance from the centre: a body at (0.5, 0) from a
                    // blast at the origin gets (0.5, 0) * 50 = (25, 0).
                    Vector2 force = (target - myPos) * 50.0f;
                    col.GetComponent<Rigidbody2D>().AddForce(force);
                }
            }
        }
    }
