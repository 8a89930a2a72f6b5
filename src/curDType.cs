//대미지 종류: ml 물리, mg 마법, obrate 최대 체력 비율, obrate2 현재 체력 비율
public enum curDType
{
    ml,
    mg,
    obrate,
    obrate2
}
