// Stand-ins for the store assets the scripts use: Invector's character controller (vCharacter), a
// minimap's MapMarker, and BG Curve's cursor mover (BGCcCursorChangeLinear).
using UnityEngine;

namespace Invector.CharacterController
{
    public class vCharacter : MonoBehaviour
    {
        public float currentHealth = 100;
    }
}

// Shows its object on the minimap; nothing is drawn here.
public class MapMarker : MonoBehaviour { }

namespace BansheeGz.BGSpline.Components
{
    // Moves its cursor along the path by Speed each second of game time.
    public class BGCcCursorChangeLinear : MonoBehaviour
    {
        public float Speed = 5;
        // How far along the path the cursor stands.
        public float Distance;

        void Update() => Distance += Speed * Time.deltaTime;
    }
}
