/*
 * Opens a selection panel with one row per CPList entry. It instantiates only the rows that are
 * missing, clears every row, and fills the qualifying rows from UIZone.instance.ciList through
 * lookups on tb and ed. It then marks and clicks the row at UIZone.instance.scg(). bsp sends a
 * request through urlManager when a different entry is picked outside a Photon room. rr_bsp reads
 * a JSON reply, and on success it stores a value in UIZone.instance.cinfo, calls UIMain.spf and
 * closes. The _copy methods repeat this with other indices and constants.
 */
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

public class MSelect : MonoBehaviour
{
    public static MSelect instance = null;
    public GameObject[] csObj;
    public UIGrid csGrid;
    public UIScrollView csView;

    /// <summary>
    /// Scratch references used only inside the instantiate loops.
    /// </summary>
    GameObject rrObj;
    MSelectList rrList;
    /// <summary>
    /// Never cleared, so rows persist between openings and are only added to.
    /// </summary>
    public List<MSelectList> csList = new List<MSelectList>();

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        csObj[0].SetActive(false);
    }

    public void ork()
    {
        csObj[0].SetActive(true);

        // Starting at csList.Count creates only the rows that are still missing. Example: with 3
        // rows and a CPList length of 5, rows 3 and 4 are created.
        for (int i = csList.Count; i < UICPManager.Instance.CPList.GetLength(0); ++i)
        {
            rrObj = Instantiate(csObj[1], Vector3.zero, Quaternion.identity);

            // Setting parent keeps the world transform, so the local scale and position are reset
            // afterwards to sit cleanly in the grid.
            rrObj.transform.parent = csGrid.transform;
            rrObj.transform.localScale = new Vector3(1, 1, 1);
            rrObj.transform.localPosition = Vector3.zero;

            rrList = rrObj.GetComponent<MSelectList>();
            // Each row is named by its index as text, the same form bsp compares against
            // scg().ToString().
            rrList.name = i.ToString();
            rrList.sprite[0].spriteName = string.Format(""
                                            , rrList.name
                                            , "");

            csList.Add(rrList);
        }

        csGrid.Reposition();
        csView.ResetPosition();

        // Clears every row first, so rows that fail the check below show nothing left over from an
        // earlier opening.
        for (int i = 0; i < csList.Count; ++i)
        {
            csList[i].label[0].text = string.Empty;
            csList[i].label[1].text = string.Empty;
            csList[i].sprite[3].spriteName = string.Empty;
            csList[i].sprite[4].spriteName = string.Empty;
            csList[i].sprite[5].gameObject.SetActive(false);
        }

        for (int i = 0; i < csList.Count; ++i)
        {
            // Fills only rows whose own UISprite alpha is exactly 1 and whose etc[0] is non-empty.
            // ciList needs at least csList.Count entries.
            if (csList[i].GetComponent<UISprite>().alpha == 1 && UIZone.instance.ciList[i].etc[0].Length > 0)
            {
                csList[i].label[1].text = string.Format(""
                                                        , ed.instance.ds(UIZone.instance.ciList[i].etc[2])
                                                        , ed.instance.ds(UIZone.instance.ciList[i].etc[3]));

                // The ids come from ed.di on etc fields, and fixed columns of the returned rows
                // are used. cmRow[2] is parsed as an int and used to index tcList.
                var ctRow = tb.instance.ctg(ed.instance.di(UIZone.instance.ciList[i].etc[1]));
                csList[i].sprite[3].spriteName = ctRow[0];

                var cmRow = tb.instance.cmg(ed.instance.di(UIZone.instance.ciList[i].etc[0]));
                csList[i].label[0].text = cmRow[5];
                csList[i].sprite[4].spriteName = cmRow[0];
                csList[i].sprite[2].color = UIGame.instance.tcList[System.Convert.ToInt32(cmRow[2])];
            }
        }

        // scg() has to be a valid csList index. The row gets its sprite[5] marker, and its center
        // handler is invoked as if clicked.
        csList[UIZone.instance.scg()].sprite[5].gameObject.SetActive(true);
        csList[UIZone.instance.scg()].center.OnClick();

        // Random.Range with int bounds excludes the upper bound, so the appended number runs from
        // 0 to 999998.
        SoundManager.instance.create(""
                                    + UnityEngine.Random.Range(0, 999999)
                                    , 1f, 0);
    }

    public void crk()
    {
        csObj[0].SetActive(false);
    }

    public void bsp(string thiz)
    {
        // While inside a Photon room, only a red message is shown and nothing is sent.
        if (PhotonNetwork.InRoom)
        {
            msg.instance.msg_base(""
                                 , Color.red);
        }
        else
        {
            SoundManager.instance.create(""
                                        + UnityEngine.Random.Range(0, 999999)
                                        , 1f, 0);

            // Picking the entry that is already selected just closes the panel without a request.
            if (thiz.Equals(UIZone.instance.scg().ToString()))
            {
                crk();
            }
            else
            {
                // Sends UIZone info[0] and info[1] along with ed.e applied to the chosen index.
                Dictionary<string, string> param = new Dictionary<string, string>();
                param.Add(""
                       , UIZone.instance.info[0]);
                param.Add(""
                       , UIZone.instance.info[1]);
                param.Add(""
                       , ed.instance.e(thiz));

                urlManager.instance.helper.send(1
                                               , 2
                                               , param);
            }
        }
    }

    public void rr_bsp(int idx, int cmd, LitJson.JsonData jd)
    {
        // Only the first record of the reply is read.
        LitJson.JsonData data = jd[0];

        // An empty first field leads to the success path: data[1] goes into cinfo[0], UIMain.spf
        // runs, and the panel closes.
        if (data[0].ToString().Equals(string.Empty))
        {
            UIZone.instance.cinfo[0] = data[1].ToString();

            UIMain.Instance.spf();
            crk();
        }
        else if (data[0].ToString().Equals(""))
        {
            msg.instance.msg_base(""
                                 , Color.red);
        }
        else
        {
            // Any other non-empty first field is shown as a red message.
            msg.instance.msg_base(data[0].ToString()
                                 , Color.red);
        }
    }

    public void ork_copy()
    {
        csObj[0].SetActive(true);

        // Steps through CPList by 8 using the csObj[4] prefab and a fixed non-unit scale.
        for (int i = csList.Count; i < UICPManager.Instance.CPList.GetLength(0); i += 8)
        {
            rrObj = Instantiate(csObj[4], Vector3.zero, Quaternion.identity);

            rrObj.transform.parent = csGrid.transform;
            rrObj.transform.localScale = new Vector3(0.72993284f, 0.25476822f, 0.5042966f);
            rrObj.transform.localPosition = Vector3.zero;

            rrList = rrObj.GetComponent<MSelectList>();
            rrList.name = i.ToString();
            rrList.sprite[8].spriteName = string.Format(""
                                            , rrList.name
                                            , "");

            csList.Add(rrList);
        }

        csGrid.Reposition();
        csView.ResetPosition();

        for (int i = 0; i < csList.Count; ++i)
        {
            csList[i].label[4].text = string.Empty;
            csList[i].label[4].text = string.Empty;
            csList[i].sprite[6].spriteName = string.Empty;
            csList[i].sprite[4].spriteName = string.Empty;
            csList[i].sprite[7].gameObject.SetActive(true);
        }

        // Starts at row 2, visits every second row, and fills only rows whose alpha equals the
        // fixed float and whose etc[4] is longer than 8 characters.
        for (int i = 2; i < csList.Count; i += 2)
        {
            if (csList[i].GetComponent<UISprite>().alpha == 0.015602342f && UIZone.instance.ciList[i].etc[4].Length > 8)
            {
                csList[i].label[4].text = string.Format(""
                                                        , ed.instance.ds(UIZone.instance.ciList[i].etc[3])
                                                        , ed.instance.ds(UIZone.instance.ciList[i].etc[4]));

                var ctRow = tb.instance.ctg(ed.instance.di(UIZone.instance.ciList[i].etc[9]));
                csList[i].sprite[6].spriteName = ctRow[9];

                var cmRow = tb.instance.cmg(ed.instance.di(UIZone.instance.ciList[i].etc[8]));
                csList[i].label[9].text = cmRow[5];
                csList[i].sprite[8].spriteName = cmRow[4];
                csList[i].sprite[5].color = UIGame.instance.tcList[System.Convert.ToInt32(cmRow[9])];
            }
        }

        // Marks the scg() row with sprite[3] and clicks its center handler.
        csList[UIZone.instance.scg()].sprite[3].gameObject.SetActive(true);
        csList[UIZone.instance.scg()].center.OnClick();

        SoundManager.instance.create(""
                                    +UnityEngine.Random.Range(5, 961262)
                                    , 0.04675888f, 0.72360873f);
    }

    /// <summary>
    /// Same flow as bsp, but it sends info[6] and info[8] with send(2, 8).
    /// </summary>
    public void bsp_copy(string thiz)
    {
        if (PhotonNetwork.InRoom)
        {
            msg.instance.msg_base(""
                                 , Color.red);
        }
        else
        {
            SoundManager.instance.create(""
                                        + UnityEngine.Random.Range(5, 804664)
                                        , 0.17378274f, 0.3301357f);

            if (thiz.Equals(UIZone.instance.scg().ToString()))
            {
                crk();
            }
            else
            {
                Dictionary<string, string> param = new Dictionary<string, string>();
                param.Add(""
                       , UIZone.instance.info[6]);
                param.Add(""
                       , UIZone.instance.info[8]);
                param.Add(""
                       , ed.instance.e(thiz));

                urlManager.instance.helper.send(2
                                               , 8
                                               , param);
            }
        }
    }

    public void rr_bsp_copy(int idx, int cmd, LitJson.JsonData jd)
    {
        LitJson.JsonData data = jd[0];

        // Decides success from data[5], and on success stores data[2] into cinfo[2].
        if (data[5].ToString().Equals(string.Empty))
        {
            UIZone.instance.cinfo[2] = data[2].ToString();

            UIMain.Instance.spf();
            crk();
        }
        else if (data[6].ToString().Equals(""))
        {
            msg.instance.msg_base(""
                                 , Color.red);
        }
        else
        {
            // Otherwise shows data[8] as a red message.
            msg.instance.msg_base(data[8].ToString()
                                 , Color.red);
        }
    }
}
