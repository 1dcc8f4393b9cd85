/*
 * Checks the flow from the start menu through the lobby and room to the match, using Play's Start,
 * Host and Run command helpers. The join and remote commands stand in for other clients. The tests
 * check scene names, UI texts, scales, sprites and NetworkManager state after each step.
 */
using System.Linq;
using TMPro;
using Unity.Netcode;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;
using Object = UnityEngine.Object;

public class MenuAndRoomTests
{
    [Fact]
    public void StartMenuOpensLobbyQuitsAndResetsTimeScale()
    {
        // The quitting handler records that B_Quit quit. Time scale is set to 0 first so the test
        // proves that the Start scene puts it back to 1.
        bool quit = false;
        Application.quitting += () => quit = true;
        Time.timeScale = 0;
        Start("click B_Quit", "click B_Start");
        Assert.True(quit);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("Lobby", Scene);
    }

    [Fact]
    public void BackOnStartTheSessionIsCleanedSoTheNextLobbyHasOneOfEach()
    {
        // Returning to Start and entering the lobby again must leave exactly one NetworkManager,
        // GameMultyPlayer and GameLobby.
        Host("load Start", "click B_Start");
        Assert.Single(Object.FindObjectsOfType<NetworkManager>());
        Assert.Single(Object.FindObjectsOfType<GameMultyPlayer>());
        Assert.Single(Object.FindObjectsOfType<GameLobby>());
    }

    [Fact]
    public void NickNameChecksWarnThenAGoodNameHostsTheRoom()
    {
        // An empty name only shows a warning, which is gone after about three seconds. A
        // 40-character name is refused for the client button too, and 30 characters are accepted.
        Start("click B_Start", "click B_Host");
        Assert.Equal("Please enter anick name", Find("T_Warning").GetComponent<TMP_Text>().text);
        Run("wait 3.1");
        Assert.Null(Find("T_Warning"));
        Run("type NameInput " + new string('a', 40), "click B_Client");
        Assert.Equal("Please shorten your name", Find("T_Warning").GetComponent<TMP_Text>().text);
        Run("type NameInput " + new string('a', 30), "click B_Host");
        Assert.Equal("Room", Scene);
        Assert.Equal(new string('a', 30), GameMultyPlayer.Instance.GetPlayerData().playerName.ToString());
    }

    [Fact]
    public void JoiningAsClientStartsTheClientAndHidesThePanel()
    {
        Start("click B_Start", "type NameInput Bob", "click B_Client");
        Assert.True(NetworkManager.Singleton.IsClient);
        Assert.False(NetworkManager.Singleton.IsServer);
        Assert.Null(Find("StartUI"));
        Assert.Equal("Lobby", Scene);
    }

    [Fact]
    public void RoomInfoShowsTheCreatedRoom()
    {
        Host();
        Assert.Equal("Room: Alice", Find("T_RoomName").GetComponent<TMP_Text>().text);
        // The room code is exactly six capital letters.
        Assert.Matches("^Code: [A-Z]{6}$", Find("T_RoomCode").GetComponent<TMP_InputField>().text);
    }

    [Fact]
    public void SlotsShowConnectedPlayersAndTheCameraGoesToTheLocalOne()
    {
        // Slots follow connection order: Alice is 0 and Bob is 1. Only Bob is ready, and no third
        // model exists. The main camera sits at the local player's slot camera, and the room
        // camera faces -z.
        Host("join Bob", "remote 1 ready");
        Assert.Equal("Alice", Find("T_PlayerName0").GetComponent<TMP_Text>().text);
        Assert.Equal("Bob", Find("T_PlayerName1").GetComponent<TMP_Text>().text);
        Assert.Equal("NinjaAvatar", Find("Model0").GetComponent<Animator>().avatar.name);
        Assert.Null(Find("T_Ready0"));
        Assert.NotNull(Find("T_Ready1"));
        Assert.Null(Find("Model2"));
        Assert.Equal(Find("SlotCamera0").transform.position.ToString(), Camera.main.transform.position.ToString());
        Assert.Equal(-1, (Find("RoomCamera").transform.rotation * Vector3.forward).z, 3);
    }

    [Fact]
    public void ChoosingACharacterSetsTheBodyAndUnreadies()
    {
        // Picking Clon sets bodyId 1 and clears the ready flag set just before. The chosen button
        // is enlarged to 1.5 and disabled, while the others stay at 1 and can be clicked.
        Host("join Bob", "click B_Ready", "click B_Clon");
        Assert.Equal(1, GameMultyPlayer.Instance.GetPlayerData().bodyId);
        Assert.False(GameMultyPlayer.Instance.GetPlayerData().isReady);
        Assert.False(Find("B_Clon").GetComponent<Button>().interactable);
        Assert.Equal(1.5f, Find("B_Clon").transform.localScale.x);
        Assert.True(Find("B_Ninja").GetComponent<Button>().interactable);
        Assert.Equal(1f, Find("B_Ninja").transform.localScale.x);
        Assert.Equal("Clon", Find("Model0").transform.GetChild(0).GetChild(0).name);
    }

