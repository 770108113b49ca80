// Stand-in for Unity's Resources and the assets it gives. A TextAsset is read from the Resources
// folder beside the program; prefabs, atlases, sprites and sounds are not shipped, so each comes
// back as a blank placeholder named after its path.
using System;
using System.IO;
using UnityEngine.U2D;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object
        {
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (typeof(T) == typeof(TextAsset))
            {
                string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
                string[] files = Directory.Exists(folder) ? Directory.GetFiles(folder, name + ".*") : new string[0];
                if (files.Length == 0) return null;
                return (T)(Object)new TextAsset(File.ReadAllText(files[0])) { name = name };
            }
            if (typeof(T) == typeof(GameObject)) return (T)(Object)new GameObject(name, false);
            var asset = (T)Activator.CreateInstance(typeof(T));
            asset.name = name;
            return asset;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }

        public string text { get; private set; }
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    /// <summary>Sound is a device: what plays, and at what volume, goes to the log.</summary>
    public class AudioSource : Behaviour
    {
        private float _volume = 1f;

        public float volume
        {
            get { return _volume; }
            set
            {
                _volume = value;
                Debug.Log(string.Format("[sound] {0} volume {1}", gameObject.name, value));
            }
        }

        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log(string.Format("[sound] {0} plays {1} at volume {2}", gameObject.name, clip.name, _volume));
        }
    }

    /// <summary>Rendering is a device: an effect that plays goes to the log.</summary>
    public class ParticleSystem : Component
    {
        public void Play()
        {
            Debug.Log(string.Format("[effect] {0} plays at {1}", gameObject.name, transform.position));
        }
    }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        public Sprite GetSprite(string name)
        {
            return new Sprite { name = name };
        }
    }
}
