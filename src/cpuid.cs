//캐릭터 종류
public enum cpuid
{
    cp0,
    cp1,
    cp2,
    cp3,
    cp4,
    cp9 = 9
}
