/*
 * Mediates the main screen. It wires the start, sound and offline-claim buttons of MainView and
 * reacts to five notifications. MAIN_INIT refreshes the sound icon, coin text and offline panel,
 * starts a timer that calls UpdateLogic to keep the offline amount and bar current, and shows the
 * start button one timer later. MAIN_HIDE cancels that timer. An offline claim, made directly or
 * through MAIN_GET_OFFLINE, sends its reports, plays a coin animation and credits the coins only
 * when the animation ends. _isClickOffline and _canUpdate guard that window.
 */
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;
namespace jalvoLia
{
    public class MainViewMediator : Mediator
    {
        private MainView View { get { return (MainView)ViewComponent; } }

        /// <summary>
        /// Kept so MAIN_HIDE can cancel it. SetOffline replaces it on each MAIN_INIT.
        /// </summary>
        private Timer _offlineTimer;
        /// <summary>
        /// Counts refreshes in steps of 10 toward 60, which triggers the slower time-text update.
        /// </summary>
        private float _curTime;
        /// <summary>
        /// Set when a claim starts and cleared only in OnCompleteRewardOffline. While it is set,
        /// further clicks on the offline button do nothing.
        /// </summary>
        private bool _isClickOffline;
        /// <summary>
        /// False from the start of a claim until its coin animation finishes.
        /// </summary>
        private bool _canUpdate;
        public MainViewMediator( string name,MainView viewComponent)
            : base(name, viewComponent)
        {
        }

        public override void OnRegister()
        {
            base.OnRegister();
            View.EventStart.ActionPointerDown = OnClickStart;
            View.BtnSound.onClick.AddListener(OnClickSound);
            View.BtnOffline.onClick.AddListener(OnClickOffline);
            _isClickOffline = false;
            _canUpdate = true;
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }

        public override IList<string> ListNotificationInterests()
        {
            List<string> interests = new List<string>();
            interests.Add("MAIN_INIT");
            interests.Add("MAIN_HIDE");
            interests.Add("SET_COIN");
            interests.Add("MAIN_TIP_SET_ACTIVE");
            interests.Add("MAIN_GET_OFFLINE");

            return interests;
        }

        public override void HandleNotification(INotification notification)
        {
            switch (notification.Name)
            {
                case "MAIN_INIT":
                    // _curTime is reset here, so the first time-text refresh comes on the sixth
                    // coin refresh after each init.
                    _curTime = 0;
                    SetSound();
                    SetCoin();
                    SetOffline();
                    // MainView hides the start button on init and on hide. It comes back here
                    // after Timer.Register with duration 1.
                    Timer.Register(1, () =>
                    {
                        View.EventStart.gameObject.SetActive(true);
                    });
                    break;
                case "MAIN_HIDE":
                    CloseOfflineTimer();
                    break;
                case "SET_COIN":
                    SetCoin();
                    break;
                case "MAIN_TIP_SET_ACTIVE":
                    // Both this case and MAIN_GET_OFFLINE expect a boxed bool body; any other body
                    // makes the cast throw.
                    SetTipActive((bool)notification.Body);
                    break;
                case "MAIN_GET_OFFLINE":
                    GetOffLineReward((bool)notification.Body);
                    break;
            }
        }

        /// <summary>
        /// Toggles the music flag and saves it. Both channels are then set to the configured BGM
        /// and sound volumes, or both to 0.
        /// </summary>
        private void OnClickSound()
        {
            GameGlobalData.IsMusice = !GameGlobalData.IsMusice;
            GameGlobalData.SetIsMusice(GameGlobalData.IsMusice);
            SetSound();
            if (GameGlobalData.IsMusice)
            {
                Singleton<AudioManager>.Instance.SetAllVolume(GameGlobalData.BGM_VOLUME, GameGlobalData.SOUND_VOLUME);
            }
            else
            {
                Singleton<AudioManager>.Instance.SetAllVolume(0, 0);
            }
        }

