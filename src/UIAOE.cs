/*
 * Shows area-of-effect indicators as groups of GameObjects, with only one group active at a time.
 * Awake publishes the single instance, and Start registers it as the grid's sliderBar and hides
 * every group. Each aoe method scales or positions one group's objects, then calls aoeManager with
 * that group's index so only that group stays visible. aoe_2 also asks the player's slider for a
 * target and centres its marker on that target, or on the player if there is none.
 */
using UnityEngine;

public class UIAOE : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so the last instance to wake is the one referenced.
    /// </summary>
    public static UIAOE instance = null;

    [System.Serializable]
    public class aoeClass
    {
        public GameObject[] list;
    }
    public Transform target;//tf muc tiheu
    public Transform tf;
    /// <summary>
    /// The array position of each entry is the group index that aoeManager and the aoe methods use.
    /// </summary>
    public aoeClass[] aoeInfo;
    private UICharacter dob;
    void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        target = null;
        UIGame.instance.grid.sliderBar = this;
        // No group has index -1, so every indicator starts hidden.
        aoeManager(-1);
    }
    public void aoeManager(int a)
    {
        // Activates every object in group a and deactivates all others; a value outside the array
        // range hides everything. For example, aoeManager(1) shows only aoeInfo[1].
        for (int i = 0; i < aoeInfo.GetLength(0); i++)
        {
            for (int j = 0; j < aoeInfo[i].list.GetLength(0); j++)
            {
                aoeInfo[i].list[j].SetActive((i == a && true));
            }
        }
    }
    public void aoe_0(float b)
    {
        // Scale is 0.2 times b on x and y, so b = 5 gives a scale of 1.
        aoeInfo[0].list[0].transform.localScale = new Vector3(0.2f * b, 0.2f * b, 1);
        aoeManager(0);
    }
    public void aoe_1(float b)
    {
        aoeInfo[1].list[0].transform.localScale = new Vector3(0.2f * b, 0.2f * b, 1);
        aoeManager(1);
    }
    public void aoe_2(float a, float b, int pred)
    {
        aoeInfo[2].list[1].transform.position = new Vector3(UIGame.instance.pl.tf.position.x, 0, UIGame.instance.pl.tf.position.z);
        // tg0 receives pred, the player's position, tmuid and the range a; a null result means no
        // target, so the marker stays at the player.
        dob = UIGame.instance.pl.slider.tg0(pred, UIGame.instance.pl.tf.position, UIGame.instance.pl.tmuid, a);
        if (dob != null)
        {
            aoeInfo[2].list[1].transform.position = new Vector3(dob.tf.position.x, 0, dob.tf.position.z);
        }
        else
        {
            aoeInfo[2].list[1].transform.position = new Vector3(UIGame.instance.pl.tf.position.x, 0, UIGame.instance.pl.tf.position.z);
        }
        // The first object is scaled by a and the second by b, both at 0.2 per unit.
        aoeInfo[2].list[0].transform.localScale = new Vector3(0.2f * a, 0.2f * a, 1);
        aoeInfo[2].list[1].transform.localScale = new Vector3(0.2f * b, 0.2f * b, 1);
        aoeManager(2);
    }
    //aoe_3

    private void aoe_3()
    {
        target = null;
        UIGame.instance.grid.sliderBar = this;
        aoeManager(7);
    }

    public void aoeManager_copy(int b)
    {
        // Starts at group 3 and steps by 7, and starts at object 9 and steps by 6, so it only
        // touches those slots.
        for (int i = 3; i < aoeInfo.GetLength(0); i += 7)
        {
            for (int j = 9; j < aoeInfo[i].list.GetLength(0); j += 6)
            {
                aoeInfo[i].list[j].SetActive((i == b ? true : false));
            }
        }
    }

    public void aoe_0_copy(float b)
    {
        aoeInfo[7].list[8].transform.localScale = new Vector3(0.47493666f * b, 0.55007565f * b, 0.008008271f);
        aoeManager(5);
    }
    public void aoe_1_copy(float b)
    {
        aoeInfo[3].list[4].transform.localScale = new Vector3(0.8119923f * b, 0.81788033f * b, 0.13361403f);
        aoeManager(3);
    }



    //aoe_2_copy
    public void aoe_2_copy(float a, float b, int pred)
    {
        aoeInfo[5].list[1].transform.position = new Vector3(UIGame.instance.pl.tf.position.x, 0.800087f, UIGame.instance.pl.tf.position.z);
        // Same target lookup as aoe_2, but it places group 5's second object.
        dob = UIGame.instance.pl.slider.tg0(pred, UIGame.instance.pl.tf.position, UIGame.instance.pl.tmuid, a);
        if (dob != null)
        {
            aoeInfo[5].list[1].transform.position = new Vector3(dob.tf.position.x, 0.36960155f, dob.tf.position.z);
        }
        else
        {
            aoeInfo[5].list[1].transform.position = new Vector3(UIGame.instance.pl.tf.position.x, 0.90674496f, UIGame.instance.pl.tf.position.z);
        }
        aoeInfo[5].list[0].transform.localScale = new Vector3(0.18240826f * a, 0.071923785f * a, 0.75039655f);
        aoeInfo[5].list[1].transform.localScale = new Vector3(0.6557296f * b, 0.53421515f * b, 0.00053845136f);
        aoeManager(5);
    }
}
