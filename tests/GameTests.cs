/*
 * Checks gameplay in the Game scene by feeding command strings to Program through Play's helpers.
 * Host and Match build a session, and Run sends further commands such as key, wait, mouse, click
 * and remote. The assertions then read scene objects, the local player Me and its PlayerValue and
 * PlayerMovement. Each test begins in Play.Start, which destroys every root object and restarts
 * Program, so nothing carries over between tests. The assembly runs the tests one at a time.
 */
using System.Linq;
using TMPro;
using Unity.Netcode;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;
using static Play;
using Object = UnityEngine.Object;

public class GameTests
{
    /// <summary>
    /// Reads the "_Dissolve" float from the material of the first skinned mesh under the player's
    /// first child; the Ninja test expects 1 while faded and 0 once visible again.
    /// </summary>
    static float Dissolve(Transform player) =>
        player.GetChild(0).GetComponentInChildren<SkinnedMeshRenderer>().material.GetFloat("_Dissolve");

    /// <summary>
    /// GameObject.Find returns null for an inactive or missing object, so this throws rather than
    /// returning empty text.
    /// </summary>
    static string Text(string name) => Find(name).GetComponent<TMP_Text>().text;

    [Fact]
    public void EachClientGetsAPlayerWithItsNameAndLookAtItsTeamSpawn()
    {
        Host("join Bob", "remote 1 body 2", "click B_Ready", "remote 1 ready");
        // Only PlayerValue objects that also carry a NetworkObject are counted, so unnetworked
        // PlayerValue objects in the scene are left out.
        var players = Object.FindObjectsOfType<PlayerValue>().Where(p => p.GetComponent<NetworkObject>()).ToArray();
        Assert.Equal(new[] { "Alice", "Bob" }, players.Select(p => p.name));
        // Bob's "remote 1 body 2" choice shows up as the name of the model under his first child.
        Assert.Equal("Faster", players[1].transform.GetChild(0).GetChild(0).name);
        Assert.Equal(Team.TeamB, players[1].playerTeam.Value);
        // The host is on TeamA, whose spawn is at x = -15; later tests compare against this same
        // string.
        Assert.Equal("(-15, 0, 0)", Me.position.ToString());
        Assert.True(Me.GetComponentInChildren<Camera>().enabled);
        Assert.False(Find("Main Camera").GetComponent<Camera>().enabled);
        Assert.Equal("Alice", Me.GetComponentsInChildren<TMP_Text>().Single(t => t.name == "T_Name").text);
        // A later network load of the Game scene spawns one player per client again, not one more.
        Loader.LoadNetwork(Loader.Scene.Game);
        Run("wait 0.02");
        Assert.Equal(2, Object.FindObjectsOfType<PlayerValue>().Count(p => p.GetComponent<NetworkObject>()));
    }

    [Fact]
    public void MoveRunLeanJumpAndLook()
    {
        // One second of forward input takes x from -15 to -4.8, which is 10.2 units a second; with
        // Run held the next second adds 15.3, which is 1.5 times that.
        Match("key Move performed 0 1", "wait 1");
        Assert.Equal(-4.8, Me.position.x, 2);
        Run("key Run performed", "wait 1");
        Assert.Equal(-4.8 + 15.3, Me.position.x, 2);
        Run("key Run canceled", "key Move performed 1 0");
        // Sideways input turns the Body child, which is read here through its local forward
        // vector.
        Assert.Equal(0.766, (MyMovement.Body.transform.localRotation * Vector3.forward).x, 3);
        Run("key Move canceled", "key Jump performed", "key Jump canceled");
        Assert.True(Me.position.y > 0.1f);
        // After two seconds the jump has ended and the player is back at ground height.
        Run("wait 2");
        Assert.Equal(0, Me.position.y, 3);
        // The mouse delta both turns the player root and pitches the Haed child downward.
        Run("mouse 1 -1");
        Assert.True(Me.forward.z < -0.1f);
        Assert.True((MyMovement.Haed.transform.localRotation * Vector3.forward).y < -0.1f);
    }

    [Fact]
    public void FallingBelowTheLimitPutsThePlayerBackAtItsSpawn()
    {
        Match();
        // From x = 40 the player is expected to fall, pass the limit and be moved back to its
        // TeamA spawn.
        Me.position = new Vector3(40, 0, 0);
        Run("wait 2");
        Assert.Equal("(-15, 0, 0)", Me.position.ToString());
    }