        /// <summary>
        /// Returns early when nothing has accrued or a claim is already running. The ad dialog is
        /// offered only when the elapsed offline time is over ShowOfflineAdsTime and the ad is
        /// loaded. Otherwise the coins are claimed at once with isADS false.
        /// </summary>
        private void OnClickOffline()
        {
            if (GameGlobalData.OffLineCoin == 0) return;
            if (_isClickOffline) return;
            _isClickOffline = true;
            var isOffLineAdsLoad = Singleton<AdManager>.Instance.IsLoad("YOUR_AD_PLACEMENT_ID");
            int offlineSeconds = (int)GameGlobalData.GetOutOfflineTime();
            if (offlineSeconds > GameGlobalData.ShowOfflineAdsTime && isOffLineAdsLoad)
            {
                Singleton<UIViewManager>.Instance.ShowView("DIALOG_VIEW", "DIALOG_OFFLINE", null);
            }
            else
            {
                GetOffLineReward(false);
            }
        }

        private void CloseOfflineTimer()
        {
            if (_offlineTimer != null) _offlineTimer.Cancel();
        }

        /// <summary>
        /// All reports go out before the coins are credited, so the CurCoin and OffLineCoin sent to
        /// the server are the values before the claim. isADS affects only the reports. The same
        /// OffLineCoin is credited either way, once the coin animation reaches
        /// OnCompleteRewardOffline.
        /// </summary>
        private void GetOffLineReward(bool isADS)
        {
            //金币
            var datas = UmConfig.SetCommonParam();
            datas.Add(string.Format("video@{0}", isADS ? "1" : "0"));
            Singleton<AnalyzeSdk>.Instance.OnEventByArgs("GetOfflineGold", datas.ToArray());
            if (isADS)
            {
                //看广告领取奖励
                var vedioDatas = UmConfig.SetCommonParam();
                vedioDatas.Add("type@离线金币");
                Singleton<AnalyzeSdk>.Instance.OnEventByArgs("ADSVideoReward", vedioDatas.ToArray());
            }
            if (isADS)
            {
                UrlController.Instance.ShowVedio(
                GameGlobalData.FailCount.ToString(),
                GameGlobalData.CurLevel.ToString(),
                GameGlobalData.CurCoin.ToString(),
                GameGlobalData.FireSpeedLevel.ToString(),
                GameGlobalData.FirePowerLevel.ToString(),
                "1",
                "offlinegold",
                Singleton<PlayerManager>.Instance.GetOutputFire().ToString(),
                null);
                GameAnalysisData.SendShowVedio("offlinegold");
            }
            //服务器
            UrlController.Instance.GetOfflineGold(GameGlobalData.FailCount.ToString(),
                GameGlobalData.CurLevel.ToString(),
                GameGlobalData.CurCoin.ToString(),
                GameGlobalData.FireSpeedLevel.ToString(),
                GameGlobalData.FirePowerLevel.ToString(),
                Singleton<PlayerManager>.Instance.GetOutputFire().ToString(),
                GameGlobalData.OffLineCoin.ToString(),
                isADS ? "1" : "0",
                null);

            View.TxtOfflineCost.text = "0";
            _canUpdate = false;
            Singleton<CoinManager>.Instance.PlayAnimByCircle(20, View.BtnOffline.transform.position, View.TraIcon.position, 0.25f, OnCompleteRewardOffline);
        }

        private void SetOffLineBgProgress(float timeLeft)
        {
            // Fills the bar with the share of offline time used. With OffLineTime 600 and 450
            // seconds left, the fill is (600 − 450) / 600 = 0.25.
            View.ImgYellowBg.fillAmount = (GameGlobalData.OffLineTime - timeLeft) / GameGlobalData.OffLineTime;
        }

        /// <summary>
        /// Credits the whole OffLineCoin, zeroes it and resets the panel.
        /// SetOffLineBgProgress(OffLineTime) gives (T − T) / T = 0, an empty bar, and the time text
        /// shows the full OffLineTime. Only then are clicks and refreshes allowed again.
        /// </summary>
        private void OnCompleteRewardOffline()
        {
            GameGlobalData.AddCurCoin(GameGlobalData.OffLineCoin);
            GameGlobalData.OffLineCoin = 0;
            GameGlobalData.UpdateOfflineTimeRecord(true);
            SendNotification("PROPERTY_REFRESH_VIEW", null);
            _isClickOffline = false;
            SetOffLineBgProgress(GameGlobalData.OffLineTime);
            View.TxtOfflineCost.text = "0";
            View.TxtOfflineTime.text = GameUtils.ParseSecondToMMSS(GameGlobalData.OffLineTime);
            _canUpdate = true;
        }

