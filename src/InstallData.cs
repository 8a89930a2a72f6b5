/*
 * Loads the bundled string JSON resource and refills the shared StringData text table with the
 * English or Korean text of each entry, clearing it first so a call switches language.
 */
using UnityEngine;
using UnityEngine.UI;

// 게임 데이터 인스톨
public class InstallData : MonoBehaviour
{
    public static void InstallString(stringType _type)
    {
        StringData.dicGameText.Clear();

        var textAsset = Resources.Load<TextAsset>("Proto/stringData");
        var ret = JsonHelper.FromJson<clsString>(textAsset.ToString());
        ret.ForEach((data) =>
        {
            if (_type == stringType.ENG)
            {
                // Add throws if the resource repeats an ID.
                StringData.dicGameText.Add(data.ID, data.ENG);
            }
            else if (_type == stringType.KOR)
            {
                StringData.dicGameText.Add(data.ID, data.KOR);
            }


        });
        return;
    }

    public delegate void CallBackAction();
}
