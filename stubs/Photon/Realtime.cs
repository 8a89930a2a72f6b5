// Stand-in for Photon Realtime's room types and ExitGames' Hashtable (PUN 2): the rooms that the
// offline lobby holds and the room this client is in.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
    /// <summary>Photon's Hashtable: a missing key reads as null.</summary>
    public class Hashtable : Dictionary<object, object>
    {
        public new object this[object key]
        {
            get { object v; return TryGetValue(key, out v) ? v : null; }
            set { base[key] = value; }
        }
    }
}

namespace Photon.Realtime
{
    public class RoomInfo
    {
        public RoomInfo(string name, int playerCount, int maxPlayers, bool isOpen = true, bool isVisible = true)
        {
            Name = name;
            PlayerCount = playerCount;
            MaxPlayers = maxPlayers;
            IsOpen = isOpen;
            IsVisible = isVisible;
        }

        public string Name { get; private set; }
        public int PlayerCount { get; set; }
        public int MaxPlayers { get; set; }
        public bool IsOpen { get; set; }
        public bool IsVisible { get; set; }
        public ExitGames.Client.Photon.Hashtable CustomProperties = new ExitGames.Client.Photon.Hashtable();
        public override string ToString() { return string.Format("Room: '{0}' {1}/{2}", Name, PlayerCount, MaxPlayers); }
    }

    public class Room : RoomInfo
    {
        public Room(string name, int playerCount, int maxPlayers) : base(name, playerCount, maxPlayers) { }
    }

    public class RoomOptions
    {
        public int MaxPlayers;
    }
}
