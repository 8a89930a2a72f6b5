//캐릭터 몸에 걸린 스킬 상태 (UIGame.ucb, ViewID 별)
public class UICharacterBody
{
    public int sv;
    public int fv;
    public int gv;
    public int hv;
    public int jv;
    public int kv;
    public int lv;
    public float mv;
}
