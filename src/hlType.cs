//체력, 마나 변화 원인
public enum hlType
{
    sys,
    sk,
    hl
}
