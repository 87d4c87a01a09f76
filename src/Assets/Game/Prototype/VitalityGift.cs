namespace Assets.Game.Prototype
{
    /// <summary>
    /// Activity reward shown by VitalityGiftIntro.
    /// </summary>
    public class VitalityGift
    {
    }
}
