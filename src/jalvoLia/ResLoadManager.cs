using UnityEngine;

namespace jalvoLia
{
    public class ResLoadManager
    {
        /// <summary>
        /// Instantiates the prefab at path and gives its T.
        /// </summary>
        public T ResLoad<T>(string path) where T : Component
        {
            GameObject obj = GameObject.Instantiate(Resources.Load<GameObject>(path));
            return obj.GetComponent<T>();
        }
    }
}
