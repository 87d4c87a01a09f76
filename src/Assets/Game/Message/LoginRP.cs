using Assets.Game.Component.Page;
using Assets.Game.Component.Popup;

namespace Assets.Game.Message
{
    /// <summary>
    /// Login reply: the player enters the game on the main page.
    /// </summary>
    public class LoginRP : RP
    {
        public Client Client;

        public override void Execute()
        {
            GameRoot.Instance.CurClient = Client;
            MoreSetPop.Instance.IsLogout = false;
            MainPage.Instance.Show();
            AcitvitySongPop.Instance.SongssTime();
        }
    }
}
