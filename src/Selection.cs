/*
 * Drives a level select menu. It reads three saved progress values from PlayerPrefs once at start
 * and keeps the buttons for levels 2 to 4 disabled until the matching value is present. Each
 * public LevelN method waits two seconds and then loads its scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;


    public class Selection : MonoBehaviour
    {
        public Button button2;
        public Button button3;
        public Button button4;
        private int Level2UnLock;
        private int Level3Unlock;
        private int Level4Unlock;

        // Use this for initialization
        void Start()
        {
            // A missing key reads as 0, which leaves the matching button locked.
            Level2UnLock = PlayerPrefs.GetInt("SavedLevel1");
            Level3Unlock = PlayerPrefs.GetInt("SavedLevel2");
            Level4Unlock = PlayerPrefs.GetInt("SavedLevel3");
            button2.interactable = false;
            button3.interactable = false;
            button4.interactable = false;
        }

        // Update is called once per frame
        void Update()
        {
            // Each button needs an exact value: SavedLevel1 must be 1, SavedLevel2 must be 2 and
            // SavedLevel3 must be 3. The values are read only in Start, so a change saved while
            // this menu is open is not seen until it loads again.
            if (Level2UnLock == 1)
            {
                button2.interactable = true;
            }
            if (Level3Unlock == 2)
            {
                button3.interactable = true;
            }
            if (Level4Unlock == 3)
            {
                button4.interactable = true;
            }
        }

        public void Level1()
        {
            StartCoroutine(LoadLevel1());
        }

        public void Level2()
        {
            StartCoroutine(LoadLevel2());
        }

        public void Level3()
        {
            StartCoroutine(LoadLevel3());
        }

        public void Level4()
        {
            StartCoroutine(LoadLevel4());
        }

        System.Collections.IEnumerator LoadLevel1()
        {
            // WaitForSeconds counts scaled time, so a time scale of 0 holds the load back.
            yield return new WaitForSeconds(2);
            SceneManager.LoadScene("Level-1");
        }

        System.Collections.IEnumerator LoadLevel2()
        {
            yield return new WaitForSeconds(2);
            SceneManager.LoadScene("Level-2");
        }

        System.Collections.IEnumerator LoadLevel3()
        {
            yield return new WaitForSeconds(2);
            SceneManager.LoadScene("Level-3");
        }

        System.Collections.IEnumerator LoadLevel4()
        {
            yield return new WaitForSeconds(2);
            SceneManager.LoadScene("Level-4");
        }
    }
