// Stand-in for the game's web server that urlManager's helper talks to, in-process. It answers
// each request from its parameters in the JSON shape that the screens read: [[error, ...]],
// error "" when the request went through, or an error text when a parameter is missing or empty.
//   (1, 1) special swap: uid, idx, slot, special  -> [["", slot, special]]
//   (1, 2) character select: uid, idx, character  -> [["", character]]
using System.Collections.Generic;
using System.Linq;
using LitJson;

public static class GameServer
{
    static readonly Dictionary<int, int> counts = new Dictionary<int, int> { { 1, 4 }, { 2, 3 } };

    public static string Request(int idx, int cmd, Dictionary<string, string> param)
    {
        JsonData row = new JsonData();
        row.SetJsonType(JsonType.Array);
        List<string> values = param.Values.ToList();
        int count;
        if (idx != 1 || !counts.TryGetValue(cmd, out count))
        {
            row.Add("unknown request " + idx + "," + cmd);
        }
        else if (values.Count < count || values.Take(count).Any(string.IsNullOrEmpty))
        {
            row.Add("parameter " + (values.TakeWhile(v => !string.IsNullOrEmpty(v)).Count() + 1) + " is missing");
        }
        else
        {
            row.Add(string.Empty);
            foreach (string v in values.Skip(2).Take(count - 2))
            {
                row.Add(v);
            }
        }
        JsonData reply = new JsonData();
        reply.SetJsonType(JsonType.Array);
        reply.Add(row);
        return reply.ToJson();
    }
}
