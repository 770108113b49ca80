// A small working replacement for DOTween (DG.Tweening; no registry here serves it): sequences and
// the move tweens the game's code calls. A tween moves its value over the frames that run, then
// calls onComplete; an empty sequence completes on its next frame. A hidden MonoBehaviour runs them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public class Tween
    {
        public TweenCallback onComplete;
        private readonly float _duration;
        private readonly Action<float> _apply;
        private float _elapsed;
        private int _startFrame;
        private bool _autoKill = true;

        internal Tween(float duration, Action<float> apply)
        {
            _duration = duration;
            _apply = apply;
            _startFrame = Time.frameCount;
            DOTween.Start(this);
        }

        public Tween SetAutoKill(bool autoKillOnCompletion)
        {
            _autoKill = autoKillOnCompletion;
            return this;
        }

        /// <summary>Tweens play from the frame after they are made; this keeps them playing.</summary>
        public void Play() { }

        /// <summary>Plays a kept tween again from its start; a killed one stays dead.</summary>
        public void Restart()
        {
            if (!DOTween.IsKept(this)) return;
            _elapsed = 0;
            _startFrame = Time.frameCount;
            DOTween.Start(this);
        }

        /// <summary>Advances one frame; true once complete.</summary>
        internal bool Step(float deltaTime)
        {
            if (Time.frameCount == _startFrame) return false;
            _elapsed = Math.Min(_elapsed + deltaTime, _duration);
            if (_apply != null) _apply(_duration == 0 ? 1 : _elapsed / _duration);
            if (_elapsed < _duration) return false;
            if (onComplete != null) onComplete();
            if (_autoKill) DOTween.Kill(this);
            return true;
        }
    }

    public class Tweener : Tween
    {
        internal Tweener(float duration, Action<float> apply) : base(duration, apply) { }
    }

    public class Sequence : Tween
    {
        internal Sequence() : base(0, null) { }
    }

    public static class DOTween
    {
        private static readonly List<Tween> _playing = new List<Tween>();
        private static readonly List<Tween> _kept = new List<Tween>();
        private static GameObject _runner;

        public static Sequence Sequence() { return new Sequence(); }

        internal static void Start(Tween tween)
        {
            if (_runner == null)
            {
                _runner = new GameObject("[DOTween]");
                _runner.AddComponent<DOTweenComponent>();
            }
            if (!_kept.Contains(tween)) _kept.Add(tween);
            if (!_playing.Contains(tween)) _playing.Add(tween);
        }

        internal static bool IsKept(Tween tween) { return _kept.Contains(tween); }

        internal static void Kill(Tween tween) { _kept.Remove(tween); }

        internal static void Update(float deltaTime)
        {
            foreach (var tween in _playing.ToArray())
            {
                if (tween.Step(deltaTime)) _playing.Remove(tween);
            }
        }
    }

    public class DOTweenComponent : MonoBehaviour
    {
        private void Update() { DOTween.Update(Time.deltaTime); }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.position;
            return new Tweener(duration, t => target.position = from + (endValue - from) * t);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            Vector3 from = target.position;
            return new Tweener(duration, t => target.position = new Vector3(target.position.x, from.y + (endValue - from.y) * t, target.position.z));
        }
    }
}
