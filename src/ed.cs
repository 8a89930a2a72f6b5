/*
 * Encodes a string by reversing it and adding 7 to each char; ds reverses again and subtracts 7,
 * and di, df and dd parse that result, the last two with invariant culture so the decimal point is
 * always '.'. Example: e("12") reverses to "21" and shifts to "98"; ds("98") reverses to "89" and
 * shifts back to "12", which di returns as 12.
 */
using UnityEngine;

//메모리 값 인코딩: e 인코딩, ds/di/df/dd 디코딩
public class ed : MonoBehaviour
{
    public static ed instance = null;
    public System.Text.StringBuilder sb = new System.Text.StringBuilder();

    void Awake()
    {
        instance = this;
    }

    public string e(string v)
    {
        char[] c = v.ToCharArray();
        System.Array.Reverse(c);
        for (int i = 0; i < c.Length; i++)
        {
            // The sum is an int; casting it to char wraps a value past U+FFFF to near zero, and
            // the matching subtraction in ds wraps it back, so the round trip stays exact.
            c[i] = (char)(c[i] + 7);
        }
        return new string(c);
    }

    public string ds(string v)
    {
        char[] c = v.ToCharArray();
        System.Array.Reverse(c);
        for (int i = 0; i < c.Length; i++)
        {
            c[i] = (char)(c[i] - 7);
        }
        return new string(c);
    }

    public int di(string v)
    {
        return System.Convert.ToInt32(ds(v));
    }

    public float df(string v)
    {
        return System.Convert.ToSingle(ds(v), System.Globalization.CultureInfo.InvariantCulture);
    }

    //obInfo 값은 인코딩 없이 float 그대로
    public float df(float v)
    {
        return v;
    }

    public double dd(string v)
    {
        return System.Convert.ToDouble(ds(v), System.Globalization.CultureInfo.InvariantCulture);
    }
}
