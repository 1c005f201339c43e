/*
 * Reads and writes parameter values through their engine string form. Each typed class converts
 * with the invariant culture, so the stored text does not depend on the machine's locale.
 * Positions, geometries and zones are blank-separated integers that GetItem and SetItem address by
 * index. Their setters go through SetChecked, which turns a refused value into a PropertyException
 * carrying the engine's last error message.
 */
using System;
using System.Globalization;
using System.Linq;
using stdapi;

namespace RecoStar.Parameter
{
  public unsafe partial class PParameter
  {
    public string GetStringValue()
    {
      return Engine?.Value ?? string.Empty;
    }

    public bool SetStringValue(string value)
    {
      return Engine != null ? Engine.SetValue(value) : CObject.Fail("The parameter wrapper holds no engine object.");
    }

    public virtual string ListReferableFields()
    {
      return string.Empty;
    }

    /// <summary>
    /// Item of a value made of integers separated by blanks (zone, geometry, position); missing when absent.
    /// </summary>
    internal int GetItem(int index, int missing)
    {
      // RemoveEmptyEntries lets doubled blanks pass; an item that is not an integer makes
      // int.Parse throw.
      string[] items = GetStringValue().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
      return index < items.Length ? int.Parse(items[index], CultureInfo.InvariantCulture) : missing;
    }

    /// <summary>
    /// A zone given with four integers gets the undefined unit (-1) and offset 0 before a later item is set.
    /// </summary>
    internal void SetItem(int index, int value)
    {
      var items = GetStringValue().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
      // E.g. setting index 5 to 1 on "10 20 30 40" first pads the zone to "10 20 30 40 -1 0" and
      // then yields "10 20 30 40 -1 1", so Unit stays undefined rather than 0.
      if (items.Count == 4 && index >= 4)
        items.AddRange(new[] { "-1", "0" });
      // Any other gap is padded with zeros, e.g. an empty value with index 1 set to 7 becomes "0
      // 7".
      while (items.Count <= index)
        items.Add("0");
      items[index] = value.ToString(CultureInfo.InvariantCulture);
      SetChecked(string.Join(" ", items));
    }

    internal void SetChecked(string text)
    {
      // Clearing first makes sure that the message read on failure comes from this call and not
      // from an earlier one.
      Globals.ClearLastError();
      if (!SetStringValue(text))
        throw new PropertyException(new string(Globals.GetLastErrorMessage()));
      // Keeps this wrapper, and so its engine pointer, from being collected before the call above
      // has finished.
      GC.KeepAlive(this);
    }
  }

  public unsafe partial class PBool
  {
    public bool GetValue()
    {
      // Only exactly "1" reads as true; "true" or an empty value reads as false.
      return GetStringValue() == "1";
    }

    public bool SetValue(bool value)
    {
      return SetStringValue(value ? "1" : "0");
    }
  }

  public unsafe partial class PInt
  {
    public int GetValue()
    {
      int value;
      // An empty or unparsable value reads as 0 instead of throwing.
      return int.TryParse(GetStringValue(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
    }

    public bool SetValue(int value)
    {
      return SetStringValue(value.ToString(CultureInfo.InvariantCulture));
    }

    public int MinValue => Engine == null ? 0 : (int)Engine.Class.Min;

    public int MaxValue => Engine == null ? 0 : (int)Engine.Class.Max;
  }

  public unsafe partial class PEnum
  {
    public int ElementCount => Engine?.Class.Elements?.Count ?? 0;

    public string GetElementName(int index)
    {
      return Engine.Class.Elements[index].Key;
    }

    public int GetElementValue(int index)
    {
      return Engine.Class.Elements[index].Value;
    }
  }

  /// <summary>
  /// Non-negative values are hundredths of a millimetre; the negative ones are the enumeration's elements.
  /// </summary>
  public unsafe partial class PEnumMillimeter
  {
    public bool SetValueMillimeter(double value)
    {
      // Millimetres are stored as hundredths, e.g. 2.5 mm becomes 250; Convert.ToInt32 rounds to
      // the nearest integer, with halves going to even.
      return SetValue(Convert.ToInt32(value * 100));
    }
  }

  public unsafe partial class PFloat
  {
    public double GetValue()
    {
      double value;
      return double.TryParse(GetStringValue(), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
    }

    public bool SetValue(double value)
    {
      // The "R" format round-trips, so GetValue reads back exactly the double that was set.
      return SetStringValue(value.ToString("R", CultureInfo.InvariantCulture));
    }
  }

  public unsafe partial class PPosition
  {
    public int X { get { return GetItem(0, 0); } set { SetItem(0, value); } }
    public int Y { get { return GetItem(1, 0); } set { SetItem(1, value); } }
  }

  public unsafe partial class PGeometry
  {
    public int PositionX { get { return GetItem(0, 0); } set { SetItem(0, value); } }
    public int PositionY { get { return GetItem(1, 0); } set { SetItem(1, value); } }
    public int HorizontalX { get { return GetItem(2, 0); } set { SetItem(2, value); } }
    public int HorizontalY { get { return GetItem(3, 0); } set { SetItem(3, value); } }
    public int VerticalX { get { return GetItem(4, 0); } set { SetItem(4, value); } }
    public int VerticalY { get { return GetItem(5, 0); } set { SetItem(5, value); } }
  }

  public unsafe partial class PZone
  {
    public int Left { get { return GetItem(0, 0); } set { SetItem(0, value); } }
    public int Top { get { return GetItem(1, 0); } set { SetItem(1, value); } }
    public int Width { get { return GetItem(2, 0); } set { SetItem(2, value); } }
    public int Height { get { return GetItem(3, 0); } set { SetItem(3, value); } }
    /// <summary>
    /// A zone of only four items reads its Unit as -1, the undefined unit, which matches what
    /// SetItem pads in.
    /// </summary>
    public EUnit Unit { get { return (EUnit)GetItem(4, -1); } set { SetItem(4, (int)value); } }
    public EOffset Offset { get { return (EOffset)GetItem(5, 0); } set { SetItem(5, (int)value); } }

    /// <summary>
    /// The corner of the parent's area that the zone's Offset names.
    /// </summary>
    public System.Drawing.PointF GetReferencePosition(PImageWorkItem image)
    {
      if (null == Parent)
        throw new ArgumentNullException("PZone has no parent");
      return Parent.GetReferencePosition(image, (int)Offset);
    }
  }
}
