// Stand-in for the multiplayer service: an in-process room. The local player (actor 1) is alone
// and master until the host adds players; RaiseEvent delivers to the local client where the
// receivers include it and prints what goes to the others; the host hands the client the events
// of other players through NetworkingClient.
using System;
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using Photon.Realtime;
using UnityEngine;

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object> { }

    public class EventData
    {
        public byte Code { get; set; }
        public object CustomData { get; set; }
        public int Sender { get; set; }
    }

    public struct SendOptions
    {
        public static readonly SendOptions SendReliable = new SendOptions();
    }
}

namespace Photon.Realtime
{
    public enum ReceiverGroup { Others, All, MasterClient }

    public class RaiseEventOptions
    {
        public ReceiverGroup Receivers { get; set; }
    }

    public class Player
    {
        internal Player(int actorNumber) => ActorNumber = actorNumber;

        public int ActorNumber { get; }

        public Hashtable CustomProperties { get; } = new Hashtable();

        public bool IsMasterClient => Photon.Pun.PhotonNetwork.MasterClient == this;

        public void SetCustomProperties(Hashtable propertiesToSet)
        {
            foreach (var (key, value) in propertiesToSet) CustomProperties[key] = value;
        }
    }

    public class LoadBalancingClient
    {
        public event Action<EventData> EventReceived;

        // Hands the client an event, as the service does when one arrives.
        public void DeliverEvent(EventData eventData) => EventReceived?.Invoke(eventData);
    }
}

namespace Photon.Pun
{
    public static class PhotonNetwork
    {
        private static readonly List<Player> players = new List<Player>();

        static PhotonNetwork() => Reset();

        public static LoadBalancingClient NetworkingClient { get; private set; }

        public static Player LocalPlayer => players[0];

        public static Player MasterClient { get; private set; }

        public static bool RaiseEvent(byte eventCode, object eventContent, RaiseEventOptions raiseEventOptions, SendOptions sendOptions)
        {
            ReceiverGroup to = raiseEventOptions?.Receivers ?? ReceiverGroup.Others;
            bool local = to == ReceiverGroup.All || to == ReceiverGroup.MasterClient && LocalPlayer.IsMasterClient;
            if (!local || to == ReceiverGroup.All)
            {
                string content = eventContent is object[] items ? "[" + string.Join(", ", items.Select(i => i is string ? $"\"{i}\"" : $"{i}")) + "]" : $"{eventContent}";
                string target = to == ReceiverGroup.MasterClient ? $"MasterClient (actor {MasterClient.ActorNumber})" : to.ToString();
                Console.WriteLine($"[Photon] event {eventCode} to {target}: {content}");
            }
            if (local) NetworkingClient.DeliverEvent(new EventData { Code = eventCode, CustomData = eventContent, Sender = LocalPlayer.ActorNumber });
            return true;
        }

        // Host calls: players join the room and the master client changes.
        public static Player AddPlayer(int actorNumber)
        {
            Player player = new Player(actorNumber);
            players.Add(player);
            return player;
        }

        public static void SetMasterClient(int actorNumber) => MasterClient = players.First(p => p.ActorNumber == actorNumber);

        public static void Reset()
        {
            players.Clear();
            players.Add(new Player(1));
            MasterClient = players[0];
            NetworkingClient = new LoadBalancingClient();
        }
    }

    public class PhotonView : MonoBehaviour { }

    public class PhotonTransformView : MonoBehaviour { }

    public class PhotonRigidbodyView : MonoBehaviour { }
}
