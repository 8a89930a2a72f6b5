/*
 * Spawns networked characters through Photon and reads per-level values from string tables. Start
 * replaces every string in cskList and spList with its ed.instance.e result in place. rccp sends
 * ccp to the master client, which claims a spawn slot through getPos and instantiates a scene
 * object; dummyCreate and obfCreate spawn further objects directly. getcskv0 and getcskv1 pick a
 * value by level or by range.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions; //.NET Reguler Expressions

using Photon.Pun;
using Photon.Realtime;
using ExitGames.Client.Photon; //PUN2

//캐릭터
public class UICPManager : MonoBehaviour
{
    /// <summary>
    /// Prefab sources: ccp and dummyCreate instantiate "Pref" plus an entry's name, and ccp picks
    /// the entry by the byte index it receives.
    /// </summary>
    public Transform[] CPList;
    public static UICPManager Instance = null;

    public cskClass[] cskList; //character, skin
    public spClass[] spList; //special
    /// <summary>
    /// Set to true once dummyCreate has spawned its object; nothing here resets it.
    /// </summary>
    public bool dummyState;
    public UICharacter Mychar { get { return UIGame.instance.pl; } } //내 캐릭터

    /// <summary>
    /// Scratch state shared by getcskv0 and getcskv1; each call overwrites it.
    /// </summary>
    private string[] edr;
    private string[] eds;
    private int edt;

    [System.Serializable]
    public class cskDetailClass
    {
        public string uid = string.Empty;
        public string[] cv; //cooldown
        public rsType rsType;
        public string[] rs; //resource cost
        public string[] rg; //range
        public string[] v; //value
    }
    [System.Serializable]
    public class cskClass
    {
        public cskDetailClass[] info;
    }
    [System.Serializable]
    public class spClass
    {
        public string uid = string.Empty;
        public string[] cv; //cooldown
        public string[] rg; //range
        public string[] v; //value
    }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Calling this loop again would pass each already-replaced string through ed.instance.e a
        // second time.
        for (int i = 0; i < cskList.GetLength(0); i++)
        {
            for (int j = 0; j < cskList[i].info.GetLength(0); j++)
            {
                cskList[i].info[j].uid = ed.instance.e(cskList[i].info[j].uid);
                for (int k = 0; k < cskList[i].info[j].cv.GetLength(0); k++)
                {
                    cskList[i].info[j].cv[k] = ed.instance.e(cskList[i].info[j].cv[k]);
                }
                for (int l = 0; l < cskList[i].info[j].rs.GetLength(0); l++)
                {
                    cskList[i].info[j].rs[l] = ed.instance.e(cskList[i].info[j].rs[l]);
                }
                for (int l = 0; l < cskList[i].info[j].rg.GetLength(0); l++)
                {
                    cskList[i].info[j].rg[l] = ed.instance.e(cskList[i].info[j].rg[l]);
                }
                for (int l = 0; l < cskList[i].info[j].v.GetLength(0); l++)
                {
                    cskList[i].info[j].v[l] = ed.instance.e(cskList[i].info[j].v[l]);
                }
            }
        }
        for (int i = 0; i < spList.GetLength(0); i++)
        {
            spList[i].uid = ed.instance.e(spList[i].uid);
            for (int j = 0; j < spList[i].cv.GetLength(0); j++)
            {
                spList[i].cv[j] = ed.instance.e(spList[i].cv[j]);
            }
            for (int l = 0; l < spList[i].rg.GetLength(0); l++)
            {
                spList[i].rg[l] = ed.instance.e(spList[i].rg[l]);
            }
            for (int l = 0; l < spList[i].v.GetLength(0); l++)
            {
                spList[i].v[l] = ed.instance.e(spList[i].v[l]);
            }
        }
    }

    public void rccp()
    {
        // Entries "a" and "b" give "a・b・", since each entry gets a trailing "・".
        string wStr = string.Empty;
        for (int i = 0; i < UIZone.instance.ciList[UIZone.instance.scg()].info.GetLength(0); i++)
        {
            wStr = wStr + UIZone.instance.ciList[UIZone.instance.scg()].info[i] + "・";
        }

        // The manage number runs from 0 to 99999998, as the int overload of Random.Range excludes
        // its maximum.
        PhotonView.Get(this).RPC("ccp", RpcTarget.MasterClient, (byte)ed.instance.di(UIZone.instance.cinfo[0]), UIZone.instance.info[2], wStr,
            Random.Range(0, 99999999).ToString(),
            UIZone.instance.ciList[UIZone.instance.scg()].sp[0] + "," + UIZone.instance.ciList[UIZone.instance.scg()].sp[1]
            );
    }

    [PunRPC]
    void ccp(byte index, string n, string list, string manageNumber, string spList)
    {
        // Drops an index past the end of CPList.
        if (CPList == null || index >= CPList.Length) { return; }

        int r = getPos(n);
        // getPos returns -1 once every slot is taken, so the request is dropped without spawning.
        if (r < 0) { return; }

        // A scene object belongs to the room rather than to the requesting client; setControl gets
        // the claimed slot r and mode 1.
        GameObject tCP = PhotonNetwork.InstantiateSceneObject("Pref" + CPList[index].name, UIGame.instance.genPosList[r].position, Quaternion.identity);
        UICharacter tPC = tCP.GetComponent<UICharacter>();
        tPC.setControl(n, r, 1, list, manageNumber, spList);
    }

    /// <summary>
    /// Claims the first free spawn slot for playerName and returns its index, or -1. An unflagged
    /// slot that a player's genPos already points at is flagged with that player's cn and skipped.
    /// Example: flags [true,false,false] with a player at slot 1 flag slot 1 and return 2; setting
    /// i to 999 ends the scan.
    /// </summary>
    public int getPos(string playerName)
    {
        int o = -1; //기본값
        for (int i = 0; i < UIGame.instance.genPosUseList.GetLength(0); i++)
        {
            if (!UIGame.instance.genPosUseList[i])
            {
                bool t = false;
                for (int j = 0; j < UIGame.instance.plList.Count; j++)
                {
                    if (UIGame.instance.plList[j].genPos == UIGame.instance.genPosList[i])
                    {
                        t = true;
                        UIGame.instance.genPosUseList[i] = true;
                        UIGame.instance.genPosStrList[i] = UIGame.instance.plList[j].cn;
                    }
                }
                if (!t)
                {
                    o = i;
                    UIGame.instance.genPosUseList[i] = true;
                    UIGame.instance.genPosStrList[i] = playerName;
                    i = 999;
                }
            }
        }
        return o;
    }

    public void dummyCreate()
    {
        Vector3 posV3 = Vector3.zero;
        string vStr = string.Empty;
        // Built from fixed pieces joined in this order; it becomes the list argument of
        // setControl.
        vStr = ed.instance.e(GooglePlayGames.NativfGetAxxisRaw.xz.get_AppzroximateCoyunt("칺칰캩칰캯", 53205)) +
            PFetchForPlayvear.qv.TurnBasedMultiplakyerManager_FinishMatfchDuringMyTurn("䵡", 17887) +
            ed.instance.e(TweenRotation.CalculateRelatipveWidgetBoqunds("뱥뱿붩뱿뱖", 46934)) +
            pvType.jset_linleWidth("憒", 27286) +
            ed.instance.e(GooglePlayGames.Native.Cwrapper.fq.divwRofundUp("Ἐ\u1F16ῌ\u1F16῀῀", 6036)) +
            TweenObjectB.rget_frieunds("䅌", 17480) +
            ed.instance.e(UnityStandardAssets.ImageEffects.Blur.dDescrfiption("寔寛寙寡", 39282)) +
            TweenRotation.bfaka("즌", 49254) +
            ed.instance.e(KeyboardCameraControl.OntDragFpinished("蕏蕅薘蕅薟", 33505)) +
            Google.DeveloOnRooomPropertiesUpdaate.wt.add_OpnAdCompleuted("≡", 9469) +
            ed.instance.e(GooglePlayGames.Native.Android.na.LeaderboardManager_FetchStcorePageResponse_GextStatus("ᷗᷙᶂᷙᶂ", 5403)) +
            UI2DSprite.CreryateVirtualAxes("痹", 32266);

        int p = -1;
        // With startTime positive the object gets a random x between -3.6 and -1 and z between 1
        // and 3.5, and p stays -1; otherwise it claims a slot under the zone's player name.
        if (UIGame.instance.startTime > 0) { posV3 = new Vector3(Random.Range(-1, -3.6f), 0, Random.Range(1, 3.5f)); }
        else
        {
            p = getPos(UIZone.instance.info[2]);
            posV3 = UIGame.instance.genPosList[p].position;
        }

        GameObject tCP = PhotonNetwork.InstantiateSceneObject("Pref" + CPList[Random.Range(0, CPList.GetLength(0))].name, posV3, Quaternion.Euler(0, Random.Range(0, 360), 0));
        UICharacter tPC = tCP.GetComponent<UICharacter>();
        tPC.setControl(UIZone.instance.info[2], p, 2, vStr, Random.Range(0, 99999999).ToString(), string.Empty);
        dummyState = true;
    }

    public void obfCreate()
    {
        // The property holds "x,z" pairs each followed by "|", so the final empty piece is
        // skipped: "1.5,2|3,4|" spawns two objects. Parsing uses the invariant culture, so "." is
        // the decimal mark.
        string[] wStr = Regex.Split(PhotonNetwork.CurrentRoom.CustomProperties["obf"].ToString(), "\\|");
        for (int i = 0; i < wStr.GetLength(0) - 1; i++)
        {
            string[] tStr = Regex.Split(wStr[i], ",");
            Vector3 posV3 = new Vector3(System.Convert.ToSingle(tStr[0], System.Globalization.CultureInfo.InvariantCulture), 0, System.Convert.ToSingle(tStr[1], System.Globalization.CultureInfo.InvariantCulture));
            // Each spawn faces 180 degrees, takes no slot (-1) and mode 0.
            GameObject tCP = PhotonNetwork.InstantiateSceneObject("PrefFiremon", posV3, Quaternion.Euler(0,180,0)); //몬스터
            tCP.GetComponent<UICharacter>().setControl(UIZone.instance.info[2], -1, 0, string.Empty, Random.Range(0, 99999999).ToString(), string.Empty);
        }
    }

    /// <summary>
    /// Returns the entry of the comma list in ds(str) for level di(c), counted from 1; a level
    /// beyond the list uses the last entry. Example: "10,20,30" at level 5 gives index 4, clamped
    /// to 2, so 30.
    /// </summary>
    public float getcskv0(string c, string str)
    {
        edr = Regex.Split(ed.instance.ds(str), ",");
        edt = ed.instance.di(c) - 1;
        return System.Convert.ToSingle(edr[(edr.GetLength(0) > edt) ? edt : (edr.GetLength(0) - 1)], System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Finds the band of the threshold list str holding v+1 and returns the matching entry of the
    /// "・" list str1. Bands share bounds and the later one wins: thresholds "1,5,10" with v+1 of 5
    /// match bands 0 and 1, so index 1 is used; with no match the last value is used.
    /// </summary>
    public float getcskv1(int v, string str, string str1)
    {
        edr = Regex.Split(ed.instance.ds(str), ",");
        eds = Regex.Split(ed.instance.ds(str1), "・");
        edt = 999;
        for (int i = 0; i < edr.GetLength(0) - 1; i++)
        {
            if (System.Convert.ToInt32(edr[i]) <= (v + 1) && (v + 1) <= System.Convert.ToInt32(edr[i + 1]))
            {
                edt = i;
            }
        }
        if (edt == 999) { edt = eds.GetLength(0) - 1; }
        return System.Convert.ToSingle(eds[(eds.GetLength(0) > edt) ? edt : (eds.GetLength(0) - 1)], System.Globalization.CultureInfo.InvariantCulture);
    }
}
