using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace jalvoLia
{
    /// <summary>
    /// Hands a pointer-down on its object to ActionPointerDown.
    /// </summary>
    public class CustomEventHandler : MonoBehaviour, IPointerDownHandler
    {
        public Action<PointerEventData> ActionPointerDown;

        public void OnPointerDown(PointerEventData eventData)
        {
            if (ActionPointerDown != null) ActionPointerDown(eventData);
        }
    }
}