        private void SetSound()
        {
            View.ObjOpenSound.SetActive(GameGlobalData.IsMusice);
        }

        private void SetTipActive(bool isActive)
        {
            View.ObjShootText.SetActive(isActive);
        }

        /// <summary>
        /// The pointer's raycast screen position is stored before the three start notifications,
        /// which are sent in this order.
        /// </summary>
        private void OnClickStart(UnityEngine.EventSystems.PointerEventData data)
        {
            GameGlobalData.ClickStartPos = data.pointerCurrentRaycast.screenPosition;
            ApplicationFacade.Instance.SendNotification("GAME_START");
            ApplicationFacade.Instance.SendNotification("BG_ZOOM", false);
            ApplicationFacade.Instance.SendNotification("BATTLE_START_GAME");
        }

        private void SetCoin()
        {
            View.TxtCoin.text = GameUtils.FloatToUnit(GameGlobalData.CurCoin);
        }

        /// <summary>
        /// The rate passed to MaxGetOutOfflineGold, with 0, is the row's OffLine value divided by
        /// 10; an OffLine of 50 gives 5.0. The elapsed time is read before
        /// UpdateOfflineTimeRecord(false) runs.
        /// </summary>
        private void SetOffline()
        {
            int offlineSeconds = (int)GameGlobalData.GetOutOfflineTime();
            var data = Singleton<GameJson>.Instance.CoinLevelJson[GameGlobalData.CoinOffLineLevel];
            var coinValue = data.OffLine / 10f;
            GameGlobalData.OffLineCoin = GameGlobalData.MaxGetOutOfflineGold(0, coinValue);
            View.TxtOfflineCost.text = GameUtils.FloatToUnit(GameGlobalData.OffLineCoin);
            // Shows the time left, counted in the same units as GetOutOfflineTime. With
            // OffLineTime 600 and offlineSeconds 100, it shows the time for 500.
            View.TxtOfflineTime.text = GameUtils.ParseSecondToMMSS(GameGlobalData.OffLineTime - offlineSeconds);
            _offlineTimer = Timer.Register(10, null, UpdateLogic, true);
            SetOffLineBgProgress(GameGlobalData.OffLineTime - offlineSeconds);
            GameGlobalData.UpdateOfflineTimeRecord(false);
        }

        /// <summary>
        /// ImgProgress fills as 0.1 × time, so a time of 5 gives 0.5 and 10 gives a full bar. Each
        /// pass with time at 10 or more recomputes OffLineCoin and adds 10 to _curTime. Sums of 10
        /// are exact in float, so on every sixth refresh _curTime equals 60, the time text and
        /// yellow bar update, and the count restarts. Passes skipped while _canUpdate is false
        /// don't advance the count.
        /// </summary>
        private void UpdateLogic(float time)
        {
            View.ImgProgress.fillAmount = 0.1f * time;
            // While a claim's coin animation plays, the amount stays as the claim left it.
            if (time >= 10 && _canUpdate)
            {
                var data = Singleton<GameJson>.Instance.CoinLevelJson[GameGlobalData.CoinOffLineLevel];
                var coinValue = data.OffLine / 10f;
                GameGlobalData.OffLineCoin = GameGlobalData.MaxGetOutOfflineGold(0, coinValue);
                _curTime += 10;
                if (_curTime == 60)
                {
                    _curTime = 0;
                    int offlineSeconds = (int)GameGlobalData.GetOutOfflineTime();
                    View.TxtOfflineTime.text = GameUtils.ParseSecondToMMSS(GameGlobalData.OffLineTime - offlineSeconds);
                    SetOffLineBgProgress(GameGlobalData.OffLineTime - offlineSeconds);
                }
                // This refresh formats the amount with CoinParse, while SetOffline formats it with
                // FloatToUnit.
                View.TxtOfflineCost.text = GameUtils.CoinParse(GameGlobalData.OffLineCoin);
            }
        }
    }
}
