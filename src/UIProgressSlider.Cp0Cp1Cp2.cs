/*
 * Implements one character's skills and basic attacks as pairs of methods. A private caster method
 * finds a target with tg0, takes the rs cost through mnf and sets a cooldown on the server-time
 * clock. It then broadcasts a PunRPC to all clients. The handler plays animations, particles and
 * sounds, and starts coroutines that apply htf damage or ccManager effects after a delay. Damage
 * is usually computed by the caster through UIGame.curv and sent as a parameter, so every client
 * applies the same number. Locks and follow-up coroutines run only where character.con is true.
 * Scratch fields such as dom, dol, don and dpa are reused between calls, and dqn is a stack state
 * shared by bs1_3, Sendd1_3 and ba1.
 */
#pragma warning disable CS1591
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using Photon.Realtime;
using System.Text.RegularExpressions;

public partial class UIProgressSlider : MonoBehaviour
{
    /// <summary>
    /// Takes its range, values and hit count from cskList[0] slot 4, but its cooldown from
    /// cskList[(int)cpuid]. The range is rg[0] read as a percent, so 300 becomes 3.0.
    /// </summary>
    private void bs0_4()
    {
        dom.Clear();
        dol = tg0(1, character.tf.position, character.tmuid, ed.instance.df(UICPManager.Instance.cskList[0].info[4].rg[0]) * 0.01f);
        // Everything below runs only when a target was found. The cooldown is cut by the percent
        // in getvInfo(19)[1]: a 10 s base with 20 ends 8 s after now.
        if (dol != null)
        {
            // 效果CD
            character.cskcvList[4].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.cskList[(int)cpuid].info[4].cv[ed.instance.di(csklv[4]) - 1]) * (1 - (character.getvInfo(19)[1] * 0.01f));
            dom.Add(dol);
            dos[0] = UICPManager.Instance.getcskv0(csklv[4], UICPManager.Instance.cskList[0].info[4].v[1]);
            dos[1] = UICPManager.Instance.getcskv0(csklv[4], UICPManager.Instance.cskList[0].info[4].v[2]);
            // dom holds one target, so element [0] is that target's damage. dos[0] is the flat
            // part and dos[1] multiplies the hlh stat.
            dos[2] = UIGame.instance.curv(character, dom, curDType.mg, curSType.hlh, dos[0], new float[] { dos[1] })[0];
            // Only the target's view ID and the precomputed damage go over the network.
            PhotonView.Get(this).RPC("Sendbs0_4", RpcTarget.All, dom[0].view.ViewID, dos[2]);
        }
    }
    [PunRPC]
    private void Sendbs0_4(int viewId, float damage)
    {
        // Runs on every client and returns quietly when the target is no longer in plList.
        UICharacter target = UIGame.instance.scpl(viewId);
        if (target == null)
        {
            return;
        }
        character.tf.LookAt(target.tf);
        character.anim.Play("A_Skill_0");
        StartCoroutine(htd_bs0_4(target, damage));
        if (character.con == true)
        {
            // Slot 0 gets 0.5 and slots 1 and 2 get 0, and only on the client where con is true.
            character.lockManager(0, 0.5f);
            character.lockManager(1, 0);
            character.lockManager(2, 0);
        }
        // The random suffix gives each spawned effect its own name. The names here are built from
        // the target's cType, not the caster's.
        dpc[0] = ParticleManager.instance.create("sk_" + target.cType.ToString() + "_bs0_4_hit" + UnityEngine.Random.Range(0, 999999), 1.0f);
        dpc[1] = SoundManager.instance.create("sound_sk_" + target.cType.ToString() + "_bs0_4" + UnityEngine.Random.Range(0, 999999), 3.0f, 0.0f);
        if (dpc[1] != null)
        {
            dpc[1].transform.position = target.tf.position;
        }
        dpc[2] = SoundManager.instance.create("sound_sk_" + character.cType.ToString() + "_bs0_4" + UnityEngine.Random.Range(0, 999999), 3.0f, 0.0f);
        if (dpc[2] != null)
        {
            dpc[2].transform.position = character.tf.position;
        }
        if (dpc[0] != null)
        {
            dpc[0].transform.position = target.tf.position;
        }
        character.dh(2);
    }
    IEnumerator htd_bs0_4(UICharacter target, float damage)
    {
        // Ticks rg[1] times, truncated to an int, waiting v[0] seconds before each tick. With
        // rg[1]=3 and v[0]=0.5, hits land at 0.5, 1.0 and 1.5 s.
        for (int i2 = 0; i2 < (int)(ed.instance.df(UICPManager.Instance.cskList[0].info[4].rg[1])); i2++)
        {
            yield return new WaitForSeconds(ed.instance.df(UICPManager.Instance.cskList[0].info[4].v[0]));
            // Looked up again on every tick. The target's view ID must be a key in ucb, or the
            // indexer throws.
            UICharacterBody ucb = UIGame.instance.ucb[target.view.ViewID];
            ucb.sv = 0;
            ucb.fv = 0;
            ucb.gv = 0;
            ucb.hv = 0;
            // A zero damage still clears the four body values, but no htf call is made.
            if (damage != 0)
            {
                target.htf(character.view.ViewID, curDType.mg, damage, true);
            }
        }
    }





    private void ba1()
    {
        dom.Clear();
        // Uses the basic-attack range from getvInfo(18)[0] as a percent.
        dol = tg0(0, character.tf.position, character.tmuid, character.getvInfo(18)[0] * 0.01f);
        if (dol != null)
        {
            // The next attack is allowed 1/getvInfo(5)[0] seconds from now: a value of 2 gives 0.5
            // s.
            character.cacv[0] = UIGame.instance.getsvt() + 1 / character.getvInfo(5)[0];
            dom.Add(dol);
            don[0] = 0;
            // Body 1 showing together with dqn == -1 means Sendd1_3 has filled the stacks. This
            // attack consumes them: it hides the body, sets dqn to -2 so htd_bs1_3 stops, and
            // deals mg damage of v[6] + getclv * v[7].
            if (character.bm.cbList[1].body.activeSelf == true && dqn == -1)
            {
                // 关闭
                character.bm.cbList[1].body.SetActive(false);
                dqn = -2;
                don[0] = ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[3].v[6]) + tb.instance.getclv(character.cx) * ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[3].v[7]);
                don[1] = 0;
                don[2] = UIGame.instance.curv(character, dom, curDType.mg, curSType.amg, don[0], new float[] { don[1] })[0];
            }
            else
            {
                // Plain hit: f is 0 and the stat factor is 1, so the damage is just the aml stat
                // reduced by ml armor.
                don[0] = 0;
                don[1] = 1;
                don[2] = UIGame.instance.curv(character, dom, curDType.ml, curSType.aml, don[0], new float[] { don[1] })[0];
            }
            // If plobf[3] or plobf[5] is 0, damage from obInfo[3] (typed mg) or obInfo[5] (typed
            // ml) is added. Slot 3 wins when both are 0.
            if ((character.plobf[3] == 0 || character.plobf[5] == 0))
            {
                don[3] = character.plobf[3] == 0 ? UIGame.instance.obInfo[3].dList[0].v[0] : UIGame.instance.obInfo[5].dList[0].v[0];
                don[2] += UIGame.instance.curv(character, dom, character.plobf[3] == 0 ? curDType.mg : curDType.ml, curSType.aml, don[3], new float[] { 0 })[0];
            }
            don[4] = character.getvInfo(6)[1];
            // The value in getvInfo(6)[1] is compared with a roll from 0 to 100. A value of 25
            // doubles the total about a quarter of the time.
            don[5] = UnityEngine.Random.Range(0f, 100f);
            if (don[4] > don[5])
            {
                don[2] *= Convert.ToSingle("2");
            }
            // Alternates 0 and 1 on every attack and is sent as the animation id.
            dpj = dpj == 0 ? 1 : 0;
            // heavy becomes 1 once plobf1_0 reaches obInfo[1].dList[0].v[0]. don[0] is sent as
            // bonus and is nonzero only in the stack-consuming branch.
            PhotonView.Get(this).RPC("Sendba1", RpcTarget.All, dom[0].view.ViewID, don[2], (byte)dpj, (byte)(character.plobf1_0 >= UIGame.instance.obInfo[1].dList[0].v[0] ? 1 : 0), don[0]);
        }
    }
    [PunRPC]
    private void Sendba1(int targetViewId, float damage, byte animId, byte heavy, float bonus)
    {
        // Turns to the target, sets the animid parameter and fires the trigger, then hands the
        // damage to htd_ba1. The 0.4 lock applies only where con is true.
        UICharacter target = UIGame.instance.scpl(targetViewId);
        if (target == null)
        {
            return;
        }
        character.tf.LookAt(target.tf);
        character.anim.SetInteger("animid", animId);
        character.anim.SetTrigger("tri_skill");
        StartCoroutine(htd_ba1(target, damage, animId, heavy, bonus));
        if (character.con == true)
        {
            character.lockManager(0, 0.4f);
            character.lockManager(1, 0);
            character.lockManager(2, 0);
        }
        character.dh(2);
    }
    /// ------------------------------------------------------
    /// 
    /// 伤害造成
    /// 
    /// ------------------------------------------------------
    IEnumerator htd_ba1(UICharacter target, float damage, int animId, byte heavy, float bonus)
    {
        // With heavy 0, ml damage lands once. With heavy 1, mg damage and ccManager 0 with bonus
        // are applied, then the same damage lands again as ml. Either way the hit counts once
        // toward bs1_0.
        yield return new WaitForSeconds(0);
        if (heavy == 0)
        {
            target.htf(character.view.ViewID, curDType.ml, damage, true);
        }
        else if (heavy == 1)
        {
            target.htf(character.view.ViewID, curDType.mg, damage, true);
            target.ccManager(0, bonus);
        }
        dpa[0] = ParticleManager.instance.create(character.cType.ToString() + "_ba1_hit_" + UnityEngine.Random.Range(0, 999999), 3.0f);
        dpa[1] = ParticleManager.instance.create(character.cType.ToString() + "_ba1_hit_fire_" + UnityEngine.Random.Range(0, 999999), 1.0f);
        if (heavy == 1)
        {
            target.htf(character.view.ViewID, curDType.ml, damage, true);
        }
        bs1_0();
    }

    public void bs1_0(bool bs1_0_force = false)
    {
        // Counts hits toward a passive heal. It does nothing where con is false. Unless forced, it
        // also does nothing while the info[0] cooldown is still running.
        if (character.con == false || (bs1_0_force == false && UIGame.instance.getsvt() < character.cskcvList[0].cv[0]))
        {
            return;
        }
        if (bs1_0_force == false)
        {
            dqj += 1;
        }
        else
        {
            // Forcing jumps straight to the threshold, so the heal fires on this call.
            dqj = ed.instance.di(UICPManager.Instance.cskList[(int)cpuid].info[0].v[0]);
        }

        // With v[0]=3, every third counted hit heals by v[1] + getclv * v[2] and restarts the
        // info[0].cv[0] cooldown.
        if (dqj >= ed.instance.di(UICPManager.Instance.cskList[(int)cpuid].info[0].v[0]))
        {
            dqj = 0;
            // cd
            character.cskcvList[0].cv[0] = UIGame.instance.getsvt() + ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[0].cv[0]);
            doo[0] = ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[0].v[1]) + tb.instance.getclv(character.cx) * ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[0].v[2]);
            PhotonView.Get(this).RPC("Sendbs1_0", RpcTarget.All, doo[0]);
        }
    }
    [PunRPC]
    private void Sendbs1_0(float value)
    {
        // The heal is applied on every client with type sk. Its effects are parented to the body
        // so they follow it.
        character.hlf(character.view.ViewID, hlType.sk, value);
        doy[0] = ParticleManager.instance.create("sk_" + character.cType.ToString() + "_bs1_0", 2);
        if (doy[0] != null)
        {
            doy[0].transform.parent = character.body.transform;
            doy[0].transform.localPosition = Vector3.zero;
        }
        doy[1] = SoundManager.instance.create("sound_sk_" + character.cType.ToString() + "_bs1_0", 2, 0);
        if (doy[1] != null)
        {
            doy[1].transform.parent = character.body.transform;
            doy[1].transform.localPosition = Vector3.zero;
        }
        character.dh(2);
    }

    private void bs1_1()
    {
        // No target is needed. The cost and cooldown come from the csklv[1]-1 entries, so level 1
        // reads index 0.
        character.mnf(character.view.ViewID, hlType.sys, -ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[1].rs[ed.instance.di(csklv[1]) - 1]));
        // cd
        character.cskcvList[1].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.cskList[(int)cpuid].info[1].cv[ed.instance.di(csklv[1]) - 1]) * (1 - (character.getvInfo(19)[1] * 0.01f));
        PhotonView.Get(this).RPC("Sendbs1_1", RpcTarget.All);
    }
    [PunRPC]
    private void Sendbs1_1()
    {
        character.anim.Play("A_Skill_1");
        doz[0] = ParticleManager.instance.create("sk_" + character.cType.ToString() + "_bs1_1", 2);
        if (doz[0] != null)
        {
            doz[0].transform.position = character.tf.position + character.tf.forward * 0.5f;
        }
        doz[1] = SoundManager.instance.create("sound_sk_" + character.cType.ToString() + "_bs1_1", 2, 0.2f);
        if (doz[1] != null)
        {
            doz[1].transform.position = character.tf.position + character.tf.forward * 0.5f;
        }
        if (character.con == true)
        {
            character.lockManager(0, 0.3f);
            character.lockManager(1, 0);
            character.lockManager(2, 0);
            // Recasting cancels a pending htd_bs1_1, so only one area check runs.
            if (dqk != null)
            {
                StopCoroutine(dqk);
            }
            dqk = htd_bs1_1();
            StartCoroutine(dqk);
        }
        character.dh(2);
    }
    IEnumerator htd_bs1_1()
    {
        // The 0.3 s delay matches lockManager(0, 0.3f).
        yield return new WaitForSeconds(0.3f);
        foreach (UICharacter target in UIGame.instance.clpl)
        {
            // Affects every character other than the caster that is within info[1].v[4] and whose
            // cType equals the caster's col. Each one gets ccManager 0, 1, 3 and 4 with v[3],
            // v[1], v[1] and v[2].
            if (Vector3.Distance(target.tf.position, character.tf.position) <= ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[1].v[4]) && target != character && target.cType == (curCType)character.col)
            {
                target.ccManager(0, ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[1].v[3]));
                target.ccManager(1, ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[1].v[1]));
                target.ccManager(3, ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[1].v[1]));
                target.ccManager(4, ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[1].v[2]));
            }
        }
    }




    [PunRPC]
    private void Sendd1_1(string targetIds, string damages)
    {
        // targetIds holds view IDs separated by '@', and damages holds floats separated by '|' in
        // the same order. Entry i of one goes with entry i of the other.
        dou = Regex.Split(targetIds, "@");
        if (dou.GetLength(0) == 0)
        {
            return;
        }
        dov = Regex.Split(damages, "\\|");
        for (int i1 = 0; i1 < dou.GetLength(0); i1++)
        {
            dow = Convert.ToInt32(dou[i1]);
            dol = UIGame.instance.scpl(dow);
            if (dol != null)
            {
                dpe[0] = Convert.ToSingle(dov[i1]);
                dol.htf(character.view.ViewID, curDType.ml, dpe[0], true);
                // Each target found takes ml damage and ccManager 4. After the loop, the whole
                // batch counts only once toward bs1_0.
                dol.ccManager(4, ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[1].v[2]));
            }
        }
        bs1_0();
    }




    private void bs1_2()
    {
        dom.Clear();
        // Cost and cooldown are charged only when tg0 finds someone within rg[0] percent. The
        // damage arrives later through Sendd1_2.
        dol = tg0(0, character.tf.position, character.tmuid, ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[2].rg[0]) * 0.01f);
        if (dol != null)
        {
            // 消耗
            character.mnf(character.view.ViewID, hlType.sys, -ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[2].rs[ed.instance.di(csklv[2]) - 1]));
            // cd
            character.cskcvList[2].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.cskList[(int)cpuid].info[2].cv[ed.instance.di(csklv[2]) - 1]) * (1 - (character.getvInfo(19)[1] * 0.01f));
            dom.Add(dol);
            PhotonView.Get(this).RPC("Sendbs1_2", RpcTarget.All, dom[0].view.ViewID);
        }
    }
    [PunRPC]
    private void Sendbs1_2(int viewId)
    {
        UICharacter target = UIGame.instance.scpl(viewId);
        if (target == null)
        {
            return;
        }
        // Aims at the caster's own height, so the model turns only around the vertical axis.
        character.tf.LookAt(new Vector3(target.tf.position.x, character.tf.position.y, target.tf.position.z));
        character.anim.Play("A_Skill_2");
        dpa[0] = SoundManager.instance.create("sound_sk_" + character.cType.ToString() + "_bs1_2", 2, 0.25f);
        if (dpa[0] != null)
        {
            dpa[0].transform.parent = character.body.transform;
            dpa[0].transform.localPosition = Vector3.zero;
        }
        if (character.con == true)
        {
            character.lockManager(0, 0.35f);
            character.lockManager(1, 0);
            character.lockManager(2, 0);
            // Cancels the run start of an earlier cast before starting a new one.
            if (dqm != null)
            {
                StopCoroutine(dqm);
            }
            dqm = htd_bs1_2(target);
            StartCoroutine(dqm);
        }
        character.dh(2);
    }
    IEnumerator htd_bs1_2(UICharacter target)
    {
        // Waits out the 0.35 windup, then switches to sk2_run and attaches two effects to the
        // body. Stops if the view is gone.
        yield return new WaitForSeconds(0.35f);
        if (character.view == null)
        {
            yield break;
        }
        character.anim.Play("sk2_run");
        dpa[0] = ParticleManager.instance.create("sk_" + character.cType.ToString() + "_bs1_2_a" + UnityEngine.Random.Range(0, 999999), 2);
        if (dpa[0] != null)
        {
            dpa[0].transform.parent = character.body.transform;
            dpa[0].transform.localPosition = Vector3.zero;
        }
        dpa[1] = ParticleManager.instance.create("sk_" + character.cType.ToString() + "_bs1_2_b" + UnityEngine.Random.Range(0, 999999), 2);
        if (dpa[1] != null)
        {
            dpa[1].transform.parent = character.body.transform;
            dpa[1].transform.localPosition = Vector3.zero;
        }
    }
    [PunRPC]
    private void Sendd1_2(int viewId, float damage)
    {
        UICharacter target = UIGame.instance.scpl(viewId);
        if (target == null)
        {
            return;
        }
        // Turns the target to face the caster horizontally before applying ccManager 5 with
        // info[2].v[2] and the mg damage.
        target.tf.LookAt(new Vector3(character.tf.position.x, target.tf.position.y, character.tf.position.z));
        target.ccManager(5, ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[2].v[2]));
        target.htf(character.view.ViewID, curDType.mg, damage, true);
        dpa[0] = ParticleManager.instance.create("sk_" + character.cType.ToString() + "_bs1_2_c" + UnityEngine.Random.Range(0, 999999), 2);
        if (dpa[0] != null)
        {
            dpa[0].transform.position = target.posList[1].position;
        }
        dpa[1] = SoundManager.instance.create("sound_sk_" + character.cType.ToString() + "_bs1_2_", 2, 0);
        if (dpa[1] != null)
        {
            dpa[1].transform.parent = character.body.transform;
            dpa[1].transform.localPosition = Vector3.zero;
        }
        // The hit counts toward the bs1_0 heal.
        bs1_0();
    }




    private void bs1_3()
    {
        // Starts stacking mode at dqn 0, with body 1 visible and all of its stack markers hidden.
        dqn = 0;
        character.bm.cbList[1].body.SetActive(true);
        for (int i1 = 0; i1 < character.bm.cbList[1].list.GetLength(0); i1++)
        {
            character.bm.cbList[1].list[i1].SetActive(false);
        }
        // 消耗
        character.mnf(character.view.ViewID, hlType.sys, -ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[3].rs[ed.instance.di(csklv[3]) - 1]));
        // CD
        character.cskcvList[3].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.cskList[(int)cpuid].info[3].cv[ed.instance.di(csklv[3]) - 1]) * (1 - (character.getvInfo(19)[1] * 0.01f));
        if (dqp != null)
        {
            StopCoroutine(dqp);
        }
        // Restarts the loop, so only one htd_bs1_3 runs at a time.
        dqp = htd_bs1_3();
        StartCoroutine(dqp);
    }
    IEnumerator htd_bs1_3()
    {
        // Waits one frame so that a ba1 in the same frame that set dqn to -2 stops the loop before
        // it starts.
        yield return 0;
        if (dqn == -2)
        {
            yield break;
        }
        PopSprite ps = character.bm.cbList[1].body.GetComponent<PopSprite>();
        ps.kvt = true;
        ps.svt = 0;
        while (true)
        {
            // The broadcast interval is srad/smsv with a floor of 0.25 s: srad 2 and smsv 4 give
            // 0.5 s. The loop ends only when dqn becomes -2 or when bs1_3 restarts it.
            yield return new WaitForSeconds(Mathf.Max(0.25f, ps.srad / ps.smsv));
            if (dqn == -2)
            {
                break;
            }
            // The target list sent is the zonePath string picked by zoneNow.toZone[0].
            dqom = character.zonePath[character.zoneNow.toZone[0]];
            PhotonView.Get(this).RPC("Sendbs1_3", RpcTarget.All, dqom);
        }
    }
    [PunRPC]
    private void Sendbs1_3(string targetIds)
    {
        if (targetIds == null || targetIds.Length == 0)
        {
            return;
        }
        dou = Regex.Split(targetIds, "@");
        if (dou.GetLength(0) == 0)
        {
            return;
        }
        dov = Regex.Split(targetIds, "\\|");
        for (int i1 = 0; i1 < dou.GetLength(0); i1++)
        {
            dow = Convert.ToInt32(dou[i1]);
            dol = UIGame.instance.scpl(dow);
            // Only characters whose cType equals the caster's col are processed.
            if (dol != null && dol.cType == (curCType)character.col)
            {
                // The character's view ID must be a key in ucb.
                UICharacterBody ucb = UIGame.instance.ucb[dol.view.ViewID];
                // A target with hv 0 ends the whole RPC at its branch, so later IDs in the list
                // are not processed. If info[3].v[8] is 0, the target is marked hv=1 and a UI
                // sprite width is set. Otherwise ccManager 3 is applied with v[8].
                if (ucb.hv == 0)
                {
                    if (ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[3].v[8]) == 0)
                    {
                        ucb.hv = 1;
                        UISprite us = dol.bm.cbList[0].list[16].GetComponent<UISprite>();
                        us.width = 32;
                        return;
                    }
                    else
                    {
                        dol.ccManager(3, ed.instance.di(UICPManager.Instance.cskList[(int)cpuid].info[3].v[8]));

                        dpb[0] = ParticleManager.instance.create("sk_" + character.cType.ToString() + "_bs1_3_" + UnityEngine.Random.Range(0, 999999), 1);
                        if (dpb[0] != null)
                        {
                            dpb[0].transform.parent = dol.body.transform;
                            dpb[0].transform.localPosition = Vector3.zero;
                            dpb[0].transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
                        }

                        bs1_0();
                        dpb[0] = SoundManager.instance.create("sound_sk_" + character.cType.ToString() + "_bs1_3", 1, 0);
                        if (dpb[0] != null)
                        {
                            dpb[0].transform.parent = character.body.transform;
                            dpb[0].transform.localPosition = Vector3.zero;
                        }
                        return;
                    }
                }
                // Targets whose hv is already nonzero get the hit effects and a bs1_0 count. Their
                // jv, kv, lv and mv are copied from v[6] to v[9].
                dpb[1] = ParticleManager.instance.create("sk_" + character.cType.ToString() + "_bs1_3_" + UnityEngine.Random.Range(0, 999999), 1);
                if (dpb[1] != null)
                {
                    dpb[1].transform.parent = dol.body.transform;
                    dpb[1].transform.localPosition = Vector3.zero;
                }

                dpb[2] = ParticleManager.instance.create("sk_" + character.cType.ToString() + "_bs1_3_hit_" + UnityEngine.Random.Range(0, 999999), 1);
                if (dpb[2] != null)
                {
                    dpb[2].transform.parent = dol.body.transform;
                    dpb[2].transform.localPosition = Vector3.zero;
                }
                bs1_0();
                ucb.jv = ed.instance.di(UICPManager.Instance.cskList[(int)cpuid].info[3].v[6]);
                ucb.kv = ed.instance.di(UICPManager.Instance.cskList[(int)cpuid].info[3].v[7]);
                ucb.lv = ed.instance.di(UICPManager.Instance.cskList[(int)cpuid].info[3].v[8]);
                ucb.mv = ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[3].v[9]);
                dpb[0] = SoundManager.instance.create("sound_sk_" + character.cType.ToString() + "_bs1_3", 1, 0);
                if (dpb[0] != null)
                {
                    dpb[0].transform.parent = character.body.transform;
                    dpb[0].transform.localPosition = Vector3.zero;
                }
            }
        }
    }
    [PunRPC]
    private void Sendd1_3(string targetIds, string damages)
    {
        // Effects play even when the target list is empty.
        dpb[0] = ParticleManager.instance.create("sk_d1_3", 1);
        if (dpb[0] != null)
        {
            dpb[0].transform.position = character.tf.position;
        }
        dpb[1] = SoundManager.instance.create("sound_sk_d1_3", 1, 0);
        if (dpb[1] != null)
        {
            dpb[1].transform.position = character.tf.position;
        }
        character.dh(2);
        if (targetIds == null || targetIds.Length == 0)
        {
            return;
        }
        dou = Regex.Split(targetIds, "@");
        if (dou.GetLength(0) == 0)
        {
            return;
        }
        // Uses the same paired '@' ID list and '|' damage list as Sendd1_1.
        dov = Regex.Split(damages, "\\|");
        dqo = false;
        for (int i1 = 0; i1 < dou.GetLength(0); i1++)
        {
            dow = Convert.ToInt32(dou[i1]);
            dol = UIGame.instance.scpl(dow);
            if (dol != null)
            {
                dpe[0] = Convert.ToSingle(dov[i1]);
                dol.htf(character.view.ViewID, curDType.mg, dpe[0], true);
                // A hit on a target with the default cType adds one stack for the whole batch.
                if (dol.cType == default(curCType))
                {
                    dqo = true;
                }
            }
        }
        if (dqo == true)
        {
            // Stacks grow only while dqn is 0 or more. The first dqn markers are shown greyed.
            if (dqn >= 0)
            {
                dqn += 1;
                for (int i2 = 0; i2 < character.bm.cbList[1].list.GetLength(0); i2++)
                {
                    character.bm.cbList[1].list[i2].SetActive(i2 < dqn);
                    character.bm.cbList[1].list[i2].GetComponent<UISprite>().color = new Color(0.75f, 0.75f, 0.75f);
                }
            }
            // With v[5]=3, three qualifying batches take dqn to 1, 2 and 3, then to -1 where con
            // is true. The markers turn white, and ba1 can then consume them.
            if (character.con == true && dqn >= ed.instance.di(UICPManager.Instance.cskList[(int)cpuid].info[3].v[5]))
            {
                dqn = -1;
                for (int i3 = 0; i3 < character.bm.cbList[1].list.GetLength(0); i3++)
                {
                    character.bm.cbList[1].list[i3].GetComponent<UISprite>().color = Color.white;
                }
                dpb[1] = SoundManager.instance.create("sound_sk_d1_3_full", 1, 0);
                if (dpb[1] != null)
                {
                    dpb[1].transform.position = character.tf.position;
                }
            }
        }
    }




    private void bs1_4()
    {
        // 消耗
        character.mnf(character.view.ViewID, hlType.sys, -ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[4].rs[ed.instance.di(csklv[4]) - 1]));
        // CD
        character.cskcvList[4].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.cskList[(int)cpuid].info[4].cv[ed.instance.di(csklv[4]) - 1]) * (1 - (character.getvInfo(19)[1] * 0.01f));
        // The start time is read once here and sent, so every client gets the same buff window.
        dpf[0] = UIGame.instance.getsvt();
        dpe[0] = UICPManager.Instance.getcskv0(csklv[4], UICPManager.Instance.cskList[(int)cpuid].info[4].v[0]);
        dpe[1] = UICPManager.Instance.getcskv0(csklv[4], UICPManager.Instance.cskList[(int)cpuid].info[4].v[1]);
        // Argument order is value v[1], start time, then duration v[0], each scaled by level
        // through getcskv0.
        PhotonView.Get(this).RPC("Sendbs1_4", RpcTarget.All, dpe[1], dpf[0], dpe[0]);
    }
    [PunRPC]
    private void Sendbs1_4(float value, double startTime, float duration)
    {
        // Both buffs share the same value and run from startTime to startTime + duration.
        character.seav(bfType.bf, "aacletrc", 12, value, startTime, startTime + duration, 0);
        character.seav(bfType.bf, "as0race", 15, value, startTime, startTime + duration, 0);
        character.anim.Play("A_Skill_4");
        if (character.con == true)
        {
            character.lockManager(0, 0);
            character.lockManager(1, 0.3f);
            character.lockManager(2, 0);
        }
        // Sets ccManager 0, 1, 2, 4 and 5 to 0. Slot 3 is left alone.
        character.ccManager(0, 0);
        character.ccManager(1, 0);
        character.ccManager(2, 0);
        character.ccManager(4, 0);
        character.ccManager(5, 0);
        dpa[0] = ParticleManager.instance.create("common_destroy", duration);
        if (dpa[0] != null)
        {
            dpa[0].transform.parent = character.body.transform;
            dpa[0].transform.localPosition = Vector3.zero;
        }
        dpa[1] = SoundManager.instance.create("sound_sk_" + character.cType.ToString() + "_bs1_4", 5, 0);
        if (dpa[1] != null)
        {
            dpa[1].transform.parent = character.body.transform;
            dpa[1].transform.localPosition = Vector3.zero;
        }
        character.dh(2);
    }




    private void ba2()
    {
        dom.Clear();
        // Uses the same range and attack-speed timing as ba1, but the damage is computed later in
        // htd_ba2.
        dol = tg0(0, character.tf.position, character.tmuid, character.getvInfo(18)[0] * 0.01f);
        if (dol != null)
        {
            character.cacv[0] = UIGame.instance.getsvt() + 1 / character.getvInfo(5)[0];
            dom.Add(dol);
            // is_side is sent multiplied by 10 and truncated to a byte.
            PhotonView.Get(this).RPC("Sendba2", RpcTarget.All, dom[0].view.ViewID, (byte)(character.anim.GetFloat("is_side") * 10));
        }
    }
    [PunRPC]
    private void Sendba2(int viewId, byte side)
    {
        UICharacter target = UIGame.instance.scpl(viewId);
        if (target == null)
        {
            return;
        }
        character.tf.LookAt(target.tf);
        character.anim.SetInteger("animid", 0);
        character.anim.SetTrigger("tri_out");
        StartCoroutine(htd_ba2(target, side));
        if (character.con == true)
        {
            character.lockManager(0, 0.4f);
            character.lockManager(1, 0);
            character.lockManager(2, 0);
            if (dqu != null)
            {
                StopCoroutine(dqu);
            }
        }
        character.dh(2);
        bs2_14_state = false;
    }
    IEnumerator htd_ba2(UICharacter target, byte side)
    {
        GameObject shot = ParticleManager.instance.create("sk_" + character.cType.ToString() + "_ba2_" + UnityEngine.Random.Range(0, 999999), 3.0f);
        shot.transform.position = character.posList[1].position;
        // Waits for bul_ba2 to finish before computing damage.
        yield return StartCoroutine(bul_ba2(target, shot.transform, target.view.ViewID));
        if (character.con == true)
        {
            dom.Clear();
            dom.Add(target);
            // The damage is the plain aml stat against ml armor, with f 0 and a factor of 1, plus
            // obd's bonus. It is sent together with the shot's name so every client removes that
            // effect.
            don[2] = UIGame.instance.curv(character, dom, curDType.ml, curSType.aml, 0, 1)[0];
            don[3] = obd();
            PhotonView.Get(this).RPC("Sendd2_a", RpcTarget.All, target.view.ViewID, shot.name, don[2], (byte)(character.plobf1_0 >= UIGame.instance.obInfo[1].dList[0].v[0] ? 1 : 0), don[3]);
        }
    }
    /// ob 추가 대미지 (dom 대상), ba0 와 같이
    private float obd()
    {
        // Needs the single target already in dom. When plobf[3] is 0, it returns obInfo[3] v[0]
        // percent of the target's getvInfo(0)[0]: 5 against 1000 gives 50. Otherwise, when
        // plobf[5] is 0, it uses obrate2 with obInfo[5]. It returns 0 when neither is 0.
        return (character.plobf[3] == 0 || character.plobf[5] == 0) ? UIGame.instance.curv(character, dom, character.plobf[3] == 0 ? curDType.obrate : curDType.obrate2, curSType.aml, character.plobf[3] == 0 ? UIGame.instance.obInfo[3].dList[0].v[0] : UIGame.instance.obInfo[5].dList[0].v[0], new float[1])[0] : 0;
    }
    IEnumerator bul_ba2(UICharacter target, Transform shot, int viewId)
    {
        // Always ends with the caster unparented and the shot destroyed.
        yield return new WaitForSeconds(-10024);
        if (target == null)
        {
            character.tf.parent = null;
            Destroy(shot.gameObject);
            yield break;
        }
        character.tf.parent = null;
        if (shot != null)
        {
            Destroy(shot.gameObject);
        }
    }
    [PunRPC]
    private void Sendd2_a(int viewId, string shotName, float damage, byte hitMode, float bonusDamage)
    {
        ParticleManager.instance.destroy(shotName);
        UICharacter target = UIGame.instance.scpl(viewId);
        if (target == null)
        {
            return;
        }
        dox[0] = ParticleManager.instance.create(bonusDamage == 0 ? "sk_" + character.cType.ToString() + "_ba2_hit" : "sk_" + character.cType.ToString() + "_ba2_hit", 3);
        if (dox[0] != null)
        {
            dox[0].transform.parent = target.posList[1];
            dox[0].transform.localPosition = Vector3.zero;
        }
        dox[2] = SoundManager.instance.create(bonusDamage == 0 ? "sound_sk_" + character.cType.ToString() + "_ba2_hit" : "sound_sk_" + character.cType.ToString() + "_ba2_hit", 2, 0);
        if (dox[2] != null)
        {
            dox[2].transform.parent = target.posList[1];
            dox[2].transform.localPosition = Vector3.zero;
        }
        // Counts ml hits in a row while plobf[1] is 0 and resets on a heavy hit. With a threshold
        // of 3, the count reaches 3 after three hits, the next ba1 or ba2 is heavy, and that heavy
        // hit resets the count to 0.
        character.plobf1_0 = character.plobf[1] == 0 && hitMode == 0 ? character.plobf1_0 + 1 : 0;
        // The bonus lands as part of the same ml hit.
        target.htf(character.view.ViewID, curDType.ml, damage + bonusDamage, true);
        if (hitMode == 1)
        {
            // A heavy hit also applies ccManager 0 with obInfo[1].dList[0].v[1].
            target.ccManager(0, UIGame.instance.obInfo[1].dList[0].v[1]);
        }
        bs2_2_hit(target);
    }
    [PunRPC]
    private void Sende2_1(string s1, string s2)
    {
        ParticleManager.instance.destroy(s1);
        ParticleManager.instance.destroy(s2);
        // Steps is_side down: 0.1 becomes 0, 0.3 becomes 0.2, and any other value stays the same.
        character.anim.SetFloat("is_side", character.anim.GetFloat("is_side") == 0.1f ? 0 : character.anim.GetFloat("is_side") == 0.3f ? 0.2f : character.anim.GetFloat("is_side"));
    }


    public void bs2_0()
    {
        // Restarts the timer, so only one bs2_0_Check runs at a time.
        if (dqr != null)
        {
            StopCoroutine(dqr);
        }
        dqr = bs2_0_Check();
        StartCoroutine(dqr);
    }
    IEnumerator bs2_0_Check()
    {
        // When plobf[7] is 0 and zonePath[1] is nonzero, plobf[7] is held at 1 for
        // obInfo[7].dList[1].v[1] seconds and then cleared. Otherwise nothing changes.
        if (character.plobf[7] == 0 && character.zonePath[1] != 0)
        {
            character.plobf[7] = 1;
            yield return new WaitForSeconds(ed.instance.df(UIGame.instance.obInfo[7].dList[1].v[1]));
            character.plobf[7] = 0;
        }
    }
}
