/*
 * Fills the Photon lobby with four rooms, opens the room list through MM.ork, and prints the
 * popup, search state and rows before and after 0.6 s. Selecting D and then A shows which rows
 * lead into a room. A second scene opens the list, cancels with crk, then tries rj and, after
 * leaving, rc, printing the room joined or created each time.
 */
using System;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;

// The room list (MM, MMList) from the Photon lobby, joining a room, cancelling, and the
// create/join-random buttons (MM.rc, MM.rj).
public static class RoomList
{
    public static void Lobby()
    {
        // A is 1 of 4, B is full at 4 of 4, C is 2 of 4, and D is 2 of 4 with its fourth argument
        // false.
        PhotonNetwork.LobbyRooms.Add(new RoomInfo("A", 1, 4));
        PhotonNetwork.LobbyRooms.Add(new RoomInfo("B", 4, 4));
        PhotonNetwork.LobbyRooms.Add(new RoomInfo("C", 2, 4));
        PhotonNetwork.LobbyRooms.Add(new RoomInfo("D", 2, 4, false));
    }

    public static MMList Row(string room)
    {
        // Only active rows count, and the match is on label[0]. When no shown row has that room
        // this returns null, so callers must name a room that is listed.
        return Array.Find(MM.instance.mmList, r => r.gameObject.activeSelf && r.label[0].text == room);
    }

    static void Print()
    {
        // mmObj[0] is read as the popup and mmObj[1] as the searching marker; label[0] is the line
        // Scene built under mmObj[3].
        Console.WriteLine("popup " + (MM.instance.mmObj[0].activeSelf ? "open" : "closed") + ", searching " + MM.instance.mmObj[1].activeSelf + ", " + MM.instance.label[0].text);
        foreach (MMList row in MM.instance.mmList)
            Console.WriteLine("  " + (row.gameObject.activeSelf ? row.label[0].text + " \"" + row.label[1].text + "\" " + row.sprite[0].gradientTop : "(hidden)"));
    }

    public static void Run()
    {
        Scene.Build();
        Engine.Frame();
        Lobby();
        MM.instance.ork();
        Print();
        // The rows are printed again after 0.6 s, to show what ork fills in over time.
        Engine.Run(0.6f);
        Print();
        Row("D").select();
        Console.WriteLine("select D: in room " + PhotonNetwork.InRoom + ", popup open " + MM.instance.mmObj[0].activeSelf);
        Row("A").select();
        Console.WriteLine("select A: in room " + PhotonNetwork.InRoom + " \"" + PhotonNetwork.CurrentRoom.Name + "\" " + PhotonNetwork.CurrentRoom.PlayerCount + "/" + PhotonNetwork.CurrentRoom.MaxPlayers + ", popup open " + MM.instance.mmObj[0].activeSelf);

        Scene.Build();
        Engine.Frame();
        Lobby();
        MM.instance.ork();
        Engine.Run(0.6f);
        MM.instance.crk();
        // One frame runs after crk before the popup and lobby state are read.
        Engine.Frame();
        Console.WriteLine("cancel: popup open " + MM.instance.mmObj[0].activeSelf + ", in lobby " + PhotonNetwork.InLobby);
        MM.instance.rj();
        Console.WriteLine("join random (rj): \"" + PhotonNetwork.CurrentRoom.Name + "\" " + PhotonNetwork.CurrentRoom.PlayerCount + "/" + PhotonNetwork.CurrentRoom.MaxPlayers);
        // The joined room is left before rc, so creating starts from outside a room.
        PhotonNetwork.LeaveRoom();
        MM.instance.rc();
        Console.WriteLine("create (rc): in room " + PhotonNetwork.InRoom + ", " + PhotonNetwork.CurrentRoom.PlayerCount + "/" + PhotonNetwork.CurrentRoom.MaxPlayers + ", rooms on the server " + PhotonNetwork.LobbyRooms.Count);
    }
}
