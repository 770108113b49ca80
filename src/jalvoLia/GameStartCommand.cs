using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace jalvoLia
{
    /// <summary>
    /// A round starts: the main screen and the upgrade panel go, and MAIN_HIDE stops the offline
    /// timer.
    /// </summary>
    public class GameStartCommand : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            Singleton<UIViewManager>.Instance.HideView("MAIN_VIEW");
            Singleton<UIViewManager>.Instance.HideView("PROPERTY_VIEW");
            SendNotification("MAIN_HIDE");
        }
    }
}
