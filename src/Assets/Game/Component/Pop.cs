using System;
using Assets.Game.Util;
using UnityEngine;

namespace Assets.Game.Component
{
    /// <summary>
    /// Base of the popups, each a child of the first UI root tagged "POP".
    /// </summary>
    public class Pop : JXComponent
    {
        /// <summary>
        /// Builds a popup under the first UI root, hidden until it is shown.
        /// </summary>
        protected static T Create<T>(string name) where T : Pop, new()
        {
            var pop = Extension.AddGo(UIRoot.list[0].gameObject, name, "POP").AddComponent<T>();
            pop.Initialize();
            pop.gameObject.SetActive(false);
            return pop;
        }

        /// <summary>
        /// Adds the popup's frame of the given size and its close button.
        /// </summary>
        protected void AddFrame(Vector2 size)
        {
            gameObject.AddGo("b").AddUISprite("icon23", 4, Vector2.zero, new Vector4(48, 48, 48, 48), size);
            gameObject.AddGo("close").AddUISprite("icon41", 6, new Vector2(size.x / 2 - 0.07f, size.y / 2 - 0.04f))
                .AddTrigger(new EventDelegate(Close), new Vector2(100, 100)).AddBtnPunchScale();
        }

        /// <summary>
        /// Shows this popup and, unless closeOthers is false, hides the other popups.
        /// </summary>
        public void Showup(bool closeOthers = true)
        {
            var root = transform.parent;
            for (int i = 0; closeOthers && i < root.childCount; i++)
            {
                var go = root.GetChild(i).gameObject;
                if (go.tag == "POP" && go != gameObject)
                    go.SetActive(false);
            }
            gameObject.SetActive(true);
        }

        public virtual void Close()
        {
            gameObject.SetActive(false);
        }

        public DateTime GetTime(long unixSeconds)
        {
            return DateTimeOffset.FromUnixTimeSeconds(unixSeconds).LocalDateTime;
        }
    }
}
