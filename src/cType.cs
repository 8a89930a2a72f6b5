global using curCType = cType;

//캐릭터 구분: pc 플레이어와 봇, obj 몬스터
public enum cType
{
    pc,
    obj,
    ct,
    cto
}
