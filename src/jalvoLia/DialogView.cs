/*
 * Builds the dialog screen from ResPath.DIALOG_VIEW on layer 2. It binds the content text and the
 * two buttons by child name, then registers the "DIALOG" mediator. That mediator is removed under
 * the same name when the view is removed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace jalvoLia
{
    /// <summary>
    /// The dialog in front of the other screens; it registers its mediator under "DIALOG".
    /// </summary>
    public class DialogView : UIView
    {
        public Text TxtContent;
        public Button BtnVedio;
        public Button BtnClaim;

        public DialogView() : base() { }

        public override void OnLoad()
        {
            base.OnLoad();
            Transform trans = Singleton<UIViewManager>.Instance.GetLayerTran(2);
            CreateView(ResPath.DIALOG_VIEW, trans);
        }

        public override void OnInit()
        {
            base.OnInit();
            Transform root = Root.transform;
            TxtContent = root.Find("TxtContent").GetComponent<Text>();
            BtnVedio = root.Find("BtnVedio").GetComponent<Button>();
            BtnClaim = root.Find("BtnClaim").GetComponent<Button>();
            // The mediator is registered only after the three fields are set, because
            // DialogViewMediator.OnRegister adds listeners to BtnVedio and BtnClaim at once.
            ApplicationFacade.Instance.RegisterMediator(new DialogViewMediator("DIALOG", this));
        }

        public override void OnRemove()
        {
            base.OnRemove();
            ApplicationFacade.Instance.RemoveMediator("DIALOG");
        }
    }
}
