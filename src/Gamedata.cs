using UnityEngine;

public class Gamedata : MonoBehaviour
{
    public static Gamedata instance = null;

    void Awake()
    {
        instance = this;
    }

    //캐릭터 레벨: tb 레벨 표
    public int getclv(int cx)
    {
        return tb.instance.getclv(cx);
    }
}
