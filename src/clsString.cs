//stringData.json 한 줄
[System.Serializable]
public class clsString
{
    public string ID;
    public string ENG;
    public string KOR;
}
