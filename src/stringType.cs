//언어
public enum stringType
{
    ENG,
    KOR
}
