/*
 * Runs one character's basic attack and skill actions in a Photon-networked game. Input arrives
 * through ba, bs, baa and bsa, and each of them first calls bec. bec checks the character's getcc
 * flags and the grid, and for skill buttons 1–4 it also checks the cost at the current level. Once
 * bec passes, the call either previews an area through UIAOE or hands off to a handler chosen by
 * cpuid or by the equipped sp entry. The sp_* handlers work out values locally, write a
 * getsvt()-based time into character.cskcvList, and send an RPC to every client, whose Sendsp_*
 * methods apply the effect. Start must run first, because it rewrites csklv in place and later
 * lookups read it back through ed.instance.di.
 */
using Photon.Pun;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class UIProgressSlider : MonoBehaviour
{
    #region Send
    /// <summary>
    /// Packages allowed per second; BeginWritePackage waits 1/sendRate seconds between accepted
    /// packages.
    /// </summary>
    private int sendRate;
    /// <summary>
    /// Number of packages accepted since the last Reset; it is also the divisor for the per-package
    /// average.
    /// </summary>
    private int sendIteration = 0;
    /// <summary>
    /// Real time at which the last package was accepted. Starting at negative infinity lets the
    /// first gate check pass at once.
    /// </summary>
    private float nextSendTime = float.NegativeInfinity;
    /// <summary>
    /// Result of the most recent gate check; SendNext reads it for every call made in the same
    /// frame.
    /// </summary>
    private bool writingPackage = false;
    /// <summary>
    /// Item count of the second package, used as the baseline; -1 means no baseline has been taken
    /// yet.
    /// </summary>
    private int packageCount = -1;

    /// <summary>
    /// Frame of the latest SendNext call, or -1 after Reset; it makes the gate run only once per
    /// frame.
    /// </summary>
    private int framePackageQueued = -1;
    private int queuedObjectFrame = -1;
    /// <summary>
    /// Grows across packages and is emptied only by Reset, so its Count is cumulative.
    /// </summary>
    private List<object> framePackage = new List<object>();

    /// <summary>
    /// Decides whether the current frame's SendNext items are kept, and counts each accepted
    /// package.
    /// </summary>
    private void BeginWritePackage()
    {
        // With sendRate 20 the gap is 0.05 s, so a call at 10.03 after an accept at 10.00 is
        // refused. Refusing only clears writingPackage and leaves every counter unchanged.
        if (Time.realtimeSinceStartup < nextSendTime + 1.0F / sendRate)
        {
            writingPackage = false;
            return;
        }
        Debug.LogWarning(GooglePlayGames.Native.Android.na.LeaderboardManager_FetchStcorePageResponse_GextStatus("", 20015));

        // At the second accept the cumulative Count becomes the baseline. Later accepts compare
        // the integer average against it: baseline 4 with Count 9 after two packages gives 9/2 =
        // 4, which matches, while Count 10 gives 5 and logs the mismatch.
        if (sendIteration == 1)
            packageCount = framePackage.Count;
        else if (sendIteration > 1 && framePackage.Count / sendIteration != packageCount)
        {
            // Mismatch diagnostics report Count, iterations, average and baseline; they only log
            // and change no state.
            Debug.LogWarning(UI2DSprite.CreryateVirtualAxes("", 50724));
            Debug.LogWarning(GooglePlayGames.OurUtGetStathicFlonatField.wp.AchievemenqtMangager_FetchResponse_Dispose("", 27096) + framePackage.Count + GooglePlayGames.NativfGetAxxisRaw.xz.get_AppzroximateCoyunt("", 35827) + sendIteration + PFetchForPlayvear.qv.TurnBasedMultiplakyerManager_FinishMatfchDuringMyTurn("", 53179) + framePackage.Count / sendIteration + TweenRotation.CalculateRelatipveWidgetBoqunds("", 13693) + packageCount);
        }
        Debug.LogWarning(pvType.jset_linleWidth("", 22762));
        // The ternary guards this average against sendIteration 0 on the very first accept.
        Debug.LogWarning(GooglePlayGames.Native.Cwrapper.fq.divwRofundUp("", 19755) + framePackage.Count + TweenObjectB.rget_frieunds("", 38861) + sendIteration + UnityStandardAssets.ImageEffects.Blur.dDescrfiption("", 33615) + (sendIteration > 0 ? framePackage.Count / sendIteration : 0) + TweenRotation.bfaka("", 21422) + packageCount);
        Debug.LogWarning(KeyboardCameraControl.OntDragFpinished("", 14120));

        // The counter and the time stamp are updated only on accept, so a refused frame doesn't
        // push the next allowed time further out.
        writingPackage = true;
        sendIteration++;
        nextSendTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// After Reset, the next SendNext passes the gate at once and starts a new baseline.
    /// </summary>
    public void Reset()
    {
        sendIteration = 0;
        packageCount = -1;
        nextSendTime = float.NegativeInfinity;
        framePackageQueued = -1;
        framePackage.Clear();
    }

    /// <summary>
    /// Queues one object into the current package, if this frame's gate allowed writing.
    /// </summary>
    public void SendNext(object dict)
    {
        // Only the first call in a frame runs the gate; later calls in that frame reuse its
        // writingPackage result.
        if (Time.frameCount != framePackageQueued)
            BeginWritePackage();

        Debug.LogWarning(GooglePlayGames.NativfGetAxxisRaw.xz.get_AppzroximateCoyunt("", 40581));
        // This divides by sendIteration, which is at least 1 at this point because the
        // negative-infinity start lets the first gate pass.
        Debug.LogWarning(PFetchForPlayvear.qv.TurnBasedMultiplakyerManager_FinishMatfchDuringMyTurn("", 25548) + framePackage.Count + TweenRotation.CalculateRelatipveWidgetBoqunds("", 25983) + sendIteration + pvType.jset_linleWidth("", 23012) + framePackage.Count / sendIteration + GooglePlayGames.Native.Cwrapper.fq.divwRofundUp("", 31824) + packageCount);

        // Set before the writing check, so a frame whose objects were dropped still counts as
        // queued.
        framePackageQueued = Time.frameCount;
        if (!writingPackage)
            return;
        Debug.LogWarning(TweenObjectB.rget_frieunds("", 20988));
        Debug.LogWarning(UnityStandardAssets.ImageEffects.Blur.dDescrfiption("", 48956) + framePackage.Count + GooglePlayGames.Native.Android.na.LeaderboardManager_FetchStcorePageResponse_GextStatus("", 43527) + sendIteration + UI2DSprite.CreryateVirtualAxes("", 50340) + framePackage.Count / sendIteration + GooglePlayGames.OurUtGetStathicFlonatField.wp.AchievemenqtMangager_FetchResponse_Dispose("", 25521) + packageCount);

        // Stores the reference itself, not a copy.
        framePackage.Add(dict);
    }

    /// <summary>
    /// True once SendNext has run since the last Reset, even if every object was dropped by the
    /// gate.
    /// </summary>
    public bool HasQueuedObjects()
    {
        return framePackageQueued != -1;
    }

    /// <summary>
    /// Same gate and baseline rules as BeginWritePackage, but it logs only the mismatch case.
    /// </summary>
    private void BeginWritePackage2()
    {
        if (Time.realtimeSinceStartup < nextSendTime + 1.0F / sendRate)
        {
            writingPackage = false;
            return;
        }
        if (sendIteration == 1)
            packageCount = framePackage.Count;
        else if (sendIteration > 1 && framePackage.Count / sendIteration != packageCount)
        {
            Debug.LogWarning(GooglePlayGames.Native.Android.na.LeaderboardManager_FetchStcorePageResponse_GextStatus("", 10438));
            Debug.LogWarning(UI2DSprite.CreryateVirtualAxes("", 20067) + framePackage.Count + GooglePlayGames.OurUtGetStathicFlonatField.wp.AchievemenqtMangager_FetchResponse_Dispose("", 46016) + sendIteration + GooglePlayGames.NativfGetAxxisRaw.xz.get_AppzroximateCoyunt("", 32142) + framePackage.Count / sendIteration + PFetchForPlayvear.qv.TurnBasedMultiplakyerManager_FinishMatfchDuringMyTurn("", 36155) + packageCount);
        }

        writingPackage = true;
        sendIteration++;
        nextSendTime = Time.realtimeSinceStartup;
    }
    #endregion

    public cpuid cpuid;
    public UICharacter character;
    UICharacter tg;
    private string[] keysA;
    private string[] keysB;
    private int countA;
    public string[] csklv;
    private int countB;
    public int sp_3tTemp;
    private IEnumerator routine0;
    private Collider[] hitColliders;
    private IEnumerator routine1;
    public bool bs0_0State;
    private double timeStamp;
    private IEnumerator routine2;
    private IEnumerator routine3;
    private IEnumerator routine4;
    private int countC;
    private IEnumerator routine5;
    private IEnumerator routine6;
    private int countD;
    private bool flagA;
    private IEnumerator routine7;
    private bool flagB;
    private IEnumerator routine8;
    private IEnumerator routine9;
    private UICharacter tg2;
    private int countE;
    private GameObject effectObject;
    private IEnumerator routine10;
    private bool flagC;
    private IEnumerator routine11;
    public bool bs2_14_state;
    private IEnumerator routine12;
    private bool flagD;
    public bool bs3_2_state;
    private IEnumerator routine13;
    private float valueA;
    private float valueB;
    private IEnumerator routine14;
    private IEnumerator routine15;
    private IEnumerator routine16;

    /// <summary>
    /// Scratch list, emptied by sp_3 before its target search.
    /// </summary>
    private List<UICharacter> tgl = new List<UICharacter>();
    private float[] floatBuffer0 = new float[10];
    private float[] floatBuffer1 = new float[10];
    private float[] floatBuffer2 = new float[10];
    private float[] floatBuffer3 = new float[10];
    private float[] floatBuffer4 = new float[10];
    private float[] floatBuffer5 = new float[10];
    private List<float> floatList = new List<float>();
    private GameObject[] objBuffer0 = new GameObject[5];
    private GameObject[] objBuffer1 = new GameObject[5];
    private GameObject[] objBuffer2 = new GameObject[5];
    private GameObject[] objBuffer3 = new GameObject[5];
    private GameObject[] objBuffer4 = new GameObject[5];
    private GameObject[] objBuffer5 = new GameObject[5];
    /// <summary>
    /// Holds the effect and sound objects spawned by the latest Sendsp_* call; each call overwrites
    /// the slots it uses.
    /// </summary>
    private GameObject[] bgp = new GameObject[5];
    private float[] fvalues = new float[10];
    private double[] dvalues = new double[10];
    private string[] svalues = new string[10];
    private float[] floats4A = new float[4];
    private string[] bitest = new string[2];
    private Vector3 spPos = Vector3.zero;
    /// <summary>
    /// Scratch values for sp_* RPC arguments, reused on each cast.
    /// </summary>
    private float[] spv = new float[4];
    /// <summary>
    /// Scratch times for sp_* RPCs: index 0 is the getsvt() start, index 1 the duration.
    /// </summary>
    private double[] spt = new double[4];
    private float[] bsv1 = new float[4];
    private double[] bst1 = new double[4];
    private float[] bsv2 = new float[4];
    private double[] bst2 = new double[4];
    private float[] bsv3 = new float[4];
    private double[] bst3 = new double[4];
    private float[] bsv4 = new float[4];
    private double[] bst4 = new double[4];
    private float[] bsv5 = new float[4];
    private double[] bst5 = new double[4];
    private float[] tgValues = new float[3];
    private UICharacter[] tgArray = new UICharacter[3];
    private Vector3 posA = Vector3.zero;
    private int[] ints2 = new int[2];
    private float[] floats2 = new float[2];
    private Vector3[] positions = new Vector3[2];
    private Vector3 posB = Vector3.zero;
    private GameObject[] objPair0 = new GameObject[2];
    private Vector3 posC = Vector3.zero;
    private GameObject[] objPair1 = new GameObject[2];
    private float[] floats4B = new float[4];

    /// <summary>
    /// Rewrites csklv, fills the local player's display cost values, and runs the per-cpuid setup.
    /// </summary>
    void Start()
    {
        
        int i;
        // Each csklv entry is replaced by ed.instance.e of itself; every later read decodes it
        // with di or df.
        for (i = 0; i < csklv.GetLength(0); i++)
            csklv[i] = ed.instance.e(csklv[i]);

        // Only the locally controlled character writes to UIGDisplay. That write needs csklv to
        // have at least 5 entries, since slots 1–4 are read.
        if (UIGame.instance.pl == character)
            for (i = 1; i < 5; i++)
            {
                string cc;
                // di(csklv[i]) gives a level starting at 1, hence the -1. For example, level 3
                // reads rs[2].
                cc = UICPManager.Instance.cskList[(int)cpuid].info[i].rs[ed.instance.di(csklv[i]) - 1];
                // An empty rs entry leaves the display value for that slot unchanged.
                if (cc.Length > 0)
                    UIGDisplay.instance.cskMNTemp[i] = ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[i].rs[ed.instance.di(csklv[i]) - 1]);
            }


        // Only cp0 and cp2 run a setup routine at start.
        if (cpuid == global::cpuid.cp0)
        {
            bs0_0();
        }
        else if (cpuid == global::cpuid.cp2)
        {
            bs2_0();
        }
        // Clears both flags after the setup call, so neither survives from bs0_0 or bs2_0.
        bs2_14_state = false;
        bs3_2_state = false;
    }

    /// <summary>
    /// Returns whether an action may start. The default -2 is the basic attack; any other value is
    /// a skill button.
    /// </summary>
    private bool bec(int t = -2)
    {
        if (t == -2)
        {
            // For the basic attack, getcc indices 0, 4 and 5 block; a skill also checks index 1.
            if (character.getcc(0) == 1 || character.getcc(4) == 1 || character.getcc(5) == 1)
                return false;
            if (!UIGame.instance.grid.GridChildList(character, -1))
                return false;
        }
        else
        {
            if (character.getcc(0) == 1 || character.getcc(1) == 1 || character.getcc(4) == 1 || character.getcc(5) == 1)
                return false;
            if (!UIGame.instance.grid.GridChildList(character, t))
                return false;
            // The cost check applies only to buttons 1–4 and only when the slot's rsType is mn.
            if (t >= 1 && t <= 4)
            {
                bitest[0] = UICPManager.Instance.cskList[(int)cpuid].info[t].rs[ed.instance.di(csklv[t]) - 1];
                // The cost is rs at the current level, compared with df(character.cv[1]). For
                // example, a cost of 30 against 20 refuses the action.
                if (bitest[0].Length > 0 && UICPManager.Instance.cskList[(int)cpuid].info[t].rsType == rsType.mn && ed.instance.df(bitest[0]) > ed.instance.df(character.cv[1]))
                {
                    // The refusal message is shown only on the local player's screen, but the
                    // action is refused for every character.
                    if (UIGame.instance.pl == character)
                        msg.instance.msg_base(GooglePlayGames.Native.Android.na.LeaderboardManager_FetchStcorePageResponse_GextStatus("", 33943), Color.red);
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Shows the basic-attack area preview, or hides the preview when bec refuses.
    /// </summary>
    public void baa()
    {
        if (!bec(-2))
        {
            UIAOE.instance.aoeManager(-1);
            return;
        }
        // The value is scaled by 0.01, so 350 becomes a radius argument of 3.5.
        UIAOE.instance.aoe_0(character.getvInfo(18)[0] * 0.01f);
        // The preview follows the character on the ground plane, with y forced to 0.
        UIAOE.instance.tf.position = new Vector3(character.tf.position.x, 0, character.tf.position.z);
    }

    /// <summary>
    /// Shows the area preview for a skill button. Which shape call runs depends on cpuid and
    /// button, both matched against numbers parsed from helper strings.
    /// </summary>
    public void bsa(int btn)
    {
        if (!bec(btn))
        {
            UIAOE.instance.aoeManager(-1);
            return;
        }
        // These two button values are the ones bs sends to sp. No shape call is made for them
        // here; only the repositioning at the end runs.
        if (btn == System.Convert.ToInt32(GooglePlayGames.Native.Android.na.LeaderboardManager_FetchStcorePageResponse_GextStatus("", 45602)) || btn == System.Convert.ToInt32(UI2DSprite.CreryateVirtualAxes("", 17399)))
        {
        }
        else if ((int)cpuid == System.Convert.ToInt32(GooglePlayGames.OurUtGetStathicFlonatField.wp.AchievemenqtMangager_FetchResponse_Dispose("", 30557)))
        {
            // aoe_1 and aoe_0 receive the first getrg value for the button; aoe_2 further down
            // takes two getrg values and a 1.
            if (btn == System.Convert.ToInt32(GooglePlayGames.NativfGetAxxisRaw.xz.get_AppzroximateCoyunt("", 45847)))
                UIAOE.instance.aoe_1(getrg(btn, 0));
            else if (btn == System.Convert.ToInt32(PFetchForPlayvear.qv.TurnBasedMultiplakyerManager_FinishMatfchDuringMyTurn("", 24321)))
                UIAOE.instance.aoe_0(getrg(btn, 0));
        }
        else if ((int)cpuid == System.Convert.ToInt32(TweenRotation.CalculateRelatipveWidgetBoqunds("", 44311)))
        {
            if (btn == System.Convert.ToInt32(pvType.jset_linleWidth("", 45483)))
                UIAOE.instance.aoe_1(getrg(btn, 0));
            else if (btn == System.Convert.ToInt32(GooglePlayGames.Native.Cwrapper.fq.divwRofundUp("", 34818)))
                UIAOE.instance.aoe_0(getrg(btn, 0));
            else if (btn == System.Convert.ToInt32(TweenObjectB.rget_frieunds("", 35789)))
                UIAOE.instance.aoe_1(getrg(btn, 0));
        }
        else if ((int)cpuid == System.Convert.ToInt32(UnityStandardAssets.ImageEffects.Blur.dDescrfiption("", 34911)))
        {
            if (btn == System.Convert.ToInt32(TweenRotation.bfaka("", 45175)))
                UIAOE.instance.aoe_0(getrg(btn, 0));
        }
        else if ((int)cpuid == System.Convert.ToInt32(KeyboardCameraControl.OntDragFpinished("", 11781)))
        {
            if (btn == System.Convert.ToInt32(Google.DeveloOnRooomPropertiesUpdaate.wt.add_OpnAdCompleuted("", 47938)))
                UIAOE.instance.aoe_0(getrg(btn, 0));
            else if (btn == System.Convert.ToInt32(UIInputOnGUI.OrpnKey("", 34617)))
                UIAOE.instance.aoe_1(getrg(btn, 0));
            else if (btn == System.Convert.ToInt32(GooglePlayGames.BasicApi.IPlayGamesClient.RealTimeMultziplayerMainager_SendUnreliableMessage("", 35953)))
                UIAOE.instance.aoe_1(getrg(btn, 0));
            else if (btn == System.Convert.ToInt32(UIController.CrgeateMaterialys("", 44915)))
                UIAOE.instance.aoe_2(getrg(btn, 0), getrg(btn, 1), 1);
        }
        // Runs for every button that passed bec, including those with no shape call.
        UIAOE.instance.tf.position = new Vector3(character.tf.position.x, 0, character.tf.position.z);
    }

    /// <summary>
    /// Starts the basic attack for the four known cpuid values; any other value does nothing.
    /// </summary>
    public void ba()
    {
        if (!bec())
            return;

        if (cpuid == global::cpuid.cp0)
            ba0();
        else if (cpuid == global::cpuid.cp1)
            ba1();
        else if (cpuid == global::cpuid.cp2)
            ba2();
        else if (cpuid == global::cpuid.cp3)
            ba3();
    }

    /// <summary>
    /// Starts a skill. The two sp buttons are checked first; the others go by cpuid and then by
    /// button number 1–4.
    /// </summary>
    public void bs(int btn)
    {
        if (!bec(btn))
            return;
        if (btn == System.Convert.ToInt32(GooglePlayGames.Native.Android.na.LeaderboardManager_FetchStcorePageResponse_GextStatus("", 45578)) || btn == System.Convert.ToInt32(UI2DSprite.CreryateVirtualAxes("", 19205)))
        {
            // Returns here, so the per-cpuid handlers never run for sp buttons.
            sp(btn);
            return;
        }

        if (cpuid == global::cpuid.cp0)
        {
            if (btn == 1)
                bs0_1();
            else if (btn == 2)
                bs0_2();
            else if (btn == 3)
                bs0_3();
            else if (btn == 4)
                bs0_4();
        }
        else if (cpuid == global::cpuid.cp1)
        {
            if (btn == 1)
                bs1_1();
            else if (btn == 2)
                bs1_2();
            else if (btn == 3)
                bs1_3();
            else if (btn == 4)
                bs1_4();
        }
        else if (cpuid == global::cpuid.cp2)
        {
            if (btn == 1)
                bs2_1();
            else if (btn == 2)
                bs2_2();
            else if (btn == 3)
                bs2_3();
            else if (btn == 4)
                bs2_4();
        }
        else if (cpuid == global::cpuid.cp3)
        {
            if (btn == 1)
                bs3_1();
            else if (btn == 2)
                bs3_2();
            else if (btn == 3)
                bs3_3();
            else if (btn == 4)
                bs3_4();
        }
    }

    /// <summary>
    /// Finds which of the seven UICPManager sp entries the pressed button holds, and runs its
    /// handler.
    /// </summary>
    void sp(int btn)
    {
        // Needs exactly two equipped entries; any other count does nothing.
        if (character.spList.GetLength(0) != 2)
            return;
        // The button number minus a parsed offset indexes the character's two entries. uids are
        // tested in order 0 to 6, and the first match wins.
        if (character.spList[btn - System.Convert.ToInt32(GooglePlayGames.NativfGetAxxisRaw.xz.get_AppzroximateCoyunt("", 44886))].Equals(UICPManager.Instance.spList[0].uid))
            sp_0(btn);
        else if (character.spList[btn - System.Convert.ToInt32(PFetchForPlayvear.qv.TurnBasedMultiplakyerManager_FinishMatfchDuringMyTurn("", 23333))].Equals(UICPManager.Instance.spList[1].uid))
            sp_1(btn);
        else if (character.spList[btn - System.Convert.ToInt32(TweenRotation.CalculateRelatipveWidgetBoqunds("", 52303))].Equals(UICPManager.Instance.spList[2].uid))
            sp_2(btn);
        else if (character.spList[btn - System.Convert.ToInt32(pvType.jset_linleWidth("", 35343))].Equals(UICPManager.Instance.spList[3].uid))
            sp_3(btn);
        else if (character.spList[btn - System.Convert.ToInt32(GooglePlayGames.Native.Android.na.LeaderboardManager_FetchStcorePageResponse_GextStatus("", 11421))].Equals(UICPManager.Instance.spList[4].uid))
            sp_4(btn);
        else if (character.spList[btn - System.Convert.ToInt32(UI2DSprite.CreryateVirtualAxes("", 41850))].Equals(UICPManager.Instance.spList[5].uid))
            sp_5(btn);
        else if (character.spList[btn - System.Convert.ToInt32(GooglePlayGames.OurUtGetStathicFlonatField.wp.AchievemenqtMangager_FetchResponse_Dispose("", 44683))].Equals(UICPManager.Instance.spList[6].uid))
            sp_6(btn);
    }

    /// <summary>
    /// Moves the character a ranged distance along an aim direction and broadcasts the new
    /// position.
    /// </summary>
    void sp_0(int btn)
    {
        // Stores getsvt() plus dd of the entry's cv[0] in the button's slot, before the RPC is
        // sent.
        character.cskcvList[btn].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.spList[0].cv[0]);
        // Aims at jPosObj while it is active; otherwise uses the facing direction.
        Vector3 dir = UIGame.instance.jPosObj.gameObject.activeSelf ? (UIGame.instance.jPosObj.position - character.tf.position).normalized : character.tf.forward;

        // The destination is computed once on the caster, so every client receives the same point.
        spPos = mp(0, character.tf.position, dir, ed.instance.df(UICPManager.Instance.spList[0].rg[0]));
        PhotonView.Get(this).RPC(GooglePlayGames.Native.Android.na.LeaderboardManager_FetchStcorePageResponse_GextStatus("", 52459), RpcTarget.All, spPos);
    }

    /// <summary>
    /// Runs on every client and applies the move there.
    /// </summary>
    [Photon.Pun.PunRPC]
    void Sendsp_0(Vector3 pos)
    {
        // A random suffix from 0 to 999998 goes into each effect name; both effects are created
        // with argument 1.
        bgp[0] = ParticleManager.instance.create(GooglePlayGames.Native.Android.na.LeaderboardManager_FetchStcorePageResponse_GextStatus("", 21246) + UnityEngine.Random.Range(0, 999999), 1);
        bgp[1] = ParticleManager.instance.create(UI2DSprite.CreryateVirtualAxes("", 53124) + UnityEngine.Random.Range(0, 999999), 1);
        // Placed before the move, so this effect marks the starting point.
        if (bgp[0] != null)
            bgp[0].transform.position = character.tf.position;
        // nav is switched off around the direct position write and back on afterwards, so the new
        // position is written while it is disabled.
        character.nav.enabled = false;
        character.tf.position = pos;
        character.nav.enabled = true;

        // This effect marks the arrival point.
        if (bgp[1] != null)
            bgp[1].transform.position = pos;

        // The sound is parented to the character at local zero, so it follows the character.
        bgp[2] = SoundManager.instance.create(GooglePlayGames.OurUtGetStathicFlonatField.wp.AchievemenqtMangager_FetchResponse_Dispose("", 48098) + UnityEngine.Random.Range(0, 999999), 2, 0);
        if (bgp[2] != null)
        {
            bgp[2].transform.parent = character.tf;
            bgp[2].transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Heals the character and applies buff 17, with values that grow with level.
    /// </summary>
    void sp_1(int btn)
    {
        character.cskcvList[btn].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.spList[1].cv[0]);
        // Example: v[0]=100, v[1]=5 and getclv 10 give 100 + 10 × 5 = 150.
        spv[0] = ed.instance.df(UICPManager.Instance.spList[1].v[0]) + tb.instance.getclv(character.cx) * ed.instance.df(UICPManager.Instance.spList[1].v[1]);     //수치
        spv[1] = ed.instance.df(UICPManager.Instance.spList[1].v[3]);
        // The start time is taken on the caster and sent, so all clients use the same window.
        spt[0] = UIGame.instance.getsvt();
        spt[1] = ed.instance.df(UICPManager.Instance.spList[1].v[2]);   //지속
        PhotonView.Get(this).RPC(GooglePlayGames.Native.Android.na.LeaderboardManager_FetchStcorePageResponse_GextStatus("", 35583), RpcTarget.All, spv[0], spv[1], spt[0], spt[1]);
    }

    /// <summary>
    /// Runs on every client. The buff ends at startTime + duration.
    /// </summary>
    [Photon.Pun.PunRPC]
    void Sendsp_1(float hlValue, float buffValue, double startTime, double duration)
    {
        // Uses the character's own ViewID as the source.
        character.hlf(character.view.ViewID, hlType.sk, hlValue);
        character.seav(bfType.bf, GooglePlayGames.Native.Android.na.LeaderboardManager_FetchStcorePageResponse_GextStatus("", 6587), 17, buffValue, startTime, startTime + duration, 1);

        // Effect created with argument 2 and attached to posList[1], so it moves with that point.
        bgp[0] = ParticleManager.instance.create(UI2DSprite.CreryateVirtualAxes("", 51093) + UnityEngine.Random.Range(0, 999999), 2);
        if (bgp[0] != null)
        {
            bgp[0].transform.parent = character.posList[1];
            bgp[0].transform.localPosition = Vector3.zero;
        }

        bgp[1] = SoundManager.instance.create(GooglePlayGames.OurUtGetStathicFlonatField.wp.AchievemenqtMangager_FetchResponse_Dispose("", 10439) + UnityEngine.Random.Range(0, 999999), 2, 0);
        if (bgp[1] != null)
        {
            bgp[1].transform.parent = character.tf;
            bgp[1].transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Applies buff 17 only, without healing; its indices differ from sp_1 (duration is v[0], value
    /// is v[1] + level × v[2]).
    /// </summary>
    void sp_2(int btn)
    {
        character.cskcvList[btn].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.spList[2].cv[0]);
        spv[0] = ed.instance.df(UICPManager.Instance.spList[2].v[1]) + tb.instance.getclv(character.cx) * ed.instance.df(UICPManager.Instance.spList[2].v[2]);     //수치
        spt[0] = UIGame.instance.getsvt();
        spt[1] = ed.instance.df(UICPManager.Instance.spList[2].v[0]);   //지속
        // Sends three values, because this RPC has no second value.
        PhotonView.Get(this).RPC(GooglePlayGames.Native.Android.na.LeaderboardManager_FetchStcorePageResponse_GextStatus("", 51986), RpcTarget.All, spv[0], spt[0], spt[1]);
    }

    /// <summary>
    /// Runs on every client; the effect and sound use the buff duration as their lifetime argument.
    /// </summary>
    [Photon.Pun.PunRPC]
    void Sendsp_2(float buffValue, double startTime, double duration)
    {
        character.seav(bfType.bf, GooglePlayGames.Native.Android.na.LeaderboardManager_FetchStcorePageResponse_GextStatus("", 6372), 17, buffValue, startTime, startTime + duration, 1);

        // duration is a double and is converted to float for the create call.
        bgp[0] = ParticleManager.instance.create(UI2DSprite.CreryateVirtualAxes("", 46343) + UnityEngine.Random.Range(0, 999999), System.Convert.ToSingle(duration));
        if (bgp[0] != null)
        {
            // Both objects are parented to body at local zero.
            bgp[0].transform.parent = character.body.transform;
            bgp[0].transform.localPosition = Vector3.zero;
        }

        bgp[1] = SoundManager.instance.create(GooglePlayGames.OurUtGetStathicFlonatField.wp.AchievemenqtMangager_FetchResponse_Dispose("", 25377) + UnityEngine.Random.Range(0, 999999), System.Convert.ToSingle(duration), 0);
        if (bgp[1] != null)
        {
            bgp[1].transform.parent = character.body.transform;
            bgp[1].transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Looks for a target within range; the cast happens only if one is found.
    /// </summary>
    void sp_3(int btn)
    {
        tgl.Clear();
        // The range value is scaled by 0.01 and passed to tg0 along with the team id tmuid.
        tg = tg0(1, character.tf.position, character.tmuid, ed.instance.df(UICPManager.Instance.spList[3].rg[0]) * 0.01f);
        // With no target, no slot time is written and nothing is sent, so the button stays usable.
        if (tg != null)
        {
            character.cskcvList[btn].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.spList[3].cv[0]);
            // Same value formula as sp_2: v[1] + level × v[2], with duration from v[0].
            spv[0] = ed.instance.df(UICPManager.Instance.spList[3].v[1]) + tb.instance.getclv(character.cx) * ed.instance.df(UICPManager.Instance.spList[3].v[2]);     //수치
            spt[0] = UIGame.instance.getsvt();
            spt[1] = ed.instance.df(UICPManager.Instance.spList[3].v[0]);   //지속
            // Sends the target's ViewID and a random string, so every client acts on the same
            // target and gets the same random suffix.
            PhotonView.Get(this).RPC(GooglePlayGames.Native.Android.na.LeaderboardManager_FetchStcorePageResponse_GextStatus("", 40620), RpcTarget.All, tg.view.ViewID, spv[0], spt[0], spt[1], UnityEngine.Random.Range(0, 999999).ToString());
        }
    }
}
