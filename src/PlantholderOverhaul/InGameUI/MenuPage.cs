using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace PlantholderOverhaul.InGameUI
{
    /// <summary>
    /// A page of the menu: MenuManager raises onUpdate while the page is shown.
    /// </summary>
    public class MenuPage : MonoBehaviour
    {
        public UnityEvent onUpdate = new UnityEvent();
        public Dictionary<string, MenuText> texts = new Dictionary<string, MenuText>();
    }
}
