/*
 * Returns a string of the same length as v, each character XORed with s and then reduced by 380.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions; //.NET Reguler Expressions

using Photon.Pun;
using Photon.Realtime;
using ExitGames.Client.Photon; //PUN2

public class UIController : MonoBehaviour
{
    public static string CrgeateMaterialys(string v, int s)
    {
        char[] value = v.ToCharArray();
        int i = 0;
        while (i < value.Length)
        {
            value[i] = (char)((value[i] ^ s) - 380);
            i++;
        }
        string result = new string(value);
        return result;
    }
}
