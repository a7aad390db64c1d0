using UnityEngine;

namespace PlantholderOverhaul
{
    public static class Helpers
    {
        /// <summary>
        /// Puts go and everything under it on the layer; with makeActive they are also activated.
        /// </summary>
        public static void SetLayer(this GameObject go, int layer, bool makeActive)
        {
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
            {
                t.gameObject.layer = layer;
                if (makeActive)
                    t.gameObject.SetActive(true);
            }
        }
    }
}
