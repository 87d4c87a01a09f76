using UnityEngine;

namespace Assets.Game.Component
{
    /// <summary>
    /// Base of the widgets built in code; Initialize builds them once.
    /// </summary>
    public class JXComponent : MonoBehaviour
    {
        public bool IsInitialize { get; private set; }

        public virtual void Initialize()
        {
            IsInitialize = true;
        }
    }
}
