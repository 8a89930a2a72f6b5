//대미지 계수 능력치: aml 공격력, amg 마법력, hlh 체력, aah 공격 속도
public enum curSType
{
    aml,
    amg,
    hlh,
    aah
}
