using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Small helpers the host's scene builders share to make objects as a scene file would hold them.
/// </summary>
public static class SceneKit
{
    /// <summary>A GameObject with a name, a parent, a local position, a tag, active or not.</summary>
    public static GameObject Make(string name, Transform parent = null, Vector3 position = default(Vector3),
        string tag = null, bool active = true)
    {
        var go = new GameObject(name);
        Place(go, parent, position, tag, active);
        return go;
    }

    /// <summary>A UI object: its transform is a RectTransform.</summary>
    public static GameObject MakeUI(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name, typeof(RectTransform));
        Place(go, parent, Vector3.zero, null, active);
        return go;
    }

    /// <summary>A UI object holding a Text.</summary>
    public static Text MakeText(string name, Transform parent, string text = "", bool active = true)
    {
        var label = MakeUI(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>A UI object holding an Image with a blank sprite.</summary>
    public static Image MakeImage(string name, Transform parent, bool active = true)
    {
        var image = MakeUI(name, parent, active).AddComponent<Image>();
        image.sprite = new Sprite();
        return image;
    }

    /// <summary>A Button (with its Image) whose label Text, unless label is null, is child 0; onClick calls the listener.</summary>
    public static Button MakeButton(string name, Transform parent, string label, UnityAction onClick = null,
        bool active = true)
    {
        var go = MakeUI(name, parent, active);
        go.AddComponent<Image>().sprite = new Sprite();
        var button = go.AddComponent<Button>();
        if (label != null)
        {
            MakeText("Text", go.transform, label);
        }
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return button;
    }

    /// <summary>A Slider from min to max, at value.</summary>
    public static Slider MakeSlider(string name, Transform parent, float min, float max, float value = 0f,
        bool active = true)
    {
        var slider = MakeUI(name, parent, active).AddComponent<Slider>();
        slider.minValue = min;
        slider.maxValue = max;
        slider.value = value;
        return slider;
    }

    /// <summary>An AudioSource whose output group is named group ("effects" or "music").</summary>
    public static AudioSource AddAudio(GameObject go, string group)
    {
        var source = go.AddComponent<AudioSource>();
        source.outputAudioMixerGroup = Group(group);
        return source;
    }

    static AudioMixerGroup Group(string name)
    {
        var group = new AudioMixerGroup();
        group.name = name;
        return group;
    }

    static void Place(GameObject go, Transform parent, Vector3 position, string tag, bool active)
    {
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        go.transform.localPosition = position;
        if (tag != null)
        {
            go.tag = tag;
        }
        if (!active)
        {
            go.SetActive(false);
        }
    }
}
