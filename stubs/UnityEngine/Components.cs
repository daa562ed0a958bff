// Stand-in for Unity's AudioSource, Camera, Rigidbody, BoxCollider and Collision. A sound played
// is written as a line; bodies and boxes take part in Engine's collision step.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public bool mute;

        public void PlayOneShot(AudioClip clip)
        {
            Engine.Print("sound: " + (clip == null ? "none" : clip.name));
        }
    }

    public class Camera : Behaviour
    {
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;

        /// <summary>An impulse on a body of mass 1.</summary>
        public void AddForce(Vector3 force)
        {
            velocity += force;
        }
    }

    public class BoxCollider : Behaviour
    {
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }
}
