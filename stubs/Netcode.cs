// Plain stand-in for Netcode for GameObjects (Unity.Netcode) and Unity.Collections, written for
// this game's calls only. It is one process, the host's view of the session: it carries no
// traffic, RPCs are plain method calls, and remote clients are made by the host's part
// (ConnectRemoteClient, and ServerRpcParams naming the sender).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Unity.Netcode
{
    public class NetworkManager : MonoBehaviour
    {
        public const ulong ServerClientId = 0;
        public static NetworkManager Singleton { get; private set; }
        private readonly List<ulong> connected = new List<ulong>();
        private ulong nextClientId = 1;

        public bool IsServer { get; private set; }
        public bool IsClient { get; private set; }
        public ulong LocalClientId { get; private set; }
        public IReadOnlyList<ulong> ConnectedClientsIds => connected;
        public NetworkSceneManager SceneManager { get; private set; }
        public event Action<ulong> OnClientConnectedCallback;
        public event Action<ulong> OnClientDisconnectCallback;

        private void Awake()
        {
            Singleton = this;
            SceneManager = new NetworkSceneManager(this);
            DontDestroyOnLoad(gameObject);
        }

        private void OnDestroy()
        {
            if (Singleton != this) return;
            Shutdown();
            Singleton = null;
        }

        public bool StartHost()
        {
            IsServer = IsClient = true;
            LocalClientId = ServerClientId;
            connected.Add(ServerClientId);
            NetworkObject.SpawnSceneObjects();
            OnClientConnectedCallback?.Invoke(ServerClientId);
            return true;
        }

        public bool StartClient()
        {
            IsClient = true;
            Debug.Log("Client started: no host can be reached from this process (the stand-in carries no traffic)");
            return true;
        }

        /// <summary>The host's part: a remote client connects.</summary>
        public ulong ConnectRemoteClient()
        {
            ulong id = nextClientId++;
            connected.Add(id);
            OnClientConnectedCallback?.Invoke(id);
            return id;
        }

        public void DisconnectClient(ulong clientId)
        {
            if (!connected.Remove(clientId)) return;
            foreach (var o in FindObjectsOfType<NetworkObject>().Where(o => o.IsPlayerObject && o.OwnerClientId == clientId))
                Destroy(o.gameObject);
            OnClientDisconnectCallback?.Invoke(clientId);
        }

        public void Shutdown()
        {
            IsServer = IsClient = false;
            connected.Clear();
        }
    }

    public class NetworkSceneManager
    {
        public delegate void OnEventCompletedDelegateHandler(string sceneName, LoadSceneMode loadSceneMode, List<ulong> clientsCompleted, List<ulong> clientsTimedOut);
        public event OnEventCompletedDelegateHandler OnLoadEventCompleted;
        private readonly NetworkManager manager;
        private string loading;

        internal NetworkSceneManager(NetworkManager manager)
        {
            this.manager = manager;
            UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) =>
            {
                if (scene.name != loading || !manager) return;
                loading = null;
                NetworkObject.SpawnSceneObjects();
                OnLoadEventCompleted?.Invoke(scene.name, mode, manager.ConnectedClientsIds.ToList(), new List<ulong>());
            };
        }

        public void LoadScene(string sceneName, LoadSceneMode loadSceneMode)
        {
            loading = sceneName;
            UnityEngine.SceneManagement.SceneManager.LoadScene(sceneName);
        }
    }

    public class NetworkObject : MonoBehaviour
    {
        public ulong OwnerClientId { get; private set; }
        public bool IsSpawned { get; private set; }
        public bool IsPlayerObject { get; private set; }

        internal static void SpawnSceneObjects()
        {
            foreach (var o in FindObjectsOfType<NetworkObject>().Where(o => !o.IsSpawned)) o.Spawn();
        }

        public void Spawn() => SpawnWithOwnership(NetworkManager.ServerClientId);

        public void SpawnAsPlayerObject(ulong clientId, bool destroyWithScene = false)
        {
            IsPlayerObject = true;
            SpawnWithOwnership(clientId);
        }

        private void SpawnWithOwnership(ulong clientId)
        {
            OwnerClientId = clientId;
            IsSpawned = true;
            foreach (var b in GetComponentsInChildren<NetworkBehaviour>())
                try { b.OnNetworkSpawn(); }
                catch (Exception e) { Debug.LogException(e); }
        }
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        private NetworkObject networkObject => GetComponentInParent<NetworkObject>();
        public ulong OwnerClientId => networkObject ? networkObject.OwnerClientId : NetworkManager.ServerClientId;
        public bool IsServer => NetworkManager.Singleton && NetworkManager.Singleton.IsServer;
        public bool IsOwner => networkObject && networkObject.IsSpawned && NetworkManager.Singleton
                               && networkObject.OwnerClientId == NetworkManager.Singleton.LocalClientId;
        public virtual void OnNetworkSpawn() { }
        public virtual void OnDestroy() { }
    }

    public enum NetworkVariableReadPermission { Everyone }
    public enum NetworkVariableWritePermission { Server, Owner }

    /// <summary>Keeps its value; the permissions are taken, not enforced.</summary>
    public class NetworkVariable<T>
    {
        public T Value { get; set; }
        public NetworkVariable(T value = default, NetworkVariableReadPermission readPerm = NetworkVariableReadPermission.Everyone,
            NetworkVariableWritePermission writePerm = NetworkVariableWritePermission.Server)
        {
            Value = value;
        }
    }

    public struct NetworkListEvent<T> { }

    public class NetworkList<T> : IEnumerable<T>
    {
        public delegate void OnListChangedDelegate(NetworkListEvent<T> changeEvent);
        public event OnListChangedDelegate OnListChanged;
        private readonly List<T> items = new List<T>();

        public int Count => items.Count;
        public T this[int index]
        {
            get => items[index];
            set { items[index] = value; OnListChanged?.Invoke(default); }
        }
        public void Add(T item) { items.Add(item); OnListChanged?.Invoke(default); }
        public void RemoveAt(int index) { items.RemoveAt(index); OnListChanged?.Invoke(default); }
        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public struct ServerRpcReceiveParams
    {
        public ulong SenderClientId;
    }

    public struct ServerRpcParams
    {
        public ServerRpcReceiveParams Receive;
    }

    public enum SendTo { Server }

    [AttributeUsage(AttributeTargets.Method)]
    public class ServerRpcAttribute : Attribute
    {
        public bool RequireOwnership { get; set; } = true;
    }

    [AttributeUsage(AttributeTargets.Method)] public class ClientRpcAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class RpcAttribute : Attribute
    {
        public RpcAttribute(SendTo target) { }
    }
}

namespace Unity.Collections
{
    public struct FixedString64Bytes : IEquatable<FixedString64Bytes>
    {
        private readonly string value;
        public FixedString64Bytes(string value) { this.value = value ?? ""; }
        public static implicit operator FixedString64Bytes(string value) => new FixedString64Bytes(value);
        public override string ToString() => value ?? "";
        public bool Equals(FixedString64Bytes other) => ToString() == other.ToString();
        public override bool Equals(object obj) => obj is FixedString64Bytes other && Equals(other);
        public override int GetHashCode() => ToString().GetHashCode();
        public static bool operator ==(FixedString64Bytes a, FixedString64Bytes b) => a.Equals(b);
        public static bool operator !=(FixedString64Bytes a, FixedString64Bytes b) => !a.Equals(b);
    }
}
