/*
 * Tests menu sync over Photon. A client sends page turns to the master client and follows the
 * host's page while sync is on. The master applies turns from other modded players while
 * interaction is allowed, and ignores events tagged with another mod's id.
 */
using ExitGames.Client.Photon;
using Photon.Pun;
using PlantholderOverhaul;
using PlantholderOverhaul.InGameUI;
using Xunit;

public class MultiplayerTests
{
    [Fact]
    public void Multiplayer_ClientsForwardTurnsAndFollowTheHost()
    {
        using var game = new Game();
        // Player 2 joins with the mod and becomes master, so the local player is a client.
        game.Run("scene Airport", "wait 1", "join 2 mod", "master 2");

        // As a client the press only sends TurnThePage to the master, and the local level stays 0
        // until the host answers.
        game.Press("bNext");
        Assert.Contains("[Photon] event 199 to MasterClient (actor 2): [\"Ralrato.PlantholderOverhaul\", \"TurnThePage\", 1]", game.Log);
        Assert.Equal(0, MenuManagerHelper.currentLevel);

        game.Run("event 2 IAmOnThePage 2");
        Assert.Equal(2, MenuManagerHelper.currentLevel);
        Plugin.cfg_syncMap.Value = false;
        game.Run("event 2 IAmOnThePage 1");
        Assert.Equal(2, MenuManagerHelper.currentLevel);

        // The local player becomes master again, so player 3's turn moves level 2 to 3.
        game.Run("master 1", "join 3 mod", "event 3 TurnThePage 1");
        Assert.Equal(3, MenuManagerHelper.currentLevel);
        Plugin.cfg_allowInteractOthers.Value = false;
        game.Run("event 3 TurnThePage 1");
        Assert.Equal(3, MenuManagerHelper.currentLevel);

        Plugin.cfg_allowInteractOthers.Value = true;
        // Same event code but another mod's id, so the event is ignored.
        PhotonNetwork.NetworkingClient.DeliverEvent(new EventData { Code = 199, Sender = 3, CustomData = new object[] { "Other.Mod", "TurnThePage", 1 } });
        Assert.Equal(3, MenuManagerHelper.currentLevel);
    }
}
