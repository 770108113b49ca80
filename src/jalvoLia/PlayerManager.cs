using UnityEngine;

namespace jalvoLia
{
    public class PlayerManager
    {
        private Transform _leader;
        private Transform _weapon;

        /// <summary>
        /// The player, made at Player_InitPos with the equipped weapon on first use.
        /// </summary>
        public Transform GetLeader()
        {
            if (_leader == null)
            {
                _leader = Singleton<ResLoadManager>.Instance.ResLoad<Transform>(ResPath.PLAYER);
                _leader.position = GameGlobalData.Player_InitPos;
                ChangeLeaderWeapon();
            }
            return _leader;
        }

        /// <summary>
        /// Puts the weapon of WeaponID on the leader in place of the old one.
        /// </summary>
        public void ChangeLeaderWeapon()
        {
            // A leader not made yet gets the weapon as it is made.
            if (_leader == null)
            {
                GetLeader();
                return;
            }
            if (_weapon != null)
            {
                GameObject.Destroy(_weapon.gameObject);
                _weapon = null;
            }
            if (GameGlobalData.WeaponID >= 0)
            {
                _weapon = Singleton<ResLoadManager>.Instance.ResLoad<Transform>(string.Format(ResPath.WEAPON, GameGlobalData.WeaponID));
                _weapon.SetParent(_leader, false);
            }
        }

        /// <summary>
        /// Fire rate times fire power at the current levels.
        /// </summary>
        public float GetOutputFire()
        {
            return GameGlobalData.GetFireSpeedData().Count * GameUtils.UnitToFloat(GameGlobalData.GetFirePowerData().Power);
        }
    }
}
