/*
 * Opens the room list from the lobby and checks how rows are filled, labelled and coloured, which
 * rooms can be joined, and what the cancel, join and create buttons do. Open shows the list and
 * gives it 0.6 s to fill before any assertion.
 */
using System;
using Photon.Pun;
using Photon.Realtime;
using UnityEngine;
using Xunit;

public class RoomListTests
{
    static void Open()
    {
        Scene.Build();
        Engine.Frame();
        RoomList.Lobby();
        MM.instance.ork();
        Engine.Run(0.6f);
    }

    [Fact]
    public void ShowsTheLobbysRooms()
    {
        Open();
        Assert.Equal("PLAYER 10", MM.instance.label[0].text);
        Assert.False(MM.instance.mmObj[1].activeSelf);
        Assert.False(MM.instance.mmList[0].gameObject.activeSelf);
        // filled from the bottom row: fuller rooms first (C, D 2/4, then A 1/4), the full B last
        Assert.Equal(new[] { "B", "A", "D", "C" }, Array.ConvertAll(MM.instance.mmList[1..], r => r.label[0].text));
        Assert.Equal("Waiting..[1/4]", RoomList.Row("A").label[1].text);
        Assert.Equal("Playing..", RoomList.Row("D").label[1].text);
        Assert.Equal(Color.red, RoomList.Row("D").sprite[1].gradientBottom);
        Assert.Equal(Color.white, RoomList.Row("A").sprite[0].gradientTop);
    }

    [Fact]
    public void JoinsAnOpenRoomAndNotAClosedOne()
    {
        Open();
        // D is playing, so selecting it joins nothing and leaves the list open.
        RoomList.Row("D").select();
        Assert.False(PhotonNetwork.InRoom);
        Assert.True(MM.instance.mmObj[0].activeSelf);
        RoomList.Row("A").select();
        Assert.Equal("A", PhotonNetwork.CurrentRoom.Name);
        // Joining A makes it two players: the one already waiting and this client.
        Assert.Equal(2, PhotonNetwork.CurrentRoom.PlayerCount);
        Assert.False(MM.instance.mmObj[0].activeSelf);
    }

    [Fact]
    public void CancelLeavesTheLobbyAndTheButtonsReachARoom()
    {
        Open();
        // crk leaves the lobby, so the room E added later never gets a row.
        MM.instance.crk();
        Engine.Frame();
        Assert.False(PhotonNetwork.InLobby);
        MM.instance.roomList.Add(new RoomInfo("E", 0, 4));
        Engine.Run(1f);
        Assert.Null(RoomList.Row("E"));
        MM.instance.rj();
        Assert.Equal("A", PhotonNetwork.CurrentRoom.Name);
        PhotonNetwork.LeaveRoom();
        // With no lobby rooms left, rj joins nothing. rc then creates a room of 4 that holds only
        // this client.
        PhotonNetwork.LobbyRooms.Clear();
        MM.instance.rj();
        Assert.False(PhotonNetwork.InRoom);
        MM.instance.rc();
        Assert.Equal(4, PhotonNetwork.CurrentRoom.MaxPlayers);
        Assert.Equal(1, PhotonNetwork.CurrentRoom.PlayerCount);
    }
}
