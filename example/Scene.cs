// The scene that Unity would load for the game: every object with the fields its inspector would
// fill, the prefabs that PUN instantiates ("Pref" + each character, "PrefFiremon") and the game's
// tables from Resources/Proto/tableData.json. The example and the tests build it with Build().
using System.Text.Json;
using Photon.Pun;
using UnityEngine;

public static class Scene
{
    /// <summary>
    /// Every helper object is made here: it is parented to parent, or left at the root for null,
    /// and set active or inactive before any component is added.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component, new()
    {
        return Obj(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Makes n children named name0 to name(n-1) under parent, each with one T; for example,
    /// Many&lt;UILabel&gt;(2, "label", t) gives label0 and label1.
    /// </summary>
    static T[] Many<T>(int n, string name, Transform parent) where T : Component, new()
    {
        T[] list = new T[n];
        for (int i = 0; i < n; i++) list[i] = Add<T>(name + i, parent);
        return list;
    }

    static Transform[] Points(int n, string name, Transform parent)
    {
        // Transform is the component itself here, so this returns the transforms of n new empty
        // children.
        return Many<Transform>(n, name, parent);
    }

    static GameObject[] Objs(int n, string name, Transform parent)
    {
        // Works like Many but returns the GameObjects themselves, with no component added.
        GameObject[] list = new GameObject[n];
        for (int i = 0; i < n; i++) list[i] = Obj(name + i, parent);
        return list;
    }

    public static void Build()
    {
        // Clears the previous scene, the network state and the label list, and reseeds Random with
        // 1, so every Build starts from the same state and prints the same numbers.
        Engine.Clear();
        PhotonNetwork.Reset();
        StringData.labelList.Clear();
        Random.InitState(1);
        // The same table text feeds tb, UIGame and UICPManager through FromJsonOverwrite, which
        // only overwrites fields present in the JSON. cpList is parsed separately so each
        // character prefab gets its own entry.
        string json = Resources.Load<TextAsset>("Proto/tableData").text;
        JsonElement cpList = JsonDocument.Parse(json).RootElement.GetProperty("cpList");

        Add<CKManager>("CKManager");
        // ed is kept in a local so the zone data below can pass its values through ed.e directly.
        ed ed = Add<ed>("ed");
        JsonUtility.FromJsonOverwrite(json, Add<tb>("tb"));
        Add<Gamedata>("Gamedata");
        Add<SoundManager>("SoundManager");
        Add<ParticleManager>("ParticleManager");
        Add<urlManager>("urlManager");
        Add<LocalizeManager>("LocalizeManager");
        UITIPTouch tip = Add<UITIPTouch>("UITIPTouch");
        tip.label = Add<UILabel>("tip", tip.transform);
        // The tip starts hidden; Passives reads its active state to tell whether a tip was raised.
        tip.label.gameObject.SetActive(false);

        UIGame game = Add<UIGame>("UIGame");
        JsonUtility.FromJsonOverwrite(json, game);
        game.genPosList = Points(4, "genPos", game.transform);
        // The spawn points sit on the corners of a 6 by 6 square: i=0 at (-3,0,-3), 1 at (3,0,-3),
        // 2 at (-3,0,3), 3 at (3,0,3).
        for (int i = 0; i < 4; i++) game.genPosList[i].position = new Vector3(i % 2 == 0 ? -3 : 3, 0, i < 2 ? -3 : 3);
        game.genPosUseList = new bool[4];
        game.genPosStrList = new string[4];
        game.tcList = new[] { Color.white, Color.red, new Color(0, 1, 0), new Color(0, 0, 1) };
        game.grid = Add<UIGDisplay>("grid", game.transform);
        game.jPosObj = Obj("jPos", game.transform, false).transform;
        game.joystick = Add<Transform>("joystick", game.transform);

        UIAOE aoe = Add<UIAOE>("UIAOE");
        aoe.tf = Add<Transform>("aoe", aoe.transform);
        aoe.aoeInfo = new UIAOE.aoeClass[3];
        // Three aoeInfo entries with two objects each; the range indicator checks read
        // aoeInfo[0].list[0].
        for (int i = 0; i < 3; i++) aoe.aoeInfo[i] = new UIAOE.aoeClass { list = Objs(2, "aoe" + i + "_", aoe.tf) };

        UIZone zone = Add<UIZone>("UIZone");
        // info[0] is the signed-in id that Screens blanks and restores. info[2] is the name
        // setControl compares to decide which player character is con.
        zone.info = new[] { "u1001", "7", "Hero" };
        zone.cinfo = new[] { ed.e("0") };
        zone.ciList = new UIZone.ciClass[4];
        for (int i = 0; i < 4; i++)
        {
            zone.ciList[i] = new UIZone.ciClass();
            zone.ciList[i].info = new[] { ed.e("150"), ed.e("1"), ed.e("2"), ed.e("1"), ed.e("3"), ed.e("1") };
            zone.ciList[i].sp = new[] { ed.e("sp0"), ed.e("sp1") };
            // Entries 0 to 2 get etc values built from their index; entry 3 gets four empty
            // strings.
            zone.ciList[i].etc = i < 3 ? new[] { ed.e(i.ToString()), ed.e((i % 3).ToString()), ed.e("12"), ed.e("3") } : new[] { "", "", "", "" };
        }

        UIMain main = Add<UIMain>("UIMain");
        main.sprite = Many<UISprite>(3, "main", main.transform);

        UICPManager cpm = Add<UICPManager>("UICPManager");
        cpm.gameObject.AddComponent<PhotonView>().ViewID = 1000;
        JsonUtility.FromJsonOverwrite(json, cpm);
        cpm.CPList = Points(4, "cp", cpm.transform);
        for (int i = 0; i < 4; i++)
        {
            cpm.CPList[i].name = "cp" + i;
            // Prefcp0 to Prefcp3 take cpList entries 0 to 3, and PrefFiremon takes entry 4 with
            // cpuid.cp3, so the table needs at least five cpList entries.
            Character("Prefcp" + i, (cpuid)i, cpList[i]);
        }
        Character("PrefFiremon", cpuid.cp3, cpList[4]);

        msg msg = Add<msg>("msg");
        // There are two message slots, each a TweenAlpha with three labels and two sprites under
        // it; Notices reads slot 0 for notices and slot 1 for the kill feed.
        msg.msgList = new msg.msgClass[2];
        for (int i = 0; i < 2; i++)
        {
            msg.msgClass m = new msg.msgClass();
            m.TA = Add<TweenAlpha>("msg" + i, msg.transform);
            m.label = Many<UILabel>(3, "label", m.TA.transform);
            m.sprite = Many<UISprite>(2, "sprite", m.TA.transform);
            msg.msgList[i] = m;
        }
        msg.kmsgList = new[] { "KILL", "DOUBLE KILL", "TRIPLE KILL", "QUADRA KILL", "PENTA KILL", "HEXA KILL", "KILLING SPREE",
                               "RAMPAGE", "UNSTOPPABLE", "DOMINATING", "GODLIKE", "LEGENDARY", "BEYOND LEGENDARY" };

        MM mm = Add<MM>("MM");
        mm.mmObj = Objs(4, "mm", mm.transform);
        // The player-count label lives under mmObj[3] and the room grid under mmObj[2], with five
        // rows built in the grid.
        mm.label = Many<UILabel>(1, "players", mm.mmObj[3].transform);
        mm.mmGrid = Add<UIGrid>("grid", mm.mmObj[2].transform);
        mm.mmScroll = mm.mmGrid.gameObject.AddComponent<UIScrollView>();
        mm.mmList = Many<MMList>(5, "room", mm.mmGrid.transform);
        foreach (MMList row in mm.mmList)
        {
            row.label = Many<UILabel>(2, "label", row.transform);
            row.sprite = Many<UISprite>(2, "sprite", row.transform);
        }

        MSelect select = Add<MSelect>("MSelect");
        // csObj[1] is a prefab used as the row template. It gets two labels and six sprites
        // because Screens reads sprite[2] to sprite[5] from each row.
        select.csObj = new[] { Obj("popup", select.transform), Engine.Prefab("MSelectRow") };
        MSelectList template = select.csObj[1].AddComponent<MSelectList>();
        select.csObj[1].AddComponent<UISprite>();
        template.label = Many<UILabel>(2, "label", template.transform);
        template.sprite = Many<UISprite>(6, "sprite", template.transform);
        template.center = template.gameObject.AddComponent<UICenterOnClick>();
        select.csGrid = Add<UIGrid>("grid", select.csObj[0].transform);
        select.csView = select.csGrid.gameObject.AddComponent<UIScrollView>();

        MSlide slide = Add<MSlide>("MSlide");
        slide.spObj = Objs(2, "sp", slide.transform);
        slide.spList = Many<MSlideList>(6, "row", slide.spObj[1].transform);
        foreach (MSlideList row in slide.spList) row.sprite = Many<UISprite>(1, "sprite", row.transform);

        MSK msk = Add<MSK>("MSK");
        msk.skList = new MSKList[5];
        for (int i = 0; i < 5; i++) msk.skList[i] = new MSKList { lable = Many<UILabel>(2, "sk" + i + "_", msk.transform) };

        SliderInspector store = Add<SliderInspector>("SliderInspector");
        // The store popup body starts inactive, so seeing it shown means something turned it on.
        store.body = Obj("body", store.transform, false);
        store.label = Many<UILabel>(2, "label", store.body.transform);
        store.info = new string[2];
    }

    // A character prefab: the components, child points and bars that the scripts read.
    static void Character(string name, cpuid id, JsonElement stats)
    {
        // The prefab gets every component and child that UICharacter and UIProgressSlider read,
        // and the character and its slider reference each other.
        GameObject go = Engine.Prefab(name);
        UICharacter c = go.AddComponent<UICharacter>();
        UIProgressSlider s = go.AddComponent<UIProgressSlider>();
        c.view = go.AddComponent<PhotonView>();
        c.anim = go.AddComponent<Animator>();
        c.nav = go.AddComponent<UnityEngine.AI.NavMeshAgent>();
        c.rigid = go.AddComponent<Rigidbody>();
        c.tf = go.transform;
        c.slider = s;
        s.character = c;
        s.cpuid = id;
        // The five skill levels start at "1"; setControl overwrites them only when its list has
        // more than five parts.
        s.csklv = new[] { "1", "1", "1", "1", "1" };
        c.body = Obj("body", go.transform);
        c.posList = Points(5, "pos", go.transform);
        c.cPosList = Points(3, "cpos", go.transform);
        // Each weapon point sits under its own hand transform.
        c.cWeaponList = new[] { Add<Transform>("90100000", Add<Transform>("hand0", go.transform)), Add<Transform>("90200000", Add<Transform>("hand1", go.transform)) };
        c.cazWhArr = Points(1, "caz", go.transform);
        c.sbsList = new UIAOE[0];
        // There are two bar sets, indexed by (int)cType in setControl, hlf and mnf, each with an
        // HP and an MP slider. The five charge displays start hidden, with three sprite children
        // each.
        c.bm = new UICharacter.bmClass { bmList = new UICharacter.barClass[2], cbList = new UICharacter.cbClass[5] };
        for (int i = 0; i < 2; i++) c.bm.bmList[i] = new UICharacter.barClass { bar = Many<UISlider>(2, "bar" + i + "_", go.transform) };
        for (int i = 0; i < 5; i++)
        {
            GameObject body = Obj("cb" + i, go.transform, false);
            c.bm.cbList[i] = new UICharacter.cbClass { body = body, list = Objs(3, "cb", body.transform) };
            foreach (GameObject g in c.bm.cbList[i].list) g.AddComponent<UISprite>();
        }
        c.avatar = new UICharacter.avatarClass { son = new[] { "v0", "v1", "v2", "v3" } };
        c.zoneNow = new UICharacter.zoneClass { toZone = new int[1] };
        // Applied last, so any field present in the cpList entry overrides the defaults set above.
        JsonUtility.FromJsonOverwrite(stats.GetRawText(), c);
    }

    // Spawns the signed-in player as character k, the way the game does (rccp), in a new room.
    public static UICharacter Player(int k)
    {
        // Enters a room first when not in one, with one frame for it to settle; a room left from
        // an earlier call is reused.
        if (!PhotonNetwork.InRoom)
        {
            UIMain.Instance.exe_mrf(false);
            Engine.Frame();
        }
        // The character index k goes into cinfo[0] through ed.e before rccp spawns it, and one
        // frame lets the spawn complete.
        UIZone.instance.cinfo[0] = ed.instance.e(k.ToString());
        UICPManager.Instance.rccp();
        Engine.Frame();
        // setControl sets pl only for a player-type spawn this client controls; otherwise this
        // returns whatever pl held before.
        return UIGame.instance.pl;
    }
}
