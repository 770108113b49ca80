using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace jalvoLia
{
    /// <summary>
    /// Hands an upgrade the panel asked for, by coins or free, to MainProxy; the body is the row.
    /// Then the panel shows the new level and price.
    /// </summary>
    public class UpGradeCommand : SimpleCommand
    {
        public override void Execute(INotification notification)
        {
            MainProxy proxy = (MainProxy)ApplicationFacade.Instance.RetrieveProxy(ApplicationFacade.MAIN_PROXY);
            switch (notification.Name)
            {
                case "MAIN_PORPERTY_UPGRADE":
                    proxy.MainUpGradeByCoin(notification.Body);
                    break;
                case "MAIN_PORPERTY_UPGRADE_FREE":
                    proxy.MainUpGradeByFree(notification.Body);
                    break;
                case "WEAPON_PORPERTY_UPGRADE":
                    proxy.WeaponUpGradeByCoin(notification.Body);
                    break;
                case "WEAPON_PORPERTY_UPGRADE_FREE":
                    proxy.WeaponUpGradeByFree(notification.Body);
                    break;
                case "COIN_PORPERTY_UPGRADE":
                    proxy.CoinUpGradeByCoin(notification.Body);
                    break;
                case "COIN_PORPERTY_UPGRADE_FREE":
                    proxy.CoinUpGradeByFree(notification.Body);
                    break;
            }
            SendNotification("PROPERTY_REFRESH_VIEW");
        }
    }
}
