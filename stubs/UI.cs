// Stand-in for the Unity engine (not Unity's code): UnityEngine.UI. Nothing is drawn; an Image is a
// blank placeholder, and CrossFadeAlpha records what it was asked, so a run can see it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        [SerializeField]
        private Color _color = new Color(1, 1, 1, 1);

        public Color color
        {
            get { return _color; }
            set { _color = value; }
        }

        public RectTransform rectTransform
        {
            get { return (RectTransform)transform; }
        }

        /// <summary>
        /// The alpha that the last CrossFadeAlpha asked for, and over how long.
        /// </summary>
        public float CrossFadeTarget { get; private set; } = 1;

        public float CrossFadeDuration { get; private set; }

        /// <summary>
        /// Only records the request: Unity fades the CanvasRenderer's alpha over the duration,
        /// while here nothing changes and ignoreTimeScale is unused.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            CrossFadeTarget = alpha;
            CrossFadeDuration = duration;
        }
    }

    public class Text : Graphic
    {
        [SerializeField]
        private string _text = "";

        public string text
        {
            get { return _text; }
            set { _text = value; }
        }
    }

    public class Image : Graphic
    {
        [SerializeField]
        private float _fillAmount = 1;
        [SerializeField]
        private bool _fillClockwise = true;

        public float fillAmount
        {
            get { return _fillAmount; }
            set { _fillAmount = value; }
        }

        public bool fillClockwise
        {
            get { return _fillClockwise; }
            set { _fillClockwise = value; }
        }
    }

    public class Button : MonoBehaviour
    {
        [SerializeField]
        private UnityEvent _onClick = new UnityEvent();

        public UnityEvent onClick
        {
            get { return _onClick; }
        }
    }

    /// <summary>
    /// Switching one on switches off the others of its group.
    /// </summary>
    public class Toggle : MonoBehaviour
    {
        [SerializeField]
        private bool _isOn;
        [SerializeField]
        private ToggleGroup _group;

        public bool isOn
        {
            get { return _isOn; }
            set
            {
                _isOn = value;
                if (!value || _group == null) return;
                foreach (var other in _group.Toggles.Where(toggle => toggle != this)) other.isOn = false;
            }
        }

        public ToggleGroup group
        {
            get { return _group; }
            set
            {
                // Only this setter registers a toggle with its group, unlike Unity's Toggle, which
                // also registers in OnEnable, so a _group filled in by Instantiate's field copy is
                // not in the group's Toggles.
                if (_group != null) _group.Toggles.Remove(this);
                _group = value;
                if (_group != null) _group.Toggles.Add(this);
            }
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        internal readonly List<Toggle> Toggles = new List<Toggle>();
    }

    public class LayoutElement : MonoBehaviour
    {
        /// <summary>
        /// Starts at 0, where Unity's default of -1 means unset.
        /// </summary>
        [SerializeField]
        private float _preferredWidth;

        public float preferredWidth
        {
            get { return _preferredWidth; }
            set { _preferredWidth = value; }
        }
    }

    public class Shadow : MonoBehaviour
    {
    }

    public class Outline : Shadow
    {
    }
}
