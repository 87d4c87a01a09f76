using System.Collections.Generic;

namespace Assets.Game.Message
{
    /// <summary>
    /// The connection: requests go to Server, replies wait in a queue until GameRoot dispatches
    /// them on the next frame.
    /// </summary>
    public static class Net
    {
        private static readonly Queue<RP> replies = new Queue<RP>();

        public static IServer Server;

        public static void Send(RQ rq)
        {
            Server.Receive(rq);
        }

        public static void Reply(RP rp)
        {
            replies.Enqueue(rp);
        }

        /// <summary>
        /// Runs every queued reply, including those sent while it runs.
        /// </summary>
        public static void Dispatch()
        {
            while (replies.Count > 0)
            {
                replies.Dequeue().Execute();
            }
        }
    }
}
