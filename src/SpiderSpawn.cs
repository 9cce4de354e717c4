using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

    public class SpiderSpawn : MonoBehaviour
    {
        public GameObject spider;

        // Use this for initialization
        void Start()
        {
            // Spawns exactly one spider, once, at this point's position and rotation.
            Instantiate(spider, transform.position, transform.rotation);
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
