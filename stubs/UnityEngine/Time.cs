// Stand-in for Unity's Time: Application.RunFrame sets the frame's length.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
    }
}
