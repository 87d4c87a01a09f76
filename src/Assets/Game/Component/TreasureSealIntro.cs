/*
 * Shows a treasure icon with its quality frame, both grayed by Sync, while SyncCur switches them
 * between the colored and gray shaders and reveals the extra icon49 overlay.
 */
using UnityEngine;
using Assets.Game.Util;
using Assets.Game.Message;

namespace Assets.Game.Component
{
    /// <summary>
    /// Small treasure icon that appears gray until SyncCur(true) restores normal colouring.
    /// </summary>
    public class TreasureSealIntro:JXComponent
    {
        private UI2DSprite _treasure;
        private UI2DSprite _treasurebox;
        private UI2DSprite _treasureAdd;

        public override void Initialize()
        {
            _treasure = gameObject.AddGo("treasure").AddUISprite("equip2001", 6, new Vector2(), new Vector4(), new Vector2(0.074f, 0.042f));

            _treasurebox = _treasure.gameObject.AddGo("box").AddUISprite("q1", 7, new Vector2(), new Vector4(), new Vector2(0.074f, 0.042f));

            // The overlay sits right of and below the icon's centre and stays hidden until the
            // first SyncCur call, which shows it whether open is true or false.
            _treasureAdd = _treasure.gameObject.AddGo("box").AddUISprite("icon49", 7, new Vector2(0.0148f,-0.009f), new Vector4(), new Vector2(0.038f,0.026f));
            _treasureAdd.gameObject.SetActive(false);
        }

        public void Sync(int id)
        {
            _treasure.sprite2D = Res.SpriteGet(string.Format("Treasure_{0}", id));

            _treasurebox.sprite2D = Res.SpriteGet(string.Format("q{0}", Res.Treasures[id].quality));

            // Sync always resets both sprites to gray, so a later Sync undoes an earlier
            // SyncCur(true); call SyncCur after Sync to restore the colors.
            _treasure.shader = Shader.Find("Sprites/Gray");

            _treasurebox.shader = Shader.Find("Sprites/Gray");
        }

        public void SyncCur(bool open)
        {
            if (open)
            {
                _treasure.shader = Shader.Find("Unlit/Transparent Colored");
                _treasurebox.shader = Shader.Find("Unlit/Transparent Colored");
            }
            else
            {
                _treasure.shader = Shader.Find("Sprites/Gray");
                _treasurebox.shader = Shader.Find("Sprites/Gray");
            }
            _treasureAdd.gameObject.SetActive(true);
        }
    }
}
