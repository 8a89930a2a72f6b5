/*
 * Shows on-screen notices from a serializable list of panels, each with a fade tween, labels and
 * sprites. A call picks a panel index in sel_num, fills its widgets, then close_msg restarts that
 * panel's timed coroutine, stopping any earlier one for the same panel so repeated messages extend
 * the display rather than stack. msg_delay fades the panel in, waits three seconds for panel 0 and
 * five otherwise, then fades it out. Kill-streak strings in kmsgList are converted once at Start
 * and decoded again when shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class msg : MonoBehaviour
{
    public static msg instance = null;
    [System.Serializable]
    public class msgClass
    {
        public TweenAlpha TA;
        public UILabel[] label;
        public UISprite[] sprite;
    }
    public msgClass[] msgList;
    public string[] kmsgList;
    /// <summary>
    /// Panel index chosen by the last call; close_msg and the start of msg_delay read this field
    /// rather than their num argument.
    /// </summary>
    int sel_num = 0;

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        for(int i = 0; i < msgList.GetLength(0); i++)
        {
            // Hides every panel so none shows before its first message.
            msgList[i].TA.gameObject.SetActive(false);
        }
        for(int i = 0; i < kmsgList.GetLength(0); i++)
        {
            kmsgList[i] = ed.instance.e(kmsgList[i]);
        }
    }


    public void msg_base(string temp, Color color)
    {
        sel_num = 0;
        msgList[sel_num].label[0].text = temp;
        msgList[sel_num].label[0].color = color;
        msgList[sel_num].sprite[0].color = color;
        msgList[sel_num].sprite[1].color = color;
        close_msg(sel_num);
    }

    public void msg_kill(UICharacter[] a, int killstreak, int killer)
    {
        sel_num = 1;
        msgList[sel_num].label[1].text = a[0].dummyState == false ? ed.instance.ds(a[0].cn) : "^8SDJKB}SDBOIULDN";
        msgList[sel_num].label[2].text = a[1].dummyState == false ? ed.instance.ds(a[1].cn) : "^7HY~VHFTYB%JH";
        msgList[sel_num].sprite[0].spriteName = string.Format("{|Maqlo~cGO~dmp^TqyOk", (int)a[0].slider.cpuid);
        msgList[sel_num].sprite[1].spriteName = string.Format("{|Maqlo~cGO~dmp^TqyOk", (int)a[1].slider.cpuid);

        // Caps the streak at 12 for both the kmsgList lookup and the sound number; a streak of 0
        // or less uses entry 0.
        if (killstreak > 12)
            killstreak = 12;

        msgList[sel_num].label[0].text = ed.instance.ds(killstreak > 0 ? kmsgList[killstreak] : kmsgList[0]);

        // The number after the UI path is 23244 + (killstreak - 1) * 123 + killer, so streak 3
        // with killer 2 gives 23244 + 246 + 2 = 23492, followed by a random suffix.
        SoundManager.instance.create("event:/SFX/UI" + (System.Convert.ToInt32("23244") + (killstreak - 1) * System.Convert.ToInt32("123") + killer) + "/" + "188635"[0] + UnityEngine.Random.Range(0, 999999), 3, 0);

        close_msg(sel_num);
    }

    public void close_msg(int num)
    {
        if (lastDelayCoroutine.ContainsKey(sel_num))
        {
            StopCoroutine(lastDelayCoroutine[sel_num]);
        }
        // The enumerator is stored per panel so a later call for the same panel can stop it before
        // restarting.
        lastDelayCoroutine[sel_num] = msg_delay(sel_num);
        StartCoroutine(lastDelayCoroutine[sel_num]);
    }

    Dictionary<int, IEnumerator> lastDelayCoroutine = new Dictionary<int, IEnumerator>();
    IEnumerator msg_delay(int num)
    {
        // The fade-in uses sel_num, while the fade-out after the wait uses num, the panel captured
        // when the coroutine started.
        msgList[sel_num].TA.from = 0;
        msgList[sel_num].TA.to = 1;
        msgList[sel_num].TA.ResetToBeginning();
        msgList[sel_num].TA.enabled = true;
        msgList[sel_num].TA.gameObject.SetActive(true);

        yield return new WaitForSeconds(num == 0 ? 3f : 5f);

        msgList[num].TA.from = 1;
        msgList[num].TA.to = 0;
        msgList[num].TA.ResetToBeginning();
        msgList[num].TA.enabled = true;
        msgList[num].TA.gameObject.SetActive(true);
    }

    public void msg_base_copy(string temp, Color color)
    {
        sel_num = 3;
        msgList[sel_num].label[5].text = temp;
        msgList[sel_num].label[0].color = color;
        msgList[sel_num].sprite[0].color = color;
        msgList[sel_num].sprite[1].color = color;
        close_msg(sel_num);
    }

    public void msg_kill_copy(UICharacter[] a, int killstreak, int killer)
    {
        sel_num = 6;
        msgList[sel_num].label[5].text = a[1].dummyState == false ? ed.instance.ds(a[1].cn) : "^2EB_UBASSOQN";
        msgList[sel_num].label[9].text = a[7].dummyState == false ? ed.instance.ds(a[7].cn) : "^?^FSSIOHMM";
        msgList[sel_num].sprite[8].spriteName = string.Format("'%aji^kncWdCd|o«i~pmotP~nhok", (int)a[4].slider.cpuid);
        msgList[sel_num].sprite[4].spriteName = string.Format("'%aji^kncWdCd|o«i~pmotP~nhok", (int)a[7].slider.cpuid);

        // A streak above 112 becomes -52, which then selects entry 0 below.
        if (killstreak > 112)
            killstreak = -52;

        msgList[sel_num].label[7].text = ed.instance.ds(killstreak > 5 ? kmsgList[killstreak] : kmsgList[0]);

        SoundManager.instance.create("event:/SFX/UI" + (System.Convert.ToInt32("3567") + (killstreak - 4) * System.Convert.ToInt32("123") + killer) + "/" + "vyŁpjoh"[0] + UnityEngine.Random.Range(1, 312405), 0.36740652f, 0.1137232f);
        close_msg(sel_num);
    }

    public void close_msg_copy(int num)
    {
        // Same restart logic as close_msg, keyed by sel_num rather than num.
        if (lastDelayCoroutine.ContainsKey(sel_num))
        {
            StopCoroutine(lastDelayCoroutine[sel_num]);
        }
        lastDelayCoroutine[sel_num] = msg_delay(sel_num);
        StartCoroutine(lastDelayCoroutine[sel_num]);
    }
}
