// Plain stand-in for Unity's Lobby service (Unity.Services.Lobbies), a server that can't be had
// here: an in-memory list of lobbies, written for this game's calls only.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Unity.Services.Lobbies.Models;

namespace Unity.Services.Lobbies
{
    public class LobbyServiceException : Exception
    {
        public LobbyServiceException(string message) : base(message) { }
    }

    public class LobbyService
    {
        public static LobbyService Instance { get; } = new LobbyService();
        private readonly Dictionary<string, Lobby> lobbies = new Dictionary<string, Lobby>();
        private readonly Random random = new Random();

        public Task<Lobby> CreateLobbyAsync(string lobbyName, int maxPlayers)
        {
            var host = new Player { Id = Guid.NewGuid().ToString("N") };
            var lobby = new Lobby
            {
                Id = Guid.NewGuid().ToString("N"),
                Name = lobbyName,
                LobbyCode = new string(Enumerable.Range(0, 6).Select(_ => (char)('A' + random.Next(26))).ToArray()),
                HostId = host.Id,
                Players = new List<Player> { host },
            };
            lobbies[lobby.Id] = lobby;
            return Task.FromResult(lobby);
        }

        public Task DeleteLobbyAsync(string lobbyId) =>
            lobbies.Remove(lobbyId) ? Task.CompletedTask : Task.FromException(new LobbyServiceException("lobby not found: " + lobbyId));

        public Task RemovePlayerAsync(string lobbyId, string playerId)
        {
            if (!lobbies.TryGetValue(lobbyId, out var lobby))
                return Task.FromException(new LobbyServiceException("lobby not found: " + lobbyId));
            if (lobby.Players.RemoveAll(p => p.Id == playerId) == 0)
                return Task.FromException(new LobbyServiceException("player not found: " + playerId));
            return Task.CompletedTask;
        }
    }
}

namespace Unity.Services.Lobbies.Models
{
    public class Player
    {
        public string Id { get; set; }
    }

    public class Lobby
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string LobbyCode { get; set; }
        public string HostId { get; set; }
        public List<Player> Players { get; set; }
    }
}
