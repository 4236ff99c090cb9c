// Stands in for the Unity engine: the components and assets that the game's scripts use. Each
// ToString tells what the component holds, for the example's show command.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum HideFlags
    {
        None,
        DontSave
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AnimationClip : Object
    {
    }

    public class Shader : Object
    {
        static readonly List<string> properties = new List<string>();

        /// <summary>
        /// A shader of that name; none for an empty name.
        /// </summary>
        public static Shader Find(string name)
        {
            return string.IsNullOrEmpty(name) ? null : new Shader { name = name };
        }

        /// <summary>
        /// One stable id a property name.
        /// </summary>
        public static int PropertyToID(string name)
        {
            if (!properties.Contains(name))
                properties.Add(name);
            return properties.IndexOf(name);
        }

        internal static string PropertyName(int id) => properties[id];
    }

    public class Material : Object
    {
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();

        public Material(Shader shader)
        {
        }

        public void SetFloat(int nameID, float value)
        {
            floats[nameID] = value;
        }

        public float GetFloat(int nameID)
        {
            return floats.TryGetValue(nameID, out float value) ? value : 0f;
        }

        public override string ToString()
        {
            return name + string.Concat(floats.Select(property => ", " + Shader.PropertyName(property.Key) + " " + property.Value));
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        public override string ToString() => "field of view " + fieldOfView;
    }

    public class Canvas : Behaviour
    {
        public override string ToString() => "enabled " + enabled;
    }

    public class Renderer : Component
    {
        public Material material;

        public override string ToString() => "material " + material;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Collider : Component
    {
    }

    /// <summary>
    /// Moves by the horizontal velocity times deltaTime; the stand-in has no gravity.
    /// </summary>
    public class CharacterController : Collider
    {
        public void SimpleMove(Vector3 speed)
        {
            transform.position = transform.position + new Vector3(speed.x, 0f, speed.z) * Time.deltaTime;
        }
    }

    public enum ForceMode
    {
        Acceleration
    }

    public class Rigidbody : Component
    {
        public float maxAngularVelocity = 7f;
        public Vector3 angularVelocity;

        /// <summary>
        /// As an acceleration, the torque in local axes raises the angular velocity by itself times
        /// deltaTime, up to maxAngularVelocity.
        /// </summary>
        public void AddRelativeTorque(Vector3 torque, ForceMode mode)
        {
            angularVelocity = angularVelocity + transform.rotation * torque * Time.deltaTime;
            float speed = Vector3.Distance(angularVelocity, new Vector3());
            if (speed > maxAngularVelocity)
                angularVelocity = angularVelocity * (maxAngularVelocity / speed);
        }

        public override string ToString() => "angular velocity " + angularVelocity;
    }

    public struct AnimatorStateInfo
    {
        internal string state;

        public bool IsName(string name) => state == name;
    }

    /// <summary>
    /// Holds its parameters and the state last played; the controller asset's transitions are not
    /// run.
    /// </summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        string state;

        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object value) && (bool)value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void Play(string stateName) => state = stateName;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo { state = state };
        }

        public override string ToString()
        {
            return "state " + (state ?? "none") + string.Concat(parameters.Select(parameter => ", " + parameter.Key + " " + parameter.Value));
        }
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;

        public override string ToString() => "clip " + clip;
    }

    public class AudioSource : Behaviour
    {
        int plays;

        public AudioClip clip;
        public float volume = 1f;

        public void PlayDelayed(float delay)
        {
            plays++;
        }

        public override string ToString() => "clip " + clip + ", volume " + volume + ", played " + plays + " times";
    }
}
