/*
 * Holds one character's state and the arithmetic on it: stats from vInfo combined with timed
 * effects, HP and MP kept as strings in cv, control-state, lock and reveal timers, and the UI
 * bars. setControl must run first after a spawn, since it creates cskcvList, fills cv with the
 * maximum HP and MP from getvInfo, and registers the character in UIGame. All timers compare
 * against UIGame.instance.getsvt(), so effects, control states and locks end by stored end times,
 * not by counting frames.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.AI;
using Photon.Pun;

//캐릭터
public class UICharacter : MonoBehaviour
{
    [System.Serializable]
    public class barClass
    {
        public UISlider[] bar; //[0] 체력 [1] 마나
    }
    [System.Serializable]
    public class cbClass
    {
        public GameObject body;
        public GameObject[] list;
        public float here;
    }
    [System.Serializable]
    public class bmClass
    {
        public barClass[] bmList; //cType 별
        public cbClass[] cbList;
    }
    [System.Serializable]
    public class avatarClass
    {
        public string[] son; //목소리
    }
    [System.Serializable]
    public class zoneClass
    {
        public int[] toZone;
    }
    [System.Serializable]
    public class cskcvClass
    {
        public double[] cv = new double[1]; //쿨타임 끝나는 시간
    }
    [System.Serializable]
    public class vClass
    {
        public float[] v; //[0] 기본 [1] 레벨당 [2] 비율(%)
    }
    /// <summary>
    /// One timed stat effect kept in seList; getvInfo applies it only while start &lt;= now &lt;
    /// end.
    /// </summary>
    class seClass
    {
        public bfType type;
        public int stat;
        public float value;
        public double start;
        public double end;
        public int mode; //1 비율, 그 외 값
    }

    public UIProgressSlider slider;
    public Transform tf;
    public GameObject body;
    public Animator anim;
    public NavMeshAgent nav;
    public Rigidbody rigid;
    public PhotonView view;
    public Transform[] posList;
    public Transform[] cPosList;
    public Transform[] cWeaponList;
    public Transform[] cazWhArr;
    public UIAOE[] sbsList;
    public bmClass bm;
    public avatarClass avatar;
    public zoneClass zoneNow;
    public int[] zonePath = new int[2];
    public vClass[] vInfo; //능력치: 0 체력 1 마나 4 공격력 5 공격 속도 6 치명 7 방어 8 마법 방어 9 마법력 18 사거리 19 쿨감

    public cType cType;
    public bool con; //이 클라이언트가 조종
    public bool dummyState; //봇
    public string cn; //이름 (인코딩)
    public string tmuid;
    public int cx; //경험치
    public int col;
    public Transform genPos;
    public string[] spList = new string[0];
    public string[] cv = new string[2]; //[0] 체력 [1] 마나 (인코딩)
    public double[] cacv = new double[1]; //기본 공격 쿨타임
    public cskcvClass[] cskcvList = new cskcvClass[0];
    public int[] plobf = new int[17];
    public float plobf1_0;
    public int hcState;
    public int uhcState;
    public int dhState;
    public double ps_0endTime;
    public int nmStop;
    public bool allh = true;
    public bool chDrifg;
    public float[] xx = new float[2];
    public float txchlf;
    public float hc;
    /// <summary>
    /// ccList holds one end time for each of seven control states, and lockList one for each of
    /// three lock kinds; an index outside these sizes throws.
    /// </summary>
    double[] ccList = new double[7];
    double[] lockList = new double[3];
    /// <summary>
    /// dhTime is the latest reveal end, and dhr is the running reveal coroutine, or null when none
    /// runs.
    /// </summary>
    double dhTime;
    IEnumerator dhr;
    List<seClass> seList = new List<seClass>();

    //이 클라이언트의 캐릭터
    public UICharacter uiCharacter
    {
        // Returns this client's player character, whichever instance it is read from.
        get { return UIGame.instance.pl; }
    }

    //type: 1 플레이어, 2 봇, 0 몬스터. list: 경험치・스킬 레벨 0~4・ (ed 인코딩)
    public void setControl(string n, int r, int type, string list, string manageNumber, string sp)
    {
        // type 0 makes a monster (cType.obj), 1 a player and 2 a bot. Bots and monsters are always
        // con; a player is con only when n equals UIZone.instance.info[2].
        cn = ed.instance.e(n);
        genPos = r >= 0 ? UIGame.instance.genPosList[r] : null;
        cType = type == 0 ? cType.obj : cType.pc;
        dummyState = type == 2;
        con = type != 1 || n == UIZone.instance.info[2];
        tmuid = manageNumber;
        string[] parts = Regex.Split(list, "・");
        // The list is used only when it has more parts than there are skill levels. With five
        // levels, six parts give cx from parts[0] and the levels from parts[1..5]; a shorter list
        // leaves cx and the levels as they were.
        if (parts.GetLength(0) > slider.csklv.GetLength(0))
        {
            cx = ed.instance.di(parts[0]);
            for (int i = 0; i < slider.csklv.GetLength(0); i++)
            {
                slider.csklv[i] = ed.instance.ds(parts[i + 1]);
            }
        }
        // An empty sp still yields one empty entry, which Describe prints blank.
        spList = sp.Split(',');
        // Seven fresh cooldown slots, each ending at time 0.
        cskcvList = new cskcvClass[7];
        for (int i = 0; i < cskcvList.GetLength(0); i++)
        {
            cskcvList[i] = new cskcvClass();
        }
        // HP and MP start at their maximum, and the invariant culture keeps the decimal point a
        // dot under any client culture.
        cv[0] = ed.instance.e(getvInfo(0)[0].ToString(System.Globalization.CultureInfo.InvariantCulture));
        cv[1] = ed.instance.e(getvInfo(1)[0].ToString(System.Globalization.CultureInfo.InvariantCulture));
        // A bmList entry must exist at (int)cType; both of its bars start full.
        bm.bmList[(int)cType].bar[0].value = 1;
        bm.bmList[(int)cType].bar[1].value = 1;
        UIGame.instance.plList.Add(this);
        UIGame.instance.ucb[view.ViewID] = new UICharacterBody();
        // Only a player controlled on this client becomes UIGame.instance.pl, which is what
        // Scene.Player returns.
        if (type == 1 && con)
        {
            UIGame.instance.pl = this;
        }
    }

    //능력치 k: [0] 합계 [1] 비율 [2] 기본(레벨) [3] 효과 값 [4] 합계 - 기본
    public float[] getvInfo(int k)
    {
        // Worked example: v = {100, 10, 0} at getclv 3 gives b = 120. An active flat effect of 30
        // and a ratio effect of 50 then give total = 150 × 1.5 = 225, returned as {225, 50, 120,
        // 30, 105}.
        double now = UIGame.instance.getsvt();
        float b = vInfo[k].v[0] + vInfo[k].v[1] * (tb.instance.getclv(cx) - 1);
        float pct = vInfo[k].v[2];
        float flat = 0;
        for (int i = 0; i < seList.Count; i++)
        {
            if (seList[i].stat == k && seList[i].start <= now && now < seList[i].end)
            {
                // dfb effects subtract their value. Effects outside their time window are skipped,
                // but stay in the list until seav prunes them.
                float x = seList[i].type == bfType.dfb ? -seList[i].value : seList[i].value;
                if (seList[i].mode == 1)
                {
                    pct += x;
                }
                else
                {
                    flat += x;
                }
            }
        }
        float total = (b + flat) * (1 + pct * 0.01f);
        return new float[] { total, pct, b, flat, total - b };
    }

    //효과: stat 에 value 를 start ~ end 동안
    public void seav(bfType type, string name, int stat, float value, double start, double end, int mode)
    {
        seClass s = new seClass();
        s.type = type;
        s.stat = stat;
        s.value = value;
        s.start = start;
        s.end = end;
        s.mode = mode;
        // Expired effects are pruned only here, on each add, while effects with a future start
        // stay and apply once it arrives. Equal effects are not merged, so two identical calls
        // stack.
        seList.RemoveAll(x => x.end <= UIGame.instance.getsvt());
        seList.Add(s);
    }

    //맞음: 체력이 0 이 되면 쓰러져 더 이상 타깃이 아니다
    public void htf(int viewId, curDType type, float damage, bool show)
    {
        // Damage becomes a negative HP change through hlf, so it clamps at 0 like any other
        // change.
        hlf(viewId, hlType.sys, -damage);
    }

    public void plus_value(int viewId, curDType type, float damage, bool show)
    {
        htf(viewId, type, damage, show);
    }

    //체력 변화
    public void hlf(int viewId, hlType type, float value)
    {
        float max = getvInfo(0)[0];
        // HP is clamped to [0, max]: at max 600 and HP 550, +100 gives 600 and -700 gives 0.
        float hp = Mathf.Max(0, System.Math.Min(max, ed.instance.df(cv[0]) + value));
        cv[0] = ed.instance.e(hp.ToString(System.Globalization.CultureInfo.InvariantCulture));
        // The bar shows HP as a fraction of max, so 300 of 600 shows as 0.5.
        bm.bmList[(int)cType].bar[0].value = hp / max;
    }

    //마나 변화
    public void mnf(int viewId, hlType type, float value)
    {
        float max = getvInfo(1)[0];
        float mp = Mathf.Max(0, System.Math.Min(max, ed.instance.df(cv[1]) + value));
        cv[1] = ed.instance.e(mp.ToString(System.Globalization.CultureInfo.InvariantCulture));
        // A maximum of 0 shows an empty bar instead of dividing by zero.
        bm.bmList[(int)cType].bar[1].value = max > 0 ? mp / max : 0;
    }

    //상태 이상 k 를 t 초 동안 (0 이면 풀기)
    public void ccManager(int k, double t)
    {
        // A t above 0 stores now + t as the end (now 100, t 1 gives 101), and a t of 0 or less
        // stores 0. getcc reports 1 only while the clock is before the stored value.
        ccList[k] = t > 0 ? UIGame.instance.getsvt() + t : 0;
    }

    public int getcc(int k)
    {
        return UIGame.instance.getsvt() < ccList[k] ? 1 : 0;
    }

    //조작 잠금: 0 행동 1 이동 2 회전, t 초 동안
    public void lockManager(int k, double t)
    {
        // Unlike ccManager there is no clearing case: t is always added to now.
        lockList[k] = UIGame.instance.getsvt() + t;
    }

    //t 초 동안 드러남
    public void dh(float t)
    {
        // Taking the later end means a shorter reveal never cuts a longer one: at now 10, dh(3)
        // ends at 13, and dh(1) called at 11 keeps 13.
        dhTime = System.Math.Max(dhTime, UIGame.instance.getsvt() + t);
        dhState = 1;
        // Only one dhOff coroutine runs at a time; later calls only move dhTime.
        if (dhr == null)
        {
            dhr = dhOff();
            StartCoroutine(dhr);
        }
    }

    IEnumerator dhOff()
    {
        // Polls every frame until the clock reaches dhTime, which later dh calls may push back
        // meanwhile. It then clears the state and the handle so the next dh starts a new
        // coroutine.
        while (UIGame.instance.getsvt() < dhTime)
        {
            yield return null;
        }
        dhState = 0;
        dhr = null;
    }
}
