/*
 * One entry in the side weapon list. Awake binds its button, caption and icon. A click hands the
 * item's ID to the callback set by SetOnClick. SetLock and SetUnLock swap the button sprite and
 * turn clicking off or on.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace jalvoLia
{
    /// <summary>
    /// One side weapon in the panel's list (ResPath.UI_WEAPON_ITEM); a click hands on its ID.
    /// </summary>
    public class UIWeaponItem : MonoBehaviour
    {
        public int ID;
        public Text TxtContent;
        public Button btnClick;
        private Image _imgIcon;
        private Action<int> _onClick;

        void Awake()
        {
            btnClick = GetComponent<Button>();
            TxtContent = transform.Find("TxtContent").GetComponent<Text>();
            _imgIcon = transform.Find("ImgIcon").GetComponent<Image>();
            // ID and _onClick are read when the click happens, so values set after Awake still
            // apply. Without a callback, a click does nothing.
            btnClick.onClick.AddListener(() =>
            {
                if (_onClick != null) _onClick(ID);
            });
        }

        public void SetParent(Transform parent)
        {
            // Passing false keeps the item's local layout instead of its world position.
            transform.SetParent(parent, false);
        }

        public void SetOnClick(Action<int> onClick)
        {
            _onClick = onClick;
        }

        public void SetIcon(Sprite sprite)
        {
            _imgIcon.sprite = sprite;
        }

        public void SetUnLock(Sprite sprite)
        {
            btnClick.image.sprite = sprite;
            // Unlocking turns the button on, but it leaves the caption that SetLock wrote.
            btnClick.enabled = true;
        }

        /// <summary>
        /// Not clickable; the caption tells the level that opens it.
        /// </summary>
        public void SetLock(Sprite sprite, int unlockLevel)
        {
            btnClick.image.sprite = sprite;
            // With the Button disabled, clicks stop reaching the listener.
            btnClick.enabled = false;
            TxtContent.text = string.Format(LanguageConfig.UNLOCK, unlockLevel);
        }
    }
}
