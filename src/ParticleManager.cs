/*
 * Keeps every effect object it creates in one list, and removes it when its lifetime runs out or
 * when destroy is called with its name. create starts a life coroutine that waits time seconds,
 * then drops and destroys the object. instance is set in Awake, so it is null until this component
 * wakes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

//이펙트: 이름으로 만들고 time 초 후 또는 이름으로 삭제
public class ParticleManager : MonoBehaviour
{
    public static ParticleManager instance = null;
    List<GameObject> list = new List<GameObject>();

    void Awake()
    {
        instance = this;
    }

    public GameObject create(string name, float time)
    {
        GameObject go = new GameObject(name);
        list.Add(go);
        StartCoroutine(life(go, time));
        return go;
    }

    IEnumerator life(GameObject go, float time)
    {
        yield return new WaitForSeconds(time);
        list.Remove(go);
        Destroy(go);
    }

    public void destroy(string name)
    {
        // Walking backwards lets RemoveAt drop entries without skipping the next one.
        for (int i = list.Count - 1; i >= 0; i--)
        {
            // Entries already destroyed compare equal to null in Unity and are cleared along the
            // way.
            if (list[i] == null || list[i].name == name)
            {
                Destroy(list[i]);
                list.RemoveAt(i);
            }
        }
    }
}
