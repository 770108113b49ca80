/*
 * Drives a three-tab upgrade panel (main gun, side weapon, coin income) under PureMVC. OnRegister
 * wires the view's buttons once; after that, labels, prices and button sprites are rebuilt
 * whenever the PROPERTY_INIT or PROPERTY_REFRESH_VIEW notification arrives. Upgrade clicks never
 * change levels here: they send notifications such as MAIN_PORPERTY_UPGRADE. For the one button
 * marked by GameGlobalData.FreeUpGradeIndex, they first play a rewarded video and send the _FREE
 * variant from its callback. Weapon choice is handled locally through the item list, which also
 * shows a temporary max-level weapon offer whose state is kept in GameGlobalData.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;


namespace jalvoLia
{
    /// <summary>
    /// Mediator for PropertyView. Its cached fields (open tab, highlighted weapon, weapon level
    /// caps, pending upgrade button) carry state between clicks, ad callbacks and refreshes.
    /// </summary>
    public class PropertyViewMediator : Mediator, IMediator
    {
        private const string UPGRADE_ACTIVE = "fuhuo01";//能升级
        private const string UPGRADE_INACTIVE = "anniu-goumaihui";//不够金币
        /// <summary>
        /// Sprite names looked up in _mainAtlas. UPGRADE_GREEN marks a free upgrade button, and the
        /// WEAPON_ITEM_* names give a list item its selected, unselected or locked look.
        /// </summary>
        private const string UPGRADE_GREEN = "anniu-free";
        private const string COIN = "jinbi";
        private const string ADICON = "adIcon";
        private const string WEAPON_SELECT = "fupao-02";
        private const string WEAPON_UNSELECT = "fupao01";
        private const string MAIN_SELECT = "zhupao-02";
        private const string MAIN_UNSELECT = "zhupao-01";
        private const string COIN_SELECT = "bishengji-02";
        private const string COIN_UNSELECT = "bishengji-01";
        private const string WEAPON_ITEM_SELECT = "fupao-ing";
        private const string WEAPON_ITEM_UN_SELECT = "fupao-you";
        private const string WEAPON_ITEM_LOCK = "fupao-wu";

        /// <summary>
        /// Open tab: 0 main, 1 weapon, 2 coin, -1 none. OnClickTab compares against this to close a
        /// tab that is clicked a second time.
        /// </summary>
        private int _index = -1;
        /// <summary>
        /// Index into _itemList of the highlighted weapon item. SelectWeapon uses it to restore the
        /// old item's sprite, and a negative value skips that restore.
        /// </summary>
        private int _weaponID = 0;
        /// <summary>
        /// Level caps for the two weapon upgrade rows, refilled by SetMaxWeaponTabView or
        /// SetNotMaxWeaponTabView just before SetWeaponUpGradeBtnActive compares levels against
        /// them.
        /// </summary>
        private int[] _levelMaxs;
        /// <summary>
        /// Button index (0 or 1) saved when an upgrade click may start a video, so the ad callback
        /// can name the same button in its notification.
        /// </summary>
        private int _propertyIndex = 0;
        /// <summary>
        /// Built with one item per entry of GameJson.WeaponJson, in the same order, so a list index
        /// is also the weapon index everywhere in this class.
        /// </summary>
        private List<UIWeaponItem> _itemList;
        /// <summary>
        /// Both atlases are loaded in OnRegister, so every sprite lookup in this class needs
        /// OnRegister to have run first.
        /// </summary>
        private SpriteAtlas _weaponAtlas;
        private SpriteAtlas _mainAtlas;
        public PropertyViewMediator(string name, PropertyView viewComponent) : base(name, viewComponent)
        { }

        #region view
        private PropertyView View
        {
            get { return (PropertyView)ViewComponent; }
        }

        #endregion
        #region interface
        /// <summary>
        /// Runs once when the mediator is registered. It hooks every button, loads the atlases and
        /// builds the weapon list. The three upgrade button arrays are walked with the main array's
        /// length, so the weapon and coin arrays must be at least that long.
        /// </summary>
        public override void OnRegister()
        {
            base.OnRegister();
            View.btnSelect.onClick.AddListener(OnClickSelect);
            for (int i = 0; i < View.btnPropertys.Length; i++)
            {
                // The copy is needed because a for loop shares one variable across iterations.
                // Without it, every lambda would read the final value of i; with three buttons
                // each would pass 3, which OnClickTab treats as the coin tab.
                int temp = i;
                View.btnPropertys[i].onClick.AddListener(() => { OnClickTab(temp); });
            }
            for (int i = 0; i < View.btnMainUpGrades.Length; i++)
            {
                int temp = i;
                View.btnMainUpGrades[i].onClick.AddListener(() => { OnClickMainUpGrade(temp); });
                View.btnWeaponUpGrades[i].onClick.AddListener(() => { OnClickWeaponUpGrade(temp); });
                View.btnCoinUpGrades[i].onClick.AddListener(() => { OnClickCoinUpGrade(temp); });
            }
            _weaponAtlas = Resources.Load<SpriteAtlas>(ResPath.WEAPONATLAS);
            _mainAtlas = Resources.Load<SpriteAtlas>(ResPath.MAINATLAS);
            WeaponStruct[] weaponJson = Singleton<GameJson>.Instance.WeaponJson;
            _itemList = new List<UIWeaponItem>();
            // Starting highlight comes from global data; PROPERTY_INIT reads it again each time
            // the panel is rebuilt.
            _weaponID = GameGlobalData.WeaponID;
            // Unlocked weapons come first in WeaponJson order, and their item text is cleared.
            // OpenWeaponCount must not exceed WeaponJson.Length or the JSON lookup runs past the
            // array.
            for (int i = 0; i < GameGlobalData.OpenWeaponCount; i++)
            {
                var item = Singleton<ResLoadManager>.Instance.ResLoad<UIWeaponItem>(ResPath.UI_WEAPON_ITEM);
                item.SetParent(View.tranListParent);
                item.SetOnClick(OnClickWeaponSelect);
                item.SetIcon(_weaponAtlas.GetSprite(weaponJson[i].ImageName));
                // The JSON ID is a string; int.Parse throws if it is not a plain integer.
                item.ID = int.Parse(weaponJson[i].ID);
                item.TxtContent.text = string.Empty;
                _itemList.Add(item);
            }
            // The remaining entries keep their prefab text; SetWeaponLockState later gives them
            // the locked sprite and unlock level.
            for (int i = GameGlobalData.OpenWeaponCount; i < weaponJson.Length; i++)
            {
                var item = Singleton<ResLoadManager>.Instance.ResLoad<UIWeaponItem>(ResPath.UI_WEAPON_ITEM);
                item.SetParent(View.tranListParent);
                item.SetOnClick(OnClickWeaponSelect);
                item.SetIcon(_weaponAtlas.GetSprite(weaponJson[i].ImageName));
                item.ID = int.Parse(weaponJson[i].ID);
                _itemList.Add(item);
            }
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }

        public override IList<string> ListNotificationInterests()
        {
            List<string> notifications = new List<string>();
            notifications.Add("PROPERTY_INIT");
            notifications.Add("PROPERTY_REFRESH_VIEW");
            notifications.Add("PROPERTY_NEW_WEAPON_TIP");
            return notifications;
        }

        public override void HandleNotification(INotification notification)
        {
            switch (notification.Name)
            {
                // Full rebuild: clears the open tab and resyncs the local highlight with the
                // global WeaponID before any weapon view is drawn.
                case "PROPERTY_INIT":
                    _index = -1;
                    _weaponID = GameGlobalData.WeaponID;
                    CheckMainUpGradeTip();
                    CheckCoinUpGradeTip();
                    // Below level 5 the weapon tab button is hidden and the lock object shown. In
                    // that case the weapon badge, icons, rows and item sprites are left as they
                    // were.
                    if (GameGlobalData.CurLevel < 5)
                    {
                        View.btnPropertys[1].gameObject.SetActive(false);
                        View.objLock.SetActive(true);
                    }
                    else
                    {
                        View.btnPropertys[1].gameObject.SetActive(true);
                        View.objLock.SetActive(false);
                        CheckWeaponUpGradeTip();
                        SetWeaponIcon();
                        SetWeaponTabView();
                        SetWeaponLockState();
                    }
                    SetMainTabView();
                    SetCoinTabView();
                    // With _index at -1, all three tab buttons get their unselected sprites.
                    SetTabBtnState(_index);
                    View.btnSelect.gameObject.SetActive(false);
                    // Runs last so the marker reflects whether the new-weapon tip is already
                    // showing.
                    SetMaxWeaponState();
                    break;
                // Lighter refresh after an upgrade or coin change: badges and the three tab bodies
                // only. Tab visibility and the item list are untouched.
                case "PROPERTY_REFRESH_VIEW":
                    CheckMainUpGradeTip();
                    CheckWeaponUpGradeTip();
                    CheckCoinUpGradeTip();
                    SetMainTabView();
                    // Weapon rows are skipped while the global WeaponID is negative, because the
                    // row builders read levels from slot WeaponID * 2.
                    if (GameGlobalData.WeaponID >= 0)
                    {
                        SetWeaponTabView();
                    }
                    SetCoinTabView();
                    break;
                case "PROPERTY_NEW_WEAPON_TIP":
                    // The tip stays visible until the next tab click hides it.
                    View.objNewWeaponTip.SetActive(true);
                    break;
            }
        }
        #endregion

        #region private
        /// <summary>
        /// Opens the clicked tab's panel, or closes all panels when the open tab is clicked again,
        /// then refreshes tab sprites and the weapon and coin rows.
        /// </summary>
        private void OnClickTab(int index)
        {
            // Any tab click dismisses the new-weapon tip. SetMaxWeaponState is then rerun because
            // it keeps the max-weapon marker hidden while the tip is visible.
            if (View.objNewWeaponTip.activeSelf)
            {
                View.objNewWeaponTip.SetActive(false);
                SetMaxWeaponState();
            }
            if (_index == index)
            {             
                View.tranMain.gameObject.SetActive(false);
                View.tranWeapon.gameObject.SetActive(false);
                View.tranCoin.gameObject.SetActive(false);
                _index = -1;
                MovePlayer(false);
                View.btnSelect.gameObject.SetActive(false);
            }
            else
            {
                // Any index other than 0 or 1 opens the coin panel.
                if (index == 0)
                {
                    View.tranMain.gameObject.SetActive(true);
                    View.tranWeapon.gameObject.SetActive(false);
                    View.tranCoin.gameObject.SetActive(false);
                }
                else if (index == 1)
                {
                    View.tranMain.gameObject.SetActive(false);
                    View.tranWeapon.gameObject.SetActive(true);
                    View.tranCoin.gameObject.SetActive(false);
                }
                else
                {
                    View.tranMain.gameObject.SetActive(false);
                    View.tranWeapon.gameObject.SetActive(false);
                    View.tranCoin.gameObject.SetActive(true);
                }
                _index = index;
                MovePlayer(true);
                View.btnSelect.gameObject.SetActive(true);
            }
            // Called after _index is updated, so closing a tab leaves all three buttons
            // unselected.
            SetTabBtnState(_index);
            // Weapon rows are refreshed only when at least one weapon is open; the main rows are
            // not refreshed here.
            if (GameGlobalData.OpenWeaponCount>0)
            {
                SetWeaponTabView();
            }            
            SetCoinTabView();
        }

        /// <summary>
        /// Buttons 0 and 1 match FreeUpGradeIndex values 0 and 1 directly. The free one plays a
        /// video whose location string depends on the button, and the rest send the paid upgrade
        /// notification.
        /// </summary>
        private void OnClickMainUpGrade(int index)
        {
            _propertyIndex = index;
            if (GameGlobalData.FreeUpGradeIndex == index)
            {
                string location = index == 0 ? "levelup_main_1" : "levelup_main_2";
                Singleton<AdManager>.Instance.ShowVideo(AdManager.AD_VEDIO, location, AdMainUpdateGradeCallback);
            }
            else
            {
                SendNotification("MAIN_PORPERTY_UPGRADE", index);
            }
        }

        /// <summary>
        /// Reads _propertyIndex rather than a parameter, so it relies on no other upgrade click
        /// overwriting it while the video plays.
        /// </summary>
        private void AdMainUpdateGradeCallback(bool isReward)
        {
            if (isReward)
            {
                SendNotification("MAIN_PORPERTY_UPGRADE_FREE", _propertyIndex);
            }
            else
            {
                SendNotification("PORPERTY_UPGRADE_FREE_FAIL");
            }
        }

        /// <summary>
        /// Result of the max-weapon video started from OnClickWeaponSelect.
        /// </summary>
        private void AdMaxWeaponCallback(bool isReward)
        {
            if (isReward)
            {
                // State becomes HasBeenAdUse before SelectWeapon runs. Once the offered weapon is
                // selected, TempWeaponID equals WeaponID, so SetWeaponTabView draws the max-level
                // rows.
                GameGlobalData.SetMaxWeaponState((int)MaxWeaponState.HasBeenAdUse);
                SelectWeapon(GameGlobalData.TempWeaponID);
                View.txtContent.text = string.Empty;
                // Analytics event: the common parameters plus "id@" followed by the offered
                // weapon's ID.
                List<string> umParams = UmConfig.SetCommonParam();
                umParams.Add(string.Format("id@{0}", GameGlobalData.TempWeaponID));
                Singleton<AnalyzeSdk>.Instance.OnEventByArgs("ADSVedioMaxWeapon", umParams.ToArray());
                // Both reports carry the same player stats; the literals "1" and "maxweapon" are
                // passed as they stand.
                UrlController.Instance.ShowVedio(GameGlobalData.FailCount.ToString(), GameGlobalData.CurLevel.ToString(),
                GameGlobalData.CurCoin.ToString(), GameGlobalData.FireSpeedLevel.ToString(), GameGlobalData.FirePowerLevel.ToString(), "1", "maxweapon", Singleton<PlayerManager>.Instance.GetOutputFire().ToString());

                UrlController.Instance.MaxWeapon(GameGlobalData.FailCount.ToString(), GameGlobalData.CurLevel.ToString(), GameGlobalData.CurCoin.ToString(), GameGlobalData.FireSpeedLevel.ToString(), GameGlobalData.FirePowerLevel.ToString(),
                    Singleton<PlayerManager>.Instance.GetOutputFire().ToString(), GameGlobalData.TempWeaponID.ToString());
            }
            else
            {
                // On a declined or failed video the offer is withdrawn (state None, temp ID -1)
                // and the highlight returns to the stored weapon. Lock sprites are rebuilt with no
                // exception for the offered item, and the marker is hidden directly instead of
                // through SetMaxWeaponState.
                GameGlobalData.SetMaxWeaponState((int)MaxWeaponState.None);
                GameGlobalData.SetTempWeaponID(-1);
                SelectWeapon(GameGlobalData.WeaponID);
                SetWeaponLockState();
                View.rectTranFreeTip.gameObject.SetActive(false);
                View.objMaxWeapon.SetActive(false);
            }
        }

        /// <summary>
        /// Coin buttons use free indices 4 and 5, shifted down by 4. For example, FreeUpGradeIndex
        /// 5 gives freeIndex 1, so the second coin button plays the "goldup2" video; values below 4
        /// match no coin button.
        /// </summary>
        private void OnClickCoinUpGrade(int index)
        {
            _propertyIndex = index;
            int freeIndex = GameGlobalData.FreeUpGradeIndex - 4;
            if (freeIndex == index)
            {
                string location = freeIndex == 0 ? "goldup1" : "goldup2";
                Singleton<AdManager>.Instance.ShowVideo(AdManager.AD_VEDIO, location, AdCoinUpdateGradeCallback);
            }
            else
            {
                SendNotification("COIN_PORPERTY_UPGRADE", index);
            }
        }

        /// <summary>
        /// Same pattern as the main callback, sending the coin variant with the saved button index.
        /// </summary>
        private void AdCoinUpdateGradeCallback(bool isReward)
        {
            if (isReward)
            {
                SendNotification("COIN_PORPERTY_UPGRADE_FREE", _propertyIndex);
            }
            else
            {
                SendNotification("PORPERTY_UPGRADE_FREE_FAIL");
            }
        }

        /// <summary>
        /// Clicking the offered weapon while its state is AdUse only starts the video; the
        /// selection then happens in AdMaxWeaponCallback. Any other click selects at once, and
        /// PreWeaponID is recorded only for weapons other than the offered one.
        /// </summary>
        private void OnClickWeaponSelect(int id)
        {
            if (GameGlobalData.TempWeaponID == id && GameGlobalData.MaxWeaponState == (int)MaxWeaponState.AdUse)
            {
                Singleton<AdManager>.Instance.ShowVideo(AdManager.AD_VEDIO, "maxweapon", AdMaxWeaponCallback);
            }
            else
            {
                if (GameGlobalData.TempWeaponID != id)
                {
                    GameGlobalData.PreWeaponID = id;
                }
                SelectWeapon(id);
            }
        }

        /// <summary>
        /// The id must be a valid _itemList index. Sprites, the global ID, the player weapon and
        /// the icons change only when the id differs from the current highlight, but the weapon
        /// rows are redrawn on every call.
        /// </summary>
        private void SelectWeapon(int id)
        {
            if (_weaponID != id)
            {
                _itemList[id].btnClick.image.sprite = _mainAtlas.GetSprite(WEAPON_ITEM_SELECT);
                if (_weaponID >= 0)
                {
                    _itemList[_weaponID].btnClick.image.sprite = _mainAtlas.GetSprite(WEAPON_ITEM_UN_SELECT);
                }
                _weaponID = id;
                // The second argument is true only for ids below OpenWeaponCount. For example,
                // with OpenWeaponCount 2, selecting offered weapon 3 passes false.
                GameGlobalData.SetWeaponID(_weaponID, _weaponID < GameGlobalData.OpenWeaponCount);
                Singleton<PlayerManager>.Instance.ChangeLeaderWeapon();
                SetWeaponIcon();
            }
            SetWeaponTabView();
        }

        /// <summary>
        /// Raises the player to y = -1 while a tab is open and returns it to its start height when
        /// closed. Lifting runs only if the player is below -1, and lowering only if it is above its
        /// start height, even while the lift is still under way, so the main tip notification is
        /// not sent twice.
        /// </summary>
        private void MovePlayer(bool isUp)
        {
            Transform leader = Singleton<PlayerManager>.Instance.GetLeader();
            if (isUp)
            {
                if (leader.localPosition.y < -1f)
                {
                    SendNotification("MAIN_TIP_SET_ACTIVE", false);
                    leader.DOMoveY(-1, 0.3f).SetAutoKill(true);
                }
            }
            else
            {
                if (leader.localPosition.y > GameGlobalData.Player_InitPos.y)
                {
                    SendNotification("MAIN_TIP_SET_ACTIVE", true);
                    leader.DOMoveY(GameGlobalData.Player_InitPos.y, 0.3f).SetAutoKill(true);
                }
            }
        }

        /// <summary>
        /// Weapon buttons use free indices 2 and 3, shifted down by 2. FreeUpGradeIndex 2 makes
        /// button 0 free and plays the "weaponlevelup1" video.
        /// </summary>
        private void OnClickWeaponUpGrade(int index)
        {
            _propertyIndex = index;
            int freeIndex = GameGlobalData.FreeUpGradeIndex - 2;
            if (freeIndex == index)
            {
                string location = freeIndex == 0 ? "weaponlevelup1" : "weaponlevelup2";
                Singleton<AdManager>.Instance.ShowVideo(AdManager.AD_VEDIO, location, AdWeaponUpdateGradeCallback);
            }
            else
            {
                SendNotification("WEAPON_PORPERTY_UPGRADE", index);
            }
        }

        /// <summary>
        /// Sends the weapon variant with the button index saved by OnClickWeaponUpGrade.
        /// </summary>
        private void AdWeaponUpdateGradeCallback(bool isReward)
        {
            if (isReward)
            {
                SendNotification("WEAPON_PORPERTY_UPGRADE_FREE", _propertyIndex);
            }
            else
            {
                SendNotification("PORPERTY_UPGRADE_FREE_FAIL");
            }
        }

        /// <summary>
        /// Close button: hides whichever panels are open, hides itself and lowers the player.
        /// Unlike closing through OnClickTab, it does not redraw the weapon or coin rows.
        /// </summary>
        private void OnClickSelect()
        {
            _index = -1;
            if (View.tranMain.gameObject.activeSelf)
            {
                View.tranMain.gameObject.SetActive(false);
            }
            if (View.tranWeapon.gameObject.activeSelf)
            {
                View.tranWeapon.gameObject.SetActive(false);
            }
            if (View.tranCoin.gameObject.activeSelf)
            {
                View.tranCoin.gameObject.SetActive(false);
            }
            View.btnSelect.gameObject.SetActive(false);
            MovePlayer(false);
            SetTabBtnState(_index);
        }

        /// <summary>
        /// Public so other code can set the tab sprites. It needs at least three entries in
        /// btnPropertys, and any index outside 0–2, such as -1, shows all three unselected.
        /// </summary>
        public void SetTabBtnState(int index)
        {
            if (index == 0)
            {
                View.btnPropertys[0].image.sprite = _mainAtlas.GetSprite(MAIN_SELECT);
                View.btnPropertys[1].image.sprite = _mainAtlas.GetSprite(WEAPON_UNSELECT);
                View.btnPropertys[2].image.sprite = _mainAtlas.GetSprite(COIN_UNSELECT);
            }
            else if (index == 1)
            {
                View.btnPropertys[0].image.sprite = _mainAtlas.GetSprite(MAIN_UNSELECT);
                View.btnPropertys[1].image.sprite = _mainAtlas.GetSprite(WEAPON_SELECT);
                View.btnPropertys[2].image.sprite = _mainAtlas.GetSprite(COIN_UNSELECT);
            }
            else if (index == 2)
            {
                View.btnPropertys[2].image.sprite = _mainAtlas.GetSprite(COIN_SELECT);
                View.btnPropertys[0].image.sprite = _mainAtlas.GetSprite(MAIN_UNSELECT);
                View.btnPropertys[1].image.sprite = _mainAtlas.GetSprite(WEAPON_UNSELECT);
            }
            else
            {
                View.btnPropertys[2].image.sprite = _mainAtlas.GetSprite(COIN_UNSELECT);
                View.btnPropertys[0].image.sprite = _mainAtlas.GetSprite(MAIN_UNSELECT);
                View.btnPropertys[1].image.sprite = _mainAtlas.GetSprite(WEAPON_UNSELECT);
            }
        }

        /// <summary>
        /// Shows the max-weapon marker and free tip on the offered weapon's item. The Free state is
        /// shown even with no video loaded, while HasBeenFree, AdUse and HasBeenAdUse need a loaded
        /// video; None or a visible new-weapon tip always hides it.
        /// </summary>
        private void SetMaxWeaponState()
        {
            MaxWeaponState state = (MaxWeaponState)GameGlobalData.MaxWeaponState;
            bool isLoad = Singleton<AdManager>.Instance.IsLoad(AdManager.AD_VEDIO);
            if (state == MaxWeaponState.None || View.objNewWeaponTip.activeSelf
                || (state == MaxWeaponState.HasBeenFree && !isLoad)
                || (state == MaxWeaponState.AdUse && !isLoad)
                || (state == MaxWeaponState.HasBeenAdUse && !isLoad))
            {
                View.rectTranFreeTip.gameObject.SetActive(false);
                View.objMaxWeapon.SetActive(false);
            }
            else
            {
                View.rectTranFreeTip.gameObject.SetActive(true);
                View.objMaxWeapon.SetActive(true);
                // TempWeaponID must be a valid list index whenever the marker is shown. The
                // anchored position is set after reparenting, so the offset is relative to the new
                // item.
                View.objMaxWeapon.transform.SetParent(_itemList[GameGlobalData.TempWeaponID].transform);
                (View.objMaxWeapon.transform as RectTransform).anchoredPosition = new Vector2(0, -95);
                // Only the Free state shows the free label; AdUse, HasBeenFree and HasBeenAdUse
                // all show the ads label.
                if (state == MaxWeaponState.Free)
                {
                    View.txtContent.text = LanguageConfig.FREE;
                }
                else
                {
                    View.txtContent.text = LanguageConfig.ADS;
                }
            }
        }

        /// <summary>
        /// The main tab badge is on when coins cover either cost or a main button is free. Example:
        /// with CurCoin 500 and costs 800 and 450, the second check passes and the badge shows.
        /// </summary>
        private void CheckMainUpGradeTip()
        {
            FireSpeedStruct fireSpeed = GameGlobalData.GetFireSpeedData();
            FirePowerStruct firePower = GameGlobalData.GetFirePowerData();
            float firespeedCost = GameUtils.UnitToFloat(fireSpeed.Cost);
            float firepowerCost = GameUtils.UnitToFloat(firePower.Cost);
            bool isUpGrade = GameGlobalData.CurCoin >= (firespeedCost)
                || GameGlobalData.CurCoin >= (firepowerCost)
                || GameGlobalData.FreeUpGradeIndex == 0
                || GameGlobalData.FreeUpGradeIndex == 1;
            View.tranUpGradeTips[0].gameObject.SetActive(isUpGrade);
        }

        /// <summary>
        /// The paid suggestion is dropped while an offered weapon exists (TempWeaponID 0 or more)
        /// or the new-weapon tip is showing. A free weapon upgrade (index 2 or 3) shows the badge
        /// regardless.
        /// </summary>
        private void CheckWeaponUpGradeTip()
        {
            bool isUpGrade = ( IsWeaponUpGradeTip() && GameGlobalData.TempWeaponID < 0 && !View.objNewWeaponTip.activeSelf)
                || GameGlobalData.FreeUpGradeIndex == 2
                || GameGlobalData.FreeUpGradeIndex == 3;
            View.tranUpGradeTips[1].gameObject.SetActive(isUpGrade);
        }

        /// <summary>
        /// Same rule for the coin tab: coins cover either coin-level cost, or a coin button (index
        /// 4 or 5) is free.
        /// </summary>
        private void CheckCoinUpGradeTip()
        {
            CoinLevelStruct coinCount = GameGlobalData.GetCoinLevelData(GameGlobalData.CoinCountLevel);
            CoinLevelStruct coinOffLine = GameGlobalData.GetCoinLevelData(GameGlobalData.CoinOffLineLevel);
            bool isUpGrade = GameGlobalData.CurCoin >= GameUtils.UnitToFloat(coinCount.CoinCountCost)
                || GameGlobalData.CurCoin >= GameUtils.UnitToFloat(coinOffLine.OffLineCost)
                || GameGlobalData.FreeUpGradeIndex == 4
                || GameGlobalData.FreeUpGradeIndex == 5;
            View.tranUpGradeTips[2].gameObject.SetActive(isUpGrade);
        }

        /// <summary>
        /// Weapon levels are stored in pairs: slot WeaponID * 2 holds the first stat and slot
        /// WeaponID * 2 + 1 holds power. For example, WeaponID 1 reads slots 2 and 3.
        /// </summary>
        private bool IsWeaponUpGradeTip()
        {
            if (GameGlobalData.WeaponID == -1)
            {
                return false;
            }

            WeaponLevelStruct[] weaponLevel = Singleton<GameJson>.Instance.WeaponLevelJson;
            int index = GameGlobalData.WeaponID * 2;
            int fireLevel = GameGlobalData.GetWeaponLevel(index, 0);
            int powerLevel = GameGlobalData.GetWeaponLevel(index, 1);
            // Each array holds one cost per weapon type, taken from the row of that stat's level,
            // and is then indexed by WeaponID, so WeaponID must be 0–4. For example, WeaponID 2
            // compares against FireWideCost_3.
            float[] fireCosts = new float[] { GameUtils.UnitToFloat(weaponLevel[fireLevel].FireScaleCost_1),
            GameUtils.UnitToFloat(weaponLevel[fireLevel].FireDistanceCost_2),
            GameUtils.UnitToFloat(weaponLevel[fireLevel].FireWideCost_3),
            GameUtils.UnitToFloat(weaponLevel[fireLevel].FireScaleCost_4),
            GameUtils.UnitToFloat(weaponLevel[fireLevel].FireScaleCost_5)}; //火力发射消耗
            float[] powerCosts = new float[]{GameUtils.UnitToFloat(weaponLevel[powerLevel].FirePowerCost_1),
            GameUtils.UnitToFloat(weaponLevel[powerLevel].FirePowerCost_2),
            GameUtils.UnitToFloat(weaponLevel[powerLevel].FirePowerCost_3),
            GameUtils.UnitToFloat(weaponLevel[powerLevel].FirePowerCost_4),
            GameUtils.UnitToFloat(weaponLevel[powerLevel].FirePowerCost_5)};
            if (GameGlobalData.CurCoin >= fireCosts[GameGlobalData.WeaponID])
            {
                return true;
            }
            else if (GameGlobalData.CurCoin >= powerCosts[GameGlobalData.WeaponID] && GameGlobalData.FirePowerLevel > powerLevel)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Both weapon image slots get the current weapon's sprite.
        /// </summary>
        private void SetWeaponIcon()
        {
            WeaponStruct weapon = GameGlobalData.GetWeaponData();
            for (int i = 0; i < 2; i++)
            {
                View.imgWeapons[i].sprite = _weaponAtlas.GetSprite(weapon.ImageName);
            }
        }

        /// <summary>
        /// Index 0 is fire speed and index 1 is fire power in every array. Costs are shown as their
        /// raw strings and converted with UnitToFloat only for the coin comparison.
        /// </summary>
        private void SetMainTabView()
        {
            FireSpeedStruct fireSpeed = GameGlobalData.GetFireSpeedData();
            FirePowerStruct firePower = GameGlobalData.GetFirePowerData();
            float firespeedCost = GameUtils.UnitToFloat(fireSpeed.Cost);
            float firepowerCost = GameUtils.UnitToFloat(firePower.Cost);
            int[] mainLevels = new int[] { GameGlobalData.FireSpeedLevel, GameGlobalData.FirePowerLevel };
            string[] mainProperty = new string[] { fireSpeed.Count.ToString(), firePower.Power };
            string[] mainCosts = new string[2] { fireSpeed.Cost, firePower.Cost };
            string[] mainUpGradeTitle = { LanguageConfig.MAIN_PROPERTY_1, LanguageConfig.MAIN_PROPERTY_2 };
            bool[] isEnoughMoney = { GameGlobalData.CurCoin >= firespeedCost, GameGlobalData.CurCoin >= firepowerCost };//火力发射，火力强度是否满足升级条件
            for (int i = 0; i < 2; i++)
            {
                SetMainUpGradeInfo(i, mainUpGradeTitle[i], mainLevels[i], mainProperty[i], mainCosts[i], isEnoughMoney[i]);
            }
        }

        private void SetMainUpGradeInfo(int index, string title, int level, string property, string cost, bool enough)
        {
            // Levels are zero-based, so the title's {0} placeholder gets level + 1; FireSpeedLevel
            // 3 shows as 4.
            View.txtMainUpGradeTitles[index].text = string.Format(title, level + 1);
            View.txtMainLevels[index].text = property;
            View.txtMainUpGradeCosts[index].text = cost;
            SetMainUpGradeBtnActive(index, enough);
        }

        /// <summary>
        /// A free button is enabled and labelled free whatever the coin count; otherwise the
        /// enabled state and sprite follow affordability.
        /// </summary>
        private void SetMainUpGradeBtnActive(int index, bool enough)
        {
            int freeIndex = GameGlobalData.FreeUpGradeIndex;
            if (freeIndex == index)
            {
                View.btnMainUpGrades[index].enabled = true;
                View.btnMainUpGrades[index].image.sprite =_mainAtlas.GetSprite(UPGRADE_GREEN);
                // Overwrites the cost text that SetMainUpGradeInfo set just before, so this must
                // run after that assignment.
                View.txtMainUpGradeCosts[index].text = LanguageConfig.FREE;
            }
            else
            {
                View.btnMainUpGrades[index].enabled = enough;
                if (enough)
                {
                    View.btnMainUpGrades[index].image.sprite = _mainAtlas.GetSprite(UPGRADE_ACTIVE);
                }
                else
                {
                    View.btnMainUpGrades[index].image.sprite =_mainAtlas.GetSprite(UPGRADE_INACTIVE);
                }
            }
        }

        /// <summary>
        /// Max-level rows are shown only when the offered weapon is the equipped one and its state
        /// is Free or HasBeenAdUse. An unwatched AdUse offer gets the normal rows.
        /// </summary>
        private void SetWeaponTabView()
        {
            MaxWeaponState state = (MaxWeaponState)GameGlobalData.MaxWeaponState;
            if (GameGlobalData.TempWeaponID == GameGlobalData.WeaponID
                && (state == MaxWeaponState.Free || state == MaxWeaponState.HasBeenAdUse))
            {
                SetMaxWeaponTabView();
            }
            else
            {
                SetNotMaxWeaponTabView();
            }
        }

        /// <summary>
        /// Open items get the selected or unselected sprite, and the rest get the locked sprite
        /// with their unlock level from WeaponJson.
        /// </summary>
        private void SetWeaponLockState()
        {
            WeaponStruct[] weaponJson = Singleton<GameJson>.Instance.WeaponJson;
            for (int i = 0; i < GameGlobalData.OpenWeaponCount; i++)
            {
                if (GameGlobalData.WeaponID == i)
                {
                    _itemList[i].SetUnLock(_mainAtlas.GetSprite(WEAPON_ITEM_SELECT));
                }
                else
                {
                    _itemList[i].SetUnLock(_mainAtlas.GetSprite(WEAPON_ITEM_UN_SELECT));
                }
            }
            for (int i = GameGlobalData.OpenWeaponCount; i < weaponJson.Length; i++)
            {
                _itemList[i].SetLock(_mainAtlas.GetSprite(WEAPON_ITEM_LOCK),weaponJson[i].UnLockLevel);
            }
            // Overrides the offered item to look unlocked: always in the Free state, and in AdUse
            // only while a video is loaded. The check requires TempWeaponID above zero, so item 0
            // never gets this override.
            if (GameGlobalData.TempWeaponID > 0 && GameGlobalData.TempWeaponID != GameGlobalData.WeaponID)
            {
                MaxWeaponState state = (MaxWeaponState)GameGlobalData.MaxWeaponState;
                if (state == MaxWeaponState.Free)
                {
                    _itemList[GameGlobalData.TempWeaponID].SetUnLock(_mainAtlas.GetSprite(WEAPON_ITEM_UN_SELECT));
                }
                else if (state == MaxWeaponState.AdUse)
                {
                    bool isLoad = Singleton<AdManager>.Instance.IsLoad(AdManager.AD_VEDIO);
                    if (isLoad)
                    {
                        _itemList[GameGlobalData.TempWeaponID].SetUnLock(_mainAtlas.GetSprite(WEAPON_ITEM_UN_SELECT));
                    }
                }
            }
        }

        /// <summary>
        /// Each row is drawn at its cap. For example, LevelMax {10, 8} gives levels 9 and 7, titles
        /// Lv10 and Lv8, and a cost of 0, which SetWeaponUpGradeBtnActive turns into the max label
        /// with the button disabled.
        /// </summary>
        private void SetMaxWeaponTabView()
        {
            WeaponStruct weapon = GameGlobalData.GetWeaponData();
            _levelMaxs = new int[2];
            for (int i = 0; i < _levelMaxs.Length; i++)
            {
                _levelMaxs[i] = weapon.LevelMax[i] - 1;
            }
            string[] propertys = new string[2];
            float[] costs = new float[2];
            SetWeaponProperty(GameGlobalData.WeaponID, _levelMaxs, ref propertys, ref costs);
            for (int i = 0; i < 2; i++)
            {
                SetWeaponUpGradeInfo(i, weapon.TitleName[i], _levelMaxs[i], propertys[i], 0);
            }
        }

        /// <summary>
        /// Caps are LevelMax unchanged here, compared against the weapon's current pair of stored
        /// levels.
        /// </summary>
        private void SetNotMaxWeaponTabView()
        {
            WeaponStruct weapon = GameGlobalData.GetWeaponData();
            _levelMaxs = weapon.LevelMax;
            string[] propertys = new string[2];
            float[] costs = new float[2];
            int[] levels = new int[2];
            for (int i = 0; i < levels.Length; i++)
            {
                levels[i] = GameGlobalData.GetWeaponLevel(GameGlobalData.WeaponID * 2, i);
            }
            SetWeaponProperty(GameGlobalData.WeaponID, levels, ref propertys, ref costs);
            for (int i = 0; i < 2; i++)
            {
                SetWeaponUpGradeInfo(i, weapon.TitleName[i], levels[i], propertys[i], costs[i]);
            }
        }

        /// <summary>
        /// levels[0] picks the table row for the first stat and levels[1] the row for power. The
        /// weapon ID, cast to WeaponType, picks the column suffix _1 to _5. IDs outside the five
        /// cases leave the caller's arrays untouched: null strings and zero costs.
        /// </summary>
        private void SetWeaponProperty(int weaponID, int[] levels, ref string[] propertys, ref float[] costs)
        {
            WeaponLevelStruct[] weaponLevel = Singleton<GameJson>.Instance.WeaponLevelJson;
            WeaponLevelStruct fireSpeedLevel = (weaponLevel[levels[0]]);
            WeaponLevelStruct firePowerLevel = (weaponLevel[levels[1]]);
            switch ((WeaponType)weaponID)
            {
                //绿色球
                case WeaponType.GreenBall:
                    propertys[0] = fireSpeedLevel.FireScale_1.ToString();
                    propertys[1] = firePowerLevel.FirePower_1.ToString();
                    costs[0] = GameUtils.UnitToFloat(fireSpeedLevel.FireScaleCost_1);
                    costs[1] = GameUtils.UnitToFloat(firePowerLevel.FirePowerCost_1);
                    break;
                //火球
                case WeaponType.FireBall:
                    propertys[0] = fireSpeedLevel.FireDistance_2.ToString();
                    propertys[1] = firePowerLevel.FirePower_2.ToString();
                    costs[0] = GameUtils.UnitToFloat(fireSpeedLevel.FireDistanceCost_2);
                    costs[1] = GameUtils.UnitToFloat(firePowerLevel.FirePowerCost_2);
                    break;
                //激光
                case WeaponType.Laser:
                    propertys[0] = fireSpeedLevel.FireWide_3.ToString();
                    propertys[1] = firePowerLevel.FirePower_3.ToString();
                    costs[0] = GameUtils.UnitToFloat(fireSpeedLevel.FireWideCost_3);
                    costs[1] = GameUtils.UnitToFloat(firePowerLevel.FirePowerCost_3);
                    break;
                //火箭筒
                case WeaponType.Rocket:
                    propertys[0] = fireSpeedLevel.FireScale_4.ToString();
                    propertys[1] = firePowerLevel.FirePower_4.ToString();
                    costs[0] = GameUtils.UnitToFloat(fireSpeedLevel.FireScaleCost_4);
                    costs[1] = GameUtils.UnitToFloat(firePowerLevel.FirePowerCost_4);
                    break;
                //雷电
                case WeaponType.Thunder:
                    propertys[0] = fireSpeedLevel.FireNetScale_5.ToString();
                    propertys[1] = firePowerLevel.FirePower_5.ToString();
                    costs[0] = GameUtils.UnitToFloat(fireSpeedLevel.FireScaleCost_5);
                    costs[1] = GameUtils.UnitToFloat(firePowerLevel.FirePowerCost_5);
                    break;
            }
        }

        private void SetWeaponUpGradeInfo(int index, string title, int level, string property, float cost)
        {
            // Example: title "Laser" at level 4 shows "Laser (Lv5)".
            View.txtWeaponUpGradeTitles[index].text = string.Format("{0} (Lv{1})", title, level + 1);
            View.txtWeaponLevels[index].text = property;
            // A zero cost shows blank; SetWeaponUpGradeBtnActive may then replace the text.
            View.txtWeaponUpGradeCosts[index].text = cost == 0 ? string.Empty : GameUtils.FloatToUnit(cost);
            SetWeaponUpGradeBtnActive(index, cost, level);
        }

        /// <summary>
        /// Checks run in priority order: the level cap, then a free upgrade, then affordability,
        /// then for the power row the main FirePowerLevel cap. Each of the first three fully
        /// decides the button.
        /// </summary>
        private void SetWeaponUpGradeBtnActive(int index, float cost, int level)
        {
            if (level >= _levelMaxs[index])
            {
                View.btnWeaponUpGrades[index].image.sprite = _mainAtlas.GetSprite(UPGRADE_INACTIVE);
                View.txtWeaponUpGradeCosts[index].text = LanguageConfig.MAX;
                View.btnWeaponUpGrades[index].enabled = false;
            }
            else
            {
                int freeIndex = GameGlobalData.FreeUpGradeIndex-2;
                if (freeIndex == index)
                {
                    View.btnWeaponUpGrades[index].enabled = true;
                    View.btnWeaponUpGrades[index].image.sprite = _mainAtlas.GetSprite(UPGRADE_GREEN);
                    View.txtWeaponUpGradeCosts[index].text = LanguageConfig.FREE;
                }
                else
                {
                    // The assignment sets enabled to the affordability result and the if tests
                    // that same value.
                    if (View.btnWeaponUpGrades[index].enabled = (GameGlobalData.CurCoin >= cost))
                    {
                        // Only the power row (index 1) is capped by the main gun. Example: with
                        // FirePowerLevel 3 and weapon power level 3, enough coins still leave the
                        // button disabled with the limited label.
                        if (index % 2 != 0 && level >= GameGlobalData.FirePowerLevel)
                        {
                            View.btnWeaponUpGrades[index].image.sprite = _mainAtlas.GetSprite(UPGRADE_INACTIVE);
                            View.txtWeaponUpGradeCosts[index].text = LanguageConfig.UPGRED_LIMITED;
                            View.btnWeaponUpGrades[index].enabled = false;
                        }
                        else
                        {
                            View.btnWeaponUpGrades[index].image.sprite = _mainAtlas.GetSprite(UPGRADE_ACTIVE);
                        }
                    }
                    else
                    {
                        View.btnWeaponUpGrades[index].image.sprite = _mainAtlas.GetSprite(UPGRADE_INACTIVE);
                    }
                }
            }
        }

        /// <summary>
        /// Index 0 is coin count and index 1 is offline income, each with its own level.
        /// </summary>
        private void SetCoinTabView()
        {
            CoinLevelStruct coinCount = GameGlobalData.GetCoinLevelData(GameGlobalData.CoinCountLevel);
            CoinLevelStruct coinOffLine = GameGlobalData.GetCoinLevelData(GameGlobalData.CoinOffLineLevel);
            string[] values = new string[] { coinCount.CoinCount.ToString(), coinOffLine.OffLine.ToString()};
            int[] levels = new int[] { GameGlobalData.CoinCountLevel, GameGlobalData.CoinOffLineLevel };
            float[] costs = new float[] { GameUtils.UnitToFloat(coinCount.CoinCountCost), GameUtils.UnitToFloat(coinOffLine.OffLineCost) };
            string[] titles = new string[2] { LanguageConfig.COIN_PROPERTY_1, LanguageConfig.COIN_PROPERTY_2 };
            for (int i = 0; i < 2; i++)
            {
                SetCoinUpGradeInfo(i, titles[i], levels[i], values[i], costs[i]);
            }
        }

        private void SetCoinUpGradeInfo(int index, string title, int level, string property, float cost)
        {
            View.txtCoinUpGradeTitles[index].text = string.Format(title, level + 1);
            View.txtCoinLevels[index].text = property;
            // The cost is always written first; SetCoinUpGradeBtnActive replaces it with the free
            // label for the free button.
            View.txtCoinUpGradeCosts[index].text = GameUtils.FloatToUnit(cost);
            SetCoinUpGradeBtnActive(index, cost);
        }

        private void SetCoinUpGradeBtnActive(int index, float cost)
        {
            // Same shift by 4 as OnClickCoinUpGrade, so the free marker and the click handler
            // agree on which coin button is free.
            int freeIndex = GameGlobalData.FreeUpGradeIndex - 4;
            if (freeIndex == index)
            {
                View.btnCoinUpGrades[index].enabled = true;
                View.btnCoinUpGrades[index].image.sprite = _mainAtlas.GetSprite(UPGRADE_GREEN);
                View.txtCoinUpGradeCosts[index].text = LanguageConfig.FREE;
            }
            else
            {
                if (View.btnCoinUpGrades[index].enabled = (GameGlobalData.CurCoin >= cost))
                {
                    View.btnCoinUpGrades[index].image.sprite =_mainAtlas.GetSprite(UPGRADE_ACTIVE);
                }
                else
                {
                    View.btnCoinUpGrades[index].image.sprite = _mainAtlas.GetSprite(UPGRADE_INACTIVE);
                }
            }

        }
        #endregion
    }
}
