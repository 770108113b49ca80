// A small working replacement for the Timer library (no registry here serves it). On each frame
// after the one it was registered on, onUpdate gets the seconds of the current cycle, exactly the
// duration on the frame it fires; then onComplete runs and a looped timer begins its next cycle.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Timer
{
    private static readonly List<Timer> _timers = new List<Timer>();
    private static GameObject _runner;

    private readonly float _duration;
    private readonly Action _onComplete;
    private readonly Action<float> _onUpdate;
    private readonly bool _isLooped;
    private readonly int _startFrame;
    private float _elapsed;

    private Timer(float duration, Action onComplete, Action<float> onUpdate, bool isLooped)
    {
        _duration = duration;
        _onComplete = onComplete;
        _onUpdate = onUpdate;
        _isLooped = isLooped;
        _startFrame = Time.frameCount;
    }

    public static Timer Register(float duration, Action onComplete, Action<float> onUpdate = null, bool isLooped = false)
    {
        if (_runner == null)
        {
            _runner = new GameObject("[Timer]");
            _runner.AddComponent<TimerComponent>();
        }
        var timer = new Timer(duration, onComplete, onUpdate, isLooped);
        _timers.Add(timer);
        return timer;
    }

    public void Cancel()
    {
        _timers.Remove(this);
    }

    private void Step(float deltaTime)
    {
        if (Time.frameCount == _startFrame) return;
        _elapsed = Math.Min(_elapsed + deltaTime, _duration);
        if (_onUpdate != null) _onUpdate(_elapsed);
        if (_elapsed < _duration) return;
        if (_onComplete != null) _onComplete();
        if (_isLooped) _elapsed = 0;
        else Cancel();
    }

    private class TimerComponent : MonoBehaviour
    {
        private void Update()
        {
            foreach (var timer in _timers.ToArray())
            {
                if (_timers.Contains(timer)) timer.Step(Time.deltaTime);
            }
        }
    }
}
