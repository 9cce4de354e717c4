using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

    public class TNTScript : MonoBehaviour
    {
        private Animator anims;
        private Vector2 dist;
        private float Dist;
        public GameObject playerGameObject;

        // Use this for initialization
        void Start()
        {
            anims = GetComponent<Animator>();
            // Needs an object tagged Player when none is set in the inspector.
            if (playerGameObject == null)
            {
                if (GameObject.FindWithTag("Player"))
                {
                    playerGameObject = GameObject.FindWithTag("Player").gameObject;
                }
            }
        }

        // Update is called once per frame
        void Update()
        {
            Dist = Vector2.Distance(transform.position, playerGameObject.transform.position);
            // Within 2 units the countdown animation starts.
            if (Dist < 2)
            {
                anims.SetBool("CountDown", true);
                anims.SetBool("Explode", false);
            }
            // Within 1 unit it explodes. It is checked second, so Explode wins that frame.
            if (Dist <= 1)
            {
                anims.SetBool("CountDown", false);
                anims.SetBool("Explode", true);
            }
        }
    }
