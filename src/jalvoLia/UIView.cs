using UnityEngine;

namespace jalvoLia
{
    /// <summary>
    /// A screen made from a GameUI prefab. UIViewManager calls OnLoad, OnInit and OnRegister once,
    /// then OnShow and OnHide as the screen comes and goes.
    /// </summary>
    public class UIView
    {
        public GameObject Root;

        protected void CreateView(string path, Transform parent)
        {
            Root = Singleton<ResLoadManager>.Instance.ResLoad<Transform>(path).gameObject;
            Root.transform.SetParent(parent, false);
        }

        public virtual void OnLoad() { }

        public virtual void OnInit() { }

        public virtual void OnRegister() { }

        public virtual void OnShow(System.Action callback = null)
        {
            Root.SetActive(true);
        }

        public virtual void OnHide(System.Action callback = null)
        {
            Root.SetActive(false);
        }

        public virtual void OnRemove() { }
    }
}
