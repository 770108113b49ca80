using UnityEngine;

namespace jalvoLia
{
    /// <summary>
    /// Background music and sounds, each on its own source; sounds play at the sound volume.
    /// </summary>
    public class AudioManager
    {
        private readonly AudioSource _bgm;
        private readonly AudioSource _sound;

        public AudioManager()
        {
            _bgm = new GameObject("Bgm").AddComponent<AudioSource>();
            _sound = new GameObject("Sound").AddComponent<AudioSource>();
        }

        public void PlaySound(string name)
        {
            _sound.PlayOneShot(Resources.Load<AudioClip>("Sound/" + name));
        }

        public void SetAllVolume(float bgm, float sound)
        {
            _bgm.volume = bgm;
            _sound.volume = sound;
        }
    }
}
