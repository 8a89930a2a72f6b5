using UnityEngine;

//스페셜 스킬 한 줄: info [0] 슬롯 [1] 스페셜 uid
public class MSlideList : MonoBehaviour
{
    public UISprite[] sprite;
    public string[] info = new string[2];
}
