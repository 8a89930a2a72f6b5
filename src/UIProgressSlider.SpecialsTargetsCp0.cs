/*
 * Runs the special skills, target search and the basic and vital skills of UIProgressSlider over
 * Photon. Each skill method on the casting client sets its cooldown, reads its values from
 * UICPManager data and sends one RPC to every client. Each RPC handler then applies the buffs,
 * damage and animations and creates particle and sound objects. Effect names carry a random
 * suffix, and later RPCs destroy the effects by those names. Timers are coroutines kept in shared
 * handle fields, so starting one first stops the previous one. Clients whose character has con set
 * also run the locks and the timers that trigger follow-up RPCs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine.AI;

public partial class UIProgressSlider : MonoBehaviour
{
    [PunRPC]
    private void Sendsp_3(int viewId, float here, double startTime, double duration, string effectId)
    {
        // Every client resolves the target from its ViewID, and a client that cannot find it skips
        // the whole effect.
        UICharacter target = UIGame.instance.scpl(viewId);
        if (target == null)
        {
            return;
        }
        // The effectId suffix arrives through the RPC, so every client gives these objects the
        // same name. That lets Sendesp_3 destroy them by name later.
        dpd[0] = ParticleManager.instance.create("zc0" + effectId, (float)duration);
        if (dpd[0] != null)
        {
            dpd[0].transform.parent = target.body.transform;
            dpd[0].transform.localPosition = Vector3.zero;
        }
        dpd[1] = SoundManager.instance.create("cs87" + effectId, (float)duration, 0f);
        if (dpd[1] != null)
        {
            dpd[1].transform.parent = target.body.transform;
            dpd[1].transform.localPosition = Vector3.zero;
        }
        // Only the client with con set runs the timer. This keeps a single client adding to the
        // target's value.
        if (target.con == true)
        {
            if (dpr != null)
            {
                StopCoroutine(dpr);
            }
            dpr = htd_sp_3(target, here, duration, dpd[0], dpd[1]);
            StartCoroutine(dpr);
        }
    }

    /// <summary>
    /// Waits until server time reaches b, and starts from the current time if b is already past.
    /// While the wait runs, any of the listed plobf flags equal to 1 pulls the deadline to now and
    /// ends it on the next frame. After the wait it adds here to cbList[4], refreshes that bar's
    /// visibility and destroys the attached effects.
    /// </summary>
    IEnumerator htd_sp_3(UICharacter target, float here, double b, GameObject partical, GameObject ps)
    {
        double nowtime = b;
        if (nowtime < UIGame.instance.getsvt())
        {
            nowtime = UIGame.instance.getsvt();
        }
        while (nowtime > UIGame.instance.getsvt())
        {
            if (target.plobf[0] == 1 || target.plobf[1] == 1 || target.plobf[7] == 1 || target.plobf[9] == 1 || target.plobf[16] == 1)
            {
                nowtime = UIGame.instance.getsvt();
            }
            yield return null;
        }
        target.bm.cbList[4].here += here;
        thereInOut(target, 1, here);
        if (partical != null)
        {
            ParticleManager.instance.destroy(partical.name);
        }
        if (ps != null)
        {
            SoundManager.instance.destroy(ps.name);
        }
    }

    /// <summary>
    /// Only the accumulated cbList[4].here decides visibility, and the b and here arguments are not
    /// read. Any positive total shows the body, and zero or a negative total hides it.
    /// </summary>
    private void thereInOut(UICharacter a, int b, float here)
    {
        a.bm.cbList[4].body.SetActive(a.bm.cbList[4].here > 0);
    }

    [PunRPC]
    private void Sendesp_3(string partical, string ps)
    {
        // An empty name means there is nothing to destroy, so the destroy call is skipped.
        if (partical.Length > 0)
        {
            ParticleManager.instance.destroy(partical);
        }
        if (ps.Length > 0)
        {
            SoundManager.instance.destroy(ps);
        }
    }

    private void sp_4(int btn)
    {
        dom.Clear();
        // Target type 1 accepts players only. Range data is stored in hundredths, so a rg value of
        // 500 gives a search radius of 5.
        dol = tg0(1, character.tf.position, character.tmuid, ed.instance.df(UICPManager.Instance.spList[4].rg[0]) * 0.01f);
        if (dol != null)
        {
            // The cooldown is charged only when a target was found, so a miss costs nothing.
            character.cskcvList[btn].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.spList[4].cv[0]);

            dpl[0] = ed.instance.df(UICPManager.Instance.spList[4].v[1]);
            dpm[0] = UIGame.instance.getsvt();
            dpm[1] = ed.instance.df(UICPManager.Instance.spList[4].v[0]);
            PhotonView.Get(this).RPC("Sendsp_4", RpcTarget.All, dol.view.ViewID, dpl[0], dpm[0], dpm[1], UnityEngine.Random.Range(0, 999999).ToString());
        }
    }

    [PunRPC]
    private void Sendsp_4(int viewId, float buffValue, double startTime, double duration, string effectId)
    {
        UICharacter target = UIGame.instance.scpl(viewId);
        if (target == null)
        {
            return;
        }
        // Applies a debuff to the target, not the caster, ending at startTime + duration. The
        // crowd-control call uses the same duration.
        target.seav(bfType.dfb, "df30", 17, buffValue, startTime, startTime + duration, 1);
        target.ccManager(2, duration);
        dpd[0] = ParticleManager.instance.create("zc23" + effectId, (float)duration);
        if (dpd[0] != null)
        {
            dpd[0].transform.parent = target.tf;
            dpd[0].transform.localPosition = Vector3.zero;
        }
        dpd[1] = SoundManager.instance.create("cs45" + effectId, (float)duration, 0f);
        if (dpd[1] != null)
        {
            dpd[1].transform.parent = target.tf;
            dpd[1].transform.localPosition = Vector3.zero;
        }
    }

    /// 폭발
    private void sp_5(int btn)
    {
        character.cskcvList[btn].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.spList[5].cv[0]); //데이터에 1역할은 쿨타임 관리임.

        dpl[0] = ed.instance.df(UICPManager.Instance.spList[5].v[1]);
        // The second value grows with character level: v[2] + level * v[3]. With v[2]=10, v[3]=2
        // and level 5 the result is 20.
        dpl[1] = ed.instance.df(UICPManager.Instance.spList[5].v[2]) + tb.instance.getclv(character.cx) * ed.instance.df(UICPManager.Instance.spList[5].v[3]);
        dpm[0] = UIGame.instance.getsvt();
        dpm[1] = ed.instance.df(UICPManager.Instance.spList[5].v[0]);
        PhotonView.Get(this).RPC("Sendsp_5", RpcTarget.All, dpl[0], dpl[1], dpm[0], dpm[1]);
    }

    [PunRPC]
    private void Sendsp_5(float firstValue, float secondValue, double startTime, double duration)
    {
        // Both buffs share start and end times. They differ only in the key and in the last
        // argument.
        character.seav(bfType.bf, "df30", 5, firstValue, startTime, startTime + duration, 1);
        character.seav(bfType.bf, "df30", 9, secondValue, startTime, startTime + duration, 0);

        // Each client picks its own random suffix here, so these object names differ from client
        // to client.
        dpd[0] = ParticleManager.instance.create("zc0" + UnityEngine.Random.Range(0, 999999), (float)duration);
        if (dpd[0] != null)
        {
            dpd[0].transform.parent = character.body.transform;
            dpd[0].transform.localPosition = Vector3.zero;
        }

        dpd[1] = SoundManager.instance.create("cs87" + UnityEngine.Random.Range(0, 999999), (float)duration, 0f);
        if (dpd[1] != null)
        {
            dpd[1].transform.parent = character.body.transform;
            dpd[1].transform.localPosition = Vector3.zero;
        }
    }

    private void sp_6(int btn)
    {
        character.cskcvList[btn].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.spList[6].cv[0]); //데이터에 1역할은 쿨타임 관리임.

        dpm[0] = ed.instance.df(UICPManager.Instance.spList[6].v[0]);
        PhotonView.Get(this).RPC("Sendsp_6", RpcTarget.All, dpm[0]);
    }
    [PunRPC]
    private void Sendsp_6(double duration)
    {
        // Crowd-control type 3 is applied to the casting character itself for the skill's
        // duration.
        character.ccManager(3, duration);

        dpd[0] = ParticleManager.instance.create("zc0" + UnityEngine.Random.Range(0, 999999), (float)duration);
        if (dpd[0] != null)
        {
            dpd[0].transform.parent = character.body.transform;
            dpd[0].transform.localPosition = Vector3.zero;
        }

        dpd[1] = SoundManager.instance.create("cs22" + UnityEngine.Random.Range(0, 999999), (float)duration, 0f);
        if (dpd[1] != null)
        {
            dpd[1].transform.parent = character.body.transform;
            dpd[1].transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Returns the nearest living, active target other than this character within range, measured
    /// on the horizontal plane. A player always wins over a non-player, however close the
    /// non-player is. If a player is at 4 and an object at 2, the player is returned. Returns null
    /// when nothing qualifies. The teamId parameter is not read.
    /// </summary>
    public UICharacter tg0(int targetType, Vector3 origin, string teamId, float range)
    {
        dpy[0] = Mathf.Infinity;
        dpy[1] = Mathf.Infinity;
        dpz[0] = null;
        dpz[1] = null;
        for (int i = 0; i < UIGame.instance.plList.Count; i++)
        {
            if (UIGame.instance.plList[i].gameObject.activeSelf == true && tgCheck(targetType, UIGame.instance.plList[i].cType) == true && UIGame.instance.plList[i] != character && UIGame.instance.plList[i].bm.bmList[(int)UIGame.instance.plList[i].cType].bar[0].value > 0)
            {
                // The candidate counts as visible in three cases: both hide states are 0, or it is
                // hidden with dhState 1, or both it and this character are hidden and within 3
                // units in full 3D distance.
                if ((UIGame.instance.plList[i].hcState == 0 && UIGame.instance.plList[i].uhcState == 0) || (UIGame.instance.plList[i].hcState == 1 && (UIGame.instance.plList[i].dhState == 1 || (character.hcState == 1 && Vector3.Distance(origin, UIGame.instance.plList[i].tf.position) < 3f))))
                {
                    float distance;
                    Vector3 from = origin;
                    from.y = 0;
                    Vector3 to = UIGame.instance.plList[i].tf.position;
                    to.y = 0;
                    distance = Vector3.Distance(from, to);
                    if (range > distance)
                    {
                        // Slot 0 tracks players and slot 1 everything else. Each slot keeps only
                        // the closest candidate seen so far.
                        if (dpy[UIGame.instance.plList[i].cType == cType.pc ? 0 : 1] > distance) // 선 타겟 조건 플레이어가 보다 0 아이템이 보다 1
                        {
                            dpy[UIGame.instance.plList[i].cType == cType.pc ? 0 : 1] = distance; // 선 타겟 조건
                            dpz[UIGame.instance.plList[i].cType == cType.pc ? 0 : 1] = UIGame.instance.plList[i];
                        }
                    }
                }
            }
        }
        return dpz[0] != null ? (dpz[0]) : (dpz[1]);
    }

    /// <summary>
    /// Collects every active, living character except this one within horizontal range, whatever
    /// its type. It returns the shared dom list, not a copy.
    /// </summary>
    public List<UICharacter> tg1(Vector3 origin, string teamId, float range)
    {
        dom.Clear();
        for (int i = 0; i < UIGame.instance.plList.Count; i++)
        {
            if (UIGame.instance.plList[i].gameObject.activeSelf == true && UIGame.instance.plList[i] != character && UIGame.instance.plList[i].bm != null && UIGame.instance.plList[i].bm.bmList[(int)UIGame.instance.plList[i].cType].bar[0].value > 0)
            {
                Vector3 from = origin;
                from.y = 0;
                Vector3 to = UIGame.instance.plList[i].tf.position;
                to.y = 0;
                float distance = Vector3.Distance(from, to);
                if (range > distance)
                {
                    dom.Add(UIGame.instance.plList[i]);
                }
            }
        }
        return dom;
    }

    /// 타겟 찾기 내부 검증
    private bool tgCheck(int targetType, cType characterType)
    {
        // Type 0 accepts players and objects, and type 1 accepts players only. Any other type
        // accepts nothing.
        if (targetType == 0)
        {
            if (characterType == cType.pc || characterType == cType.obj)
            {
                return true;
            }
        }
        else if (targetType == 1)
        {
            if (characterType == cType.pc)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// In mode 0 it walks back along direction from distance*0.01, moving 0.2 per step for
    /// distance*0.2 steps. At each point it checks a 10-unit-tall vertical capsule of radius 0.8
    /// against layer 9 only, and it returns the first point with no overlap. With distance 500 it
    /// tests 100 points, starting 5 units out. If no free point is found, or the mode is not 0, the
    /// shared dqa is returned as it stands.
    /// </summary>
    public Vector3 mp(int mode, Vector3 origin, Vector3 direction, float distance)
    {
        if (mode == 0)
        {
            origin.y = 0;
            dqc[0] = Convert.ToSingle("0.2", System.Globalization.CultureInfo.InvariantCulture);
            dqb[0] = Convert.ToInt32(distance * dqc[0]);
            for (int i = 0; i < dqb[0]; i++)
            {
                dqa = origin + direction * (distance * 0.01f - i * dqc[0]);
                dqd = Physics.OverlapCapsule(dqa + new Vector3(0, 5, 0), dqa - new Vector3(0, 5, 0), dqc[0] * 4, 1 << 9);
                if (dqd.GetLength(0) == 0)
                {
                    i = 99999;
                    break;
                }
            }
        }
        return dqa;
    }

    /// <summary>
    /// Joins ViewIDs with the " ㅣ " separator that Sendd0_3 splits on. An empty list gives an empty
    /// string.
    /// </summary>
    public string tgs(List<UICharacter> temp)
    {
        ed.instance.sb = new StringBuilder();
        for (int i = 0; i < temp.Count; i++)
        {
            ed.instance.sb.Append(temp[i].view.ViewID);
            if (i + 1 < temp.Count)
            {
                ed.instance.sb.Append(" ㅣ ");
            }
        }
        return ed.instance.sb.ToString();
    }
    public string ds(List<float> temp)
    {
        ed.instance.sb = new StringBuilder();
        for (int i = 0; i < temp.Count; i++)
        {
            ed.instance.sb.Append(temp[i]);
            if (i + 1 < temp.Count)
            {
                ed.instance.sb.Append(" ㅣ ");
            }
        }
        return ed.instance.sb.ToString();
    }
    private float getrg(int infoIndex, int rangeIndex)
    {
        // Range for the given skill info entry, converted from hundredths into world units.
        return ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[infoIndex].rg[rangeIndex]) * 0.01f;
    }
    /// 테스트, 내비메시 못박는 거
    IEnumerator testNavi(NavMeshAgent agent)
    {
        agent.Warp(character.tf.position);
        character.nmStop = 1;
        character.allh = false;
        // Holds the character for the path's estimated travel time plus half a second.
        character.dh(agent.remainingDistance / agent.speed + 0.5f);
        // Waits for the agent to finish computing its path before giving it control of position
        // and rotation again.
        while (agent.pathPending)
        {
            yield return null;
        }
        agent.updatePosition = true;
        agent.updateRotation = true;
        agent.Warp(character.tf.position);
        character.nmStop = 0;
        character.allh = true;
    }

    private void ba0()
    {
        dom.Clear();
        // Basic attack. Target type 0 accepts players and objects, and the range comes from stat
        // 18 in hundredths.
        dol = tg0(0, character.tf.position, character.tmuid, character.getvInfo(18)[0] * 0.01f);
        if (dol != null)
        {
            // The next attack is allowed after 1 / attack speed, so a speed of 2 gives a
            // 0.5-second interval.
            character.cacv[0] = UIGame.instance.getsvt() + 1f / character.getvInfo(5)[0];
            dom.Add(dol);
            // Checks for the exact value 0.1, which Sendbs0_1 writes to arm a jump attack. Sendba0
            // overwrites the value with the attack mode, so only one attack is ever a jump attack.
            bool jumpAttack = character.anim.GetFloat("jumpat") == 0.1f;
            don[0] = jumpAttack ? UICPManager.Instance.getcskv0(csklv[1], UICPManager.Instance.cskList[0].info[1].v[3]) : 0f;
            don[1] = jumpAttack ? UICPManager.Instance.getcskv0(csklv[1], UICPManager.Instance.cskList[0].info[1].v[4]) : 1f;
            don[2] = UIGame.instance.curv(character, dom, curDType.ml, curSType.aml, don[0], new float[] { don[1] })[0];
            // A bonus is added when either flag is 0. Flag 3 is checked first and selects the
            // first rate type.
            if (character.plobf[3] == 0 || character.plobf[5] == 0)
            {
                don[3] = character.plobf[3] == 0 ? UIGame.instance.obInfo[3].dList[0].v[0] : UIGame.instance.obInfo[5].dList[0].v[0];
                don[2] += UIGame.instance.curv(character, dom, character.plobf[3] == 0 ? curDType.obrate : curDType.obrate2, curSType.aml, don[3], new float[1])[0];
            }
            don[4] = character.getvInfo(6)[1];
            don[5] = UnityEngine.Random.Range(0f, 100f);
            // When the stat chance beats a roll from 0 to 100, damage drops to 20% of its value. A
            // stat of 25 does this on about a quarter of attacks.
            if (don[4] > don[5])
            {
                don[2] *= Convert.ToSingle("0.2", System.Globalization.CultureInfo.InvariantCulture);
            }
            // A jump attack uses mode 2. Otherwise modes 1 and 0 alternate through dpj, so after a
            // mode 2 attack the next plain attack is mode 0.
            int bomode;
            if (jumpAttack)
            {
                bomode = 2;
            }
            else if (dpj == 0)
            {
                bomode = 1;
            }
            else
            {
                bomode = 0;
            }
            dpj = bomode;
            // The last byte marks a heavy hit when plobf1_0 has reached the threshold in
            // obInfo[1].
            PhotonView.Get(this).RPC("Sendba0", RpcTarget.All, dom[0].view.ViewID, don[2], (byte)dpj, character.plobf1_0 >= UIGame.instance.obInfo[1].dList[0].v[0] ? (byte)1 : (byte)0);
        }
    }
    [PunRPC]
    private void Sendba0(int viewId, float damage, byte bomode, byte heavy)
    {
        UICharacter target = UIGame.instance.scpl(viewId);
        if (target == null)
        {
            return;
        }
        character.tf.LookAt(target.tf);
        // Writing the mode into jumpat also clears the 0.1 marker that armed a jump attack.
        character.anim.SetFloat("jumpat", bomode);
        if (bomode == 2)
        {
            character.anim.Play("UV_attack_ch");
        }
        else
        {
            character.anim.SetTrigger("jump");
        }
        StartCoroutine(htd_ba0(target, damage, bomode, heavy));
        if (character.con == true)
        {
            // Movement lock is 0.4 seconds for a jump attack and 0.25 seconds otherwise. The other
            // two locks are cleared.
            character.lockManager(0, bomode == 2 ? 0.4f : 0.25f);
            character.lockManager(1, 0);
            character.lockManager(2, 0);
        }
        character.dh(2f);
    }

    /// <summary>
    /// Starts on every client from Sendba0, so each client applies the hit locally. A jump attack
    /// lands after a 0.5-second delay.
    /// </summary>
    IEnumerator htd_ba0(UICharacter target, float damage, int bomode, byte heavy)
    {
        if (bomode == 2)
        {
            yield return new WaitForSeconds(0.5f);
        }
        target.htf(character.view.ViewID, curDType.ml, damage, true);

        // Mode 1 effects last 5.6 seconds, and all other modes last 5.5.
        dpd[0] = ParticleManager.instance.create("zc24" + UnityEngine.Random.Range(0, 999999), 5.5f + (bomode == 1 ? 0.1f : 0));
        if (dpd[0] != null)
        {
            dpd[0].transform.parent = character.body.transform;
            dpd[0].transform.localPosition = Vector3.zero;
            dpd[0].transform.LookAt(target.transform.position);
        }
        dpd[1] = null;
        if (heavy == 1)
        {
            dpd[1] = SoundManager.instance.plindlsound("cs12", character.avatar.son[3]);
            dpd[1].transform.parent = character.body.transform;
            dpd[1].transform.localPosition = Vector3.zero;
        }
        else
        {
            dpd[1] = SoundManager.instance.create("cs" + bomode + 1 + UnityEngine.Random.Range(0, 999999), 5.5f + (bomode == 1 ? 0.1f : 0), 0f);
            if (dpd[1] != null)
            {
                dpd[1].transform.parent = character.body.transform;
                dpd[1].transform.localPosition = Vector3.zero;
            }
        }
    }

    /// <summary>
    /// Restarts the gauge watcher so that only one copy runs at a time.
    /// </summary>
    private void bs0_0()
    {
        if (dqg != null)
        {
            StopCoroutine(dqg);
        }
        dqg = bs0_0_Check();
        StartCoroutine(dqg);
    }
    public void bs0_0_off()
    {
        character.bm.cbList[0].body.SetActive(false);
        bs0_0State = false;

        // Starts the gauge countdown from now using the level-based cooldown. The gauge body is
        // hidden until Sendbs0_0 fires.
        dqf = UIGame.instance.getsvt() + UICPManager.Instance.getcskv1(tb.instance.getclv(character.cx), UICPManager.Instance.cskList[0].info[0].v[3], UICPManager.Instance.cskList[0].info[0].v[0]);
    }

    [PunRPC]
    private void Sendbs0_0()
    {
        character.bm.cbList[0].body.SetActive(true);
        bs0_0State = true;
        // Pushing dqf forward ends the watcher's condition once this RPC arrives. That keeps the
        // refill from firing again right away.
        dqf = UIGame.instance.getsvt() + UICPManager.Instance.getcskv1(tb.instance.getclv(character.cx), UICPManager.Instance.cskList[0].info[0].v[3], UICPManager.Instance.cskList[0].info[0].v[0]);
    }

    IEnumerator bs0_0_Check()
    {
        while (true)
        {
            // 스페셜 스킬 게이지 시간
            if (UIGame.instance.getsvt() >= dqf + character.ps_0endTime)
            {
                // The tip is shown only on the local player's own character, and only when no
                // other UI is open.
                if (character.uiCharacter == character && UIGame.instance.isUseUI == false)
                {
                    UITIPTouch.instance.x1(LocalizeManager.instance.fref(2151));
                }
                PhotonView.Get(this).RPC("Sendbs0_0", RpcTarget.All);
                character.ps_0endTime = 0;
            }
            yield return null;
        }
    }

    /// 바이탈 스킬 1
    private void bs0_1()
    {
        // Cooldown is the per-level value reduced by stat 19 as a percentage. A base of 10 seconds
        // with 20 gives 8 seconds.
        character.cskcvList[1].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.cskList[(int)cpuid].info[1].cv[ed.instance.di(csklv[1]) - 1]) * (1 - character.getvInfo(19)[1] * 0.01f);
        dpf[0] = UIGame.instance.getsvt();
        dpe[0] = UICPManager.Instance.getcskv0(csklv[1], UICPManager.Instance.cskList[0].info[1].v[0]);
        dpe[1] = UICPManager.Instance.getcskv0(csklv[1], UICPManager.Instance.cskList[0].info[1].v[1]);
        PhotonView.Get(this).RPC("Sendbs0_1", RpcTarget.All, dpf[0], dpe[0], dpe[1], UnityEngine.Random.Range(0, 999999).ToString());
    }

    [PunRPC]
    private void Sendbs0_1(double startTime, float duration, float buffValue, string effectId)
    {
        // Arms the next basic attack as a jump attack.
        character.anim.SetFloat("jumpat", 0.1f);
        character.seav(bfType.bf, "df30", 17, buffValue, startTime, startTime + duration, 1);

        doz[0] = ParticleManager.instance.create("zc41" + effectId, 4.5f);
        if (doz[0] != null)
        {
            doz[0].transform.parent = character.cPosList[0];
            doz[0].transform.localScale = new Vector3(1, 1, 1);
            doz[0].transform.localPosition = Vector3.zero;
            doz[0].transform.localRotation = Quaternion.identity;
        }
        doz[1] = SoundManager.instance.create("cs49" + effectId, 3f, 0f);
        if (doz[1] != null)
        {
            doz[1].transform.parent = character.body.transform;
            doz[1].transform.localPosition = Vector3.zero;
        }

        if (character.con == true)
        {
            if (dqh != null)
            {
                StopCoroutine(dqh);
            }
            dqh = htd_bs0_1(doz[0]);
            StartCoroutine(dqh);
            // Resetting the attack cooldown lets the armed jump attack be used at once.
            character.cacv[0] = 0;
        }
        character.dh(2f);
    }

    /// 바이탈스킬1 효과 시간 후 이펙트 삭제
    IEnumerator htd_bs0_1(GameObject partical)
    {
        // Waits the same level value that was sent as the buff duration, then removes the effect
        // on all clients by name.
        yield return new WaitForSeconds(UICPManager.Instance.getcskv0(csklv[1], UICPManager.Instance.cskList[0].info[1].v[0]));
        PhotonView.Get(this).RPC("Sende0_1", RpcTarget.All, partical != null ? partical.name : string.Empty);
    }

    [PunRPC]
    private void Sende0_1(string particleName) // 이펙트 삭제
    {
        ParticleManager.instance.destroy(particleName);
    }

    /// 바이탈 스킬 2
    private void bs0_2()
    {
        character.cskcvList[2].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.cskList[(int)cpuid].info[2].cv[ed.instance.di(csklv[2]) - 1]) * (1 - character.getvInfo(19)[1] * 0.01f);
        dpf[0] = UIGame.instance.getsvt();
        // The values are sent in the order Sendbs0_2 reads them: phase-one length, phase-one
        // value, phase-two length, phase-two value, then the value for the whole span.
        dpe[0] = UICPManager.Instance.getcskv0(csklv[2], UICPManager.Instance.cskList[0].info[2].v[4]);
        dpe[1] = UICPManager.Instance.getcskv0(csklv[2], UICPManager.Instance.cskList[0].info[2].v[6]);
        dpe[2] = UICPManager.Instance.getcskv0(csklv[2], UICPManager.Instance.cskList[0].info[2].v[3]);
        dpe[3] = UICPManager.Instance.getcskv0(csklv[2], UICPManager.Instance.cskList[0].info[2].v[7]);
        dpe[4] = UICPManager.Instance.getcskv0(csklv[2], UICPManager.Instance.cskList[0].info[2].v[5]);
        PhotonView.Get(this).RPC("Sendbs0_2", RpcTarget.All, dpf[0], dpe[0], dpe[1], dpe[2], dpe[3], dpe[4]);
    }

    [PunRPC]
    private void Sendbs0_2(double a, float b, float c, float d, float e, float g)
    {
        // Builds two phases. With a=100, b=3 and d=2, key 12 gets g for 100 to 105, keys 12 and 15
        // get c for 100 to 103, and then e for 103 to 105.
        character.seav(bfType.bf, "df30", 12, g, a, a + b + d, 0);
        character.seav(bfType.bf, "df30", 12, c, a, a + b, 0);
        character.seav(bfType.bf, "df30", 15, c, a, a + b, 0);

        character.seav(bfType.bf, "df30", 12, e, a + b, a + b + d, 0);
        character.seav(bfType.bf, "df30", 15, e, a + b, a + b + d, 0);

        dpa[0] = ParticleManager.instance.create("zc" + 45 + UnityEngine.Random.Range(0, 999999), b + d);
        if (dpa[0] != null)
        {
            dpa[0].transform.parent = character.body.transform;
            dpa[0].transform.localPosition = Vector3.zero;
        }

        dpa[1] = SoundManager.instance.create("cs" + 22 + UnityEngine.Random.Range(0, 999999), 5f, 0f);
        if (dpa[1] != null)
        {
            dpa[1].transform.parent = character.body.transform;
            dpa[1].transform.localPosition = Vector3.zero;
        }
        character.dh(2f);
    }

    /// 바이탈 스킬 3
    private void bs0_3()
    {
        character.cskcvList[3].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.cskList[(int)cpuid].info[3].cv[ed.instance.di(csklv[3]) - 1]) * (1 - character.getvInfo(19)[1] * 0.01f);
        PhotonView.Get(this).RPC("Sendbs0_3", RpcTarget.All, UnityEngine.Random.Range(0, 999999).ToString());
    }

    [PunRPC]
    private void Sendbs0_3(string effectId)
    {
        character.anim.Play("UV_attack_ch");

        dpb[0] = ParticleManager.instance.create("zc60" + effectId, 3f);
        if (dpb[0] != null)
        {
            dpb[0].transform.parent = character.body.transform;
            dpb[0].transform.localPosition = Vector3.zero;
        }

        dpb[1] = SoundManager.instance.create("cs37" + effectId, 3f, 0f);
        if (dpb[1] != null)
        {
            dpb[1].transform.parent = character.body.transform;
            dpb[1].transform.localPosition = Vector3.zero;
        }
        if (character.con == true)
        {
            character.lockManager(0, 0);
            // After the 3-second animation, the second lock holds for 2.9 seconds and the third
            // for 2.8 seconds.
            character.lockManager(1, 2.9f);
            character.lockManager(2, 2.8f);
            if (dqi != null)
            {
                StopCoroutine(dqi);
            }
            dqi = htd_bs0_3(dpb[0], dpb[1]);
            StartCoroutine(dqi);
        }
        character.dh(2f);
    }

    /// 바이탈스킬3 발동 후 3초 타이머
    IEnumerator htd_bs0_3(GameObject partical, GameObject ps)
    {
        // Three seconds matches the lifetime of the effects created in Sendbs0_3. After that wait,
        // every client destroys them by name.
        yield return new WaitForSeconds(3f);
        PhotonView.Get(this).RPC("Sende0_3", RpcTarget.All, partical != null ? partical.name : string.Empty, ps != null ? ps.name : string.Empty);
    }

    [PunRPC]
    private void Sendd0_3(string a, string b)
    {
        // The first string lists ViewIDs in the format built by tgs. The second lists damage
        // values, matched by index, so the second string must have at least as many entries.
        dou = Regex.Split(a, " ㅣ ");
        if (dou.GetLength(0) == 0)
        {
            return;
        }
        dov = Regex.Split(b, " ㅣ ");
        for (int i = 0; i < dou.GetLength(0); i++)
        {
            dow = Convert.ToInt32(dou[i]);
            dol = UIGame.instance.scpl(dow);
            if (dol != null)
            {
                dpe[0] = Convert.ToSingle(dov[i]);
                dol.htf(character.view.ViewID, curDType.ml, dpe[0], true);
                dpb[2] = ParticleManager.instance.create("zc93" + UnityEngine.Random.Range(0, 999999), 1f);
                if (dpb[2] != null)
                {
                    // The hit effect is placed at the target's second anchor and turned toward the
                    // caster on the horizontal plane only.
                    dpb[2].transform.position = dol.posList[1].position;
                    dpb[2].transform.LookAt(new Vector3(character.tf.position.x, dpb[2].transform.position.y, character.tf.position.z));
                }
            }
        }
        // Only one hit sound plays, at the caster, however many targets were hit.
        if (dou.GetLength(0) > 0)
        {
            dpb[3] = SoundManager.instance.create("cs26" + UnityEngine.Random.Range(0, 999999), 1f, 0f);
            if (dpb[3] != null)
            {
                dpb[3].transform.position = character.tf.position;
            }
        }
    }

    [PunRPC]
    private void Sende0_3(string particalOff, string psOff)
    {
        // Empty names come from the timer when an effect was never created, so nothing is
        // destroyed for them.
        if (particalOff.Length > 0)
        {
            ParticleManager.instance.destroy(particalOff);
        }
        if (psOff.Length > 0)
        {
            SoundManager.instance.destroy(psOff);
        }
    }
}
