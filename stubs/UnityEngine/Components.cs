// Stands in for the Unity engine: the built-in components and assets that the game's scripts use,
// holding their state with no rendering, sound or physics behind them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get { return FindObjectOfType<Camera>(); }
        }

        /// <summary>
        /// For an orthographic camera: pixels to world units around the camera's position.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float height = 2f * orthographicSize;
            float width = height * Screen.width / Screen.height;
            Vector3 offset = new Vector3((position.x / Screen.width - 0.5f) * width, (position.y / Screen.height - 0.5f) * height, position.z);
            return transform.position + offset;
        }
    }

    public class Animator : Component
    {
        private Dictionary<string, int> parameters;
        public float speed = 1f;

        public void SetTrigger(string name)
        {
            SetInteger(name, 1);
        }

        public bool GetBool(string name)
        {
            return GetInteger(name) != 0;
        }

        public void SetInteger(string name, int value)
        {
            // Made on first use, so that an instantiated copy doesn't share its original's.
            (parameters ??= new Dictionary<string, int>())[name] = value;
        }

        public int GetInteger(string name)
        {
            return parameters != null && parameters.TryGetValue(name, out int value) ? value : 0;
        }
    }

    public struct AnimatorStateInfo
    {
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateMachineEnter(Animator animator, int stateMachinePathHash)
        {
        }
    }

    public struct ParticleCollisionEvent
    {
        public Vector3 intersection;
    }

    public class ParticleSystem : Component
    {
        private List<(GameObject other, ParticleCollisionEvent collision)> collisions;
        public Color startColor;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        /// <summary>
        /// The host's physics records that a particle hit other there.
        /// </summary>
        public void AddCollisionEvent(GameObject other, Vector3 intersection)
        {
            (collisions ??= new List<(GameObject, ParticleCollisionEvent)>()).Add((other, new ParticleCollisionEvent { intersection = intersection }));
        }

        /// <summary>
        /// Hands out the collisions with other once, as Unity hands out a frame's.
        /// </summary>
        public int GetCollisionEvents(GameObject other, List<ParticleCollisionEvent> collisionEvents)
        {
            collisionEvents.Clear();
            collisionEvents.AddRange(collisions?.Where(c => c.other == other).Select(c => c.collision) ?? Enumerable.Empty<ParticleCollisionEvent>());
            collisions?.RemoveAll(c => c.other == other);
            return collisionEvents.Count;
        }
    }

    public class AudioSource : Component
    {
        public bool mute;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Collider2D : Component
    {
    }
}
