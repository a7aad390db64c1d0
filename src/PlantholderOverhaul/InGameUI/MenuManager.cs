using System.Linq;
using ExitGames.Client.Photon;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;

namespace PlantholderOverhaul.InGameUI
{
    /// <summary>
    /// Shows one page of the menu at a time, refreshes it, and turns pings into button presses.
    /// </summary>
    public class MenuManager : MonoBehaviour
    {
        // Outside debug mode the button boxes are invisible.
        public static bool debugRender = false;

        private MenuPage shownPage;

        private void Start()
        {
            ShowPage("MainPage");
        }

        private void Update()
        {
            if (Time.time - MenuManagerHelper.lastUpdate < MenuManagerHelper.updateTreshold)
                return;
            MenuManagerHelper.lastUpdate = Time.time;
            shownPage?.onUpdate.Invoke();

            // The host tells the other players which map it displays.
            if (PhotonNetwork.LocalPlayer.IsMasterClient)
            {
                object[] data = new object[] { Plugin.Id, "IAmOnThePage", MenuManagerHelper.currentLevel };
                PhotonNetwork.RaiseEvent(199, data, new RaiseEventOptions { Receivers = ReceiverGroup.Others }, SendOptions.SendReliable);
            }
        }

        public void ShowPage(string name)
        {
            foreach (MenuPage page in GetComponentsInChildren<MenuPage>(true))
            {
                page.gameObject.SetActive(page.name == name);
                if (page.name == name)
                    shownPage = page;
            }
            MenuManagerHelper.lastUpdate = -MenuManagerHelper.updateTreshold;
        }

        /// <summary>
        /// Presses the button of the shown page whose box holds the point. Pings land on the wall
        /// behind the screen, so only x and y are compared, in the menu's local space.
        /// </summary>
        public void PingPointerEvent(Vector3 point)
        {
            if (shownPage == null)
                return;
            Vector3 local = transform.InverseTransformPoint(point);
            MenuButton button = shownPage.GetComponentsInChildren<MenuButton>().FirstOrDefault(b =>
                Mathf.Abs(local.x - b.transform.localPosition.x) <= b.transform.localScale.x / 2f &&
                Mathf.Abs(local.y - b.transform.localPosition.y) <= b.transform.localScale.y / 2f);
            button?.onPress.Invoke(point);
        }

        /// <summary>
        /// Paints the characters of text alternately in the two colours.
        /// </summary>
        public static string StripeLinePaint(string text, string hex1, string hex2)
        {
            string painted = "";
            for (int i = 0; i < text.Length; i++)
                painted += $"<#{(i % 2 == 0 ? hex1 : hex2)}>{text[i]}</color>";
            return painted;
        }
    }
}
