using UnityEngine;

//캐릭터 선택 한 줄
public class MSelectList : MonoBehaviour
{
    public UILabel[] label;
    public UISprite[] sprite;
    public UICenterOnClick center;
}
