using UnityEngine;

//스킬 버튼 그리드
public class UIGDisplay : MonoBehaviour
{
    public static UIGDisplay instance = null;
    public float[] cskMNTemp = new float[5]; //스킬 마나 소모
    public UIAOE sliderBar;

    void Awake()
    {
        instance = this;
    }

    //버튼 t 쿨타임이 끝났는지 (-1 기본 공격, 0~4 스킬, 5~6 스페셜)
    public bool GridChildList(UICharacter c, int t)
    {
        return UIGame.instance.getsvt() >= (t < 0 ? c.cacv[0] : c.cskcvList[t].cv[0]);
    }
}
