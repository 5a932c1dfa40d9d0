// Stand-in for Unity's UnityEngine.Rect (engine math), written for the .NET host.
namespace UnityEngine
{
    public struct Rect
    {
        float m_x, m_y, m_width, m_height;

        public Rect(float x, float y, float width, float height) { m_x = x; m_y = y; m_width = width; m_height = height; }

        public float x { get => m_x; set => m_x = value; }
        public float y { get => m_y; set => m_y = value; }
        public float width { get => m_width; set => m_width = value; }
        public float height { get => m_height; set => m_height = value; }

        public float xMin { get => m_x; set { float max = xMax; m_x = value; m_width = max - m_x; } }
        public float yMin { get => m_y; set { float max = yMax; m_y = value; m_height = max - m_y; } }
        public float xMax { get => m_x + m_width; set => m_width = value - m_x; }
        public float yMax { get => m_y + m_height; set => m_height = value - m_y; }

        public Vector2 position
        {
            get => new Vector2(m_x, m_y);
            set { m_x = value.x; m_y = value.y; }
        }

        public Vector2 size
        {
            get => new Vector2(m_width, m_height);
            set { m_width = value.x; m_height = value.y; }
        }

        public Vector2 center
        {
            get => new Vector2(m_x + m_width / 2f, m_y + m_height / 2f);
            set { m_x = value.x - m_width / 2f; m_y = value.y - m_height / 2f; }
        }

        public bool Contains(Vector2 point)
            => point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;

        public bool Contains(Vector3 point)
            => point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax;
    }
}
