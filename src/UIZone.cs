/*
 * Holds user and character strings, most of them encoded by ed; scg turns cinfo[0] into an int
 * through ed.di, so ed.instance must be set by its Awake first, and a decoded value that is not a
 * whole number throws.
 */
using UnityEngine;

//로그인 유저와 캐릭터 정보 (서버 값, ed 인코딩)
public class UIZone : MonoBehaviour
{
    public static UIZone instance = null;

    [System.Serializable]
    public class ciClass
    {
        public string[] info; //[0] 경험치 [1~5] 스킬 레벨
        public string[] sp; //장착 스페셜 uid 2개
        public string[] etc; //[0] cm [1] ct [2] [3] 표시 값, 없으면 ""
    }
    public string[] info; //uid, idx, name (인코딩 없음)
    public string[] cinfo; //[0] 선택 캐릭터
    public ciClass[] ciList;

    void Awake()
    {
        instance = this;
    }

    //선택 캐릭터 번호
    public int scg()
    {
        return ed.instance.di(cinfo[0]);
    }
}
