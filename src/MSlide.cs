/*
 * Drives a selection panel. ork shows two panel objects and fills spList slots, bsp sends a
 * request through urlManager to change a value, and rr_bsp applies the reply to the current UIZone
 * entry's sp array and then closes the panel. Other code reaches the component through the static
 * instance, which Awake sets. The field da is the write cursor into spList while slots are filled.
 * The _copy methods follow the same pattern with other indices, request arguments and sound
 * parameters.
 */
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;
using LitJson;

public class MSlide : MonoBehaviour
{

    /// <summary>
    /// Null until Awake runs, then the most recently awakened component.
    /// </summary>
    public static MSlide instance = null;
    public GameObject[] spObj;
    public MSlideList[] spList;
    /// <summary>
    /// Next spList slot to fill; ork resets it and advances it once per filled slot.
    /// </summary>
    int da = 0;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // Both panel objects start hidden; ork shows them and crk hides only spObj[0].
        spObj[0].SetActive(false);
        spObj[1].SetActive(false);
    }

    /// <summary>
    /// thiz must parse as an integer, or System.Convert.ToInt32 throws, and it must index into the
    /// current entry's sp array. "3" moves spObj[1] to x = -50 and "2209" moves it to x = 50; any
    /// other value leaves its position as it was.
    /// </summary>
    public void ork(string thiz)
    {

        spObj[0].SetActive(true);
        spObj[1].SetActive(true);
        if (thiz.Equals("3"))
        {
            spObj[1].transform.localPosition = new Vector3(-50, 0, 0);
        }
        else if (thiz.Equals("2209"))
        {
            spObj[1].transform.localPosition = new Vector3(50, 0, 0);
        }

        // Slot 0 takes the entry's own value at index thiz, with info[0] from ed.e(thiz) and
        // info[1] holding the raw value.
        da = 0;
        spList[da].sprite[0].spriteName = ed.instance.ds(UIZone.instance.ciList[UIZone.instance.scg()].sp[System.Convert.ToInt32(thiz)]);
        spList[da].info[0] = ed.instance.e(thiz);
        spList[da].info[1] = UIZone.instance.ciList[UIZone.instance.scg()].sp[System.Convert.ToInt32(thiz)];
        da += 1;

        // Each later slot takes a UICPManager uid that equals neither sp[0] nor sp[1]. For
        // example, with five uids of which two match, slots 1 to 3 are filled. spList needs room
        // for slot 0 plus every non-matching uid, or the indexing runs past its end.
        for (int i = 0; i < UICPManager.Instance.spList.GetLength(0); i++)
        {
            if (!(UICPManager.Instance.spList[i].uid.Equals(UIZone.instance.ciList[UIZone.instance.scg()].sp[0]) || UICPManager.Instance.spList[i].uid.Equals(UIZone.instance.ciList[UIZone.instance.scg()].sp[1])))
            {
                spList[da].sprite[0].spriteName = ed.instance.ds(UICPManager.Instance.spList[i].uid);
                spList[da].info[0] = ed.instance.e(thiz);
                spList[da].info[1] = UICPManager.Instance.spList[i].uid;
                da += 1;
            }
        }
        // Integer Random.Range(0, 0) returns 0, and the random suffix gives each sound object a
        // different name.
        SoundManager.instance.create("do" + Random.Range(0, 999999), 1, Random.Range(0, 0));
    }

    public void crk()
    {
        spObj[0].SetActive(false);
    }

    /// <summary>
    /// Refuses with a red message while in a Photon room. If thiz[1] equals sp[0] or sp[1], the
    /// panel closes without a request. Otherwise uid and idx from UIZone.info are sent with thiz[0]
    /// and thiz[1], using arguments 1, 1 and null.
    /// </summary>
    public void bsp(string[] thiz)
    {
        if (PhotonNetwork.InRoom)
        {
            msg.instance.msg_base("Room中無法交換咧!!", Color.red);
            return;
        }
        SoundManager.instance.create("on" + Random.Range(0, 999999), 1, Random.Range(0, 0));
        if (thiz[1].Equals(UIZone.instance.ciList[UIZone.instance.scg()].sp[0]) || thiz[1].Equals(UIZone.instance.ciList[UIZone.instance.scg()].sp[1]))
        {
            crk();
        }
        else
        {

            Dictionary<string, string> param = new Dictionary<string, string>();
            param.Add("uid", UIZone.instance.info[0]);
            param.Add("idx", UIZone.instance.info[1]);
            param.Add("skill_uid", thiz[0]);
            param.Add("skill_uid2", thiz[1]);
            urlManager.instance.helper.send(1, 1, param, null);
        }
    }
    /// <summary>
    /// jd[0] is a row whose first field is empty on success. In that case, data[1] mapped through
    /// ed.di picks the sp index that receives data[2], and UIMain.spf runs after that write before
    /// the panel closes. A non-empty first field is shown as a red message.
    /// </summary>
    public void rr_bsp(int idx, int cmd, JsonData jd)
    {
        JsonData data = jd[0];
        if (data[0].ToString().Equals(string.Empty))
        {
            UIZone.instance.ciList[UIZone.instance.scg()].sp[ed.instance.di(data[1].ToString())] = data[2].ToString();
            UIMain.Instance.spf();
            crk();
        }
        else
        {
            msg.instance.msg_base(data[0].ToString(), Color.red);
        }
    }

  
    
        /// <summary>
        /// Shows spObj[1] and spObj[5], so spObj needs at least six elements.
        /// </summary>
        private void Start_copy()
        {
            spObj[1].SetActive(true); 
            spObj[5].SetActive(true); 
        }
    
        public void ork_copy(string thiz)
        {
            spObj[1].SetActive(true); spObj[0].SetActive(true);
            if (thiz.Equals("3"))
            {
                spObj[5].transform.localPosition = new Vector3(0.46624473f, 0.04336233f, 0.94295436f);
            }
            else if (thiz.Equals("2187"))
            {
                spObj[1].transform.localPosition = new Vector3(0.8837109f, 0.67624646f, 0.98994744f);
            }
    
            // The cursor starts at 7, steps by 3 after the first slot and by 5 for each kept uid.
            // The loop skips the first five UICPManager entries and drops uids equal to sp[3] or
            // sp[0].
            da = 7;
            spList[da].sprite[9].spriteName = ed.instance.ds(UIZone.instance.ciList[UIZone.instance.scg()].sp[System.Convert.ToInt32(thiz)]);
            spList[da].info[8] = ed.instance.e(thiz);
            spList[da].info[4] = UIZone.instance.ciList[UIZone.instance.scg()].sp[System.Convert.ToInt32(thiz)];
            da += 3;
    
            for (int i = 5; i < UICPManager.Instance.spList.GetLength(0); i++)
            {
                if (!(UICPManager.Instance.spList[i].uid.Equals(UIZone.instance.ciList[UIZone.instance.scg()].sp[3]) || UICPManager.Instance.spList[i].uid.Equals(UIZone.instance.ciList[UIZone.instance.scg()].sp[0])))
                {
                    spList[da].sprite[1].spriteName = ed.instance.ds(UICPManager.Instance.spList[i].uid);
                    spList[da].info[5] = ed.instance.e(thiz);
                    spList[da].info[8] = UICPManager.Instance.spList[i].uid;
                    da += 5;
                }
            }
    
            SoundManager.instance.create("Norway" + UnityEngine.Random.Range(5, 746732), 0.95169735f, 0.856468f);
        }
    
        public void bsp_copy(string[] thiz)
        {
            if (PhotonNetwork.InRoom)
            {
                msg.instance.msg_base("Room中無法交換咧!!", Color.red);
                return;
            }
            SoundManager.instance.create("al" + UnityEngine.Random.Range(0, 3313), 0.23935284f, 0.69377714f);
    
            // Closes when thiz[3] equals sp[0] or thiz[5] equals sp[4]. Otherwise it sends
            // info[5], info[9], thiz[7] and thiz[9] with arguments 1 and 8, so thiz needs at least
            // ten elements.
            if (thiz[3].Equals(UIZone.instance.ciList[UIZone.instance.scg()].sp[0]) || thiz[5].Equals(UIZone.instance.ciList[UIZone.instance.scg()].sp[4]))
            {
                crk();
            }
            else
            {
                Dictionary<string, string> param = new Dictionary<string, string>();
                param.Add("uid", UIZone.instance.info[5]);
                param.Add("idx", UIZone.instance.info[9]);
                param.Add("skill_uid", thiz[7]);
                param.Add("skill_uid2", thiz[9]);
                urlManager.instance.helper.send(1, 8, param, null);
            }
        }
    
        public void rr_bsp_copy(int idx, int cmd, JsonData jd)
        {
            // Reads row jd[8]: an empty field 6 means success, field 9 picks the sp index through
            // ed.di, and field 4 is stored there.
            JsonData data = jd[8];
            if (data[6].ToString().Equals(string.Empty))
            {
                UIZone.instance.ciList[UIZone.instance.scg()].sp[ed.instance.di(data[9].ToString())] = data[4].ToString();
                UIMain.Instance.spf();
                crk();
            }
            else
            {
                msg.instance.msg_base(data[6].ToString(), Color.red);
            }
        }
}
