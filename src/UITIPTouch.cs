/*
 * x1 puts the given text into the label and activates it; Awake publishes the instance statically.
 */
using UnityEngine;

//화면 팁
public class UITIPTouch : MonoBehaviour
{
    public static UITIPTouch instance = null;
    public UILabel label;

    void Awake()
    {
        instance = this;
    }

    public void x1(string text)
    {
        label.text = text;
        label.gameObject.SetActive(true);
    }
}