    [Fact]
    public void TheMatchStartsOnlyWhenEveryConnectedPlayerIsReady()
    {
        // Ready toggles, so two clicks leave Alice not ready. A third click makes her ready, but
        // the match waits for Bob. It starts only when he is ready, and the lobby room is cleared.
        Host("join Bob", "click B_Ready", "click B_Ready");
        Assert.False(CharacterSelectReady.instance.isReady);
        Run("click B_Ready");
        Assert.Equal("Room", Scene);
        Run("remote 1 ready");
        Assert.Equal("Game", Scene);
        Assert.Null(GameLobby.Instance.GetRoom());
    }

    [Fact]
    public void OlderReadyCounterStartsTheMatchWhenTheCountIsReached()
    {
        Host();
        // A ready counter is built at runtime on the host. One ready call after it spawns is
        // enough to load Game.
        var counter = new GameObject("Counter", typeof(NetworkObject), typeof(TestCharacterSelectReady));
        Run("wait 0.02");
        counter.GetComponent<TestCharacterSelectReady>().SetPlayerReadyServerRpc();
        Run("wait 0.02");
        Assert.Equal("Game", Scene);
        // On a client peer the counter is the server's to spawn.
        Start("click B_Start", "type NameInput Bob", "click B_Client");
        // On a client the new counter is never spawned.
        counter = new GameObject("Counter", typeof(NetworkObject), typeof(TestCharacterSelectReady));
        Run("wait 0.02");
        Assert.False(counter.GetComponent<NetworkObject>().IsSpawned);
    }

    [Fact]
    public void TheHostKicksAJoinedPlayer()
    {
        // Kicking removes Bob from the player data list, from the room models and from the
        // connected client ids.
        Host("join Bob", "click B_Kick1");
        Assert.Single(GameMultyPlayer.Instance.playerDataNetworkList);
        Assert.Null(Find("Model1"));
        Assert.Equal(new ulong[] { 0 }, NetworkManager.Singleton.ConnectedClientsIds);
    }

    [Fact]
    public void WhenTheServerLeavesTheNoticeShowsAndLeadsToTheLobby()
    {
        // A guest leaving shows no notice. Client 0, the server, leaving does show it, and its
        // button leads to Lobby.
        Host("join Bob", "remote 1 leave");
        Assert.Null(Find("HostDisconnectUI"));
        Run("remote 0 leave");
        Assert.NotNull(Find("HostDisconnectUI"));
        Run("click B_BackToLobby");
        Assert.Equal("Lobby", Scene);
    }

    [Theory]
    [InlineData("Game", "Start")]
    [InlineData("Room", "Lobby")]
    [InlineData("Final", "Lobby")]
    public void ScenesOpenedWithoutASessionGoBack(string scene, string back)
    {
        // Each scene opened with no session falls back: Game goes to Start, and Room and Final go
        // to Lobby.
        Start("load " + scene, "wait 0.02");
        Assert.Equal(back, Scene);
    }

    [Fact]
    public void HoverScalesAndSwapsTheSpriteAndPanelsSlideIn()
    {
        // Hovering scales the button to 1.2 and swaps in its select sprite. Unhovering restores
        // the scale and sprite. Panels ease into place over the waits.
        Start("click B_Start", "hover B_Host", "wait 0.2");
        Assert.Equal(1.2f, Find("B_Host").transform.localScale.x, 3);
        Assert.Equal("B_HostSelectSprite", Find("B_Host").GetComponent<Image>().sprite.name);
        Run("unhover B_Host", "wait 0.2", "click B_Lobby", "wait 0.6");
        Assert.Equal(1f, Find("B_Host").transform.localScale.x, 3);
        Assert.Equal("B_HostSprite", Find("B_Host").GetComponent<Image>().sprite.name);
        Assert.Equal(200f, Find("P_Lobby").transform.localPosition.y, 3);
        Assert.Equal(1f, Find("P_Lobby").transform.localScale.x, 3);
        Run("type NameInput Alice", "click B_Host", "wait 0.6");
        Assert.Equal(0f, Find("RoomUI").transform.localPosition.y, 3);
    }

    [Fact]
    public void DropdownSampleShowsTheSelectionOrTheError()
    {
        var go = new GameObject("Dropdowns", typeof(DropdownSample), typeof(TextMeshProUGUI));
        var without = new GameObject("Without", typeof(TMP_Dropdown)).GetComponent<TMP_Dropdown>();
        var with = new GameObject("With", typeof(TMP_Dropdown)).GetComponent<TMP_Dropdown>();
        // Set pairs each field name with a value. A value of -1 on the dropdown with a placeholder
        // gives the error. Otherwise the text shows both values as "without - with".
        var sample = go.GetComponent<DropdownSample>().Set("text", go.GetComponent<TextMeshProUGUI>(),
            "dropdownWithoutPlaceholder", without, "dropdownWithPlaceholder", with);
        with.value = -1;
        sample.OnButtonClick();
        Assert.Equal("Error: Please make a selection", go.GetComponent<TextMeshProUGUI>().text);
        without.value = 2;
        with.value = 1;
        sample.OnButtonClick();
        Assert.Equal("Selected values:\n2 - 1", go.GetComponent<TextMeshProUGUI>().text);
    }
}
