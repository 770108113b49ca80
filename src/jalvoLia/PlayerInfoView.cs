using UnityEngine;
using UnityEngine.UI;
using PureMVC.Interfaces;
namespace jalvoLia
{
    /// <summary>
    /// This component is empty and adds no behaviour.
    /// </summary>
    public class PlayerInfoView : MonoBehaviour
    {
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
