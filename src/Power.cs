using UnityEngine;

/// <summary>
/// A team's base: its own players recharge here, an enemy player entering scores for its team.
/// </summary>
public class Power : MonoBehaviour
{
    [SerializeField] private Team team;
    [SerializeField] private Transform spawnPoint;

    public Transform GetSpawnPosition()
    {
        return spawnPoint;
    }

    private void OnTriggerEnter(Collider other)
    {
        PlayerValue player = other.GetComponent<PlayerValue>();
        if (!player) return;
        if (player.playerTeam.Value == team)
        {
            player.ReCharge();
        }
        else
        {
            StartCoroutine(GameManager.Instance.AddScore(player.playerTeam.Value));
        }
    }
}
