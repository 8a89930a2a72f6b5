using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//소리: 이름으로 만들고 delay + time 초 후 또는 이름으로 삭제
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance = null;
    List<GameObject> list = new List<GameObject>();

    void Awake()
    {
        instance = this;
    }

    public GameObject create(string name, float time, float delay)
    {
        GameObject go = new GameObject(name);
        list.Add(go);
        StartCoroutine(life(go, delay + time));
        return go;
    }

    //캐릭터 목소리 clip
    public GameObject plindlsound(string name, string clip)
    {
        return create(name + clip, 1f, 0f);
    }

    IEnumerator life(GameObject go, float time)
    {
        yield return new WaitForSeconds(time);
        list.Remove(go);
        Destroy(go);
    }

    public void destroy(string name)
    {
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (list[i] == null || list[i].name == name)
            {
                Destroy(list[i]);
                list.RemoveAt(i);
            }
        }
    }
}
