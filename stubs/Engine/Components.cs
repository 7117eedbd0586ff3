// Stands in for the Unity engine: the sprite, particle, physics and audio components. Nothing is
// drawn or simulated; each keeps the values it is given, and sounds are printed.
using System;

namespace UnityEngine
{
    public class Sprite : Object
    {
        /// <summary>
        /// Create ignores rect, pivot and pixelsPerUnit and only names the sprite after the texture
        /// size; Unity builds a real sprite from that region of the texture.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { name = "Sprite " + texture.width + "x" + texture.height };
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    /// <summary>
    /// A straight line between the first and the last key, clamped outside them.
    /// </summary>
    public class AnimationCurve
    {
        readonly float startTime, startValue, endTime, endValue;

        AnimationCurve(float startTime, float startValue, float endTime, float endValue)
        {
            this.startTime = startTime;
            this.startValue = startValue;
            this.endTime = endTime;
            this.endValue = endValue;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(timeStart, valueStart, timeEnd, valueEnd);
        }

        public float Evaluate(float time)
        {
            return Mathf.Lerp(startValue, endValue, Mathf.InverseLerp(startTime, endTime, time));
        }
    }

    public class ParticleSystem : Component
    {
        Color startColor = Color.white;
        public bool isPlaying;

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public void Play()
        {
            isPlaying = true;
        }

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public Color startColor
            {
                get { return system.startColor; }
                set { system.startColor = value; }
            }
        }
    }

    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public enum RigidbodyConstraints2D
    {
        None,
        FreezeAll
    }

    public class Rigidbody2D : Component
    {
        public Vector2 force;
        public RigidbodyConstraints2D constraints;
        public float gravityScale = 1f;
        public float mass = 1f;

        /// <summary>
        /// AddForce only sums the force into the force field and ignores mode, and nothing moves;
        /// Unity changes the body's velocity in its physics step, applying Impulse at once and
        /// Force over time.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            this.force = new Vector2(this.force.x + force.x, this.force.y + force.y);
        }
    }

    public static class Physics2D
    {
        public static Vector2 gravity { get; set; } = new Vector2(0f, -9.81f);
    }

    public class Collider2D : Behaviour
    {
    }

    /// <summary>
    /// A contact that the host reports, with the collider that was hit.
    /// </summary>
    public class Collision2D
    {
        public readonly Collider2D collider;

        public Collision2D(Collider2D collider)
        {
            this.collider = collider;
        }

        public Transform transform
        {
            get { return collider.transform; }
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1f;
        public float volume = 1f;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            Device.Say("play " + clip.name);
        }

        public void Pause()
        {
            isPlaying = false;
            Device.Say("pause " + clip.name);
        }

        public void PlayOneShot(AudioClip sound)
        {
            Device.Say(String.Format("sound {0} (pitch {1:0.###}, volume {2:0.##})", sound.name, pitch, volume));
        }
    }
}
