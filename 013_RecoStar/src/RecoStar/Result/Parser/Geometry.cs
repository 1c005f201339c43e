/*
 * Holds a parallelogram as a corner point plus two edge vectors, filled one coordinate at a time
 * by the internal setters and exposed read-only through the properties. ToRectangle converts it to
 * the axis-aligned box enclosing all four corners.
 */
using System.ComponentModel;
using System.Drawing;

namespace RecoStar.Result.Parser
{
    public class Geometry
    {
        /// <summary>
        /// Position is one corner; Horizontal and Vertical are offsets added to it, not absolute
        /// points.
        /// </summary>
        private Point m_Position;
        private Point m_Horizontal;
        private Point m_Vertical;

        [Category("General")]
        public Point Position
        {
            get { return m_Position; }
        }

        [Category("General")]
        public Point Horizontal
        {
            get { return m_Horizontal; }
        }

        [Category("General")]
        public Point Vertical
        {
            get { return m_Vertical; }
        }
        //======================================
        public Rectangle ToRectangle()
        {
            //四个顶点的坐标
            Point Position = m_Position;
            // The corners are Position, Position+Horizontal, Position+Vertical and
            // Position+Horizontal+Vertical; negative offsets can put any of them leftmost or
            // topmost.
            Size H = new Size(m_Horizontal);
            Point P2 = m_Position + H;
            Size V = new Size(m_Vertical);
            Point P3 = m_Position + V;
            Size d = new Size(m_Vertical);
            Size a = new Size(m_Horizontal);
            Point P4 = m_Position + a + d;

            // l, t, r and b take the minimum and maximum X and Y over all four corners.
            int l, t, r, b;

            //计算横坐标
            int lx = P3.X < P4.X ? P3.X : P4.X;
            lx = P2.X < lx ? P2.X : lx;
            l = Position.X < lx ? Position.X : lx;

            int rx = P3.X > P4.X ? P3.X : P4.X;
            rx = P2.X > rx ? P2.X : rx;
            r = Position.X > rx ? Position.X : rx;

            //计算纵坐标
            int tt = P3.Y < P4.Y ? P3.Y : P4.Y;
            tt = P2.Y < tt ? P2.Y : tt;
            t = (Position.Y < tt ? Position.Y : tt);

            int bb = P3.Y > P4.Y ? P3.Y : P4.Y;
            bb = P2.Y > bb ? P2.Y : bb;
            b = (Position.Y > bb ? Position.Y : bb);

            // Example: Position (10,20), Horizontal (30,5), Vertical (-4,40) give corners (10,20),
            // (40,25), (6,60), (36,65), so the result is Rectangle(6,20,34,45).
            Rectangle rect = new Rectangle(l, t, r - l, b - t);
            return rect;
        }
        //======================================
        internal Geometry()
        {
        }
        //======================================
        internal void Clear()
        {
            // Resets all three points to zero, so ToRectangle then returns an empty rectangle at
            // the origin.
            m_Position.X = 0;
            m_Position.Y = 0;
            m_Horizontal.X = 0;
            m_Horizontal.Y = 0;
            m_Vertical.X = 0;
            m_Vertical.Y = 0;
        }
        /// <summary>
        /// Each setter changes one coordinate of a Point field in place and leaves the others
        /// untouched.
        /// </summary>
        internal void SetPositionX(int PositionX)
        {
            m_Position.X = PositionX;
        }
        internal void SetPositionY(int PositionY)
        {
            m_Position.Y = PositionY;
        }
        internal void SetHorizontalX(int HorizontalX)
        {
            m_Horizontal.X = HorizontalX;
        }
        internal void SetHorizontalY(int HorizontalY)
        {
            m_Horizontal.Y = HorizontalY;
        }
        internal void SetVerticalX(int VerticalX)
        {
            m_Vertical.X = VerticalX;
        }
        internal void SetVerticalY(int VerticalY)
        {
            m_Vertical.Y = VerticalY;
        }
        //======================================
    }
}
