using UnityEngine;
using UnityEngine.Events;

namespace PlantholderOverhaul.InGameUI
{
    /// <summary>
    /// A touch button: MenuManager raises onPress with the world point of a ping inside its box.
    /// </summary>
    public class MenuButton : MonoBehaviour
    {
        public UnityEvent<Vector3> onPress = new UnityEvent<Vector3>();
    }
}
