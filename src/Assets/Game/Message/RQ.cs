namespace Assets.Game.Message
{
    /// <summary>
    /// A request to the game server.
    /// </summary>
    public abstract class RQ
    {
        /// <summary>
        /// Hands the request to the connection; showLoading shows the loading mask until the next
        /// dispatch.
        /// </summary>
        public void Send(bool showLoading = false)
        {
            if (showLoading)
                GameRoot.Instance.LoadingMask.SetActive(true);
            Net.Send(this);
        }
    }
}
