// Stand-in for Unity's UI package (UnityEngine.UI): the components that the scripts read and set,
// and a grid layout that places the children of the inventory panels side by side.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1, 1, 1);
    }

    public class Text : Graphic
    {
        private string _text = "";

        public Font font;

        /// <summary>
        /// A null text becomes "".
        /// </summary>
        public string text { get { return _text; } set { _text = value ?? ""; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
    }

    public class RectMask2D : Behaviour
    {
    }

    public class InputField : Behaviour
    {
        private string _text = "";

        public string text { get { return _text; } set { _text = value ?? ""; } }
    }

    /// <summary>
    /// value stays within [minValue, maxValue], also when a bound moves.
    /// </summary>
    public class Slider : Behaviour
    {
        private float _minValue;
        private float _maxValue = 1;
        private float _value;

        public float minValue { get { return _minValue; } set { _minValue = value; this.value = _value; } }

        public float maxValue { get { return _maxValue; } set { _maxValue = value; this.value = _value; } }

        public float value { get { return _value; } set { _value = System.Math.Clamp(value, _minValue, _maxValue); } }
    }

    /// <summary>
    /// Places the children in rows of constraintCount cells, left to right and top down.
    /// </summary>
    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize = new Vector2(100, 100);
        public int constraintCount = 1;

        internal override void ChildrenChanged()
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).localPosition = new Vector3(cellSize.x * (i % constraintCount), -cellSize.y * (i / constraintCount), 0);
            }
        }
    }
}
