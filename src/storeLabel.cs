//번역할 라벨
public class storeLabel
{
    public UILabel label;
    public string ID;
}
