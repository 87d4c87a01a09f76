using Assets.Game;
using Assets.Game.Component;
using Assets.Game.Component.Page;

/// <summary>
/// Settings popup; IsLogout is true until a login reply and again after LogOut.
/// </summary>
public class MoreSetPop : Pop
{
    private static MoreSetPop _instance;

    public static MoreSetPop Instance
    {
        get
        {
            if (_instance == null)
                _instance = Create<MoreSetPop>("moreSetPop");
            return _instance;
        }
    }

    public bool IsLogout = true;

    public void LogOut()
    {
        IsLogout = true;
        GameRoot.Instance.CurClient = null;
        MainPage.Instance.gameObject.SetActive(false);
    }
}
