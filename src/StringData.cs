/*
 * Holds the shared localized text table and a registry of labels that requested text, so each
 * label is recorded once with the ID it first asked for.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class StringData
{
    public static List<storeLabel> labelList = new List<storeLabel>();

    public static Dictionary<string, string> dicGameText = new Dictionary<string, string>();
    /// <summary>
    /// Scans the whole list and registers the label only when no entry refers to it, then returns
    /// the loaded text for the ID or an empty string when the ID is absent.
    /// </summary>
    public static string GetGameText(string id, UILabel _label = null)
    {
        if (_label != null)
        {
            bool addFlag = false;
            for (int i = 0; i < labelList.Count; i++)
            {
                if (labelList[i].label == _label)
                {
                    addFlag = true;
                }
            }

            if (!addFlag)
            {
                storeLabel tempData = new storeLabel();
                tempData.label = _label;
                tempData.ID = id;
                labelList.Add(tempData);
            }
        }

        if (dicGameText.ContainsKey(id))
        {
            return dicGameText[id];
        }
        return "";
    }
}
