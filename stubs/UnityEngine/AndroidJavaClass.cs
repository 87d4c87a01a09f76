// Stand-in for the Android device's Java classes: the player class gives the activity stand-in.
namespace UnityEngine
{
    public class AndroidJavaClass
    {
        public AndroidJavaClass(string className)
        {
        }

        public T GetStatic<T>(string fieldName) where T : new()
        {
            return new T();
        }
    }
}
