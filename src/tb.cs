/*
 * Inspector-filled tables read by index; ctg and cmg throw on an index outside their list, and
 * getclv turns total experience into a level.
 */
using UnityEngine;

//표: 레벨 경험치, 캐릭터 등급(ct), 캐릭터 모델(cm)
public class tb : MonoBehaviour
{
    public static tb instance = null;

    [System.Serializable]
    public class rowClass
    {
        public string[] v;
    }
    public int[] clvList; //다음 레벨까지 누적 경험치
    public rowClass[] ctList; //[0] sprite
    public rowClass[] cmList; //[0] sprite [2] tcList 색 [5] 이름

    void Awake()
    {
        instance = this;
    }

    public int getclv(int cx)
    {
        int lv = 1;
        for (int i = 0; i < clvList.GetLength(0); i++)
        {
            // There is no break, so the last threshold reached sets the level and the list must
            // ascend; with {100, 250}, 99 gives 1, 100 gives 2 and 250 gives 3.
            if (cx >= clvList[i])
            {
                lv = i + 2;
            }
        }
        return lv;
    }

    public string[] ctg(int i)
    {
        return ctList[i].v;
    }

    public string[] cmg(int i)
    {
        return cmList[i].v;
    }
}
