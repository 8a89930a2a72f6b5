/*
 * Shows a panel listing Photon rooms and refreshes it every half second while it is open. Opening
 * clears roomList and restarts a single coroutine, tracked in prvmore. The coroutine draws nothing
 * until roomList is assigned a non-null list. It then sorts the list and fills the MMList rows.
 * Every close path hides part of the UI and stops that coroutine, and some paths also call into
 * UIMain.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MM : MonoBehaviour
{
    public GameObject[] mmObj;
    public UILabel[] label;
    /// <summary>
    /// Assigned in Awake, so the most recently awakened MM is the one reached through it.
    /// MMList.select relies on it.
    /// </summary>
    public static MM instance = null;

    public List<Photon.Realtime.RoomInfo> roomList = new List<Photon.Realtime.RoomInfo>();

    public MMList[] mmList;
    public UIGrid mmGrid;
    public UIScrollView mmScroll;

    /// <summary>
    /// Holds the running refresh coroutine so that each open can stop the previous loop before
    /// starting a new one, leaving at most one loop running.
    /// </summary>
    IEnumerator prvmore;

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        mmObj[0].SetActive(false);
    }

    public void ork()
    {
        mmObj[0].SetActive(true);

        mmObj[1].SetActive(true);
        mmObj[2].SetActive(false);
        mmObj[3].SetActive(false);

        UIMain.Instance.btn_match();

        label[0].text = string.Empty;

        // Null means no list has arrived yet. mv skips drawing while it is null, so mmObj[1] stays
        // shown and mmObj[2] and mmObj[3] stay hidden.
        roomList = null;

        if (null != prvmore)
        {
            StopCoroutine(prvmore);
        }
        prvmore = mv();
        StartCoroutine(prvmore);

        mmScroll.ResetPosition();
    }

    IEnumerator mv()
    {
        while (true)
        {
            if (null != roomList)
            {
                // Full rooms sort after rooms that are not full, and within each group the higher
                // PlayerCount comes first. Example: A 4/4, B 2/4, C 3/4 sorts to C, B, A.
                roomList.Sort((a, b)=> {
                    if ((a.PlayerCount == a.MaxPlayers) != (b.PlayerCount == b.MaxPlayers))
                    {
                        return a.PlayerCount == a.MaxPlayers ? 1 : -1;
                    }

                    return b.PlayerCount.CompareTo(a.PlayerCount);
                });

                label[0].text = string.Format("PLAYER {0}"
                                              , Photon.Pun.PhotonNetwork.CountOfPlayers.ToString());

                mmObj[1].SetActive(false);
                mmObj[2].SetActive(true);
                mmObj[3].SetActive(true);

                // i walks roomList forward while j walks mmList backward, so roomList[0] lands in
                // the last slot. Example: with 5 slots and 2 rooms, mmList[4] gets room 0,
                // mmList[3] gets room 1, and slots 2 to 0 are hidden. Rooms beyond the slot count
                // are not shown.
                for (int i = 0, j = mmList.GetLength(0) - 1; j >= 0 && i < mmList.GetLength(0); --j)
                {
                    if (i < roomList.Count)
                    {
                        // initInfo empties the row and resets its tint, so setInfo sees exactly
                        // one room.
                        mmList[j].initInfo();
                        mmList[j].info.Add(roomList[i]);
                        mmList[j].setInfo();

                        mmList[j].gameObject.SetActive(true);
                        ++i;
                    }
                    else
                    {
                        mmList[j].gameObject.SetActive(false);
                    }
                }

                // Lays the grid out again after rows were shown or hidden.
                mmGrid.Reposition();
            }

            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// crk2 only hides the panel and stops the refresh. crk also tells UIMain to cancel matching.
    /// MMList.select uses crk2, so joining a room does not trigger the cancel.
    /// </summary>
    public void crk()
    {
        crk2();

        UIMain.Instance.btn_matchCancel();
    }

    public void crk2()
    {
        mmObj[0].SetActive(false);

        if (null != prvmore)
        {
            StopCoroutine(prvmore);
        }
    }

    /// <summary>
    /// rc and rj differ only in the flag they pass to exe_mrf.
    /// </summary>
    public void rc()
    {
        UIMain.Instance.exe_mrf(false);
        mmObj[0].SetActive(false);

        if (null != prvmore)
        {
            StopCoroutine(prvmore);
        }
    }

    public void rj()
    {
        UIMain.Instance.exe_mrf(true);
        mmObj[0].SetActive(false);

        if (null != prvmore)
        {
            StopCoroutine(prvmore);
        }
    }

    /// <summary>
    /// Same flow as ork, but it hides mmObj[6], shows mmObj[2] and mmObj[3] at once, and clears
    /// label[7].
    /// </summary>
    public void ork_copy()
    {
        mmObj[6].SetActive(false);

        mmObj[1].SetActive(true);
        mmObj[2].SetActive(true);
        mmObj[3].SetActive(true);

        UIMain.Instance.btn_match();

        label[7].text = string.Empty;

        roomList = null;

        if (null != prvmore)
        {
            StopCoroutine(prvmore);
        }
        prvmore = mv();
        StartCoroutine(prvmore);

        mmScroll.ResetPosition();
    }

    public void crk2_copy()
    {
        mmObj[6].SetActive(true);

        if (null != prvmore)
        {
            StopCoroutine(prvmore);
        }
    }

    public void rj_copy()
    {
        UIMain.Instance.exe_mrf(true);
        mmObj[0].SetActive(false);

        if (null != prvmore)
        {
            StopCoroutine(prvmore);
        }
    }

    /// <summary>
    /// Unlike rj, this shows mmObj[4] instead of hiding mmObj[0].
    /// </summary>
    public void rj_copy2()
    {
        UIMain.Instance.exe_mrf(true);
        mmObj[4].SetActive(true);

        if (null != prvmore)
        {
            StopCoroutine(prvmore);
        }
    }
}
