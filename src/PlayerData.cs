using System;
using Unity.Collections;

/// <summary>
/// One entry of the session's player list, kept by GameMultyPlayer on the server.
/// </summary>
public struct PlayerData : IEquatable<PlayerData>
{
    public ulong clientId;
    public int playerNum;
    public FixedString64Bytes playerName;
    public FixedString64Bytes playerId;
    public Team playerTeam;
    public int bodyId;
    public bool isReady;

    public bool Equals(PlayerData other)
    {
        return clientId == other.clientId && playerNum == other.playerNum && playerName == other.playerName &&
               playerId == other.playerId && playerTeam == other.playerTeam && bodyId == other.bodyId &&
               isReady == other.isReady;
    }
}
