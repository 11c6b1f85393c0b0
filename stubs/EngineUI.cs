// Stand-in for the Unity engine's UI widgets (UnityEngine.UI), its EventSystem
// (UnityEngine.EventSystems) and its SceneManager (UnityEngine.SceneManagement), with only what
// the game's scripts call. Nothing is drawn: each widget keeps its state.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;

        // Kept between 0 and 1, as the engine does.
        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0, 1);
        }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Slider : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current;
        public GameObject currentSelectedGameObject { get; private set; }

        void Awake() => current = this;

        // The host says which button was pressed.
        public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Application.LoadLevel(sceneName);
        public static Scene GetSceneAt(int index) => new Scene { name = Host.scene };
    }
}
