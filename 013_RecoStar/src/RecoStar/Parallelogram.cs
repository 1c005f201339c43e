/*
 * Describes a parallelogram by a corner Position and two edge offsets, Horizontal and Vertical,
 * all as integer points. It can reset everything to the origin, print its six numbers, compare
 * component by component, and compute the axis-aligned rectangle that encloses its four corners.
 */
using System;
using System.Text;

namespace RecoStar {

  public class Parallelogram {

    public System.Drawing.Point Position
    {
      get { return position; }
      set { position = value; }
    }

    public System.Drawing.Point Horizontal
    {
      get { return horiz; }
      set { horiz = value; }
    }

    public System.Drawing.Point Vertical
    {
      get { return verti; }
      set { verti = value; }
    }

    public void Clear()
    {
      verti = horiz = position = new System.Drawing.Point();
    }

    /// <summary>
    /// Six space-separated integers in Position, Horizontal, Vertical order, e.g. "10 10 5 2 -1 4".
    /// </summary>
    public override string ToString()
    {
      StringBuilder s = new StringBuilder();
      s.Append( position.X ); s.Append( ' ' );
      s.Append( position.Y ); s.Append( ' ' );
      s.Append( horiz.X    ); s.Append( ' ' );
      s.Append( horiz.Y    ); s.Append( ' ' );
      s.Append( verti.X    ); s.Append( ' ' );
      s.Append( verti.Y );
      return s.ToString();
    }

    /// <summary>
    /// Two nulls are equal, and null against non-null is not. Any argument that is not a
    /// Parallelogram makes the result false; otherwise all six coordinates must match.
    /// </summary>
    public static bool Equals( object objA, object objB ) {
      if ( objA == null ) return objB == null;
      if ( objB == null ) return false;
      Parallelogram pA = objA as Parallelogram;
      if ( pA == null ) return false;
      Parallelogram pB = objB as Parallelogram;
      if ( pB == null ) return false;
      return pA.position.X == pB.position.X
          && pA.position.Y == pB.position.Y
          && pA.horiz.X    == pB.horiz.X
          && pA.horiz.Y    == pB.horiz.Y
          && pA.verti.X    == pB.verti.X
          && pA.verti.Y   == pB.verti.Y;
    }

    public override bool Equals( object obj ) {
      return Parallelogram.Equals( this, obj );
    }

    /// <summary>
    /// The corners are Position, Position+H, Position+H+V and Position+V. For example, Position
    /// (10,10), H (5,2) and V (-1,4) give corners (10,10), (15,12), (14,16) and (9,14), and so
    /// Rectangle(9, 10, 6, 6).
    /// </summary>
    public System.Drawing.Rectangle ToRectangle()
    {
      int sx, sy, ex, ey;
      System.Drawing.Point h = position;
      h.X += horiz.X;
      h.Y += horiz.Y;
      System.Drawing.Point hv = h;
      hv.X += verti.X;
      hv.Y += verti.Y;
      System.Drawing.Point v = position;
      v.X += verti.X;
      v.Y += verti.Y;

      sx = Math.Min( Math.Min( position.X, h.X ), Math.Min( hv.X, v.X ) );
      ex = Math.Max( Math.Max( position.X, h.X ), Math.Max( hv.X, v.X ) );

      sy = Math.Min( Math.Min( position.Y, h.Y ), Math.Min( hv.Y, v.Y ) );
      ey = Math.Max( Math.Max( position.Y, h.Y ), Math.Max( hv.Y, v.Y ) );

      return new System.Drawing.Rectangle( sx, sy, ex - sx, ey - sy );
    }

    private System.Drawing.Point position;

    private System.Drawing.Point horiz;

    private System.Drawing.Point verti;
  }
}
