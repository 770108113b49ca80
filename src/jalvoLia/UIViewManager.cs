using System.Collections.Generic;
using UnityEngine;

namespace jalvoLia
{
    /// <summary>
    /// Makes each view on first use and shows or hides it by name (MAIN_VIEW, PROPERTY_VIEW,
    /// DIALOG_VIEW); views sit on layers under one UI root, a higher layer in front.
    /// </summary>
    public class UIViewManager
    {
        private Transform _uiRoot;
        private readonly Dictionary<int, Transform> _layers = new Dictionary<int, Transform>();
        private readonly Dictionary<string, UIView> _views = new Dictionary<string, UIView>();

        public Transform GetLayerTran(int layer)
        {
            if (_uiRoot == null)
            {
                _uiRoot = new GameObject("UIRoot").transform;
            }
            if (!_layers.ContainsKey(layer))
            {
                Transform tran = new GameObject("Layer" + layer).transform;
                tran.SetParent(_uiRoot, false);
                _layers[layer] = tran;
            }
            return _layers[layer];
        }

        /// <summary>
        /// Shows the view, making it on first use, then sends notification with body.
        /// </summary>
        public void ShowView(string viewName, string notification, object body)
        {
            UIView view;
            if (!_views.TryGetValue(viewName, out view))
            {
                view = CreateView(viewName);
                view.OnLoad();
                view.OnInit();
                view.OnRegister();
                _views[viewName] = view;
            }
            view.OnShow();
            ApplicationFacade.Instance.SendNotification(notification, body);
        }

        public void HideView(string viewName)
        {
            UIView view;
            if (_views.TryGetValue(viewName, out view))
            {
                view.OnHide();
            }
        }

        private UIView CreateView(string viewName)
        {
            switch (viewName)
            {
                case "MAIN_VIEW":
                    return new MainView();
                case "PROPERTY_VIEW":
                    return new PropertyView();
                case "DIALOG_VIEW":
                    return new DialogView();
                default:
                    return null;
            }
        }
    }
}
