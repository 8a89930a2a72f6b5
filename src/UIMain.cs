/*
 * Runs matchmaking from the main screen. The buttons join or leave the Photon lobby, and the
 * room-list callback hands the rooms to MM.instance. exe_mrf joins a random room or creates a new
 * one. spf shows the selected character and its two specials. Both exe_mrf and spf read the UIGame
 * and UIZone singletons, so those must already exist.
 */
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using Photon.Realtime;

//메인 화면: 매칭 로비와 선택 캐릭터 표시
public class UIMain : MonoBehaviourPunCallbacks
{
    public static UIMain Instance = null;
    public UISprite[] sprite; //[0] 선택 캐릭터 [1] [2] 스페셜

    void Awake()
    {
        Instance = this;
    }

    public void btn_match()
    {
        PhotonNetwork.JoinLobby();
    }

    public void btn_matchCancel()
    {
        PhotonNetwork.LeaveLobby();
    }

    public override void OnRoomListUpdate(List<RoomInfo> roomList)
    {
        MM.instance.roomList = roomList;
    }

    //join: 빈 방 들어가기, 아니면 방 만들기 (스폰 위치 수만큼)
    public void exe_mrf(bool join)
    {
        if (join)
        {
            PhotonNetwork.JoinRandomRoom();
        }
        else
        {
            RoomOptions options = new RoomOptions();
            // Room capacity is one player per spawn point.
            options.MaxPlayers = UIGame.instance.genPosList.GetLength(0);
            PhotonNetwork.CreateRoom(null, options);
        }
    }

    public void spf()
    {
        sprite[0].spriteName = UICPManager.Instance.CPList[UIZone.instance.scg()].name;
        sprite[1].spriteName = ed.instance.ds(UIZone.instance.ciList[UIZone.instance.scg()].sp[0]);
        sprite[2].spriteName = ed.instance.ds(UIZone.instance.ciList[UIZone.instance.scg()].sp[1]);
    }
}
