using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace jalvoLia
{
    /// <summary>
    /// The offline earnings dialog: its video button doubles as the ad offer, its other button takes
    /// the coins without one. Either way it closes and hands the claim to MAIN_GET_OFFLINE.
    /// </summary>
    public class DialogViewMediator : Mediator
    {
        private DialogView View { get { return (DialogView)ViewComponent; } }

        public DialogViewMediator(string name, DialogView viewComponent)
            : base(name, viewComponent)
        {
        }

        public override void OnRegister()
        {
            base.OnRegister();
            View.BtnVedio.onClick.AddListener(OnClickVedio);
            View.BtnClaim.onClick.AddListener(() => { GetOffline(false); });
        }

        public override IList<string> ListNotificationInterests()
        {
            List<string> interests = new List<string>();
            interests.Add("DIALOG_OFFLINE");
            return interests;
        }

        public override void HandleNotification(INotification notification)
        {
            switch (notification.Name)
            {
                case "DIALOG_OFFLINE":
                    View.TxtContent.text = string.Format(LanguageConfig.DIALOG_OFFLINE, GameUtils.CoinParse(GameGlobalData.OffLineCoin));
                    break;
            }
        }

        private void OnClickVedio()
        {
            Singleton<AdManager>.Instance.ShowVideo(AdManager.AD_VEDIO, "offlinegold", GetOffline);
        }

        /// <summary>
        /// isADS is true only for a watched video.
        /// </summary>
        private void GetOffline(bool isADS)
        {
            Singleton<UIViewManager>.Instance.HideView("DIALOG_VIEW");
            SendNotification("MAIN_GET_OFFLINE", isADS);
        }
    }
}
