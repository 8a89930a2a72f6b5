//효과: bf 버프, dfb 디버프
public enum bfType
{
    bf,
    dfb
}
