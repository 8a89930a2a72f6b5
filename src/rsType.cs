//스킬 소모 자원
public enum rsType
{
    mn,
    hp
}
