/*
 * Holds the shared game-scene state as a singleton that Awake assigns. That state covers the
 * player list, the spawn-position arrays, a view-ID lookup of character bodies and the ob tables.
 * It also gives the server time, a lookup of players by Photon view ID, and the damage formula
 * curv. Skill code reads all of this through UIGame.instance, so Awake must run before any of it.
 */
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

//게임 화면: 캐릭터 목록, 스폰 위치, 대미지 계산
public class UIGame : MonoBehaviour
{
    public static UIGame instance = null;

    [System.Serializable]
    public class dClass
    {
        public float[] v;
    }
    [System.Serializable]
    public class obClass
    {
        public dClass[] dList;
    }
    public UICharacter pl; //내 캐릭터
    public List<UICharacter> plList = new List<UICharacter>();
    public Transform[] genPosList;
    public bool[] genPosUseList;
    public string[] genPosStrList;
    public double startTime;
    public Color[] tcList;
    public UIGDisplay grid;
    public obClass[] obInfo;
    public bool isUseUI;
    public Transform jPosObj;
    public Transform joystick;
    public Dictionary<int, UICharacterBody> ucb = new Dictionary<int, UICharacterBody>();
    /// <summary>
    /// Indexed by (int)curSType. Each entry is the getvInfo slot whose first value is multiplied by
    /// v[0] in curv, so the order of the enum must match these four entries.
    /// </summary>
    static int[] sv = { 4, 9, 0, 5 }; //curSType 능력치

    void Awake()
    {
        instance = this;
    }

    public List<UICharacter> clpl
    {
        get { return plList; }
    }

    //서버 시간
    public double getsvt()
    {
        return PhotonNetwork.Time;
    }

    /// <summary>
    /// Linear scan of plList. Returns null when no player has the view ID, and the RPC handlers
    /// check for that before using the target.
    /// </summary>
    public UICharacter scpl(int viewId)
    {
        for (int i = 0; i < plList.Count; i++)
        {
            if (plList[i].view.ViewID == viewId)
            {
                return plList[i];
            }
        }
        return null;
    }

    //대미지: (f + 능력치 x v[0]) 를 방어력(ml 7, mg 8)으로 줄임, obrate 는 체력의 f%
    public float[] curv(UICharacter a, List<UICharacter> t, curDType d, curSType s, float f, params float[] v)
    {
        float[] r = new float[t.Count];
        // Computed once for the attacker. With no v argument it is 0, so only f counts.
        float st = a.getvInfo(sv[(int)s])[0] * (v.Length > 0 ? v[0] : 0);
        for (int i = 0; i < t.Count; i++)
        {
            if (d == curDType.obrate)
            {
                r[i] = f * 0.01f * t[i].getvInfo(0)[0];
            }
            else if (d == curDType.obrate2)
            {
                r[i] = f * 0.01f * ed.instance.df(t[i].cv[0]);
            }
            else
            {
                // Armor reduces damage by 100/(100+armor). For example, f=50 and st=10 against
                // armor 100 gives 60*100/200 = 30, and armor 0 leaves the full 60.
                r[i] = (f + st) * 100f / (100f + t[i].getvInfo(d == curDType.ml ? 7 : 8)[0]);
            }
        }
        return r;
    }
}
