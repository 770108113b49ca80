/*
 * Builds the upgrade panel on layer 1 and binds every widget by a path under its root. Each tab
 * body gets two upgrade rows through BindRows, the tab bodies start hidden, and the "PROPERTY"
 * mediator is registered last. Parallel arrays share one index: the tab arrays are ordered main,
 * weapon, coin, and each tab's row arrays keep the order of the row names given to BindRows.
 */
using UnityEngine;
using UnityEngine.UI;

namespace jalvoLia
{
    /// <summary>
    /// The upgrade panel: three tabs (main gun, side weapon, coin), each with two upgrade rows,
    /// and the side weapon list. It finds its widgets by hierarchy path and registers the mediator
    /// under "PROPERTY".
    /// </summary>
    public class PropertyView : UIView
    {
        public Button btnSelect;
        public Button[] btnPropertys;
        public Transform[] tranUpGradeTips;
        public GameObject objLock;
        public GameObject objNewWeaponTip;
        public Image[] imgWeapons;

        public Transform tranMain;
        public Text[] txtMainUpGradeTitles;
        public Text[] txtMainLevels;
        public Text[] txtMainUpGradeCosts;
        public Button[] btnMainUpGrades;

        public Transform tranWeapon;
        public Text[] txtWeaponUpGradeTitles;
        public Text[] txtWeaponLevels;
        public Text[] txtWeaponUpGradeCosts;
        public Button[] btnWeaponUpGrades;
        public Transform tranListParent;
        public GameObject objMaxWeapon;
        public Text txtContent;
        public RectTransform rectTranFreeTip;

        public Transform tranCoin;
        public Text[] txtCoinUpGradeTitles;
        public Text[] txtCoinLevels;
        public Text[] txtCoinUpGradeCosts;
        public Button[] btnCoinUpGrades;

        public PropertyView() : base() { }

        public override void OnLoad()
        {
            base.OnLoad();
            // Layer 1 places this panel behind the dialog, which is on layer 2.
            Transform trans = Singleton<UIViewManager>.Instance.GetLayerTran(1);
            CreateView(ResPath.PROPERTY_VIEW, trans);
        }

        public override void OnInit()
        {
            base.OnInit();
            Transform root = Root.transform;
            btnSelect = root.Find("BtnSelect").GetComponent<Button>();
            // The index order main, weapon, coin is shared by btnPropertys and tranUpGradeTips.
            // The tip is the ImgTip child of each tab button.
            string[] tabs = { "Tabs/BtnMain", "Tabs/BtnWeapon", "Tabs/BtnCoin" };
            btnPropertys = new Button[tabs.Length];
            tranUpGradeTips = new Transform[tabs.Length];
            for (int i = 0; i < tabs.Length; i++)
            {
                btnPropertys[i] = root.Find(tabs[i]).GetComponent<Button>();
                tranUpGradeTips[i] = root.Find(tabs[i] + "/ImgTip");
            }
            objLock = root.Find("Tabs/ObjLock").gameObject;
            objNewWeaponTip = root.Find("Tabs/ObjNewWeaponTip").gameObject;
            // imgWeapons[0] is the icon on the weapon tab button, and imgWeapons[1] is the icon
            // inside the weapon tab body.
            imgWeapons = new Image[] { root.Find("Tabs/BtnWeapon/ImgWeapon").GetComponent<Image>(), root.Find("TranWeapon/ImgWeapon").GetComponent<Image>() };

            tranMain = root.Find("TranMain");
            // Row 0 of the main tab is FireRate and row 1 is FirePower.
            BindRows(tranMain, new string[] { "FireRate", "FirePower" }, out txtMainUpGradeTitles, out txtMainLevels, out txtMainUpGradeCosts, out btnMainUpGrades);
            tranWeapon = root.Find("TranWeapon");
            BindRows(tranWeapon, new string[] { "WeaponFire", "WeaponPower" }, out txtWeaponUpGradeTitles, out txtWeaponLevels, out txtWeaponUpGradeCosts, out btnWeaponUpGrades);
            // The weapon list, the max weapon box and the free tip are found under TranWeapon, not
            // under the root.
            tranListParent = tranWeapon.Find("TranList");
            objMaxWeapon = tranWeapon.Find("ObjMaxWeapon").gameObject;
            txtContent = objMaxWeapon.transform.Find("TxtContent").GetComponent<Text>();
            // The "as" cast leaves rectTranFreeTip null if TranFreeTip is only a plain Transform.
            rectTranFreeTip = tranWeapon.Find("TranFreeTip") as RectTransform;
            tranCoin = root.Find("TranCoin");
            // Row 0 of the coin tab is CoinValue and row 1 is DailyEarning.
            BindRows(tranCoin, new string[] { "CoinValue", "DailyEarning" }, out txtCoinUpGradeTitles, out txtCoinLevels, out txtCoinUpGradeCosts, out btnCoinUpGrades);

            // As the prefab has them, the tab bodies and the new weapon tip start hidden.
            tranMain.gameObject.SetActive(false);
            tranWeapon.gameObject.SetActive(false);
            tranCoin.gameObject.SetActive(false);
            objNewWeaponTip.SetActive(false);

            // The mediator is registered only after every field is bound, because its OnRegister
            // reads the buttons and builds the weapon list straight away.
            ApplicationFacade.Instance.RegisterMediator(new PropertyViewMediator("PROPERTY", this));
        }

        /// <summary>
        /// Each row holds its title, its value, and an upgrade button with the cost on it.
        /// </summary>
        private void BindRows(Transform tab, string[] rows, out Text[] titles, out Text[] levels, out Text[] costs, out Button[] buttons)
        {
            // The out arrays are sized from the row names, so all four line up by index.
            titles = new Text[rows.Length];
            levels = new Text[rows.Length];
            costs = new Text[rows.Length];
            buttons = new Button[rows.Length];
            for (int i = 0; i < rows.Length; i++)
            {
                // Paths are relative to the tab. For TranMain and "FireRate", the cost text is
                // TranMain/FireRate/BtnUpGrade/TxtCost, a child of the upgrade button.
                // Transform.Find returns null for a missing path, so the GetComponent call on it
                // fails before the mediator is registered.
                Transform row = tab.Find(rows[i]);
                titles[i] = row.Find("TxtTitle").GetComponent<Text>();
                levels[i] = row.Find("TxtLevel").GetComponent<Text>();
                buttons[i] = row.Find("BtnUpGrade").GetComponent<Button>();
                costs[i] = row.Find("BtnUpGrade/TxtCost").GetComponent<Text>();
            }
        }

        public override void OnRemove()
        {
            base.OnRemove();
            // The mediator is removed under the same "PROPERTY" name used to register it.
            ApplicationFacade.Instance.RemoveMediator("PROPERTY");
        }
    }
}
