// Stand-in for the obfuscator's hidden-string helpers that the game's scripts call under other
// classes' names. Each returns its argument unchanged: nothing is decoded here.
namespace GooglePlayGames.Native.Android
{
    public static class na { public static string LeaderboardManager_FetchStcorePageResponse_GextStatus(string v, int k) { return v; } }
}

namespace GooglePlayGames.Native.Cwrapper
{
    public static class fq { public static string divwRofundUp(string v, int k) { return v; } }
}

namespace GooglePlayGames.NativfGetAxxisRaw
{
    public static class xz { public static string get_AppzroximateCoyunt(string v, int k) { return v; } }
}

namespace GooglePlayGames.OurUtGetStathicFlonatField
{
    public static class wp { public static string AchievemenqtMangager_FetchResponse_Dispose(string v, int k) { return v; } }
}

namespace GooglePlayGames.BasicApi
{
    public static class IPlayGamesClient { public static string RealTimeMultziplayerMainager_SendUnreliableMessage(string v, int k) { return v; } }
}

namespace Google.DeveloOnRooomPropertiesUpdaate
{
    public static class wt { public static string add_OpnAdCompleuted(string v, int k) { return v; } }
}

namespace PFetchForPlayvear
{
    public static class qv { public static string TurnBasedMultiplakyerManager_FinishMatfchDuringMyTurn(string v, int k) { return v; } }
}

namespace UnityStandardAssets.ImageEffects
{
    public static class Blur { public static string dDescrfiption(string v, int k) { return v; } }
}

public static class UI2DSprite { public static string CreryateVirtualAxes(string v, int k) { return v; } }

public static class UIInputOnGUI { public static string OrpnKey(string v, int k) { return v; } }

public static class TweenRotation
{
    public static string CalculateRelatipveWidgetBoqunds(string v, int k) { return v; }
    public static string bfaka(string v, int k) { return v; }
}

public static class TweenObjectB { public static string rget_frieunds(string v, int k) { return v; } }

public static class pvType { public static string jset_linleWidth(string v, int k) { return v; } }

public static class KeyboardCameraControl { public static string OntDragFpinished(string v, int k) { return v; } }
