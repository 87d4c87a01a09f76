// Stand-in for NGUI's bitmap font: a blank placeholder with a name.
public class UIFont : UnityEngine.Object
{
}
