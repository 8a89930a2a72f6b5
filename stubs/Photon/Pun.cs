// Stand-in for Photon PUN 2: offline and single-client, and this client is the master. A lobby
// holds the rooms that the host puts there (other players' rooms) and hands their list to the
// PUN callbacks a frame after JoinLobby, as the network would. JoinRoom, CreateRoom and
// JoinRandomRoom put this client in a room. RPC calls the [PunRPC] method of that name on the
// view's object at once for the targets that include this client, and on nobody for Others.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Photon.Realtime;
using UnityEngine;

namespace Photon.Pun
{
    [AttributeUsage(AttributeTargets.Method)]
    public class PunRPC : Attribute { }

    public enum RpcTarget { All, Others, MasterClient, AllBuffered, OthersBuffered, AllViaServer, AllBufferedViaServer }

    public class MonoBehaviourPunCallbacks : MonoBehaviour
    {
        public virtual void OnRoomListUpdate(List<RoomInfo> roomList) { }
    }

    public static class PhotonNetwork
    {
        static int lastViewId;

        /// <summary>The other players' rooms on the server (the host puts them here).</summary>
        public static readonly List<RoomInfo> LobbyRooms = new List<RoomInfo>();
        public static bool InLobby { get; private set; }
        public static Room CurrentRoom { get; private set; }
        public static bool InRoom { get { return CurrentRoom != null; } }
        /// <summary>
        /// Time here is the engine clock that only Frame advances; in PUN it is the time of the
        /// Photon server.
        /// </summary>
        public static double Time { get { return Engine.now; } }

        /// <summary>The players on the server: those in the rooms, and this client.</summary>
        public static int CountOfPlayers { get { return LobbyRooms.Sum(r => r.PlayerCount) + (InRoom ? 0 : 1); } }

        /// <summary>Back to a fresh start: no lobby, no room, no rooms listed.</summary>
        public static void Reset()
        {
            LobbyRooms.Clear();
            InLobby = false;
            CurrentRoom = null;
            lastViewId = 0;
        }

        public static bool JoinLobby()
        {
            InLobby = true;
            List<RoomInfo> list = new List<RoomInfo>(LobbyRooms);
            // The callback gets a copy of the whole room list as it was at this call, while PUN 2
            // passes only the rooms that changed since its last update.
            Engine.Later(() => { foreach (MonoBehaviourPunCallbacks cb in Engine.Alive<MonoBehaviourPunCallbacks>()) cb.OnRoomListUpdate(list); });
            return true;
        }

        public static bool LeaveLobby()
        {
            if (!InLobby) return false;
            InLobby = false;
            return true;
        }

        static void Enter(RoomInfo info)
        {
            info.PlayerCount++;
            Room room = new Room(info.Name, info.PlayerCount, info.MaxPlayers);
            foreach (KeyValuePair<object, object> p in info.CustomProperties) room.CustomProperties[p.Key] = p.Value;
            InLobby = false;
            CurrentRoom = room;
        }

        static bool CanJoin(RoomInfo r) { return r.IsOpen && r.PlayerCount < r.MaxPlayers; }

        public static bool JoinRoom(string roomName)
        {
            RoomInfo info = LobbyRooms.Find(r => r.Name == roomName);
            // No connection state is checked here, while PUN refuses to join a room unless the
            // client is connected and ready.
            if (InRoom || info == null || !CanJoin(info)) return false;
            Enter(info);
            return true;
        }

        public static bool JoinRandomRoom()
        {
            RoomInfo info = LobbyRooms.Find(r => r.IsVisible && CanJoin(r));
            if (InRoom || info == null) return false;
            Enter(info);
            return true;
        }

        public static bool CreateRoom(string roomName, RoomOptions roomOptions = null)
        {
            if (InRoom) return false;
            roomOptions = roomOptions ?? new RoomOptions();
            RoomInfo info = new RoomInfo(roomName ?? Guid.NewGuid().ToString(), 0, roomOptions.MaxPlayers);
            LobbyRooms.Add(info);
            Enter(info);
            return true;
        }

        public static bool LeaveRoom()
        {
            if (!InRoom) return false;
            RoomInfo info = LobbyRooms.Find(r => r.Name == CurrentRoom.Name);
            if (info != null && --info.PlayerCount == 0) LobbyRooms.Remove(info);
            CurrentRoom = null;
            return true;
        }

        public static GameObject InstantiateSceneObject(string prefabName, Vector3 position, Quaternion rotation, byte group = 0, object[] data = null)
        {
            GameObject prefab = Resources.Load<GameObject>(prefabName);
            if (!InRoom || prefab == null)
            {
                Debug.LogError("Failed to InstantiateSceneObject prefab: " + prefabName + (InRoom ? ". It is not in the Resources." : ". Client should be in a room."));
                return null;
            }
            GameObject go = UnityEngine.Object.Instantiate(prefab, position, rotation);
            foreach (PhotonView view in Engine.Alive<PhotonView>())
                if (view.ViewID == 0 && view.gameObject.transform.IsChildOf(go.transform)) view.ViewID = ++lastViewId;
            return go;
        }
    }

    public class PhotonView : MonoBehaviour
    {
        public int ViewID;

        public static PhotonView Get(Component component)
        {
            for (Transform t = component.transform; t != null; t = t.parent)
            {
                PhotonView view = t.GetComponent<PhotonView>();
                if (view != null) return view;
            }
            return null;
        }

        public void RPC(string methodName, RpcTarget target, params object[] parameters)
        {
            if (target == RpcTarget.Others || target == RpcTarget.OthersBuffered) return;
            parameters = parameters ?? new object[0];
            foreach (MonoBehaviour mb in gameObject.components.OfType<MonoBehaviour>())
                foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (m.Name != methodName || m.GetCustomAttribute<PunRPC>() == null || !Fits(m.GetParameters(), parameters)) continue;
                    try { m.Invoke(mb, parameters); }
                    catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
                    // Only the first matching method runs, whereas PUN calls the method on every
                    // script of the object that has it.
                    return;
                }
            Debug.LogError(string.Format("PhotonView {0}: no [PunRPC] method '{1}' that takes ({2}).", ViewID, methodName,
                string.Join(", ", parameters.Select(p => p == null ? "null" : p.GetType().Name))));
        }

        static bool Fits(ParameterInfo[] ps, object[] args)
        {
            if (ps.Length != args.Length) return false;
            for (int i = 0; i < ps.Length; i++)
                if (args[i] == null ? ps[i].ParameterType.IsValueType : !ps[i].ParameterType.IsInstanceOfType(args[i])) return false;
            return true;
        }
    }
}