    [Fact]
    public void OwnBaseRechargesAndPowerDropsEveryTenSeconds()
    {
        // Backing off the spawn keeps the player in its own base, where power stays at 100; ten
        // more seconds lower it by one.
        Match("key Move performed 0 -1", "wait 1", "key Move canceled");
        Assert.Equal(100, MyValue.power.Value);
        Assert.Equal("100", MyValue.T_Power.text);
        Run("wait 10");
        Assert.Equal(99, MyValue.power.Value);
    }

    [Theory]
    [InlineData(30, 50, 1, true)]
    [InlineData(50, 50, 1, false)]
    [InlineData(30, 50, 2, false)]
    public void RunningIntoAnEnemyWithMorePowerResetsThePlayer(int power, int otherPower, int other, bool reset)
    {
        // The other player is placed at x = -13, 2 units ahead of Alice's spawn, and she walks
        // into it. Row 1 is Bob, an enemy, with more power, so she resets to 0 and " win" is
        // logged. Row 2 has equal power, so there is no reset. Row 3 is Carl, a teammate, so there
        // is no reset.
        Match($"remote {other} at -13 0 0", $"remote {other} power {otherPower}", $"remote 0 power {power}", "key Move performed 0 1", "wait 0.2");
        Assert.Equal(reset ? 0 : power, MyValue.power.Value);
        Assert.Equal(reset, Log.ToString().Contains(" win"));
    }

    [Fact]
    public void NinjaFadesTheBodyOutForThreeSeconds()
    {
        // The skill fires when the key is released. Alice has the default Ninja body, as the
        // results test also shows.
        Host("click B_Ready", "key Skill canceled", "wait 1");
        Assert.Equal(1, Dissolve(Me));
        Assert.False(MyValue.T_Power.gameObject.activeSelf);
        Run("wait 3.2");
        Assert.Equal(0, Dissolve(Me));
        Assert.True(MyValue.T_Power.gameObject.activeSelf);
    }

    [Fact]
    public void ClonLeavesAWalkingCopyThatIsGoneAfterFourSeconds()
    {
        Host("click B_Clon", "click B_Ready", "key Skill canceled");
        // The copy is the Animator named "Clon" that has no parent, which sets it apart from the
        // Clon model inside the player.
        var copy = Object.FindObjectsOfType<Animator>().Single(a => a.name == "Clon" && !a.transform.parent);
        Assert.True(copy.enabled);
        Assert.Equal(1, copy.GetFloat("Vertical"));
        Assert.Null(copy.GetComponent<SetSkill>());
        Run("wait 4");
        Assert.Equal(1, copy.GetComponent<SkinnedMeshRenderer>().material.GetFloat("_Dissolve"));
        Run("wait 3");
        // Unity's overloaded equality reports a destroyed object as null.
        Assert.True(copy == null);
    }

    [Fact]
    public void FasterDoublesSpeedForFiveSeconds()
    {
        Host("click B_Faster", "click B_Ready", "key Skill canceled");
        Assert.Equal(2, MyMovement.GetMoveSpeed());
        Run("wait 5.1");
        Assert.Equal(1, MyMovement.GetMoveSpeed());
    }

    [Fact]
    public void EnteringTheEnemyBaseScoresAndThreePointsEndTheMatch()
    {
        // Holding forward for 3.5 seconds reaches the enemy base. The score rises, the win message
        // shows, movement is locked and the player returns to spawn. About three seconds later the
        // message is gone and movement is back.
        Match("key Move performed 0 1", "wait 3.5");
        Assert.Equal(1, GameManager.Instance.TeamAScore);
        Assert.Equal("TeamA Win", Text("T_WinMessage"));
        Assert.False(MyMovement.canMove);
        Assert.Equal("(-15, 0, 0)", Me.position.ToString());
        Run("wait 3.1");
        Assert.Null(Find("T_WinMessage"));
        Assert.True(MyMovement.canMove);
        // The move input is still held, so the player walks in again and scores a second time. The
        // match then moves to Final and the cursor is shown.
        Run("wait 6");
        Assert.Equal(2, GameManager.Instance.TeamAScore);
        Assert.Equal("Game", Scene);
        Run("wait 10");
        Assert.Equal("Final", Scene);
        Assert.True(Cursor.visible);
    }

