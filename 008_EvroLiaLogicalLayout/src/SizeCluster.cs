namespace EvroLia.LogicalLayout
{
  /// <summary>
  /// Stores a range of lower and upper integer values.
  /// </summary>
  public struct SizeCluster
  {
    /// <summary>
    /// Lower bound.
    /// </summary>
    private int _min;

    /// <summary>
    /// Upper bound.
    /// </summary>
    private int _max;

    /// <summary>
    /// Initializes a new instance of the <see cref="SizeCluster"/> struct.
    /// </summary>
    /// <param name="min">Lower bound.</param>
    /// <param name="max">Upper bound.</param>
    public SizeCluster(int min, int max)
    {
      // Min is not checked against Max; callers keep Min ≤ Max.
      _min = min;
      _max = max;
    }

    /// <summary>
    /// Gets or sets lower bound.
    /// </summary>
    public int Min
    {
      get { return _min; }
      // As a struct, a SizeCluster read from a list is a copy, so setting Min on it does not
      // change the stored element.
      set { _min = value; }
    }

    /// <summary>
    /// Gets or sets upper bound.
    /// </summary>
    public int Max
    {
      get { return _max; }
      set { _max = value; }
    }
  }
}
