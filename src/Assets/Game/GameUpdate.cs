using UnityEngine;

namespace Assets.Game
{
    /// <summary>
    /// Build settings of the scene; OpenDev names the payment channel: "", "qihoo" or "baidu".
    /// </summary>
    public class GameUpdate : MonoBehaviour
    {
        private static GameUpdate _instance;

        public string OpenDev = string.Empty;

        public static GameUpdate GetInstance()
        {
            return _instance;
        }

        void Awake()
        {
            _instance = this;
        }
    }
}
