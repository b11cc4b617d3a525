using UnityEngine;

/// <summary>
/// Scene-building helpers the play and game-over scenes add to SceneKit's: colliders, bodies, clips, sticks.
/// </summary>
public static class SceneKitPlay
{
    /// <summary>A BoxCollider of the given size, centred at center (local), solid or a trigger.</summary>
    public static BoxCollider Box(GameObject go, Vector3 size, Vector3 center, bool trigger = false)
    {
        var box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.center = center;
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>A Rigidbody, kinematic ones without gravity.</summary>
    public static Rigidbody Body(GameObject go, bool kinematic)
    {
        var body = go.AddComponent<Rigidbody>();
        body.isKinematic = kinematic;
        body.useGravity = !kinematic;
        return body;
    }

    /// <summary>A blank clip named after the sound.</summary>
    public static AudioClip Clip(string name)
    {
        var clip = new AudioClip();
        clip.name = name;
        return clip;
    }

    /// <summary>Blank sprites, one per name.</summary>
    public static Sprite[] Sprites(int count)
    {
        var sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = new Sprite();
        }
        return sprites;
    }

    /// <summary>One child per stick, named as Singleton.Sticks, in its order.</summary>
    public static GameObject[] Sticks(Transform parent)
    {
        var names = System.Enum.GetNames(typeof(Singleton.Sticks));
        var sticks = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            sticks[i] = SceneKit.Make(names[i], parent);
        }
        return sticks;
    }

    /// <summary>One model per character, named as the scripts compare them (Singleton.dangelo for Dangelo), each with an Animator.</summary>
    public static GameObject[] Characters(Transform parent, Vector3 position)
    {
        string[] names = { "Iqbal", "Andy", Singleton.dangelo, "Kartik", "Maria", "Veer" };
        var models = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            models[i] = SceneKit.Make(names[i], parent, position);
            models[i].AddComponent<Animator>();
        }
        return models;
    }
}
