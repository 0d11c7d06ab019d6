// Stand-in for Unity's rendering, camera, animation, audio and particle API (not the real thing): nothing is drawn or played.
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material mat;
        public Material material { get => mat ?? (mat = new Material()); set => mat = value; }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class Canvas : Component
    {
        public static void ForceUpdateCanvases() { }
    }

    public class Camera : Component
    {
        const float W = 1920f, H = 1080f; // the fixed screen
        public float fieldOfView { get; set; } = 60f;

        float Tan => (float)Math.Tan(fieldOfView * Math.PI / 360.0);

        /// <summary>
        /// In this stub the ray starts at the camera's position, not on the near clip plane as in
        /// Unity.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 d = new Vector3((pos.x / W * 2f - 1f) * Tan * W / H, (pos.y / H * 2f - 1f) * Tan, 1f);
            return new Ray(transform.position, transform.rotation * d);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((l.x / (l.z * Tan * W / H) + 1f) / 2f * W, (l.y / (l.z * Tan) + 1f) / 2f * H, l.z);
        }
    }

    public class Animator : Component
    {
        public string state; // the state last asked to play
        public float speed { get; set; } = 1f;
        /// <summary>
        /// Only the state name is kept: no animation runs, and the layer and normalizedTime are
        /// ignored.
        /// </summary>
        public void Play(string stateName) { state = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { state = stateName; }
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration) { state = stateName; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public void Play() { }
        public void Stop() { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public class ParticleSystem : Component
    {
        const float Duration = 5f; // Unity's default duration of a system
        float left;
        public bool isStopped => left <= 0f;
        public void Play() { left = Duration; }
        public void Stop() { left = 0f; }
        internal override void EngineTick() { if (left > 0f) left -= Time.deltaTime; }
    }
}
