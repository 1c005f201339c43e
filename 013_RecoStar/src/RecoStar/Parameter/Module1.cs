/*
 * Defines managed wrappers for the typed nodes of a parameter tree: strings, file names, booleans,
 * integers, enums, floats and geometric values. Each wrapper starts with a null native pointer,
 * and its CloneWrapper returns a fresh empty instance of the same concrete type. Setters clear the
 * global last error, call the typed setter and throw a PropertyException with the last error
 * message when it fails. The zone, geometry and position types convert between pixel rectangles or
 * points on a PImageWorkItem and stored integers. Those integers are offsets from a corner
 * reference position of the enclosing operator.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;

namespace RecoStar.Parameter
{
  #region PFlags class

  public unsafe class PFlags : PFolder
  {
    internal override PObject CloneWrapper()
    {
      return new PFlags();
    }

    internal PFlags()
    {
      // bThrow becomes true only once the try body finishes, so base.Dispose(true) in the finally
      // runs only if an exception escapes the body; the other constructors below use the same
      // pattern.
      bool bThrow = false;

      try
      {
        m_Pointer = null;
        bThrow = true;
      }
      finally
      {
        if (!bThrow)
          base.Dispose(true);
      }
    }

    public static new PFlags FromString(string serial)
    {
      // Casts whatever PFolder.FromString returns. A null result passes through as null, and an
      // object of another type throws InvalidCastException.
      return (PFlags)PFolder.FromString(serial);
    }
  }

  #endregion
  #region PParameter class

  public unsafe partial class PParameter : PObject
  {
    internal override PObject CloneWrapper()
    {
      return new PParameter();
    }

    internal PParameter()
    {
      bool bThrow = false;

      try
      {
        m_Pointer = null;
        bThrow = true;
      }
      finally
      {
        if (!bThrow)
          base.Dispose(true);
      }
    }

    public override string ToString()
    {
      // Unlike StringValue, this does not check m_Pointer before reading.
      return GetStringValue();
    }

    [Category("PParameter")]
    public string StringValue
    {
      get
      {
        // A wrapper with no native object reads as the empty string instead of calling
        // GetStringValue.
        if (m_Pointer == null)
          return string.Empty;

        return GetStringValue();
      }
      set
      {
        // The error is cleared first, so the message thrown below belongs to this SetStringValue
        // call and not to an earlier failure.
        Globals.ClearLastError();
        if (!SetStringValue(value))
          throw new PropertyException(new string(Globals.GetLastErrorMessage()));
        // Keeps the wrapper reachable until the setter has returned.
        GC.KeepAlive(this);
      }
    }
  }

  #endregion
  #region PZone class

  public unsafe partial class PZone : PParameter
  {
    #region public enumeration

    /// <summary>
    /// Corner of the image a zone is measured from; the values are the cases handled by GetCorner.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
    public enum EOffset
    {
      UpperLeft = 0,
      UpperRight = 1,
      LowerRight = 2,
      LowerLeft = 3
    }

    /// <summary>
    /// Unit of a zone's integer Left, Top, Width and Height: tenths of a millimetre, hundredths of
    /// a millimetre, or thousandths of an inch. IsHidden tests for Hidden, and FromRectangle
    /// rewrites Hidden and Undefined to MM_01.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
    public enum EUnit
    {
      Hidden = -2,
      Undefined = -1,
      MM_1 = 0,
      MM_01 = 1,
      INCH_001 = 2,
    }

    #endregion

    /// <summary>
    /// Returns the millimetre position of the selected corner. UpperLeft gives the origin directly;
    /// the other corners convert the pixel corner (PixelWidth or 0, PixelHeight or 0) through the
    /// image. Any offset outside 0 to 3 throws.
    /// </summary>
    internal static PointF GetCorner(PImageWorkItem setupImage, int offset)
    {
      switch (offset)
      {
        case (int)PZone.EOffset.UpperLeft:
          #region 0
          return new PointF(0,0);
        #endregion
        case (int)PZone.EOffset.UpperRight:
          #region 1
          return setupImage.ConvertPixelToMillimeter(
            new Point(setupImage.PixelWidth, 0));
        #endregion
        case (int)PZone.EOffset.LowerRight:
          #region 2
          return setupImage.ConvertPixelToMillimeter(
            new Point(setupImage.PixelWidth, setupImage.PixelHeight));
        #endregion
        case (int)PZone.EOffset.LowerLeft:
          #region 3
          return setupImage.ConvertPixelToMillimeter(
            new Point(0, setupImage.PixelHeight));
        #endregion
        default:
          #region default
          throw new Exception("PFolder::GetCorner called with invalid offset.");
        #endregion
      }
    }
    internal PZone()
    {
      bool bThrow = false;

      try
      {
        m_Pointer = null;
        bThrow = true;
      }
      finally
      {
        if (!bThrow)
          base.Dispose(true);
      }
    }

    internal override PObject CloneWrapper()
    {
      return new PZone();
    }

    public bool FromRectangle(PImageWorkItem image, Rectangle rectangle)
    {
      #region working
      if (null == image)
        throw new ArgumentNullException("image Parameter is null");

      // The reference corner is turned into pixels so the rectangle's edges can be taken relative
      // to it in pixel space, before conversion to millimetres.
      PointF ReferencePosition = GetReferencePosition(image);
      Point PixelReferencePosition = image.ConvertMillimeterToPixel(ReferencePosition);

      // determine conversion factor
      float Factor; // units per millimeter
      // Factor is in zone units per millimetre; for INCH_001 (1/1000 inch) it is 1000 / 25.4.
      switch (this.Unit)
      {
        case EUnit.MM_1:
          Factor = 10; break;
        case EUnit.MM_01:
          Factor = 100; break;
        case EUnit.INCH_001:
          Factor = 1000f / 25.4f; break;
        default:
          // Hidden and Undefined land here and the zone's Unit is overwritten to MM_01, so a
          // hidden zone is no longer hidden after this call.
          Unit = EUnit.MM_01;
          Factor = 100; break;
      }

      // compute Leftand TopP
      Point PixelBorder = new Point(rectangle.Left - PixelReferencePosition.X,
                                  rectangle.Top - PixelReferencePosition.Y);
      // Example: with Unit MM_01, rectangle.Left 300 and reference X 100 give a 200 pixel border.
      // If the image converts that to 16.93 mm, Left becomes Convert.ToInt32(16.93 * 100) = 1693.
      PointF PhysicalBorder = image.ConvertPixelToMillimeter(PixelBorder);

      this.Left = System.Convert.ToInt32(PhysicalBorder.X * Factor);
      this.Top = System.Convert.ToInt32(PhysicalBorder.Y * Factor);

      // compute Width and Height
      Point PixelSize = new Point(rectangle.Width, rectangle.Height);
      // The size is converted without subtracting the reference position, since it is a length and
      // not a location.
      PointF PhysicalSize = image.ConvertPixelToMillimeter(PixelSize);

      this.Width = System.Convert.ToInt32(PhysicalSize.X * Factor);
      this.Height = System.Convert.ToInt32(PhysicalSize.Y * Factor);

      return true;
      #endregion
    }

    public Rectangle ToRectangle(PImageWorkItem image)
    {
      #region working
      if (null == image)
        throw new ArgumentNullException("image parameter is null");

      PointF ReferencePosition = GetReferencePosition(image);
      // Factor is the inverse of the one in FromRectangle: millimetres per stored unit. For Hidden
      // or Undefined it stays 0, so the result is a zero-size rectangle at the reference corner.
      float Factor = 0; // one unit in millimeters
      switch (this.Unit)
      {
        case EUnit.MM_1:
          Factor = 0.1f; break;
        case EUnit.MM_01:
          Factor = 0.01f; break;
        case EUnit.INCH_001:
          Factor = 0.0254f; break;
      }
      double horizontalMillimeters = ((float)this.Left) * Factor;
      double verticalMillimeters = ((float)this.Top) * Factor;
      // Example: with Unit MM_1, Left 50 and reference X 10 mm give 10 + 50 * 0.1 = 15 mm, which
      // the image then converts to the pixel X.
      PointF quadratMillimeters = new PointF((float)(ReferencePosition.X + horizontalMillimeters),
        (float)(ReferencePosition.Y + verticalMillimeters));
      Point quadratPixel = image.ConvertMillimeterToPixel(quadratMillimeters);

      // convert width and height into Millimeters
      PointF Size = new PointF(this.Width * Factor, this.Height * Factor);
      // The size goes through the same millimetre-to-pixel conversion as a point, and its X and Y
      // are then used as width and height.
      Point SizeMillimeter = image.ConvertMillimeterToPixel(Size);
      Size resionSize = new Size(SizeMillimeter.X, SizeMillimeter.Y);

      return new Rectangle(quadratPixel, resionSize);
      #endregion
    }

    public bool IsEmpty
    {
      [return: MarshalAs(UnmanagedType.I1)]
      get { return (this.Height == 0 && this.Width == 0); }
    }

    public bool IsHidden
    {
      [return: MarshalAs(UnmanagedType.I1)]
      get { return (this.Unit == EUnit.Hidden); }
    }
  }

  #endregion
  #region PGeometry class

  public unsafe partial class PGeometry : PParameter
  {
    internal override PObject CloneWrapper()
    {
      return new PGeometry();
    }

    internal PGeometry()
    {
      this.m_Pointer = null;
    }
  }

  #endregion
  #region PGeometryMillimeter class

  public unsafe class PGeometryMillimeter : PGeometry
  {

    internal override PObject CloneWrapper()
    {
      return new PGeometryMillimeter();
    }

    internal PGeometryMillimeter()
    {
      this.m_Pointer = null;
    }

    /// <summary>
    /// Reference Position, dependent on nearest zone (left upper, right upper, right lower, left lower) of the zone.
    /// </summary>
    public PointF GetReferencePosition(PImageWorkItem image)
    {
      // The corner comes from the parent's Zone parameter and defaults to offset 0 (UpperLeft)
      // when there is none. The cast throws if Zone holds another type.
      PFolder RecognitionOperator = Parent;

      if (null == RecognitionOperator)
        throw new ArgumentNullException("PGeometryMillimeter has no parent");

      int Offset = 0;
      PZone Zone = (PZone)RecognitionOperator["Zone"];
      if (null != Zone)
        Offset = (int)Zone.Offset;

      // A RegistrationOperator parent is stepped over, so its own parent supplies the reference
      // position. The Zone offset has already been read from the registration operator.
      if (RecognitionOperator.TestClass("RegistrationOperator"))
      {
        // skip a Registration Operator
        RecognitionOperator = RecognitionOperator.Parent;
      }
      return RecognitionOperator.GetReferencePosition(image, Offset);
    }


    /// <summary>
    /// set PGeometry value to the given rectangle
    /// </summary>
    /// <param name="rectangle">The new value of the geometry matrix.</param>
    public bool FromRectangle(PImageWorkItem image, Rectangle rectangle)
    {
      #region working
      if (null == image)
        throw new ArgumentNullException("image Parameter is null");

      PointF ReferencePosition = GetReferencePosition(image);
      Point PixelReferencePosition = image.ConvertMillimeterToPixel(ReferencePosition);
      Size PixelOffset = new Size(PixelReferencePosition.X, PixelReferencePosition.Y);

      // Example: location (400, 200) with the reference corner at pixel (100, 50) gives (300, 150)
      // pixels. These are converted to millimetres and stored in hundredths of a millimetre.
      Point PixelLeftTop = rectangle.Location - PixelOffset;
      PointF PhysicalLeftTop = image.ConvertPixelToMillimeter(PixelLeftTop);

      this.PositionX = System.Convert.ToInt32(PhysicalLeftTop.X * 100);
      this.PositionY = System.Convert.ToInt32(PhysicalLeftTop.Y * 100);

      // Width and height are converted separately, each with the other axis 0, so HorizontalY and
      // VerticalX are always written as 0.
      PointF PhysicalSize = image.ConvertPixelToMillimeter(rectangle.Width, 0);
      this.HorizontalX = System.Convert.ToInt32(PhysicalSize.X * 100);
      this.HorizontalY = 0;

      this.VerticalX = 0;
      PointF tempSize = image.ConvertPixelToMillimeter(0, rectangle.Height);
      this.VerticalY = System.Convert.ToInt32(tempSize.Y * 100);

      return true;
      #endregion
    }

    public Rectangle ToRectangle(PImageWorkItem image)
    {
      #region working
      if (null == image)
        throw new ArgumentNullException("image parameter is null");

      PointF ReferencePosition = GetReferencePosition(image);
      // Only PositionX/Y, HorizontalX and VerticalY are read back; HorizontalY and VerticalX are
      // ignored.
      double verticalMillimeters = ((double)(float)this.PositionY) / 100.0;
      double horizontalMillimeters = ((double)(float)this.PositionX) / 100.0;
      Point quadratPixel = image.ConvertMillimeterToPixel(
        ReferencePosition.X + horizontalMillimeters,
        ReferencePosition.Y + verticalMillimeters);

      // convert width and height int Millimeters
      Size SizePixel = (Size)image.ConvertMillimeterToPixel(
        ((double)(float)HorizontalX) / 100.0,
        ((double)(float)VerticalY) / 100.0);

      Rectangle rect = new Rectangle(quadratPixel, SizePixel);
      return rect;
      #endregion
    }
  }

  #endregion
  #region PPosition class

  public unsafe partial class PPosition : PParameter
  {
    internal override PObject CloneWrapper()
    {
      return new PPosition();
    }

    internal PPosition()
    {
      this.m_Pointer = null;
    }
  }

  #endregion
  #region PPositionMillimeter class

  public unsafe class PPositionMillimeter : PPosition
  {

    internal override PObject CloneWrapper()
    {
      return new PPositionMillimeter();
    }

    internal PPositionMillimeter()
    {
      this.m_Pointer = null;
    }

    public PointF GetReferencePosition(PImageWorkItem image)
    {
      // Same lookup as PGeometryMillimeter.GetReferencePosition: the Zone offset comes from the
      // parent, then a RegistrationOperator parent is skipped.
      PFolder RecognitionOperator = Parent;

      if (null == RecognitionOperator)
        throw new ArgumentNullException("PPositionMillimeter has no parent");

      int Offset = 0;
      PZone Zone = (PZone)RecognitionOperator["Zone"];
      if (null != Zone)
        Offset = (int)Zone.Offset;

      if (RecognitionOperator.TestClass("RegistrationOperator"))
      {
        // skip a Registration Operator
        RecognitionOperator = Parent.Parent;
      }
      return RecognitionOperator.GetReferencePosition(image, Offset);
    }

    public bool FromPoint(PImageWorkItem image, Point point)
    {
      if (null == image)
        throw new ArgumentNullException("image parameter is null");

      PointF ReferencePosition = GetReferencePosition(image);
      Point PixelReferencePosition = image.ConvertMillimeterToPixel(ReferencePosition);
      Size PixelOffset = new Size(PixelReferencePosition.X, PixelReferencePosition.Y);

      // The point is made relative to the reference corner in pixels before conversion. X and Y
      // are stored in hundredths of a millimetre, so 12.5 mm becomes 1250.
      Point PixelLeftTop = point - PixelOffset;
      PointF PhysicalLeftTop = image.ConvertPixelToMillimeter(PixelLeftTop);

      this.X = System.Convert.ToInt32(PhysicalLeftTop.X * 100);
      this.Y = System.Convert.ToInt32(PhysicalLeftTop.Y * 100);

      return true;
    }

    public Point ToPoint(PImageWorkItem image)
    {
      if (null == image)
        throw new ArgumentNullException("image parameter is null");

      PointF ReferencePosition = GetReferencePosition(image);
      double verticalMillimeters = ((double)(float)this.Y) / 100.0;
      double horizontalMillimeters = ((double)(float)this.X) / 100.0;

      // Reverses FromPoint: X and Y are divided by 100, added to the reference corner in
      // millimetres and converted to pixels.
      return image.ConvertMillimeterToPixel(
        ReferencePosition.X + horizontalMillimeters,
        ReferencePosition.Y + verticalMillimeters);
    }
  }

  #endregion
  #region PString class

  public unsafe class PString : PParameter
  {
    internal override PObject CloneWrapper()
    {
      return new PString();
    }

    internal PString()
    {
      bool bThrow = false;

      try
      {
        m_Pointer = null;
        bThrow = true;
      }
      finally
      {
        if (!bThrow)
          base.Dispose(true);
      }
    }

    public string AnsiValue
    {
      // Same setter behaviour as StringValue, but the getter has no guard against a null
      // m_Pointer.
      get
      {
        return GetStringValue();
      }
      set
      {
        Globals.ClearLastError();
        if (!SetStringValue(value))
          throw new PropertyException(new string(Globals.GetLastErrorMessage()));
        GC.KeepAlive(this);
      }
    }
  }

  #endregion
  #region PRegularExpression class

  public unsafe class PRegularExpression : PString
  {
    #region overloaded methods

    internal override PObject CloneWrapper()
    {
      return new PRegularExpression();
    }

    internal PRegularExpression()
    {
      this.m_Pointer = null;
    }


    /// <summary>
    /// This parameter type reports no referable fields.
    /// </summary>
    public override string ListReferableFields()
    {
      return string.Empty;
    }

    #endregion
  }

  #endregion


  #region PBool class

  public unsafe partial class PBool : PParameter
  {
    internal override PObject CloneWrapper()
    {
      return new PBool();
    }

    internal PBool()
    {
      bool bThrow = false;

      try
      {
        m_Pointer = null;
        bThrow = true;
      }
      finally
      {
        if (!bThrow)
          base.Dispose(true);
      }
    }

    public bool Value
    {
      get { return GetValue(); }
      set
      {
        Globals.ClearLastError();
        if (!SetValue(value))
          throw new PropertyException(new string(Globals.GetLastErrorMessage()));
        GC.KeepAlive(this);
      }
    }
  }

  #endregion
  #region PInt class

  public unsafe partial class PInt : PParameter
  {
    internal override PObject CloneWrapper()
    {
      return new PInt();
    }

    internal PInt()
    {
      bool bThrow = false;

      try
      {
        m_Pointer = null;
        bThrow = true;
      }
      finally
      {
        if (!bThrow)
          base.Dispose(true);
      }
    }

    public int Value
    {
      get { return GetValue(); }
      set
      {
        Globals.ClearLastError();
        if (!SetValue(value))
          throw new PropertyException(new string(Globals.GetLastErrorMessage()));
        GC.KeepAlive(this);
      }
    }

  }

  #endregion
  #region POrientation class

  public unsafe class POrientation : PInt
  {

    internal override PObject CloneWrapper()
    {
      return new POrientation();
    }

    internal POrientation()
    {
      bool bThrow = false;

      try
      {
        m_Pointer = null;
        bThrow = true;
      }
      finally
      {
        if (!bThrow)
          base.Dispose(true);
      }
    }
  }

  #endregion
  #region PEnum class

  public unsafe partial class PEnum : PInt
  {

    internal override PObject CloneWrapper()
    {
      return new PEnum();
    }

    internal PEnum()
    {
      bool bThrow = false;

      try
      {
        m_Pointer = null;
        bThrow = true;
      }
      finally
      {
        if (!bThrow)
          base.Dispose(true);
      }
    }

  }


  #endregion
  #region PEnumMillimeter class

  public unsafe partial class PEnumMillimeter : PEnum
  {

    internal override PObject CloneWrapper()
    {
      return new PEnumMillimeter();
    }

    internal PEnumMillimeter()
    {
      bool bThrow = false;

      try
      {
        m_Pointer = null;
        bThrow = true;
      }
      finally
      {
        if (!bThrow)
          base.Dispose(true);
      }
    }

    public double ValueMillimeter
    {
      // The stored integer is in hundredths of a millimetre, so 250 reads as 2.5.
      get { return GetValue() / 100.0; }
      set
      {
        Globals.ClearLastError();
        // Writing goes through SetValueMillimeter, which is passed the millimetre value unscaled.
        if (!SetValueMillimeter(value))
          throw new PropertyException(new string(Globals.GetLastErrorMessage()));
        GC.KeepAlive(this);
      }
    }

    /// <summary>
    /// Writes ValueMillimeter through the caller's pointer, which must point to writable storage;
    /// always returns true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    public bool GetValueMillimeter(
      double* value)
    {
      *value = this.ValueMillimeter;
      return true;
    }

  }

  #endregion
  #region PFloat class

  public unsafe partial class PFloat : PParameter
  {
    internal override PObject CloneWrapper()
    {
      return new PFloat();
    }

    internal PFloat()
    {
      bool bThrow = false;

      try
      {
        m_Pointer = null;
        bThrow = true;
      }
      finally
      {
        if (!bThrow)
          base.Dispose(true);
      }
    }

    public double Value
    {
      get { return GetValue(); }
      set
      {
        Globals.ClearLastError();
        if (!SetValue(value))
          throw new PropertyException(new string(Globals.GetLastErrorMessage()));
        GC.KeepAlive(this);
      }
    }

  }

  #endregion
  #region PMillimeter class

  public unsafe class PMillimeter : PFloat
  {
    internal override PObject CloneWrapper()
    {
      return new PMillimeter();
    }

    internal PMillimeter()
    {
      bool bThrow = false;

      try
      {
        m_Pointer = null;
        bThrow = true;
      }
      finally
      {
        if (!bThrow)
          base.Dispose(true);
      }
    }
  }

  #endregion
  #region PPercent class

  public unsafe class PPercent : PFloat
  {
    internal override PObject CloneWrapper()
    {
      return new PPercent();
    }

    internal PPercent()
    {
      bool bThrow = false;

      try
      {
        m_Pointer = null;
        bThrow = true;
      }
      finally
      {
        if (!bThrow)
          base.Dispose(true);
      }
    }
  }

  #endregion
  #region PFile class

  public unsafe class PFile : PString
  {
    internal override PObject CloneWrapper()
    {
      return new PFile();
    }

    internal PFile()
    {
      this.m_Pointer = null;
    }

    /// <summary>
    /// File parameters report no referable fields; POutputFile, PSetupFile and PDir override this
    /// again with the same empty result.
    /// </summary>
    public override string ListReferableFields()
    {
      return string.Empty;
    }
  }

  #endregion
  #region POutputFile class

  public unsafe class POutputFile : PFile
  {
    internal override PObject CloneWrapper()
    {
      return new POutputFile();
    }

    internal POutputFile()
    {
      this.m_Pointer = null;
    }

    public override string ListReferableFields()
    {
      return string.Empty;
    }
  }

  #endregion
  #region PSetupFile class

  public unsafe class PSetupFile : PFile
  {
    internal override PObject CloneWrapper()
    {
      return new PSetupFile();
    }

    internal PSetupFile()
    {
      this.m_Pointer = null;
    }

    public override string ListReferableFields()
    {
      return string.Empty;
    }
  }

  #endregion
  #region PDir class

  public unsafe class PDir : PFile
  {
    internal override PObject CloneWrapper()
    {
      return new PDir();
    }

    internal PDir()
    {
      bool bThrow = false;

      try
      {
        m_Pointer = null;
        bThrow = true;
      }
      finally
      {
        if (!bThrow)
          base.Dispose(true);
      }
    }

    public override string ListReferableFields()
    {
      return string.Empty;
    }
  }

  #endregion
  #region PFieldName class

  public unsafe class PFieldName : PString
  {
    internal override PObject CloneWrapper()
    {
      return new PFieldName();
    }

    internal PFieldName()
    {
      bool bThrow = false;

      try
      {
        m_Pointer = null;
        bThrow = true;
      }
      finally
      {
        if (!bThrow)
          base.Dispose(true);
      }
    }
  }

  #endregion
}
