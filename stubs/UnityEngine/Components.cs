// Stand-in for Unity's built-in components. Each keeps the state that the scripts set so that a
// caller can read it back; no physics, animation, rendering or sound is simulated.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum HumanBodyBones { RightUpperArm = 14, LeftHand = 17, RightHand = 18 }
    public enum AvatarIKGoal { LeftHand = 2, RightHand = 3 }
    public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1 }
    public enum RigidbodyConstraints { None = 0 }
    public enum RigidbodyConstraints2D { None = 0, FreezePosition = 3, FreezeRotation = 4, FreezeAll = 7 }

    public class Animator : Behaviour
    {
        /// <summary>The parameters and triggers that the scripts set, and the last state played.</summary>
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>Bone transforms that the host assigns, as the avatar would map them.</summary>
        public readonly Dictionary<HumanBodyBones, Transform> bones = new Dictionary<HumanBodyBones, Transform>();
        public readonly Dictionary<AvatarIKGoal, Vector3> ikPositions = new Dictionary<AvatarIKGoal, Vector3>();
        public readonly Dictionary<AvatarIKGoal, float> ikWeights = new Dictionary<AvatarIKGoal, float>();
        public string playing;
        public bool applyRootMotion { get; set; }
        public float speed { get; set; } = 1f;

        public void SetTrigger(string name) => parameters[name] = true;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void Play(string stateName) => playing = stateName;
        public Transform GetBoneTransform(HumanBodyBones bone) => bones.TryGetValue(bone, out var t) ? t : null;
        public void SetIKPosition(AvatarIKGoal goal, Vector3 goalPosition) => ikPositions[goal] = goalPosition;
        public void SetIKPositionWeight(AvatarIKGoal goal, float value) => ikWeights[goal] = value;
    }

    public class PhysicsMaterial2D : Object
    {
        public float bounciness { get; set; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public float gravityScale { get; set; } = 1f;
        public RigidbodyType2D bodyType { get; set; }
        public RigidbodyConstraints2D constraints { get; set; }
        public PhysicsMaterial2D sharedMaterial { get; set; }

        /// <summary>Adds the force's change of velocity over one physics step.</summary>
        public void AddForce(Vector2 force) => velocity += force / mass * Time.fixedDeltaTime;
        public void AddForceAtPosition(Vector2 force, Vector2 position) => AddForce(force);
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public PhysicsMaterial2D sharedMaterial { get; set; }
    }

    public class BoxCollider2D : Collider2D { }
    public class CircleCollider2D : Collider2D { }
    public class PolygonCollider2D : Collider2D { }

    public class CapsuleCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }

    /// <summary>What the physics engine hands to OnCollisionEnter2D; the host builds it.</summary>
    public class Collision2D
    {
        public Collision2D(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }

    public class AreaEffector2D : Behaviour
    {
        public float forceMagnitude { get; set; }
    }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody { get; set; }
    }

    public class HingeJoint2D : Joint2D { }
    public class DistanceJoint2D : Joint2D { }
    public class WheelJoint2D : Joint2D { }

    public class Joint : Component
    {
        public bool enableCollision { get; set; }
    }

    public class CharacterJoint : Joint
    {
        public bool enableProjection { get; set; }
        public float projectionAngle { get; set; }
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset { get; set; }
        public void SetTextureOffset(string name, Vector2 value) { if (name == "_MainTex") mainTextureOffset = value; }
    }

    public class Renderer : Component
    {
        Material[] instances;
        public bool enabled { get; set; } = true;
        public Material material { get { return materials[0]; } set { materials = new[] { value }; } }
        public Material[] materials
        {
            get { return instances ?? (instances = new[] { new Material() }); }
            set { instances = value; }
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
    }

    public class LineRenderer : Renderer
    {
        public readonly List<Vector3> positions = new List<Vector3>();
        public int positionCount
        {
            get { return positions.Count; }
            set { while (positions.Count < value) positions.Add(Vector3.zero); positions.RemoveRange(value, positions.Count - value); }
        }
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public class AudioSource : Behaviour
    {
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public static Camera main
        {
            get
            {
                foreach (var g in FrameLoop.SceneObjects())
                    if (g.activeInHierarchy && g.CompareTag("MainCamera") && g.GetComponent<Camera>() is Camera c && c.enabled) return c;
                return null;
            }
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic { }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable { }
}
