//스킬 설명 한 칸: [0] 소모, 쿨타임 [1] 설명
[System.Serializable]
public class MSKList
{
    public UILabel[] lable;
}
