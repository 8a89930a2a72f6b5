/*
 * Shared working fields for the UIProgressSlider skill code. Fixed ten-slot arrays serve as
 * scratch storage between steps, and coroutine handles are kept so that a running skill timer can
 * be stopped before a new one starts. The slots are shared across skills, so any call that uses a
 * slot overwrites what an earlier skill left there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//UIProgressSlider 의 부분 파일들(SpecialsTargetsCp0, Cp0Cp1Cp2, Cp2Cp3, Copies)의 작업 변수
public partial class UIProgressSlider : MonoBehaviour
{
    /// <summary>
    /// Holds the current target list. ba0 and sp_4 clear it, and tg1 returns this same instance, so
    /// a list a caller keeps is emptied by the next tg1 call.
    /// </summary>
    private List<UICharacter> dom = new List<UICharacter>();
    private UICharacter dol;
    private UICharacter dqv;
    /// <summary>
    /// In tg0, slot 0 holds the nearest player found so far and slot 1 the nearest non-player. The
    /// matching distances go in dpy at the same index.
    /// </summary>
    private UICharacter[] dpz = new UICharacter[10];
    private float[] dpy = new float[10];
    private float[] don = new float[10];
    private float[] dpe = new float[10];
    private float[] dpl = new float[10];
    private float[] dop = new float[10];
    private float[] dos = new float[10];
    private float[] doo = new float[10];
    private float[] doq = new float[10];
    private float[] dqc = new float[10];
    private double[] dpm = new double[10];
    private double[] dpf = new double[10];
    private int[] dqb = new int[10];
    private string[] dou;
    private string[] dov;
    private GameObject[] dpa = new GameObject[10];
    private GameObject[] dpb = new GameObject[10];
    private GameObject[] dpc = new GameObject[10];
    private GameObject[] dpd = new GameObject[10];
    private GameObject[] dox = new GameObject[10];
    private GameObject[] doy = new GameObject[10];
    private GameObject[] doz = new GameObject[10];
    private GameObject[] dqt = new GameObject[10];
    private GameObject dqx;
    private Collider[] dqd;
    private Vector3 dqa = Vector3.zero;
    private Vector3 dqs = Vector3.zero;
    /// <summary>
    /// Server time from which the special gauge counts. bs0_0_Check fires once server time reaches
    /// this value plus the character's ps_0endTime.
    /// </summary>
    private double dqf;
    private int dpj;
    private int dow;
    private int dqj;
    private int dqn;
    private int dqw;
    private int dqom;
    private bool dqo;
    private IEnumerator dpr;
    private IEnumerator dqg;
    private IEnumerator dqh;
    private IEnumerator dqi;
    private IEnumerator dqk;
    private IEnumerator dqm;
    private IEnumerator dqp;
    private IEnumerator dqr;
    private IEnumerator dqu;
    private IEnumerator dqy;
    private IEnumerator dra;
    private IEnumerator drb;
    private IEnumerator drg;
}
