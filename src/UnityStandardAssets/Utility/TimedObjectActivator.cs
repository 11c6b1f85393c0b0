/*
 * Schedules timed actions when this component wakes. Each serialized entry names a target, an
 * action and a delay. Awake hands each entry to a coroutine or to a delayed Destroy. The
 * coroutines run on this component, so pending actions stop if its object is disabled or destroyed
 * first.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace UnityStandardAssets.Utility
{
    public class TimedObjectActivator : MonoBehaviour
    {
        public enum Action
        {
            Activate,
            Deactivate,
            Destroy,
            ReloadLevel,
            Call,
        }

        [Serializable]
        public class Entry
        {
            public GameObject target;
            public Action action;
            public float delay;
        }

        [Serializable]
        public class Entries
        {
            public Entry[] entries;
        }

        public Entries entries = new Entries();


        private void Awake()
        {
            // Each entry is scheduled on its own, so several can act on the same object at
            // different delays.
            foreach (var entry in entries.entries)
            {
                switch (entry.action)
                {
                    case Action.Activate:
                        StartCoroutine(Activate(entry));
                        break;

                    case Action.Deactivate:
                        StartCoroutine(Deactivate(entry));
                        break;

                    case Action.Destroy:
                        // Uses Destroy's own delay argument instead of a coroutine.
                        Destroy(entry.target, entry.delay);
                        break;

                    case Action.ReloadLevel:
                        StartCoroutine(ReloadLevel(entry));
                        break;
                }
            }
        }

        private IEnumerator Activate(Entry entry)
        {    
            yield return new WaitForSeconds(entry.delay);
            entry.target.SetActive(true);
        }

        private IEnumerator Deactivate(Entry entry)
        {
            yield return new WaitForSeconds(entry.delay);
            entry.target.SetActive(false);
        }

        private IEnumerator ReloadLevel(Entry entry)
        {
            yield return new WaitForSeconds(entry.delay);
			// Loads the first scene in the loaded-scene list by name, which is not necessarily the
			// scene holding this component.
			SceneManager.LoadScene(SceneManager.GetSceneAt(0).name);
        }

    }
}
