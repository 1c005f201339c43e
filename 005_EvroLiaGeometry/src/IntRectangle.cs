/*
 * Represents a rectangle on integer coordinates by two adjacent corners and one coordinate of a
 * third corner. The remaining corners and edges are rebuilt on demand, with the third corner
 * recovered so that edge E2 is perpendicular to E1 using integer arithmetic. ToString writes the
 * five stored integers separated by spaces.
 */
using System;

using EvroLia.Messaging;
using EvroLia.Serialization;

namespace EvroLia.Geometry
{
    public class IntRectangle
    {
        // _p0 is any one of 4 corners of rectangle
        // _p1 is its neighbor
        private IntVector2D _p0;
        private IntVector2D _p1;
        /// <summary>
        /// Holds p2.X when the edge from p0 to p1 has a nonzero Y component, otherwise p2.Y. The
        /// other coordinate of p2 is discarded, and P2 rebuilds it.
        /// </summary>
        private int _p2_coordinate;

        /*          
         *          p0---------p1--
         *         |            |   
         *         |     S      | 
         *         |            |
         *          ------------  
         *          |<----->| p2_coordinate    
        */
        public IntRectangle(IntVector2D p0, IntVector2D p1, IntVector2D p2)
        {
            // A zero-length edge from p0 to either given point is rejected by throwing Hint with
            // wrong_input.
            if ((p1.X == p0.X && p1.Y == p0.Y) ||
                (p2.X == p0.X && p2.Y == p0.Y))
                throw new Hint(HintType.wrong_input);

            _p0 = p0;
            _p1 = p1;

            IntVector2D E1 = p1 - p0;
            if (E1.Y != 0)
                _p2_coordinate = p2.X;
            else
                _p2_coordinate = p2.Y;
            // p2 is just for recording corner, nothing else        
        }

        public IntRectangle(IntRectangle other)
        {
            _p0 = other._p0;
            _p1 = other._p1;
            _p2_coordinate = other._p2_coordinate;
        }

        public override string ToString()
        {
            return String.Format("{0} {1} {2} {3} {4}",
                                   _p0.X, _p0.Y,
                                   _p1.X, _p1.Y,
                                   _p2_coordinate);
        }

        /// <summary>
        /// Expects exactly what ToString produces: p0.X, p0.Y, p1.X, p1.Y and the stored
        /// coordinate, in that order, each optionally preceded by white space.
        /// </summary>
        public void FromString(string xmlString)
        {
            StringParser parser = new StringParser();
            parser.Open(xmlString);

            Parse(parser, out _p0);
            Parse(parser, out _p1);
            parser.SkipWhiteSpace();
            _p2_coordinate = parser.ReadInt();
        }

        private void Parse(StringParser parser,
                              out IntVector2D point)
        {
            parser.SkipWhiteSpace();
            int x = parser.ReadInt();
            parser.SkipWhiteSpace();
            int y = parser.ReadInt();
            point = new IntVector2D(x, y);
        }

        /*                       E1
         *          p3---------p1--
         *         |            |   
         *         |     S      | 
         *         |            |
         *          p2----------p0
         *             E2        
         *
         */

        public IntVector2D P0
        {
            get
            {
                return _p0;
            }
        }

        public IntVector2D P1
        {
            get
            {
                return _p1;
            }
        }

        public IntVector2D P2
        {
            get
            {
                IntVector2D ret;

                IntVector2D E1 = this.E1;
                if (E1.Y != 0)
                {
                    // E1y * (_p2.x - p0x) = E2y * (p2y - p0y)
                    // (p2.x, p2y) = _p2

                    int p2y = 0;
                    // This follows from E1 · E2 = 0, that is E1.X*(p2.X - p0.X) + E1.Y*(p2.Y -
                    // p0.Y) = 0. For example, p0 (0,0), p1 (2,2) and stored 2 give 0 - 2*2/2 = -2,
                    // so P2 is (2,-2). Integer division truncates, so p1 (3,2) with stored 1 gives
                    // 0 - 3/2 = -1.
                    p2y = _p0.Y - E1.X * (_p2_coordinate - _p0.X) / E1.Y;
                    ret = new IntVector2D(_p2_coordinate, p2y);
                }
                else // E1y is zero
                {
                    // p2x - p0x = 0;
                    int p2x = _p0.X;
                    // When E1.Y is zero, p2 is taken straight across from p0 with the same
                    // X.
                    ret = new IntVector2D(p2x, _p2_coordinate);
                }

                return ret;
            }
        }

        public IntVector2D P3
        {
            get
            {
                // P3 is the corner opposite p0, reached from P2 by moving along E1.
                IntVector2D ret = P2 + E1;
                return ret;
            }
        }

        public IntVector2D E1
        {
            get
            {
                return _p1 - _p0;
            }
        }

        public IntVector2D E2
        {
            get
            {
                // E2 runs from p0 to the rebuilt P2, so it carries any truncation made in P2.
                IntVector2D ret = P2 - _p0;
                return ret;
            }
        }
    }
}
