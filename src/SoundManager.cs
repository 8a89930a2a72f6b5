using UnityEngine;

//소리: 이펙트처럼 이름으로 만들고 delay + time 초 후 또는 이름으로 삭제
public class SoundManager : ParticleManager
{
    public static new SoundManager instance = null;

    void Awake()
    {
        instance = this;
    }

    public GameObject create(string name, float time, float delay)
    {
        return create(name, delay + time);
    }

    //캐릭터 목소리 clip
    public GameObject plindlsound(string name, string clip)
    {
        return create(name + clip, 1f, 0f);
    }
}
