/*
 * Implements several character skills for a Photon Unity Networking (PUN) game, each split between
 * a method run on the casting client and a [PunRPC] handler that every client runs after
 * PhotonView.RPC with RpcTarget.All. The local method reads level-indexed table values, spends the
 * cost, sets the cooldown end in character.cskcvList and sends only ids, numbers and strings. The
 * handler plays animation, particles and sound. Steps gated on character.con (locks, velocity,
 * timers, damage maths) run on just one client. The arrays dpa, doz, dox, dqt and dom are shared
 * slots that several handlers overwrite, so the last write wins. Each stored coroutine handle is
 * stopped before it is replaced, so only one timer per skill is live.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Photon.Pun;

public partial class UIProgressSlider : MonoBehaviour {
    #region cskList0
    [PunRPC]
    private void Sendbs2_0(float a, double b, string c) {  //RPC 함수 : 버프 지속시간, 시작 시간, 이펙트 파일명
        character.seav(bfType.bf, "b3", 17, a, b, b+1,0);  //버프 작동
        ParticleManager.instance.destroy("w2/" + c);       //이전 이펙트 제거
        // dpa[0] is also written by Sendbs2_2 and Sendbs2_4, so it only ever refers to the most
        // recent of these effects.
        dpa[0] = ParticleManager.instance.create("w2/" + c, 1f);
        if (dpa[0] != null) {
            dpa[0].transform.parent = character.body.transform;     //몸 하위로 지정
            dpa[0].transform.localPosition = Vector3.zero;          //로컬 위치를 0으로 조절
        }
    }
    private void bs2_1() {
        // The skill level passes through ed.instance.di and then drops by one, so level 1 reads
        // element 0 of the rs and cv tables. The same indexing is used by every cost and cooldown
        // line in this file.
        character.mnf(character.view.ViewID, hlType.sys, -ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[1].rs[ed.instance.di(csklv[1]) - 1]));     //자원 감소
        // The cooldown end is getsvt() plus the base cooldown scaled by (1 - getvInfo(19)[1] *
        // 0.01). For example, a base of 10 and a value of 20 give 10 * 0.8 = 8 added to the
        // current getsvt() value. At 100 the added term drops to zero.
        character.cskcvList[1].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.cskList[(int)cpuid].info[1].cv[ed.instance.di(csklv[1]) - 1]) * (1f - character.getvInfo(19)[1] * .01f);    //쿨타임 작동
        // A joystick reading of (0, 2) normalises to (0, 1) and maps to the world direction (0, 0,
        // 1). The stick's y becomes z so the dash stays on the ground plane. A centred stick falls
        // back to the character's forward.
        dqs = UIGame.instance.joystick.position == Vector2.zero ? character.tf.forward : new Vector3(UIGame.instance.joystick.position.normalized.x, 0f, UIGame.instance.joystick.position.normalized.y);        //이동 방향
        // The two random strings are drawn once here, on the sender, and passed as arguments.
        // Every client therefore builds the same effect paths in Sendbs2_1. Random.Range with ints
        // excludes the upper bound, so the values run from 0 to 999998.
        PhotonView.Get(this).RPC("Sendbs2_1", RpcTarget.All, dqs, Random.Range(0, 999999).ToString(), Random.Range(0, 999999).ToString(), ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[1].v[0]));
    }
    [PunRPC]
    private void Sendbs2_1(Vector3 direction, string a, string b, float duration) {
        character.anim.Play("t1");        //애니메이션 재생, 실제 이펙트는 duration초동안 출력
        // p1 is a shared animator flag. This skill moves it from 0 to 0.1 and from 0.2 to 0.3, and
        // Sendbs2_4 moves it from 0 to 0.2 and from 0.1 to 0.3. Casting both in either order ends
        // at 0.3, and any other value is left as it is. bs2_4_check, bs3_1 and bs3_2_Check also
        // test this flag.
        character.anim.SetFloat("p1", character.anim.GetFloat("p1") == 0f ? 0.1f : (character.anim.GetFloat("p1") == 0.2f ? 0.3f : character.anim.GetFloat("p1")));
        character.tf.LookAt(character.tf.position + direction); //이동 방향을 바라본다.
        //이펙트 파일 생성
        doz[0] = ParticleManager.instance.create("w2/" + a, duration);              //손잡이 궤적 스트립
        // The strip effect is copied into dqt because doz[0] is reused for the next effect.
        // delay_bs2_1 needs the two strips to remove them when the dash ends.
        dqt[0] = doz[0];
        if (doz[0] != null) {
            doz[0].transform.parent = character.cPosList[1];     //캐릭터 자식 1번 하위로 지정
            doz[0].transform.localPosition = Vector3.zero;       //로컬 위치를 0으로 조절
        }
        doz[0] = ParticleManager.instance.create("w2/" + b, duration);         //손잡이 궤적 스트립
        dqt[1] = doz[0];
        if (doz[0] != null) {
            doz[0].transform.parent = character.cPosList[2];     //캐릭터 자식 2번 하위로 지정
            doz[0].transform.localPosition = Vector3.zero;       //로컬 위치를 0으로 조절
        }
        doz[0] = ParticleManager.instance.create("w2/w2_0_0", duration);         //현재 아이템 이펙트
        if (doz[0] != null) {
            doz[0].transform.parent = character.body.transform;     //몸 하위로 지정
            doz[0].transform.localPosition = Vector3.zero;       //로컬 위치를 0으로 조절
        }
        doz[1] = SoundManager.instance.create("w2/s2_0", 1.5f, 0f); //손잡이에서 나는 소리
        if (doz[1] != null) {
            doz[1].transform.position = character.tf.position;    //소리 오브젝트 발생 위치
        }

        // Only the controlling client changes locks and physics and starts the timer. Other
        // clients show the animation and effects only.
        if (character.con == true) {
            character.cacv[0] = UIGame.instance.getsvt() + .25d;                            //캐릭터의 0번 캐시 변수 지속시간
            character.lockManager(0, .3f);                                                  //0번 카메라 락 .3초 동안 카메라 기능 잠깐 정지
            character.lockManager(1, 0d);                                                   //1번 좌표이동 락 초기화
            character.lockManager(2, 0d);                                                   //2번 회전 락 초기화
            character.rigid.drag = ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[1].rg[0]) * .01f; //캐릭터의 리지드바디 항력 정도 변경
            // Speed is four times the drag set just above. A table value of 250 gives drag 2.5 and
            // a launch speed of 10 along the dash direction.
            character.rigid.velocity = direction * (4f * character.rigid.drag);                   //캐릭터의 속도 각도에 힘주기(항력의 4배만큼)
            
            // The previous timer is stopped because it would read dqt when it fires. By then dqt
            // holds this cast's strips, so an old timer would remove them early.
            if (dqu != null) StopCoroutine(dqu);
            dqu = delay_bs2_1(duration);
            StartCoroutine(dqu);
        }
        character.dh(2f);                         //sub2, sub3 스킬에 대한 캐릭터의 지속시간
        // Set to true only when p3 is exactly 0.3. Sendbs2_3 always clears it.
        bs2_14_state = character.anim.GetFloat("p3") == .3f ? true : false; //sub14번 지속시간의 상태
    }
    private IEnumerator delay_bs2_1(float t) {
        // The time base is getsvt() cast to float, not Time.time. The loop polls once per frame
        // until that value passes start plus t.
        float d = (float)UIGame.instance.getsvt() + t; // 현재 시간 + 지연 시간
        while ((float)UIGame.instance.getsvt() <= d) {                   // 현재 시간 <= 지연 시간
            yield return null;
        }
        // Strips that failed to spawn stay null in dqt and are skipped.
        for ( int i = 0; i < 2; i++ ) if (dqt[i] != null) ParticleManager.instance.destroy(dqt[i].name);
    }
    private void bs2_2() {
        
    }
    /// <summary>
    /// Tracks repeated hits on one target with dqv (last target), dqw (stage 0 to 2) and dqx
    /// (current barrier object). A first hit on A sets stage 1 and spawns a barrier. A second hit
    /// on A while that barrier is still active moves to stage 2 and spawns another. A third such
    /// hit clears dqv and dqw without spawning. A hit on a different target, or on A after its
    /// barrier expired, restarts at stage 1 on that target.
    /// </summary>
    private void bs2_2_hit(UICharacter a) {
        if (a == dqv && dqx != null && dqx.activeSelf) {                                 //이전과 현재 대상이 같으며 생성된 배리어가 있다면
            // The old barrier is removed by name on all clients before any new one is created, so
            // at most one tracked barrier exists.
            PhotonView.Get(this).RPC("Sende2_2", RpcTarget.All, dqx.name);                        //착탄 배리어 비활성화
            if(dqw == 1) {                                                                        //보호막이 1이라면
                dqw = 2;                                                                           //보호막은 2가 된다
                PhotonView.Get(this).RPC("Sendbs2_2", RpcTarget.All, a.view.ViewID, dqw, Random.Range(0, 999999).ToString()); //히트한 캐릭터에게 보호막 재생성
            }
            else {                                                                                   //아니라면
                dqv = null;                                                                        //이전 대상을 없앤다.
                dqw = 0;                                                                           //보호막의 상태는 다시 0이 된다.
            }
        }
        else {                                                                                    //다르다면
            if (dqx != null && dqx.activeSelf) {                                            //그리고 생성된 배리어가 있다면
                PhotonView.Get(this).RPC("Sende2_2", RpcTarget.All, dqx.name);                    //착탄 배리어 비활성화
            }
            dqw = 1;                                                                              //보호막을 1로 만들어 초기화
            dqv = a;                                                                               //이전 대상을 변경
            PhotonView.Get(this).RPC("Sendbs2_2", RpcTarget.All, a.view.ViewID, dqw, Random.Range(0, 999999).ToString()); //히트한 캐릭터에게 보호막 생성
        }
    }
    [PunRPC]
    private void Sendbs2_2(int viewId, int shieldState, string a) { //착탄 활성화
        // scpl resolves the sent view id on this client. When it finds no character the RPC does
        // nothing, including the dqw update.
        UICharacter target = UIGame.instance.scpl(viewId);
        if (target == null) { return; }                                                //친 캐릭터가 없으면 return 한다.
        dqw = shieldState;                                               //착탄의 상태를 전달
        // The stage picks the effect. Stage 1 builds "w2/w2_12_0" and stage 2 builds "w2/w2_13_0".
        dpa[0] = ParticleManager.instance.create("w2/w2_" + (11 + shieldState) + "_0", 3f);    //착탄을 친 캐릭터에서 생성
        if (dpa[0] != null) {
            dpa[0].transform.parent = target.body.transform;               //착탄을 대상의 몸에 붙인다
            dpa[0].transform.localPosition = Vector3.zero;            //로컬 위치를 0으로 조절
            // dqx only changes when creation succeeded, so on failure it still points at the
            // previous barrier.
            dqx = dpa[0];                                          //착탄 오브젝트를 담는다
        }
        // Restarting the 3-second timer keeps a fresh barrier from being removed by the timer of
        // an earlier one.
        if (dqy != null) StopCoroutine(dqy);
        dqy = delay_bs2_2(3f);                                   //명시된 시간동안 지속
        StartCoroutine(dqy);
    }
    private IEnumerator delay_bs2_2(float t) {                       //캐릭터에게 명시된 시간
        float d = (float)UIGame.instance.getsvt() + t;               // 현재 시간 + 지연 시간
        while ((float)UIGame.instance.getsvt() <= d) {               // 현재 시간 <= 지연 시간
            yield return null;
        }
        // The activeSelf check skips barriers that bs2_2_hit has already deactivated through
        // Sende2_2.
        if (dqx != null && dqx.activeSelf) {                   //착탄 배리어가 살아있다면
            ParticleManager.instance.destroy(dqx.name);           //착탄 배리어 비활성화
        }
    }
    [PunRPC]
    private void Sende2_2(string a) {
        ParticleManager.instance.destroy(a);
    }
    private void bs2_3() {
        dom.Clear();
        
        // dom is cleared first so dom[0] is this cast's target. The range is the table's rg[0]
        // divided by 100.
        dol = tg0(0, character.tf.position, character.tmuid, ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[3].rg[0]) * .01f); //사거리 안의 타깃 찾기
        if (dol != null) {                                              //지목된 타깃
            // Cost and cooldown apply only when tg0 found a target, so a cast with nothing in
            // range spends nothing.
            character.mnf(character.view.ViewID, hlType.sys, -ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[3].rs[ed.instance.di(csklv[3]) - 1]));         //자원 감소
            dom.Add(dol);                                                        //연산에 필요한 캐릭터에 담기
            character.cskcvList[3].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.cskList[(int)cpuid].info[3].cv[ed.instance.di(csklv[3]) - 1]) * (1f - character.getvInfo(19)[1] * .01f);    //쿨타임 작동
            PhotonView.Get(this).RPC("Sendbs2_3", RpcTarget.All, dom[0].view.ViewID);   //RPC 함수 : 지목된 대상 전달
        }
    }
    [PunRPC]
    private void Sendbs2_3(int viewId) {                                   //RPC 함수 : 지목, 지목된 사람의 ViewID를 받음
        UICharacter target = UIGame.instance.scpl(viewId);
        if (target == null) { return; }                                                //친 캐릭터가 없으면 return 한다.
        // LookAt on the full transform can tilt the caster toward a target at a different height.
        // Sendd2_3 and Sendbs3_1 keep the y axis flat instead.
        character.tf.LookAt(target.tf);                                   //LookAt으로 상대방 방향을 바라보게 됨
        
        character.anim.Play("t3");                                   //애니메이션 "t3" 작동
        // Runs on every client, so each one animates the pull locally from the same target id.
        StartCoroutine(htd_bs2_3(target));
        
        if(character.con) {                                          //소유권을 가진 사람만 수행
            character.lockManager(0, .3f);                           //0번 카메라 락 .3초 동안 카메라 기능 잠깐 정지
            character.lockManager(1, 0d);                            //1번 좌표이동 락 초기화
            character.lockManager(2, 0d);                            //2번 회전 락 초기화
        }
        character.dh(2f);                                            //sub2, sub3 스킬에 대한 캐릭터의 지속시간
        bs2_14_state = false;                    //sub14번 지속시간의 상태
    }
    /// <summary>
    /// Picks the target's weapon holder as the parent of slot 0 when it is named "90100000", or of
    /// slot 1 when it is named "90200000", and otherwise none. htd_ba3 checks the same two names
    /// with the slots swapped.
    /// </summary>
    private IEnumerator htd_bs2_3(UICharacter target) {
        Transform weaponHolder;                                                                   //상대방의 무기 홀더
        if(target.cWeaponList[0].name == "90100000") {
            weaponHolder = (target.cWeaponList[0].gameObject.transform.parent);
        }
        else if(target.cWeaponList[1].name == "90200000") {
            weaponHolder = (target.cWeaponList[1].gameObject.transform.parent);
        }
        else {
            weaponHolder = null;
        }
        // The two effects are detached so bul_bs2_3 can move them in world space. After one second
        // they are re-parented to character.tf, while the two-second pull in bul_bs2_3 is still
        // running.
        if (doz[0] != null && doz[0].transform.parent != null) doz[0].transform.parent = null;     //이펙트 부모 제거
        if (doz[1] != null && doz[1].transform.parent != null) doz[1].transform.parent = null;
        StartCoroutine(bul_bs2_3(target, weaponHolder));
        yield return new WaitForSeconds(1f);
        for (int i = 0; i < 2; i++) if (doz[i] != null) doz[i].transform.parent = character.tf;  //1초 후에 배치
    }
    private IEnumerator bul_bs2_3(UICharacter target, Transform weaponHolder) {
        // Both effect slots must exist, otherwise no movement happens at all.
        if (doz[0] == null || doz[1] == null) { yield break; }
        Transform me = character.tf, tg = target.tf;
        Vector3[] MV = new Vector3[3];
        // Local positions of sbsList and cazWhArr are saved only on the client that owns Mychar,
        // and only that client restores them when the loop ends.
        if (character == UICPManager.Instance.Mychar) {
            MV[0] = character.sbsList[0].tf.localPosition;
            MV[1] = character.sbsList[1].tf.localPosition;
            MV[2] = character.cazWhArr[0].localPosition;
        }

        // p and f start with index 0 as the target transform and indexes 1 to 5 as posList[0] to
        // posList[4]. Most of these entries are replaced further down.
        Vector3[] p = { target.tf.position, target.posList[0].position, target.posList[1].position, target.posList[2].position, target.posList[3].position, target.posList[4].position };
        Vector3[] f = { target.tf.forward,  target.posList[0].up,       target.posList[1].up,       target.posList[2].up,       target.posList[3].up,       target.posList[4].up };
        if (doz[0] != null) doz[0].transform.position = p[1];
        if (doz[1] != null) doz[1].transform.position = p[2];
        yield return null;

        if (weaponHolder != null) {             //타겟의 무기와 부모 오브젝트가 존재한다면
            weaponHolder.transform.parent = null; //부모 오브젝트에서 떼어낸다
            if (character == UICPManager.Instance.Mychar) weaponHolder.transform.rotation =  Quaternion.identity; //내 캐릭터일 경우 회전 초기화
            weaponHolder.transform.localPosition = new Vector3(0f, 1f, -2f);
            if (character == UICPManager.Instance.Mychar) weaponHolder.transform.localEulerAngles = new Vector3(0, 180, -90); 
        }
        Vector3 b = gameObject.transform.position, fr = gameObject.transform.forward, u = gameObject.transform.up; //내 위치, 정면, 위 방향
        float fx = .84f, fz = 0, fx1 = 0.5f, fz1 = 0;                         //목적지 설정용 변수
        // fz and fz1 are zero, so the up terms vanish. fxz lies 0.84 units ahead of this object.
        // fxz1 uses p[1] before it is overwritten: with the target at (0,0,0) and posList[0] at
        // (0,1,0), fxz1 is (0,-0.5,0).
        Vector3 fxz = b + fx * fr + fz * u, fxz1 =  target.tf.position + fx1 * (target.tf.position - p[1]) + fz1 * target.tf.up; //앞 꼭지점, 뒤 꼭지점(타겟위치)
        
        if (character == UICPManager.Instance.Mychar) {            //사용자가 내 캐릭터라면
            character.sbsList[0].tf.position = me.position;        //저장
            character.sbsList[1].tf.position = tg.position;

            character.cazWhArr[0].position = character.tf.position; //저장
            character.cazWhArr[0].up = character.tf.up;
        }
       
        // Both branches set the same points. They differ only in f[0]: it points from the target
        // back to the caster when the target is the local player, and it is the caster's forward
        // otherwise.
        if (target == UICPManager.Instance.Mychar) {                  //대상이 내 캐릭터라면
            p[0] = fxz; p[5] = fxz1;
            p[1] = fxz;p[2] = fxz;
            p[3] = fxz; p[4] = fxz1;
            f[0] = (me.position - tg.position).normalized; f[5] = tg.up;
        }
        else {                                                     //대상이 내 캐릭터가 아니라면
            p[0] = fxz; p[5] = fxz1;
            p[1] = fxz; p[2] = fxz;
            p[3] = fxz; p[4] = fxz1;
            f[0] = fr; f[5] = tg.up;                              //나를 앞 방향으로, 타겟의 up을 up으로
        }

        float time = 2f;
        // For two seconds the target is pulled toward b and turned toward LookRotation(f[0]). Each
        // frame closes a fixed share of the remaining gap, for example 7 * 0.016, about 11
        // percent, at 60 frames per second. It approaches the goal and never overshoots.
        while (time > 0) {
            target.tf.position = Vector3.Lerp(target.tf.position, b, 7f * Time.deltaTime);
            target.tf.rotation = Quaternion.Slerp(target.tf.rotation, Quaternion.LookRotation(f[0]), 5f * Time.deltaTime);
            if (doz[0] != null) { doz[0].transform.position = Vector3.Lerp(doz[0].transform.position, p[0] + .6f * f[0], 2f * Time.deltaTime); doz[0].transform.up = f[0]; }
            if (doz[1] != null) { doz[1].transform.position = Vector3.Lerp(doz[1].transform.position, p[1] + 0.2f * f[1], 10f * Time.deltaTime); doz[1].transform.forward = f[1]; }

            if (weaponHolder != null) {
                // The weapon holder drifts to 1.5 units above fxz1 along the target's up, as read
                // before the loop.
                weaponHolder.transform.position = Vector3.Lerp(weaponHolder.transform.position, p[5] + 1.5f * f[5], 5f * Time.deltaTime);
            }
            if (doz[2] != null)
                doz[2].transform.position = Vector3.Lerp(doz[2].transform.position, p[3] + 0.2f * (target.tf.position - f[3]), 5f * Time.deltaTime);

            time -= Time.deltaTime;
            yield return null;
        }
        if (weaponHolder != null) weaponHolder.transform.localPosition = Vector3.zero; //타겟의 원래 소지 무기를 원위치로
        if (character == UICPManager.Instance.Mychar) {
            ParticleManager.instance.destroy(doz[3].name);
            character.sbsList[0].tf.localPosition = MV[0];
            character.sbsList[1].tf.localPosition = MV[1];
            character.cazWhArr[0].localPosition = MV[2];
        }
    }
    [PunRPC]
    private void Sendd2_3(int viewId, string shotName, float damage, float bonusDamage) {        //RPC 함수 : 지목된 캐릭터의 ViewID, 활성화된 오브젝트 이름, 데미지, 추가 데미지
        // The named effect is destroyed before the target lookup, so it is removed even when the
        // target is gone.
        ParticleManager.instance.destroy(shotName);                              //날아온 이펙트 제거
        UICharacter target = UIGame.instance.scpl(viewId);
        if (target == null) { return; }                                        //친 캐릭터가 없으면 return 한다.
        // Only x and z of the caster are used, so the target turns in place without tilting.
        target.tf.LookAt(new Vector3(character.tf.position.x, target.tf.position.y, character.tf.position.z));        //LookAt으로 상대방 방향을 바라보게 됨
        target.ccManager(5, .7f);                                              //타겟에게 상태이상 적용
        // A bonusDamage of exactly zero selects "w2/w2_ca". Any other value selects "w2/w2_ba".
        dox[0] = ParticleManager.instance.create(bonusDamage == 0f ? "w2/w2_ca" : "w2/w2_ba", 3f);          //착탄 파티클 생성
        if (dox[0] != null) {
            dox[0].transform.parent = target.posList[1];                         //착탄을 대상의 몸에 붙인다
            dox[0].transform.localPosition = Vector3.zero;                  //로컬 위치를 0으로 조절
        }
        dox[2] = SoundManager.instance.create("w2/s2_3", 2f, 0f);             //착탄 소리
        if (dox[2] != null) {
            dox[2].transform.parent = target.posList[1];                               //착탄을 대상의 몸에 붙인다
            dox[2].transform.localPosition = Vector3.zero;                        //로컬 위치를 0으로 조절
        }
        target.htf(character.view.ViewID, curDType.ml, damage + bonusDamage, true);          //스킬 데미지
        // Every hit from this RPC also advances the barrier stages in bs2_2_hit.
        bs2_2_hit(target);
        if (character.con) {                                              //소유권을 가진 사람만 수행
            // Only one watcher runs at a time, and a new hit moves it to the latest target.
            if(dra != null) StopCoroutine(dra);
            dra = bs2_4_check(target);
            StartCoroutine(dra);
        }
    }
    /// <summary>
    /// Waits frame by frame, with no time limit, until the target's p1 flag becomes non-zero. It
    /// then applies ccManager(0, 1f) and sends Sendd2_3_1 with target.txchlf - target.hc as the
    /// amount. It ends only by firing or by being stopped.
    /// </summary>
    private IEnumerator bs2_4_check (UICharacter target) {
        while(true) {
            if (target.anim.GetFloat("p1") != 0f) break;
            else yield return null;
        }
        target.ccManager(0, 1f);
        PhotonView.Get(this).RPC("Sendd2_3_1", RpcTarget.All, target.view.ViewID, target.txchlf - target.hc); //RPC 함수, 타겟에게 이벤트 전달
    }
    [PunRPC]
    private void Sendd2_3_1(int viewId, float damage) {
        UICharacter target = UIGame.instance.scpl(viewId);
        if (target == null) { return; }                                                //친 캐릭터가 없으면 return 한다.
        // Applies ccManager(0) with table value v[4] of skill 3, replacing the 1-second value set
        // by bs2_4_check on the controlling client.
        target.ccManager(0, ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[3].v[4]));
        dox[0] = ParticleManager.instance.create("w2/" + "w2_g", 3f);              //이펙트 생성
        if (dox[0] != null) {
            dox[0].transform.parent = target.posList[1];                               //착탄을 대상의 몸에 붙인다
            dox[0].transform.localPosition = Vector3.zero;                        //로컬 위치를 0으로 조절
        }
        
        
        dox[2] = SoundManager.instance.create("w2/s2", 2f, 0f);                   //소리
        if (dox[2] != null) {
            dox[2].transform.parent = target.posList[1];                               //착탄을 대상의 몸에 붙인다
            dox[2].transform.localPosition = Vector3.zero;                        //로컬 위치를 0으로 조절
            if (dra != null) StopCoroutine(dra);
        }
        target.htf(character.view.ViewID, curDType.ml, damage, true);
    }
    private void bs2_4() {
        character.mnf(character.view.ViewID, hlType.sys, -ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[4].rs[ed.instance.di(csklv[4]) - 1]));         //자원 감소
        character.cskcvList[4].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.cskList[(int)cpuid].info[4].cv[ed.instance.di(csklv[4]) - 1]) * (1f - character.getvInfo(19)[1] * .01f);    //쿨타임 작동
        dpf[0] = UIGame.instance.getsvt();                                                                //시작 시간
        // v[0] becomes dpe[0] and v[1] becomes dpe[1]. The RPC below sends dpe[1] as value and
        // dpe[0] as duration.
        dpe[0] = UICPManager.Instance.getcskv0(csklv[4], UICPManager.Instance.cskList[(int)cpuid].info[4].v[0]);  //0번 스킬 수치
        dpe[1] = UICPManager.Instance.getcskv0(csklv[4], UICPManager.Instance.cskList[(int)cpuid].info[4].v[1]);  //1번 스킬 수치
        PhotonView.Get(this).RPC("Sendbs2_4", RpcTarget.All, dpe[1], dpf[0], dpe[0]);
    }
    [PunRPC]
    private void Sendbs2_4(float value, double startTime, float duration) {
        character.anim.SetFloat("p1", character.anim.GetFloat("p1") == 0 ? 0.2f : (character.anim.GetFloat("p1") == 0.1f ? 0.3f : character.anim.GetFloat("p1")));   //애니메이터 
        // The buff runs from startTime to startTime + duration. Every client gets the same
        // startTime from the sender.
        character.seav(bfType.bf, "b7", 4, value, startTime, startTime + duration, 0);          //캐릭터에서 작동할 버프 지정
        dpa[0] = ParticleManager.instance.create("w2/" + "w2_m", duration);    //해당 지속 시간 동안 이펙트 유지
        if (dpa[0] != null) {
            dpa[0].transform.parent = character.body.transform;     //이펙트를 몸에 붙인다
            dpa[0].transform.localPosition = Vector3.zero;       //로컬 위치를 0으로 조절
        }
        // The sound lasts a fixed 5 seconds, whatever the buff duration.
        dpa[1] = SoundManager.instance.create("w2/" + "s_2_m", 5f, 0f);                  //소리 파일명, 재생 시간
        if (dpa[1] != null) {
            dpa[1].transform.parent = character.body.transform;     //사운드를 몸에 붙인다
            dpa[1].transform.localPosition = Vector3.zero;       //로컬 위치를 0으로 조절
        }

        if (character.con == true) {                               //소유권을 얻은 사람
            // Restarting keeps an earlier timer from removing this cast's effects early.
            if(drb != null) StopCoroutine(drb);
            drb = delay_bs2_4(duration);
            StartCoroutine(drb);
        }
        character.dh(2f);                                          //지속시간 갱신
    }
    private IEnumerator delay_bs2_4 (float t) {
        float d = (float)UIGame.instance.getsvt() + t;         // 현재 시간 + 지연 시간
        while ((float)UIGame.instance.getsvt() <= d) {         // 현재 시간 <= 지연 시간
            yield return null;
        }
        // Removes whatever dpa[0] and dpa[1] hold when the timer ends. Sendbs2_0 and Sendbs2_2
        // write dpa[0] as well.
        if (dpa[0]!=null) ParticleManager.instance.destroy(dpa[0].name);
        if (dpa[1]!=null) ParticleManager.instance.destroy(dpa[1].name);
    }
    #endregion
    #region cskList2
    private void ba3() {
        dom.Clear();
        
        // The range comes from getvInfo(18)[0] / 100 instead of a skill table, and no resource is
        // spent.
        dol = tg0(0, character.tf.position, character.tmuid, character.getvInfo(18)[0] * .01f); //사거리 안의 타깃 찾기
        if (dol != null) {                                              //지목된 타깃
            // The next use is 1 / getvInfo(5)[0] later. A value of 2 gives 0.5, and a value of 0.5
            // gives 2.
            character.cacv[0] = UIGame.instance.getsvt() + 1f / character.getvInfo(5)[0] ; //공격 속도만큼 쿨타임 돌기
            dom.Add(dol);                                                        //연산에 필요한 캐릭터에 담기
            PhotonView.Get(this).RPC("Sendba3", RpcTarget.All, dom[0].view.ViewID);      //RPC 함수 : 지목된 대상 전달
        }
    }
    [PunRPC]
    private void Sendba3(int viewId) {                                   //RPC 함수 : 지목, 지목된 사람의 ViewID를 받음
        UICharacter target = UIGame.instance.scpl(viewId);
        if (target == null) { return; }                                      //친 캐릭터가 없으면 return 한다.
        character.tf.LookAt(target.tf);                                      //LookAt으로 상대방 방향을 바라보게 됨
        // Resets the integer parameter t to 0 before firing trigger ck.
        character.anim.SetInteger("t",0);
        character.anim.SetTrigger("ck");                                //트리거 ck 작동

        StartCoroutine(htd_ba3(target));
        if (character.con) {                                            //소유권을 가진 사람만 수행
            character.lockManager(0, .4f);                               //0번 카메라 락 .4초 동안 카메라 기능 잠깐 정지
            character.lockManager(1, 0d);                                //1번 좌표이동 락 초기화
            character.lockManager(2, 0d);                                //2번 회전 락 초기화
        }
        character.dh(2f);                                               //sub2, sub3 스킬에 대한 캐릭터의 지속시간
    }
    private IEnumerator htd_ba3(UICharacter target) {
        // Slot 0 must be named "90200000" or slot 1 "90100000". This is the reverse of the pairing
        // in htd_bs2_3.
        Transform weaponHolder = target.cWeaponList[0].name == "90200000" ? (target.cWeaponList[0].gameObject.transform.parent) : (target.cWeaponList[1].name == "90100000" ? (target.cWeaponList[1].gameObject.transform.parent) : null);  //상대방의 무기 홀더
        
        // bul_ba3 starts one frame after the RPC, and the damage step follows one more frame
        // later.
        yield return null;
        StartCoroutine(bul_ba3(target, weaponHolder));
        yield return null;
        if (character.con) {                                            //소유권을 가진 사람이 대미지 계산
            dom.Clear();
            dom.Add(target);
            // Damage is computed only on the controlling client, from curv plus obd(), and then
            // broadcast. Every client therefore applies the same number.
            don[2] = UIGame.instance.curv(character, dom, curDType.ml, curSType.aml, 0f, 1f)[0];
            don[2] += obd();
            // Doubles the damage when getvInfo(6)[1] beats a float drawn from 0 to 100. A value of
            // 25 gives about a one in four chance.
            if (character.getvInfo(6)[1] > Random.Range(0f, 100f)) don[2] *= 2f;
            // hitMode is 1 once plobf1_0 has reached the threshold obInfo[1].dList[0].v[0]. The
            // counter itself is updated in Sendd3_a.
            PhotonView.Get(this).RPC("Sendd3_a", RpcTarget.All, target.view.ViewID, string.Empty, don[2], (byte)(character.plobf1_0 >= UIGame.instance.obInfo[1].dList[0].v[0] ? 1 : 0));
        }
    }
    private IEnumerator bul_ba3(UICharacter target, Transform weaponHolder) {
        Transform me = character.tf, tg = target.tf;
        // The holder is detached and raised before the lerp loop moves it.
        if(weaponHolder!=null) {                                              //타겟의 무기와 부모 오브젝트가 존재한다면
            weaponHolder.transform.parent = null;                             //부모 오브젝트에서 떼어낸다
            weaponHolder.transform.localPosition = new Vector3(0f, 2f, 0f);
            weaponHolder.transform.localEulerAngles = new Vector3(0, 0, -90);
        }
        Vector3 b = gameObject.transform.position, fr = gameObject.transform.forward, u = gameObject.transform.up; //내 위치, 정면, 위 방향
        float fx = .84f, fz = 0, fx1 = 0.5f, fz1 = 0;                         //목적지 설정용 변수
        // fxz1 lies half the caster-to-target distance beyond the target. With the caster at
        // (0,0,-4) and the target at (0,0,0) it is (0,0,2).
        Vector3 fxz = b + fx * fr + fz * u, fxz1 =  target.tf.position + fx1 * (target.tf.position - me.position) + fz1 * target.tf.up; //앞 꼭지점, 뒤 꼭지점(타겟위치)
        
        Vector3[] p = { target.tf.position, target.posList[0].position, target.posList[1].position, target.posList[2].position, target.posList[3].position, target.posList[4].position };
        Vector3[] f = { target.tf.forward,  target.posList[0].up,       target.posList[1].up,       target.posList[2].up,       target.posList[3].up,       target.posList[4].up };
        
        if (target == UICPManager.Instance.Mychar) {                  //대상이 내 캐릭터라면
            p[0] = fxz; p[5] = fxz1;
            p[1] = fxz;p[2] = fxz;
            p[3] = fxz; p[4] = fxz1;
            f[0] = (me.position - tg.position).normalized; f[5] = tg.up;
        }
        else {                                                     //대상이 내 캐릭터가 아니라면
            p[0] = fxz; p[5] = fxz1;
            p[1] = fxz; p[2] = fxz;
            p[3] = fxz; p[4] = fxz1;
            f[0] = fr; f[5] = tg.up;                              //나를 앞 방향으로, 타겟의 up을 up으로
        }

        float time = 1f;
        // For one second only the weapon holder moves, toward one unit above fxz1 along the
        // target's up. The target itself is not pulled.
        while (time > 0) {
            if (weaponHolder != null) {
                weaponHolder.transform.position = Vector3.Lerp(weaponHolder.transform.position, p[5] + 1f * f[5], 10f * Time.deltaTime);
            }
            time -= Time.deltaTime;
            yield return null;
        }
        if (weaponHolder != null) weaponHolder.transform.localPosition = new Vector3(0f, 0f, 0f); //타겟의 원래 소지 무기를 원위치로
    }
    [PunRPC]
    private void Sendd3_a(int viewId, string shotName, float damage, byte hitMode) {        //RPC 함수 : 지목된 캐릭터의 ViewID, 활성화된 오브젝트 이름, 데미지, 상태이상 여부
        ParticleManager.instance.destroy(shotName);                              //날아온 이펙트 제거
        UICharacter target = UIGame.instance.scpl(viewId);
        if (target == null) { return; }                                        //친 캐릭터가 없으면 return 한다.
        
        dox[0] = ParticleManager.instance.create("w3/w3_a", 3f);          //착탄 파티클 생성
        if (dox[0] != null) {
            dox[0].transform.parent = target.posList[1];                         //착탄을 대상의 몸에 붙인다
            dox[0].transform.localPosition = Vector3.zero;                  //로컬 위치를 0으로 조절
        }
        
        dox[2] = SoundManager.instance.create("w3/s3_a", 2f, 0f);             //착탄 소리
        if (dox[2] != null) {
            dox[2].transform.parent = target.posList[1];                               //착탄을 대상의 몸에 붙인다
            dox[2].transform.localPosition = Vector3.zero;                        //로컬 위치를 0으로 조절
        }

        // Counts consecutive plain hits. With a threshold of 3, hits sent at counts 0, 1 and 2
        // raise it to 3. The next hit is sent with hitMode 1, resets the count to 0 and applies
        // the ccManager(0) effect. A non-zero plobf[1] also resets the count.
        character.plobf1_0 = (character.plobf[1] == 0 && hitMode == 0) ? (character.plobf1_0 + 1f) : 0f; //연속 타격 횟수
        target.htf(character.view.ViewID, curDType.ml, damage, true);      //스킬 데미지  
        if (hitMode == 1) { target.ccManager(0, UIGame.instance.obInfo[1].dList[0].v[1]); }
    }
    #endregion
    #region cskList3
    public void bs3_0() {
        
    }
    private void bs3_1() {
        // The skill is refused while the p1 flag is non-zero, for example during bs3_2's state.
        if (character.anim.GetFloat("p1") != 0f) { return; }
        dom.Clear();
        
        dol = tg0(0, character.tf.position, character.tmuid, ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[1].rg[0]) * .01f); //타겟 지정
        if (dol != null) {                                              //지목된 타깃이 있다면
            dom.Add(dol);                                                        //연산에 필요한 캐릭터에 담기
            // Only the cooldown is set here, and only when a target was found.
            character.cskcvList[1].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.cskList[(int)cpuid].info[1].cv[ed.instance.di(csklv[1]) - 1]) * (1f - character.getvInfo(19)[1] * .01f);    //쿨타임 작동
            dop[0] = UICPManager.Instance.getcskv0(csklv[1], UICPManager.Instance.cskList[(int)cpuid].info[1].v[0]);  //1번 스킬 수치 1
            dop[1] = UICPManager.Instance.getcskv0(csklv[1], UICPManager.Instance.cskList[(int)cpuid].info[1].v[1]);  //1번 스킬 수치 2
            dop[2] = UIGame.instance.curv(character, dom, curDType.mg, curSType.amg, dop[0], dop[1])[0];                 //대미지
            dop[3] = UICPManager.Instance.getcskv0(csklv[1], UICPManager.Instance.cskList[(int)cpuid].info[1].v[2]);   //상태이상 수치1
            dop[4] = UICPManager.Instance.getcskv0(csklv[1], UICPManager.Instance.cskList[(int)cpuid].info[1].v[3]);   //상태이상 수치2
            // The status value is v[2] plus getvInfo(9)[0] times v[3]. For example, 1 + 50 * 0.02
            // gives 2.
            dop[5] = dop[3] + character.getvInfo(9)[0] * dop[4];                                                         //상태이상 수치
            PhotonView.Get(this).RPC("Sendbs3_1", RpcTarget.All, dom[0].view.ViewID, dop[2], dop[5]);                   //RPC 함수 : 지목된 대상 전달
        }
    }
    [PunRPC]
    private void Sendbs3_1(int viewId, float damage, float ccValue) {                                   //RPC 함수 : 지목, 지목된 사람의 ViewID를 받음
        UICharacter target = UIGame.instance.scpl(viewId);
        if (target == null) { return; }                                                //친 캐릭터가 없으면 return 한다.
        // Only x and z of the target are used, so the caster turns without tilting.
        character.tf.LookAt(new Vector3(target.tf.position.x, character.tf.position.y, target.tf.position.z));            //LookAt으로 상대방 방향을 바라보게 됨
        character.anim.Play("t1");                                //애니메이션 "t1" 작동
        if (character.con) {                                                    //소유권을 가진 사람만 수행
            character.lockManager(0, .35f);                                      //0번 카메라 락 .35초 동안 카메라 기능 잠깐 정지
            character.lockManager(1, 0d);                                       //1번 좌표이동 락 초기화
            character.lockManager(2, 0d);                                       //2번 회전 락 초기화
        }
        doz[0] = ParticleManager.instance.create("w3/w3_m_i1", 1f);         //이펙트 1 생성
        if (doz[0] != null) {
            doz[0].transform.position = target.posList[1].position;                  //대상의 가슴 위치에 생성
            // The first effect starts at the target's posList[1] and is thrown toward the caster's
            // posList[1] by ThrowSimulator.
            doz[0].GetComponent<ThrowSimulator>().Shoot(character.posList[1].position, 9.8f, 2f);//이펙트 1을 내 가슴으로 던진다
        }
        // doz[0] now refers to the second effect. htd_bs3_1 later destroys by name whatever doz[0]
        // holds.
        doz[0] = ParticleManager.instance.create("w3/w3_m_i2", 1f);       //이펙트 2 생성
        if (doz[0] != null) {
            doz[0].transform.position = target.posList[1].position;                  //대상의 가슴 위치에 생성
        }
        doz[1] = SoundManager.instance.create("w3/s3_m", 2f, 0f);               //소리 생성
        if (doz[1] != null) {
            doz[1].transform.position = target.tf.position;                          //소리의 위치
        }
        StartCoroutine(htd_bs3_1(target, damage, ccValue));
        character.dh(2f);                                         //sub2, sub3 스킬에 대한 캐릭터의 지속시간
    }
    private IEnumerator htd_bs3_1(UICharacter target, float damage, float ccValue) {
        // Damage lands 0.75 seconds after the RPC, on every client that runs this coroutine.
        yield return new WaitForSeconds(.75f);
        ParticleManager.instance.destroy(doz[0].name);
        target.plus_value(character.view.ViewID, curDType.ml, damage, true);      //스킬 데미지
        character.chDrifg = false;
        character.xx[0] = character.xx[1] = 0;
        // The caster's mnf call of type hl uses the same negated damage amount that was dealt.
        character.mnf(character.view.ViewID, hlType.hl, -damage);
        doz[0] = ParticleManager.instance.create("w3/" + "w3_m_", 5f);             //이펙트 생성
        if (doz[0] != null) {
            doz[0].transform.parent = character.body.transform;     //이펙트를 몸에 붙인다
            doz[0].transform.localPosition = Vector3.zero;       //로컬 위치를 0으로 조절
        }
        
        // Every client runs this coroutine, but only the one where target.con is true sends
        // Sendbs3_1_A.
        if (target.con == true) {
            PhotonView.Get(this).RPC("Sendbs3_1_A", RpcTarget.All, target.view.ViewID, ccValue);
        }
    }
    #endregion
    #region cskList5
    private void bs3_2() {
        // The cost is a percentage of df(character.cv[0]). With 1000 and a table rate of 15 the
        // cost is 150.
        doq[0] = ed.instance.df(character.cv[0]) * ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[2].rs[ed.instance.di(csklv[2]) - 1]) * .01f;    //일정 비율 소모
        character.hlf(character.view.ViewID, hlType.sys, -doq[0]);        //체력에서 doq[0]만큼 뺌
        character.cskcvList[2].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.cskList[(int)cpuid].info[2].cv[ed.instance.di(csklv[2]) - 1]) * (1f - character.getvInfo(19)[1] * .01f);    //쿨타임 작동
        PhotonView.Get(this).RPC("Sendbs3_2", RpcTarget.All);         //RPC 함수 : 스킬 발동
    }
    [PunRPC]
    private void Sendbs3_2() {
        
        // bs3_2_state stays true until bs3_2_Check sees p1 back at 0.
        bs3_2_state = true;
        // Adds the b4 buff from now until 0.5 later, using the local getsvt() on each client.
        character.seav(bfType.bf, "b4", 17, 30f, UIGame.instance.getsvt(), UIGame.instance.getsvt() + .5d, 1);   //이속 증가
        character.anim.Play("t2");                                //애니메이션 "t2" 작동
        // p1 is set to 0.1 outright, which blocks bs3_1 and keeps bs3_2_Check waiting until other
        // code returns it to 0.
        character.anim.SetFloat("p1", 0.1f);
        doz[0] = ParticleManager.instance.create("w3/" + "w3_b", 3f);            //이펙트 만들기
        if (doz[0] != null) {
            doz[0].transform.parent = character.tf;                  //이펙트를 캐릭터에 붙인다
            doz[0].transform.localPosition = Vector3.zero;           //로컬 위치를 0으로 조절
        }
        doz[1] = SoundManager.instance.create("w3/s3_b", 3f, 0f);             //소리 만들기
        if (doz[1] != null) {
            doz[1].transform.parent = character.body.transform;     //사운드를 몸에 붙인다
            doz[1].transform.localPosition = Vector3.zero;       //로컬 위치를 0으로 조절
        }
        // The second sound replaces the first in doz[1]. Both still play, but only the second
        // stays referenced.
        doz[1] = SoundManager.instance.create("w3/s3_b_", 3f, 0f);             //소리 만들기
        if (doz[1] != null) {
            doz[1].transform.parent = character.body.transform;     //사운드를 몸에 붙인다
            doz[1].transform.localPosition = Vector3.zero;       //로컬 위치를 0으로 조절
        }
        if (character.con == true) {
            character.lockManager(0, 0d);                                       //카메라 락 초기화
            // Movement stays locked for 2.3 while the camera and rotation locks are cleared.
            character.lockManager(1, 2.3f);                                      //좌표이동 락 2.3초간
            character.lockManager(2, 0d);                                       //회전 락 초기화
        }
        character.dh(2f);                                         //sub2, sub3 스킬에 대한 캐릭터의 지속시간
        // A restart keeps at most one watcher, so an older one cannot clear bs3_2_state too early.
        if (drg != null) StopCoroutine(drg);
        drg = bs3_2_Check();
        StartCoroutine(drg);
    }
    /// <summary>
    /// Waits frame by frame, with no time limit, for p1 to return to 0, and then clears
    /// bs3_2_state.
    /// </summary>
    private IEnumerator bs3_2_Check() {
        while(true) {
            if(character.anim.GetFloat("p1") == 0f) { //0이면 실행
                bs3_2_state = false;
                break;
            }
            else {                                    //아니면 대기
                yield return null;
            }
        }
    }
    private void bs3_3() {
        doq[0] = ed.instance.df(character.cv[0]) * ed.instance.df(UICPManager.Instance.cskList[(int)cpuid].info[3].rs[ed.instance.di(csklv[3]) - 1]) * .01f;    //일정 비율 소모
        character.hlf(character.view.ViewID, hlType.sys, -doq[0]);        //체력에서 doq[0]만큼 뺌
        // Spends the same percentage cost as bs3_2 and starts the cooldown, but sends no RPC, so
        // other clients see nothing from this method.
        character.cskcvList[3].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.cskList[(int)cpuid].info[3].cv[ed.instance.di(csklv[3]) - 1]) * (1f - character.getvInfo(19)[1] * .01f);    //쿨타임 작동
    }
    private void bs3_4() {
        // Only sets the cooldown end. It spends nothing and sends no RPC.
        character.cskcvList[4].cv[0] = UIGame.instance.getsvt() + ed.instance.dd(UICPManager.Instance.cskList[(int)cpuid].info[4].cv[ed.instance.di(csklv[4]) - 1]) * (1f - character.getvInfo(19)[1] * .01f);    //쿨타임 작동
    }
    #endregion
}
