/*
 * A static store filled by a single Load call, which GameRoot.Start makes before building the UI;
 * every field is null until then. Fonts and sprite sheets come from Resources. Each config table
 * is an XML asset under Config, whose root's child elements become dictionary entries keyed by one
 * attribute.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Assets.Game.Prototype;
using UnityEngine;

namespace Assets.Game.Util
{
    /// <summary>
    /// Fonts, sprite sheets and config tables, loaded once by Load at the start.
    /// </summary>
    public static class Res
    {
        public static Font Msyh;
        public static Font LiTi;

        /// <summary>
        /// Quality colour codes, indexed by Equip.GetQColor().
        /// </summary>
        public static readonly string[] MColors = { "[ffffff]", "[1eff00]", "[0070dd]", "[a335ee]", "[ff8000]", "[e6cc80]" };

        public static Dictionary<string, Sprite> MuiSprites_2;
        public static Dictionary<string, Sprite> MuiSprites_3;
        public static Dictionary<int, VipGift> VipGifts;
        public static Dictionary<int, Treasure> Treasures;

        public static void Load()
        {
            Msyh = Resources.Load<Font>("Fonts/msyh");
            LiTi = Resources.Load<Font>("Fonts/liti");
            MuiSprites_2 = Resources.LoadAll<Sprite>("MuiSprites_2").ToDictionary(s => s.name);
            MuiSprites_3 = Resources.LoadAll<Sprite>("MuiSprites_3").ToDictionary(s => s.name);
            // ToDictionary throws on a repeated Level or id, and the explicit int cast throws when
            // an attribute is missing, so a bad config stops Load partway through. A missing
            // string attribute only gives null.
            VipGifts = Config("VipGift").ToDictionary(e => (int)e.Attribute("Level"), e => new VipGift
            {
                Gold = (string)e.Attribute("Gold"),
                Gemlevel = (int)e.Attribute("Gemlevel"),
                Stone = (int)e.Attribute("Stone"),
                Ptg = (int)e.Attribute("Ptg")
            });
            Treasures = Config("Treasure").ToDictionary(e => (int)e.Attribute("id"), e => new Treasure
            {
                name = (string)e.Attribute("name"),
                quality = (int)e.Attribute("quality"),
                seals = (string)e.Attribute("seals")
            });
            DFAFilter.GetInstance().Load(Config("BadWords"));
        }

        public static Sprite SpriteGet(string name)
        {
            // Each call goes to Resources.Load by bare name, so a missing sprite gives null.
            return Resources.Load<Sprite>(name);
        }

        private static IEnumerable<XElement> Config(string name)
        {
            return XDocument.Parse(Resources.Load<TextAsset>("Config/" + name).text).Root.Elements();
        }
    }
}