    [Fact]
    public void ResultsPutTheWinningTeamOnThePodiumWithWinAndLose()
    {
        Match();
        // The winning team is set directly so that loading Final can be checked without playing a
        // match.
        GameMultyPlayer.Instance.winTeam = Team.TeamB;
        Run("load Final", "wait 0.02");
        // TeamB, with Bob alone, stands on WinPos. Alice in SlotA0 plays Lose, and Carl fills
        // SlotA1. SlotB1 stays hidden because TeamB has one player.
        Assert.Equal(Find("WinPos").transform.position.ToString(), Find("TeamB").transform.position.ToString());
        var alice = Find("SlotA0").transform.GetChild(0);
        Assert.Equal("Ninja", alice.GetChild(0).GetChild(0).name);
        Assert.True(alice.GetComponent<Animator>().GetBool("Lose"));
        Assert.True(Find("SlotB0").GetComponentInChildren<Animator>().GetBool("Win"));
        Assert.True(Find("SlotA1").transform.GetChild(0).gameObject.activeSelf);
        Assert.False(Find("SlotB1").transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void EnemySlotsCountTheOtherTeam()
    {
        Match("wait 0.5");
        // Alice faces a single enemy, Bob, so only one enemy entry exists, at full scale.
        Assert.NotNull(Find("B_Enemy0"));
        Assert.Null(Find("B_Enemy1"));
        Assert.Equal(178, Find("Bg").GetComponent<RectTransform>().sizeDelta.x);
        Assert.Equal(1f, Find("B_Enemy0").transform.localScale.x, 2);
    }

    [Fact]
    public void PauseStopsMovingAndFreesTheCursorUntilResume()
    {
        // While paused, move input is ignored, so the player stays at spawn.
        Match("key Esc performed", "key Move performed 0 1", "wait 0.3");
        Assert.Equal(1f, Find("P_Pause").transform.localScale.x, 3);
        Assert.True(Cursor.visible);
        Assert.Equal("(-15, 0, 0)", Me.position.ToString());
        Run("click B_MoveSetting", "wait 0.3");
        Assert.Equal(1f, Find("P_MoveSetting").transform.localScale.x, 3);
        Run("click B_CloseMoveSetting", "click B_Resume", "wait 0.3");
        Assert.Equal(0f, Find("P_MoveSetting").transform.localScale.x, 3);
        Assert.Equal(0f, Find("P_Pause").transform.localScale.x, 3);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.True(MyMovement.canMove);
        // Leaving from the game returns to the Start scene.
        Run("click B_Leave", "wait 0.02");
        Assert.Equal("Start", Scene);
    }

    [Fact]
    public void SensitivityFromSliderOrClampedTextSetsTheLookSpeed()
    {
        // The slider value is taken as it is. Typed text above the range is clamped, so 250
        // becomes 100.
        Match("slide MouseXSlider 80", "type MouseYInput 250");
        Assert.Equal(80, MyMovement.rotationSpeed_H);
        Assert.Equal(100, MyMovement.rotationSpeed_V);
        // Non-numeric text logs a message and leaves the previous value in place.
        Run("type MouseXInput abc");
        Assert.Contains("輸入無效", Log.ToString());
        Assert.Equal(80, MyMovement.rotationSpeed_H);
    }

    [Fact]
    public void FpsCounterShowsTheSmoothedFrameRate()
    {
        Match("wait 2");
        Assert.Equal("FPS: 50", Text("T_FPS"));
    }

    [Fact]
    public void DebugButtonsLogThePlayersAndResetThePosition()
    {
        // B_Log writes every player's name, team and number. After half a second of walking,
        // B_ResetPos puts x back within 0.1 of -15.
        Match("key Move performed 0 1", "wait 0.5", "key Move canceled", "click B_Log", "click B_ResetPos");
        Assert.Contains("Name: Bob, Team: TeamB, Num: 1", Log.ToString());
        Assert.Equal(-15, Me.position.x, 1);
    }

    [Fact]
    public void TeastMovePushesTheRigidbody()
    {
        // Start without commands builds no session, so the mover is put together by hand. It has
        // PlayerInput, a Rigidbody, TeastMove and a Head child with LocoCameraManager. A forward
        // moveDirection must carry it along +z.
        Start();
        var mover = new GameObject("Mover", typeof(PlayerInput), typeof(Rigidbody), typeof(TeastMove));
        new GameObject("Head", typeof(LocoCameraManager)).transform.SetParent(mover.transform);
        mover.AddComponent<Player_Input>().moveDirection = Vector3.forward;
        Run("wait 1");
        Assert.True(mover.transform.position.z > 0.1f);
    }
}
