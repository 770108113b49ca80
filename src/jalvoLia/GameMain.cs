using UnityEngine;

namespace jalvoLia
{
    /// <summary>
    /// The start: loads the tables and the saved progress, sets the volumes, and opens the main
    /// screen and the upgrade panel.
    /// </summary>
    public class GameMain : MonoBehaviour
    {
        void Start()
        {
            Singleton<GameJson>.Instance.Init();
            Singleton<GameJson>.Instance.InitABTest();
            GameGlobalData.InitPlayerPrefs();
            if (GameGlobalData.IsMusice)
            {
                Singleton<AudioManager>.Instance.SetAllVolume(GameGlobalData.BGM_VOLUME, GameGlobalData.SOUND_VOLUME);
            }
            else
            {
                Singleton<AudioManager>.Instance.SetAllVolume(0, 0);
            }
            Singleton<UIViewManager>.Instance.ShowView("MAIN_VIEW", "MAIN_INIT", null);
            Singleton<UIViewManager>.Instance.ShowView("PROPERTY_VIEW", "PROPERTY_INIT", null);
        }
    }
}
