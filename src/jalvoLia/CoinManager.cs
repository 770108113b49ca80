using System;
using DG.Tweening;
using UnityEngine;

namespace jalvoLia
{
    public class CoinManager
    {
        /// <summary>
        /// The items a round can drop.
        /// </summary>
        public enum Type
        {
        }

        private const float RADIUS = 100f;

        /// <summary>
        /// Spawns count coins in a circle around from and flies them to to; onComplete runs once,
        /// when the last has landed.
        /// </summary>
        public void PlayAnimByCircle(int count, Vector3 from, Vector3 to, float duration, Action onComplete)
        {
            int landed = 0;
            for (int i = 0; i < count; i++)
            {
                Transform coin = Singleton<ResLoadManager>.Instance.ResLoad<Transform>(ResPath.FLOATCOIN);
                double angle = 2 * Math.PI * i / count;
                coin.position = from + new Vector3((float)Math.Cos(angle), (float)Math.Sin(angle)) * RADIUS;
                Tweener tween = coin.DOMove(to, duration);
                tween.onComplete = () =>
                {
                    GameObject.Destroy(coin.gameObject);
                    landed++;
                    if (landed == count && onComplete != null) onComplete();
                };
            }
        }
    }
}
