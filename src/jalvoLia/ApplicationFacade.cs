/*
 * Builds the single game facade the first time Instance is read. Its constructor registers
 * MainProxy under MAIN_PROXY and routes the upgrade notifications and GAME_START to their
 * commands. Sending one of those names then runs the matching command.
 */
using PureMVC.Patterns;

namespace jalvoLia
{
    /// <summary>
    /// The game's facade: holds MainProxy and the commands that apply upgrades and start a round.
    /// </summary>
    public class ApplicationFacade : Facade
    {
        public const string MAIN_PROXY = "MAIN_PROXY";

        public static ApplicationFacade Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new ApplicationFacade();
                }
                return (ApplicationFacade)m_instance;
            }
        }

        /// <summary>
        /// The constructor is protected, so the facade is only built through Instance.
        /// </summary>
        protected ApplicationFacade()
        {
            RegisterProxy(new MainProxy(MAIN_PROXY));
            // The paid and the _FREE name of each upgrade, main, weapon and coin, all go to the
            // same UpGradeCommand.
            RegisterCommand("MAIN_PORPERTY_UPGRADE", typeof(UpGradeCommand));
            RegisterCommand("MAIN_PORPERTY_UPGRADE_FREE", typeof(UpGradeCommand));
            RegisterCommand("WEAPON_PORPERTY_UPGRADE", typeof(UpGradeCommand));
            RegisterCommand("WEAPON_PORPERTY_UPGRADE_FREE", typeof(UpGradeCommand));
            RegisterCommand("COIN_PORPERTY_UPGRADE", typeof(UpGradeCommand));
            RegisterCommand("COIN_PORPERTY_UPGRADE_FREE", typeof(UpGradeCommand));
            RegisterCommand("GAME_START", typeof(GameStartCommand));
        }
    }
}
