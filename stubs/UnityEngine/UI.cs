// Stand-in for UnityEngine.UI: Graphic (Text, Image) and Selectable (Button, Slider), without drawing or
// pointer handling; the host presses a Button by invoking its onClick and drags a Slider by setting its value.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        private float _minValue;
        private float _maxValue = 1f;
        private float _value;

        public SliderEvent onValueChanged { get; set; } = new SliderEvent();

        public float minValue
        {
            get => _minValue;
            set
            {
                _minValue = value;
                Set(_value);
            }
        }

        public float maxValue
        {
            get => _maxValue;
            set
            {
                _maxValue = value;
                Set(_value);
            }
        }

        public float value
        {
            get => _value;
            set => Set(value);
        }

        // As in Unity: the value is clamped to [minValue, maxValue] and onValueChanged is raised only on a change.
        private void Set(float input)
        {
            float clamped = Mathf.Clamp(input, _minValue, _maxValue);
            if (_value == clamped)
            {
                return;
            }
            _value = clamped;
            onValueChanged.Invoke(clamped);
        }
    }
}
