/*
 * Builds the main-screen UI. It loads the MAIN_VIEW prefab into UI layer 1, caches the coin
 * display, sound toggle, start button, shooting hint and offline-reward panel, and registers a
 * MainViewMediator named "MAIN" that drives them. Show and hide each run a reusable DOTween
 * sequence whose completion fires the caller's callback. On hide, the base hide also waits for
 * that completion.
 */
using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;
using DG.Tweening;

namespace jalvoLia
{
    public class MainView : UIView
    {
        public CustomEventHandler EventStart;

        public GameObject ObjOpenSound;
        public Button BtnSound;
        public Text TxtCoin;
        public Transform TraIcon;
        public RectTransform TranCoin;
        public RectTransform TranSound;
        public GameObject ObjShootText;

        public RectTransform TranOffline;
        public Button BtnOffline;
        public Image ImgYellowBg;
        public Image ImgProgress;
        public Text TxtOfflineCost;
        public Text TxtOfflineTime;

        private Sequence _sequenceIn;
        private Sequence _sequenceOut;
        private System.Action _callbackIn;
        private System.Action _callbackOut;

        public MainView() : base() { }

        public override void OnLoad()
        {
            base.OnLoad();
            Transform trans = Singleton<UIViewManager>.Instance.GetLayerTran(1);
            CreateView(ResPath.MAIN_VIEW, trans);
        }

        public override void OnInit()
        {
            base.OnInit();
            // Every lookup goes by child path in the prefab. Transform.Find returns null for a
            // missing path, and the chained GetComponent or gameObject call then throws.
            Transform root = Root.transform;
            TranCoin = root.Find("TranCoin") as RectTransform;
            TxtCoin = TranCoin.Find("TxtCoin").GetComponent<Text>();
            TraIcon = TranCoin.Find("ImgIcon");
            TranSound = root.Find("TranSound") as RectTransform;
            BtnSound = TranSound.Find("BtnSound").GetComponent<Button>();
            ObjOpenSound = TranSound.Find("ImgSound").gameObject;
            ObjShootText = root.Find("ShootText").gameObject;

            EventStart = root.Find("BtnStart").GetComponent<CustomEventHandler>();
            // As the prefab has it, the start button starts hidden; MAIN_INIT shows it.
            EventStart.gameObject.SetActive(false);
            TranOffline = root.Find("TranOffline") as RectTransform;
            BtnOffline = TranOffline.Find("ImgOffline/BtnGet").GetComponent<Button>();
            ImgYellowBg = TranOffline.Find("ImgOffline/ImgBg").GetComponent<Image>();
            ImgProgress = TranOffline.Find("ImgOffline/ImgProgress").GetComponent<Image>();
            TxtOfflineCost = TranOffline.Find("ImgOffline/TxtCost").GetComponent<Text>();
            TxtOfflineTime = TranOffline.Find("ImgOffline/TxtTime").GetComponent<Text>();

            // This must run last. PureMVC calls the mediator's OnRegister during registration, and
            // that method reads EventStart, BtnSound and BtnOffline, so all three must already be
            // assigned.
            ApplicationFacade.Instance.RegisterMediator(new MainViewMediator("MAIN", this));
        }
        public override void OnRegister()
        {
            base.OnRegister();
        }

        public override void OnShow(System.Action callback = null)
        {
            base.OnShow();
            // The sequence is built once and kept alive by SetAutoKill(false), so later shows only
            // restart it; it runs the callback of the latest show.
            _callbackIn = callback;
            if (_sequenceIn == null)
            {
                _sequenceIn = DOTween.Sequence();
                _sequenceIn.onComplete = () =>
                {
                    if (_callbackIn != null) _callbackIn();
                };
                _sequenceIn.SetAutoKill(false);
                _sequenceIn.Play();
            }
            else
            {
                _sequenceIn.Restart();
            }
        }

        public override void OnHide(System.Action callback = null)
        {
            // The start button hides at once instead of waiting for the sequence, so it can't be
            // pressed while the screen leaves.
            EventStart.gameObject.SetActive(false);
            _callbackOut = callback;
            if (_sequenceOut == null)
            {
                _sequenceOut = DOTween.Sequence();
                // The caller's callback runs first, then base.OnHide, and both wait for the
                // sequence to complete. As with OnShow, a restart uses the callback stored by the
                // latest hide.
                _sequenceOut.onComplete = () =>
                {
                    if (_callbackOut != null) _callbackOut();
                    base.OnHide();
                };
                _sequenceOut.SetAutoKill(false);
                _sequenceOut.Play();
            }
            else
            {
                _sequenceOut.Restart();
            }
        }

        public override void OnRemove()
        {
            base.OnRemove();
            // This name must match the "MAIN" used when the mediator was registered in OnInit.
            ApplicationFacade.Instance.RemoveMediator("MAIN");
        }
    }
}
