/*
 * Builds one row of an exchange list and fills it from a PopularityShop record. The row has a
 * framed item icon with a count, a name, a description box, a cost label and a button. Initialize
 * must run before PopularityShopData is assigned, because the setter writes into the sprites and
 * labels that Initialize creates. Pressing the button calls ToGet, which opens ConfirmPop with the
 * record's reforge and popularity costs. Only its confirm callback, ToGetConfirm, sends a
 * GetOpponentRQ, carrying Type 6 and the item id as a string.
 */
using UnityEngine;
using Assets.Game.Util;
using Assets.Game.Message;
using Assets.Game.Component.Popup;

namespace Assets.Game.Component
{
    public class PopularityIntro:JXComponent
    {
        public static PopularityIntro CurPopularityIntro;

        /// <summary>
        /// The record this row shows; ToGet and ToGetConfirm read its costs and item id, so a
        /// record must be assigned before the button is pressed.
        /// </summary>
        PopularityShop _popularityShopData;

        UI2DSprite _borderSprite;

        UI2DSprite _imgSprite;

        UILabel _countLabel;

        UILabel _nameLabel;

        UI2DSprite _desSprite;

        UILabel _desLabel;

        UILabel _costLabel;

        /// <summary>
        /// Exchange button sprite; its trigger, set in Initialize, calls ToGet.
        /// </summary>
        UI2DSprite getBtnBg;
        UI2DSprite getBtn;

        public PopularityShop PopularityShopData
        {
            get { return _popularityShopData; }
            // One assignment refreshes every widget; the icon sprite name is "item" plus the item
            // id, so id 12 loads "item12".
            set
            {
                _popularityShopData = value;
                _imgSprite.sprite2D = Res.SpriteGet (
                    string.Format("item{0}",_popularityShopData.Item.Id));
                // A count above zero is shown as is, so 3 reads "X3"; zero or a negative count is
                // shown as "X1".
                if (_popularityShopData.Item.Count > 0) {
                    _countLabel.text = string.Format("X{0}", _popularityShopData.Item.Count);
                }else{
                    _countLabel.text = string.Format("X{0}", "1");
                }                
                _nameLabel.text = _popularityShopData.Item.Name;
                _desLabel.text = _popularityShopData.Item.Desc;
                // The cost label shows Popularity first and Reforgevalue second.
                _costLabel.text = string.Format("声望：{0} 熔炼值：{1}", _popularityShopData.Popularity, _popularityShopData.Reforgevalue);
            }
        }

        public override void Initialize ()
        {
            var border = gameObject.AddGo ("border");
            // The outer panel also gets a UIDragScrollView and a collider, so a drag that starts
            // on the row is passed to an enclosing NGUI scroll view.
            var icon18 = border.AddUISprite("icon18", 20, Vector2.zero, new Vector4(48, 48, 48, 48), new Vector2(0.88f,0.115f));
            icon18.gameObject.AddComponent<UIDragScrollView>().AddCollider(Vector3.one);
            var icon20 = border.AddGo("bg").AddUISprite("icon20", 18, Vector2.zero, new Vector4(30, 30, 30, 30), new Vector2(0.88f,0.115f));
            // The inner background shares the outer sprite's centre and is 26 units smaller in
            // each dimension, so a 13-unit rim of the outer sprite shows on every side.
            icon20.width -= 26;
            icon20.height -= 26;
            _borderSprite = border.AddGo ("picborder").AddUISprite ("q0", 24, new Vector2(-0.335f, 0));
            _imgSprite = _borderSprite.gameObject.AddGo ("pic").AddUISprite ("moneyrechage", 26, Vector2.zero);
            // The item image is 10 units smaller than the quality frame, leaving a 5-unit margin
            // on each side.
            _imgSprite.width = _borderSprite.width - 10; 
            _imgSprite.height = _borderSprite.height - 10;
            _countLabel = _borderSprite.gameObject.AddGo ("count").AddTTLabel (Res.Msyh, 0.016f, new Vector2(0.056f, -0.024f), UIWidget.Pivot.Right);
            _countLabel.color = "00ec00".ParseColor ();

            _nameLabel = border.AddGo ("name").AddTTLabel (Res.Msyh, 0.019f, new Vector2(-0.241f, 0.029f), UILabel.Overflow.ResizeFreely, NGUIText.Alignment.Automatic, UIWidget.Pivot.Center);
            // The pivot is switched to TopLeft after creation, so a longer name grows right and
            // down from its anchor instead of around its centre.
            _nameLabel.pivot = UIWidget.Pivot.TopLeft;
            _nameLabel.fontStyle = FontStyle.Bold;
            _nameLabel.color = "510800".ParseColor ();
            _nameLabel.text = string.Empty;

            _desSprite = border.AddGo ("desbg").AddUISprite ("icon19", 18, new Vector2 (-0.015f, -0.011f), new Vector4(30, 30, 30, 30), new Vector2(0.469f, 0.051f));
            _desLabel = _desSprite.gameObject.AddGo ("des").AddTTLabel (Res.Msyh, 0.019f, new Vector2(-0.221f, 0.018f), UILabel.Overflow.ResizeFreely, NGUIText.Alignment.Automatic, UIWidget.Pivot.Center);
            _desLabel.pivot = UIWidget.Pivot.TopLeft;
            // ResizeHeight with a fixed width of 480 wraps long descriptions and grows the label
            // downward. After the pivot change, the position is applied again so the transform
            // sits at the coordinates the label was created with.
            _desLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
            _desLabel.color = "510800".ParseColor ();
            _desLabel.transform.SetPos (-0.221f, 0.018f);
            _desLabel.width = 480;

            _costLabel = border.AddGo ("cost").AddTTLabel(Res.Msyh, 0.016f, new Vector2 (0.387f, 0.029f), UILabel.Overflow.ResizeFreely, NGUIText.Alignment.Automatic, UIWidget.Pivot.Center);
            _costLabel.pivot = UIWidget.Pivot.Right;
            _costLabel.color = "510800".ParseColor ();
            // Placeholder cost text, shown until a record is assigned.
            _costLabel.text = "声望：0 熔炼值：1";

            getBtnBg = border.AddGo("getbg").AddUISprite("PHB_dh", 26, new Vector2 (0.325f, -0.01f)).AddTrigger (new EventDelegate (ToGet)).AddBtnPunchScale ();
        }

        /// <summary>
        /// Asks for confirmation before anything is spent; the exchange request is sent only from
        /// ToGetConfirm.
        /// </summary>
        void ToGet ()
        {		
            ConfirmPop.Instance.ShowConfirmBox ("购买提示", 
                                            string.Format("是否消耗{0}点熔炼值和{1}点声望兑换该物品",
                                         _popularityShopData.Reforgevalue,
                                         _popularityShopData.Popularity),
                                        Res.SpriteGet ("icon16"),
                                        Res.SpriteGet ("label25"),
                                        Res.SpriteGet ("icon15"),
                                        Res.SpriteGet ("label13"),
                                        ToGetConfirm);
        }
        void ToGetConfirm ()
        {
            GetOpponentRQ msg = new GetOpponentRQ {
            		Type = 6,
                    Id = _popularityShopData.Item.Id.ToString()
            };
            msg.Send ();
        }

        /// <summary>
        /// Sends the same message type with Type 2 and no item id.
        /// </summary>
        void HonourRefreshBuyConfirm ()
        {
            GetOpponentRQ msg = new GetOpponentRQ {
            		Type = 2
            	};
            msg.Send ();	
        }

        public void OnGet ()
        {

        }
    }
}
