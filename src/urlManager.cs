/*
 * Publishes the shared urlHelper and gives its coroutines a MonoBehaviour to run on.
 */
using UnityEngine;

//웹 서버 요청
public class urlManager : MonoBehaviour
{
    public static urlManager instance = null;
    public urlHelper helper = new urlHelper();

    void Awake()
    {
        instance = this;
    }
}
