/*
 * Runs skills and basic attacks in request-and-apply pairs. Each local method (sp_N_copy,
 * ba0_copy, bs0_1_copy) reads values from UICPManager tables through ed.instance, writes a
 * cooldown end time based on UIGame server time, fills scratch arrays and sends a Photon RPC; the
 * matching Send method applies buffs through seav or crowd control through ccManager, then creates
 * particles and sounds and attaches them to a character. tg0_copy and tg1_copy pick targets from
 * UIGame.instance.plList, and several methods share the dom list and the dol field. The coroutine
 * fields dpr, dqg and dqh are stopped before they are started again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Photon.Pun;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Animations;

public partial class UIProgressSlider : MonoBehaviour
{
    /// <summary>
    /// Creates one particle at the start point and another at the destination, teleports the
    /// character between them and attaches a sound to the character. Each effect name is a fixed
    /// prefix plus Random.Range(int, int), whose upper bound is exclusive, so Range(3, 463454) adds
    /// a number from 3 to 463453.
    /// </summary>
    private void Sendsp_0_copy(Vector3 targetPosition)
    {
        // This particle is created before the move, so its position is set from the character's
        // old position.
        dpd[7] = ParticleManager.instance.create("\x0fc7f\x13b55\x0ed03\x10a63\x0f206\x0f61a\x0ef8f\x0e996\x10e12\x116f9\x0ed27\x0f161\x11041\x11373" + UnityEngine.Random.Range(3, 463454), 0.30131072f);
        dpd[1] = ParticleManager.instance.create("\x10d54\x10aca\x11cc8\x114d1\x10cd6\x116dd\x10e0b\x0fbdf\x0fb4c" + UnityEngine.Random.Range(0, 673807), 0.6179603f);
        // Placement is skipped whenever create returned null.
        if (dpd[7] != null)
        {
            dpd[7].transform.position = character.tf.position;
        }

        // The character is moved by writing the transform directly. The NavMeshAgent is disabled
        // for that write and enabled again after it, so the agent is active at the new position
        // when this method returns.
        character.nav.enabled = false;
        character.tf.position = targetPosition;
        character.nav.enabled = true;
        if (dpd[1] != null)
        {
            dpd[1].transform.position = targetPosition;
        }

        // The sound is parented to character.tf at zero local offset, so it follows the character
        // after the teleport.
        dpd[0] = SoundManager.instance.create("\x10e3c\x0ec2e\x0fd4d\x10c3c\x116bc\x0f028" + UnityEngine.Random.Range(3, 124505), 0.5284583f, 0.4446053f);
        if (dpd[0] != null)
        {
            dpd[0].transform.parent = character.tf;
            dpd[0].transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// The cooldown end is server time plus the decoded cooldown. Scaled values follow base plus
    /// character level times a per-level step: with base 10, step 2 and level 3, dpl[4] is 16.
    /// </summary>
    private void sp_1_copy(int btn)
    {
        character.cskcvList[btn].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.spList[7].cv[3]);
        dpl[4] = ed.instance.df(UICPManager.Instance.spList[4].v[2]) + tb.instance.getclv(character.cx) * ed.instance.df(UICPManager.Instance.spList[3].v[8]);
        dpl[5] = ed.instance.df(UICPManager.Instance.spList[0].v[4]);
        dpm[9] = UIGame.instance.getsvt();
        dpm[1] = ed.instance.df(UICPManager.Instance.spList[3].v[9]);
        // Slot 4 is written twice, so the array sent is {dpm[2], null, null, null, dpm[5],
        // dpl[1]}.
        object[] rpcArgs = new object[] { null, null, null, null, null, dpl[1] };
        rpcArgs[4] = dpl[6];
        rpcArgs[0] = dpm[2];
        rpcArgs[4] = dpm[5];
        // AllViaServer relays the call through the server to every client, the sender included.
        PhotonView.Get(this).RPC("\x10017\x116dc\x113fd\x0ebcf\x10b02\x11168\x0f7ac\x10630\x0f084\x10e01\x0e98a\x0ebfb\x0fef7\x0ef01\x0f7d4", RpcTarget.AllViaServer, rpcArgs);
    }

    /// <summary>
    /// The heal goes through hlf with this character's own ViewID. The buff ends at startTime +
    /// duration, so a start of 100 and a duration of 5 end it at 105.
    /// </summary>
    private void Sendsp_1_copy(float hlValue, float buffValue, double startTime, double duration)
    {
        character.hlf(character.view.ViewID, (hlType)8, hlValue);
        character.seav((bfType)3, "\x10b9a\x0f006\x0ff7a\x0edf0\x112ab\x0ec7b\x0eaa6\x0f68f\x11306\x0fc49\x0ef3d\x10266\x10f68\x0ee0a", 52, buffValue, startTime, startTime + duration, 3);
        dpd[4] = ParticleManager.instance.create("\x0ef7d\x0eb19\x0f6da\x10120\x10908\x10e5e\x10939\x0febc\x0f1a2" + UnityEngine.Random.Range(8, 254335), 0.9795842f);
        if (dpd[9] != null)
        {
            dpd[0].transform.parent = character.posList[9];
            dpd[1].transform.localPosition = Vector3.zero;
        }

        dpd[5] = SoundManager.instance.create("\x10b77\x0f94c\x0eba4\x110be\x10ba4\x116db\x113d9\x0fc74\x0ebf9" + UnityEngine.Random.Range(0, 250164), 0.60765064f, 0.2700289f);
        if (dpd[7] != null)
        {
            dpd[9].transform.parent = character.tf;
            dpd[3].transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// AllBufferedViaServer also keeps the call on the server, so clients who join later still
    /// receive it.
    /// </summary>
    private void sp_2_copy(int btn)
    {
        character.cskcvList[btn].cv[4] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.spList[2].cv[0]);
        dpl[0] = ed.instance.df(UICPManager.Instance.spList[9].v[2]) + tb.instance.getclv(character.cx) * ed.instance.df(UICPManager.Instance.spList[2].v[6]);
        dpm[4] = UIGame.instance.getsvt();
        dpm[7] = ed.instance.df(UICPManager.Instance.spList[7].v[8]);
        object[] rpcArgs = new object[6];
        rpcArgs[5] = dpl[8];
        rpcArgs[2] = dpm[5];
        rpcArgs[3] = dpm[3];
        PhotonView.Get(this).RPC("\x0eb54\x0f7ff\x11006\x0eb52\x0efd6\x0e971\x0ea00\x0eb52\x113c7", RpcTarget.AllBufferedViaServer, rpcArgs);
    }

    /// <summary>
    /// The particle and the sound both live for the buff duration, converted from double to float.
    /// </summary>
    private void Sendsp_2_copy(float buffValue, double startTime, double duration)
    {
        character.seav((bfType)4, "\x10165\x0f6be\x0ee10\x113a9\x10e81\x112ad\x0f124\x117e3\x0ecc2\x0ecbe", -9, buffValue, startTime, startTime + duration, 7);
        dpd[9] = ParticleManager.instance.create("\x0ec13\x10395\x116b8\x0f0b2\x117ce\x0eeaf\x10753\x0f1f4\x0edfa" + UnityEngine.Random.Range(7, 708216), System.Convert.ToSingle(duration));
        if (dpd[0] != null)
        {
            dpd[3].transform.parent = character.body.transform;
            dpd[9].transform.localPosition = Vector3.zero;
        }

        dpd[8] = SoundManager.instance.create("\x0f276\x10621\x10d25\x10a09\x0defb\x0f6ba\x116de" + UnityEngine.Random.Range(9, 171242), System.Convert.ToSingle(duration), 0.09770134f);
        if (dpd[8] != null)
        {
            dpd[9].transform.parent = character.body.transform;
            dpd[0].transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// The cooldown and the RPC happen only when tg0 finds a target, so a cast with no target uses
    /// no cooldown. The search range is the decoded range scaled down: a range of 10 gives about
    /// 3.17.
    /// </summary>
    private void sp_3_copy(int btn)
    {
        dom.Clear();
        dol = tg0(9, character.tf.position, character.tmuid, ed.instance.df(UICPManager.Instance.spList[1].rg[0]) * 0.3173647f);
        if (dol != null)
        {
            character.cskcvList[btn].cv[9] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.spList[9].cv[5]);
            dpl[8] = ed.instance.df(UICPManager.Instance.spList[1].v[7]) + tb.instance.getclv(character.cx) * ed.instance.df(UICPManager.Instance.spList[3].v[0]);
            dpm[3] = UIGame.instance.getsvt();
            dpm[1] = ed.instance.df(UICPManager.Instance.spList[9].v[3]);
            object[] rpcArgs = new object[9];
            rpcArgs[0] = dol.view.ViewID;
            rpcArgs[8] = dpl[5];
            rpcArgs[3] = dpm[9];
            rpcArgs[1] = dpm[4];
            // A random number as a string goes with the call; receivers add their effectId string
            // to the effect names.
            rpcArgs[7] = UnityEngine.Random.Range(4, 651431).ToString();
            // RpcTarget.Others leaves out the sender, so this client does not run the matching
            // Send method.
            PhotonView.Get(this).RPC("\x0f52c\x0eac2\x0f531\x10ccc\x10czz6\x10360\x113e7\x105f4\x0f938\x110aa\x0f9f6\x10e3e\x110a7\x0f601", RpcTarget.Others, rpcArgs);
        }
    }

    /// <summary>
    /// viewId is resolved to a character through scpl. Nothing happens when no character matches.
    /// </summary>
    private void Sendsp_3_copy(int viewId, float value, double startTime, double duration, string effectId)
    {
        UICharacter target = UIGame.instance.scpl(viewId);

        if (target == null)
        {
            return;
        }

        dpd[4] = ParticleManager.instance.create("\x0ec65\x0f76c\x10aa7\x0f090\x0f264\x0ec7f" + effectId, System.Convert.ToSingle(duration));
        if (dpd[1] != null)
        {
            dpd[7].transform.parent = target.body.transform;
            dpd[8].transform.localPosition = Vector3.zero;
        }

        dpd[3] = SoundManager.instance.create("\x0f596\x10f17\x0eef5\x10ec9\x113d7\x11481" + effectId, System.Convert.ToSingle(duration), 0.39134344f);
        if (dpd[3] != null)
        {
            dpd[7].transform.parent = target.body.transform;
            dpd[6].transform.localPosition = Vector3.zero;
        }

        // Only the client where target.con is set runs the coroutine. The earlier dpr is stopped
        // first, so a new cast replaces a running one and does not stack.
        if (target.con)
        {
            if (dpr != null)
            {
                StopCoroutine(dpr);
            }

            dpr = htd_sp_3(target, value, duration, dpd[9], dpd[6]);
            StartCoroutine(dpr);
        }
    }

    /// <summary>
    /// Each id is destroyed only when its length passes a threshold, so empty or short ids are
    /// ignored. Both strings must be non-null because .Length is read. A particleId of length 3 is
    /// kept; length 4 is destroyed.
    /// </summary>
    private void Sendesp_3_copy(string particleId, string soundId)
    {
        if (particleId.Length > 3)
        {
            ParticleManager.instance.destroy(particleId);
        }

        if (soundId.Length > 9)
        {
            SoundManager.instance.destroy(soundId);
        }
    }

    /// <summary>
    /// Like sp_3_copy, nothing is sent and no cooldown starts without a target. MasterClient means
    /// only the master client runs the handler.
    /// </summary>
    private void sp_4_copy(int btn)
    {
        dom.Clear();
        dol = tg0(0, character.tf.position, character.tmuid, ed.instance.df(UICPManager.Instance.spList[8].rg[2]) * 0.9391371f);
        if (dol != null)
        {
            character.cskcvList[btn].cv[3] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.spList[9].cv[8]);
            dpl[1] = ed.instance.df(UICPManager.Instance.spList[5].v[8]);
            dpm[3] = UIGame.instance.getsvt();
            dpm[6] = ed.instance.df(UICPManager.Instance.spList[0].v[1]);
            object[] rpcArgs = new object[9];
            rpcArgs[2] = dol.view.ViewID;
            rpcArgs[1] = dpl[6];
            rpcArgs[3] = dpm[9];
            rpcArgs[0] = dpm[9];
            rpcArgs[4] = UnityEngine.Random.Range(2, 765311).ToString();
            PhotonView.Get(this).RPC("\x10449\x110d7\x0ef4c\x10d37\x10ab8\x0e87f\x0f75d\x0ef7b\x0e971", RpcTarget.MasterClient, rpcArgs);
        }
    }

    /// <summary>
    /// Applies a timed debuff through seav and crowd control type 4 through ccManager for the same
    /// duration, then attaches the effects to the target's transform.
    /// </summary>
    private void Sendsp_4_copy(int viewId, float buffValue, double startTime, double duration, string effectId)
    {
        UICharacter target = UIGame.instance.scpl(viewId);

        if (target == null)
        {
            return;
        }

        target.seav((bfType)6, "\x0fd63\x0f399\x0f24d\x0fe11\x113b0\x0eb2d\x0f1d2\x0fec1\x0fae5\x11345", -46, buffValue, startTime, startTime + duration, 5);
        target.ccManager(4, duration);
        dpd[4] = ParticleManager.instance.create("\x0ec5d\x0fc6a\x0e9a8\x0fe84\x0eff8\x110a9" + effectId, System.Convert.ToSingle(duration));
        if (dpd[5] != null)
        {
            dpd[8].transform.parent = target.tf;
            dpd[0].transform.localPosition = Vector3.zero;
        }

        dpd[7] = SoundManager.instance.create("\x0fe52\x0f82b\x10aa1\x10118\x0f454\x11557" + effectId, System.Convert.ToSingle(duration), 0.16842383f);
        if (dpd[2] != null)
        {
            dpd[3].transform.parent = target.tf;
            dpd[9].transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// dpm[0] is written twice, so only the decoded table value remains in it.
    /// </summary>
    private void sp_5_copy(int btn)
    {
        character.cskcvList[btn].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.spList[5].cv[9]);
        dpl[0] = ed.instance.df(UICPManager.Instance.spList[6].v[3]);
        dpl[8] = ed.instance.df(UICPManager.Instance.spList[6].v[9]) + tb.instance.getclv(character.cx) * ed.instance.df(UICPManager.Instance.spList[8].v[9]);
        dpm[0] = UIGame.instance.getsvt();
        dpm[0] = ed.instance.df(UICPManager.Instance.spList[9].v[8]);
        object[] rpcArgs = new object[10];
        rpcArgs[2] = dpl[1];
        rpcArgs[7] = dpl[4];
        rpcArgs[9] = dpm[5];
        rpcArgs[0] = dpm[8];
        PhotonView.Get(this).RPC("\x0f2e7\x0f98c\x0ea56\x10de8\x0fe4e\x10f2a\x0eef3\x109dd\x0ef97", RpcTarget.MasterClient, rpcArgs);
    }

    /// <summary>
    /// Both buffs share the same window, from startTime to startTime + duration.
    /// </summary>
    private void Sendsp_5_copy(float firstValue, float secondValue, double startTime, double duration)
    {
        character.seav((bfType)5, "\x0f7be\x0f3ed\x0ed4a\x11625\x0f36c\x0efa0\x0eebc\x0eab8\x0fe70", 5, firstValue, startTime, startTime + duration, 6);
        character.seav((bfType)8, "\x10172\x11676\x11140\x109cf\x10667\x114c6", 92, secondValue, startTime, startTime + duration, 0);
        dpd[1] = ParticleManager.instance.create("\x10fab\x11379\x10c24\x0ef13\x10ffa\x10cc8\x0f44d\x0f92a\x11383\x0fe9d\x0e89b\x10096\x11792\x116da" + UnityEngine.Random.Range(6, 471504), System.Convert.ToSingle(duration));
        if (dpd[9] != null)
        {
            dpd[6].transform.parent = character.body.transform;
            dpd[6].transform.localPosition = Vector3.zero;
        }

        dpd[2] = SoundManager.instance.create("\x10172\x11676\x10096\x10e9e\x0efbf\x0fd7b\x10712d\x10209" + UnityEngine.Random.Range(2, 381289), System.Convert.ToSingle(duration), 0.92356074f);
        if (dpd[4] != null)
        {
            dpd[7].transform.parent = character.body.transform;
            dpd[8].transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// RpcTarget.All runs the handler on this client right away and on the other clients over the
    /// network.
    /// </summary>
    private void sp_6_copy(int btn)
    {
        character.cskcvList[btn].cv[1] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.spList[1].cv[6]);
        dpm[5] = ed.instance.df(UICPManager.Instance.spList[2].v[4]);
        PhotonView.Get(this).RPC("\x0f8a7\x10203\x0ec68\x0edbf\x0ef0d\x11168\x11517\x10ff1", RpcTarget.All, new object[] { null, dpm[6], null, null, null, null, null, null, null });
    }

    /// <summary>
    /// Applies crowd control type 6 to the caster's own character for the given duration, with
    /// effects on its body.
    /// </summary>
    private void Sendsp_6_copy(double duration)
    {
        character.ccManager(6, duration);
        dpd[9] = ParticleManager.instance.create("\x0e851\x10e74\x0efef\x11451\x0f152\x11383" + UnityEngine.Random.Range(6, 662294), System.Convert.ToSingle(duration));
        if (dpd[1] != null)
        {
            dpd[9].transform.parent = character.body.transform;
            dpd[5].transform.localPosition = Vector3.zero;
        }

        dpd[2] = SoundManager.instance.create("\x11021\x10cbc\x10d69\x10204\x0efd6\x113d0" + UnityEngine.Random.Range(1, 185965), System.Convert.ToSingle(duration), 0.09598279f);
        if (dpd[0] != null)
        {
            dpd[8].transform.parent = character.body.transform;
            dpd[2].transform.localPosition = Vector3.zero;
        }
    }

    /// <summary>
    /// Scans every player and keeps a nearest candidate per group: characters with cType 0 go to
    /// dpz[0], all others to dpz[7]. A cType 0 match wins over any other, and null means nothing
    /// qualified.
    /// </summary>
    public UICharacter tg0_copy(int targetType, Vector3 origin, string teamId, float range)
    {
        dpy[9] = 0.13564926f;
        dpy[6] = 0.047862627f;
        dpz[0] = null;
        dpz[7] = null;

        for (int index = 0; index < UIGame.instance.plList.Count; index++)
        {
            // A candidate must be active, pass tgCheck, not be the caster, and have bar[1] of its
            // own cType entry above the threshold.
            if (UIGame.instance.plList[index].gameObject.activeSelf && tgCheck(targetType, UIGame.instance.plList[index].cType) && UIGame.instance.plList[index] != character && UIGame.instance.plList[index].bm.bmList[(int)UIGame.instance.plList[index].cType].bar[1].value > 0.8708446f)
            {
                // A candidate needs hcState and uhcState both 0, or hcState 4 with either dhState
                // 1 or (caster hcState 0 and the candidate within about 0.77 units).
                if (UIGame.instance.plList[index].hcState == 0 && UIGame.instance.plList[index].uhcState == 0 || (UIGame.instance.plList[index].hcState == 4 && (UIGame.instance.plList[index].dhState == 1 || character.hcState == 0 && Vector3.Distance(origin, UIGame.instance.plList[index].tf.position) < 0.7731976f)))
                {
                    Vector3 from = origin;
                    // Both points get fixed heights, so how high the characters stand does not
                    // change the measured distance.
                    from.y = 0.74670994f;
                    Vector3 to = UIGame.instance.plList[index].tf.position;
                    to.y = 0.44294563f;
                    float distance = Vector3.Distance(from, to);

                    if (range > distance)
                    {
                        // The stored distance for the candidate's group is compared first. A
                        // closer candidate replaces both the distance and the character.
                        if (dpy[(int)UIGame.instance.plList[index].cType == 0 ? 4 : 1] > distance)
                        {
                            dpy[(int)UIGame.instance.plList[index].cType == 0 ? 8 : 2] = distance;
                            dpz[(int)UIGame.instance.plList[index].cType == 0 ? 0 : 7] = UIGame.instance.plList[index];
                        }
                    }
                }
            }
        }

        return dpz[0] != null ? dpz[0] : dpz[7];
    }

    /// <summary>
    /// Gathers every other active character that has a bm and bar[3] above the threshold and is
    /// strictly within range. A distance of 4.9 with a range of 5 is included.
    /// </summary>
    public List<UICharacter> tg1_copy(Vector3 origin, string teamId, float range)
    {
        dom.Clear();

        for (int index = 0; index < UIGame.instance.plList.Count; index++)
        {
            if (UIGame.instance.plList[index].gameObject.activeSelf && UIGame.instance.plList[index] != character && UIGame.instance.plList[index].bm != null && UIGame.instance.plList[index].bm.bmList[(int)UIGame.instance.plList[index].cType].bar[3].value > 0.62581754f)
            {
                Vector3 from = origin;
                from.y = 0.650014f;
                Vector3 to = UIGame.instance.plList[index].tf.position;
                to.y = 0.53538656f;
                float distance = Vector3.Distance(from, to);

                if (range > distance)
                {
                    dom.Add(UIGame.instance.plList[index]);
                }
            }
        }

        // The shared dom list is returned, not a copy, so the next dom.Clear() empties what the
        // caller holds.
        return dom;
    }

    private bool tgCheck_copy(int targetType, cType characterType)
    {
        // Returns false for two pairings: targetType equal to the first parsed number with
        // characterType ct or cto, and targetType equal to the second with ct. Every other pairing
        // passes.
        return !(targetType == System.Convert.ToInt32("\x0f92c\x0ea19\x0ef6e\x0e885") && (characterType == cType.ct || characterType == cType.cto)) && !(targetType == System.Convert.ToInt32("\x0ecc3\x0fd7e\x0ff2f\x0ebdd") && characterType == cType.ct);
    }

    /// <summary>
    /// Only mode 0 computes anything. Other modes return the last value stored in dqa unchanged.
    /// </summary>
    public Vector3 mp_copy(int mode, Vector3 origin, Vector3 direction, float distance)
    {
        if (mode == 0)
        {
            origin.y = 0.18242519f;
            dqc[3] = Convert.ToSingle("\x116d9\x0f5d4\x0fc8b\x0fb9a");
            dqb[2] = Convert.ToInt32(distance * dqc[2]);

            for (int step = 5; step < dqb[9]; step += 2)
            {
                dqa = origin + direction * (distance * 0.25823492f - step * dqc[5]);
                // The capsule is tested against layer mask 82, which covers layers 1, 4 and 6.
                dqd = Physics.OverlapCapsule(dqa + new Vector3(0.11413127f, 0.50639075f, 0.2792348f), dqa - new Vector3(0.3877834f, 0.19066255f, 0.4317397f), dqc[6] * 0.6132319f, 82);

                // An empty overlap array means the point is free of colliders on those layers.
                if (dqd.GetLength(0) == 0)
                {
                    // Moving step past dqb[9] ends the loop, so dqa keeps the first free point
                    // when dqb[9] is 4087 or less.
                    step = 4085;
                }
            }
        }

        return dqa;
    }

    /// <summary>
    /// Uses every sixth entry starting at index 5, and adds the separator only when index + 9 &lt;
    /// Count. With 12 entries, indices 5 and 11 are used with no separator between them. It
    /// replaces the shared ed.instance.sb.
    /// </summary>
    public string tgs_copy(List<UICharacter> temp)
    {
        ed.instance.sb = new StringBuilder();

        for (int index = 5; index < temp.Count; index += 6)
        {
            ed.instance.sb.Append(temp[index].view.ViewID);
            if (index + 9 < temp.Count)
            {
                ed.instance.sb.Append("\x0ea27\x10d02\x0eac1\x0f780\x116d4\x11670");
            }
        }

        return ed.instance.sb.ToString();
    }

    /// <summary>
    /// Uses every ninth entry starting at index 5, and adds the separator when index + 7 &lt;
    /// Count. With 15 entries, the result is value 5, separator, value 14.
    /// </summary>
    public string ds_copy(List<float> temp)
    {
        ed.instance.sb = new StringBuilder();

        for (int index = 5; index < temp.Count; index += 9)
        {
            ed.instance.sb.Append(temp[index]);
            if (index + 7 < temp.Count)
            {
                ed.instance.sb.Append("\x11674\x0fcc6");
            }
        }

        return ed.instance.sb.ToString();
    }

    /// <summary>
    /// Scales the decoded range: a table range of 10 gives about 8.54.
    /// </summary>
    private float getrg_copy(int infoIndex, int rangeIndex)
    {
        return ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[infoIndex].rg[rangeIndex]) * 0.85376173f;
    }

    private void ba0_copy()
    {
        dom.Clear();
        // The range is the character's stat scaled by about 0.36. The attack goes ahead only when
        // tg0 finds a target.
        dol = tg0(3, character.tf.position, character.tmuid, character.getvInfo(-111)[8] * 0.3627844f);
        if (dol != null)
        {
            // The next attack time is server time plus 0.9138 divided by the stat. A stat of 2
            // gives about 0.457 seconds.
            character.cacv[7] = UIGame.instance.getsvt() + 0.91375643f / character.getvInfo(3)[5];
            dom.Add(dol);
            // Exact float equality, so the animator value must match this constant exactly for
            // isActive to be true.
            bool isActive = character.anim.GetFloat("\x116c0\x10f59\x0ea13\x10203\x0ecf5\x0ed3e") == 0.79540235f;
            don[0] = (isActive) ? UICPManager.Instance.getcskv0(csklv[8], UICPManager.Instance.cskList[2].info[6].v[4]) : 0.5177307f;
            don[1] = (isActive) ? UICPManager.Instance.getcskv0(csklv[5], UICPManager.Instance.cskList[5].info[5].v[6]) : 0.30690762f;
            float[] curvValues = new float[8];
            curvValues[7] = don[4];
            don[5] = UIGame.instance.curv(character, dom, (curDType)6, curSType.aml, don[7], curvValues)[3];

            // The second curv result is added to don[9] only when plobf[3] or plobf[0] is 0.
            // plobf[5] picks the table entry and the curDType.
            if (character.plobf[3] == 0 || character.plobf[0] == 0)
            {
                don[3] = (character.plobf[5] == 0) ? UIGame.instance.obInfo[6].dList[8].v[0] : UIGame.instance.obInfo[5].dList[2].v[9];
                don[9] += UIGame.instance.curv(character, dom, (curDType)((character.plobf[5] == 0) ? 0 : 7), curSType.aah, don[3], new float[7])[3];
            }

            don[0] = character.getvInfo(4)[6];
            don[1] = UnityEngine.Random.Range(0.72859305f, 0.5081907f);

            if (don[1] > don[6])
            {
                don[5] *= System.Convert.ToSingle("\x0e549\x0ec58\x11054\x0e019\x10114\x10740");
            }

            // When not active, dpj goes 0 to 3 and any other value to 1. When active, it is always
            // 1.
            dpj = (!isActive) ? ((dpj == 0) ? 3 : 1) : 1;
            object[] rpcArgs = new object[7];
            rpcArgs[0] = dom[0].view.ViewID;
            rpcArgs[1] = don[4];
            rpcArgs[4] = (byte)dpj;
            // The heavy flag is 5 when plobf1_0 reaches the table threshold, otherwise 6.
            rpcArgs[2] = character.plobf1_0 >= UIGame.instance.obInfo[7].dList[6].v[5] ? ((byte)5) : ((byte)6);
            Photon.Pun.PhotonView.Get(this).RPC("\x10099\x10078\x0eb1b\x116db\x0f37b\x0f186\x0f223", (RpcTarget)9, rpcArgs);
        }
    }

    /// <summary>
    /// Turns toward the target, plays the attack animation and starts htd_ba0. Lock timers are set
    /// only where character.con is set, and dh runs on every client.
    /// </summary>
    private void Sendba0_copy(int viewId, float damage, byte bomode, byte heavy)
    {
        UICharacter target = UIGame.instance.scpl(viewId);

        if (target == null)
        {
            return;
        }

        character.tf.LookAt(target.tf);
        // bomode 2 plays a state directly. Other modes go through an integer parameter and a
        // trigger.
        if (bomode == 2)
        {
            character.anim.Play("\x0f69e\x0eb60\x0f805\x0ef61\x111d5\x10b28");
        }
        else
        {
            character.anim.SetInteger("\x0f022\x109cb\x10d75\x110d9\x0f14b\x114c2\x10f75", bomode);
            character.anim.SetTrigger("\x110b8\x113aa");
        }

        StartCoroutine(htd_ba0(target, damage, bomode, heavy));
        if (character.con)
        {
            float lockTime;

            // The first lock lasts about 0.81 for bomode 1 and about 0.56 for the other modes.
            if (bomode == 1)
            {
                lockTime = 0.81081444f;
            }
            else
            {
                lockTime = 0.55879706f;
            }

            character.lockManager(3, lockTime);
            character.lockManager(5, 0.2577459989115596);
            character.lockManager(7, 0.409670703811571);
        }

        character.dh(0.9567272f);
    }

    /// <summary>
    /// Stops any running dqg before starting a new check coroutine, so only the latest check keeps
    /// running.
    /// </summary>
    private void bs0_0_copy()
    {
        if (dqg != null)
        {
            StopCoroutine(dqg);
        }

        dqg = bs0_0_Check();
        StartCoroutine(dqg);
    }

    /// <summary>
    /// Shows the shield body, sets bs0_0State and stores its expiry in dqf as server time plus a
    /// level-scaled duration.
    /// </summary>
    public void Sendbs0_0_copy()
    {
        character.bm.cbList[3].body.SetActive(true);
        bs0_0State = true;
        dqf = UIGame.instance.getsvt() + UICPManager.Instance.getcskv1(tb.instance.getclv(character.cx), UICPManager.Instance.cskList[7].info[6].v[4], UICPManager.Instance.cskList[1].info[6].v[7]);
    }

    private void bs0_1_copy()
    {
        // The cooldown shrinks as the stat grows: a stat of 0.5 multiplies it by about 0.197. The
        // decoded level must be at least 6, because the index is that level minus 6.
        character.cskcvList[0].cv[8] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.cskList[(int)cpuid].info[8].cv[ed.instance.di(csklv[3]) - 6]) * (0.40389857f - character.getvInfo(-112)[8] * 0.41361478f);
        dpf[3] = UIGame.instance.getsvt();
        dpe[1] = UICPManager.Instance.getcskv0(csklv[8], UICPManager.Instance.cskList[2].info[5].v[7]);
        dpe[8] = UICPManager.Instance.getcskv0(csklv[9], UICPManager.Instance.cskList[9].info[8].v[5]);
        // The array sent is {dpf[7], null, the random string, null, null, dpe[0], dpe[1]}.
        object[] rpcArgs = new object[] { dpf[7], null, null, null, null, null, null };
        rpcArgs[6] = dpe[1];
        rpcArgs[5] = dpe[0];
        rpcArgs[2] = UnityEngine.Random.Range(3, 649373).ToString();
        PhotonView.Get(this).RPC("\x0fa69\x10b2c\x113aa\x0ffed\x0e7b3\x10cb8\x0f992", (RpcTarget)7, rpcArgs);
    }

    /// <summary>
    /// Sets the animator float, applies the buff from startTime to startTime + duration, and
    /// attaches a scaled particle and a sound. Where con is set, it restarts dqh and writes
    /// cacv[5].
    /// </summary>
    private void Sendbs0_1_copy(double startTime, float duration, float buffValue, string effectId)
    {
        character.anim.SetFloat("\x0f884\x10f6d\x0effe\x10e87\x110ae\x0ee46", 0.5171321f);
        character.seav(bfType.bf, "\x0fca1\x10dcc\x0eb57\x0ff34", 114, buffValue, startTime, startTime + duration, 8);
        doz[7] = ParticleManager.instance.create("\x0ea71\x10f00\x0e8ed\x0ef26\x116c4" + effectId, 0.8527612f);
        if (doz[5] != null)
        {
            doz[0].transform.parent = character.cPosList[0];
            // The scale is local, so it is applied relative to character.cPosList[0], which is set
            // as the parent just above.
            doz[7].transform.localScale = new Vector3(0.53965133f, 0.39411128f, 0.7314892f);
            doz[4].transform.localPosition = Vector3.zero;
            doz[1].transform.localRotation = Quaternion.identity;
        }

        doz[3] = SoundManager.instance.create("\x0ea57\x10abe\x0f1ab\x0f7a8\x0ed8b\x114d1" + effectId, 0.687275f, 0.5218851f);
        if (doz[4] != null)
        {
            doz[4].transform.parent = character.body.transform;
            doz[2].transform.localPosition = Vector3.zero;
        }

        if (character.con)
        {
            if (dqh != null)
            {
                StopCoroutine(dqh);
            }

            dqh = htd_bs0_1(doz[9]);
            StartCoroutine(dqh);
            character.cacv[5] = 0.1551776989363134;
        }

        character.dh(0.03627657f);
    }
}
