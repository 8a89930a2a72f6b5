/*
 * send runs request as a coroutine on urlManager's object, so urlManager.instance must exist; the
 * reply string is parsed as JSON and goes to done when given, otherwise to the screen picked by
 * (idx, cmd), and any other pair only logs an error.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

//웹 서버에 보내고 답을 화면에 넘긴다: (1, 1) MSlide, (1, 2) MSelect
public class urlHelper
{
    public void send(int idx, int cmd, Dictionary<string, string> param, System.Action<JsonData> done = null)
    {
        urlManager.instance.StartCoroutine(request(idx, cmd, param, done));
    }

    IEnumerator request(int idx, int cmd, Dictionary<string, string> param, System.Action<JsonData> done)
    {
        string reply = GameServer.Request(idx, cmd, param);
        // The server call has already returned before this yield, because a coroutine runs up to
        // its first yield at once; the wait only puts the reply handling into the next frame.
        yield return null;
        JsonData jd = JsonMapper.ToObject(reply);
        if (done != null)
        {
            done(jd);
        }
        else if (idx == 1 && cmd == 1)
        {
            MSlide.instance.rr_bsp(idx, cmd, jd);
        }
        else if (idx == 1 && cmd == 2)
        {
            MSelect.instance.rr_bsp(idx, cmd, jd);
        }
        else
        {
            Debug.LogError("no handler for " + idx + "," + cmd);
        }
    }
}
