using UnityEngine;

namespace jalvoLia
{
    /// <summary>
    /// The level-up effect (ResPath.UPGRADE), made on first use and played again at each upgrade.
    /// </summary>
    public class UpGradeEffect
    {
        private const float DURATION = 1f;
        private ParticleSystem _effect;

        public void Spawn(Vector3 position, bool isAutoHide)
        {
            if (_effect == null)
            {
                _effect = Singleton<ResLoadManager>.Instance.ResLoad<ParticleSystem>(ResPath.UPGRADE);
            }
            _effect.transform.position = position;
            _effect.gameObject.SetActive(true);
            _effect.Play();
            if (isAutoHide)
            {
                Timer.Register(DURATION, () => _effect.gameObject.SetActive(false));
            }
        }
    }
}
