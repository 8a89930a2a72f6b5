using UnityEngine;

public class LocalizeManager : MonoBehaviour
{
    public static LocalizeManager instance = null;

    void Awake()
    {
        instance = this;
    }

    //번호로 찾는 번역 (StringData 와 같은 표)
    public string fref(int id)
    {
        return StringData.GetGameText(id.ToString());
    }
}
