using System;

namespace EvroLia.LogicalLayout
{
  /// <summary>
  /// Cluster statistics comprises the mean, variance, width, total count, and the most frequent value of a cluster in a particular size range.
  /// </summary>
  public struct SizeClusterStatistics
  {
    /// <summary>
    /// Mean size of the cluster.
    /// </summary>
    private double _average;

    /// <summary>
    /// Statistical variance of the cluster.
    /// </summary>
    private double _variance;

    /// <summary>
    /// Span of the size range.
    /// </summary>
    private int _width;

    /// <summary>
    /// Number of objects with most frequent size.
    /// </summary>
    private int _maxObjectCount;

    /// <summary>
    /// Most frequent size of cluster.
    /// </summary>
    private int _mostFrequentSize;

    /// <summary>
    /// Total number of objects in cluster.
    /// </summary>
    private int _totalObjectCount;

    /// <summary>
    /// Initializes a new instance of the <see cref="SizeClusterStatistics"/> struct.
    /// Initialize cluster statistical data.
    /// </summary>
    /// <param name="mean">Mean size of the cluster.</param>
    /// <param name="variance">Statistical variance of the cluster.</param>
    /// <param name="width">Span of the size range.</param>
    /// <param name="maxObjectCount">Number of objects with most frequent size.</param>
    /// <param name="mostFrequentSize">Most frequent size of cluster.</param>
    /// <param name="totalObjectCount">Total number of objects in cluster.</param>
    public SizeClusterStatistics(
      double mean,
      double variance,
      int width,
      int maxObjectCount,
      int mostFrequentSize,
      int totalObjectCount)
    {
      // AnalyzeCluster passes running sums here and normalizes them afterwards, so these hold the
      // final values only after it returns.
      _average = mean;
      _variance = variance;
      _width = width;
      _maxObjectCount = maxObjectCount;
      _mostFrequentSize = mostFrequentSize;
      _totalObjectCount = totalObjectCount;
    }

    /// <summary>
    /// Gets the average size of the cluster.
    /// </summary>
    public double Average
    {
      get { return _average; }
      // Internal setters let AnalyzeCluster build the values in place while outside code can only
      // read them.
      internal set { _average = value; }
    }

    /// <summary>
    /// Gets the variance of cluster sizes.
    /// </summary>
    public double Variance
    {
      // This is the population variance (divided by the count, not count − 1) and is NaN for an
      // empty cluster.
      get { return _variance; }
      internal set { _variance = value; }
    }

    /// <summary>
    /// Gets the size range of the cluster, i.e. max - min.
    /// </summary>
    public int Width
    {
      // Width is derived from the cluster bounds, not from the sizes actually present.
      get { return _width; }
      internal set { _width = value; }
    }

    /// <summary>
    /// Gets the size frequency of the most frequent size.
    /// </summary>
    public int MaxObjectCount
    {
      // When several sizes share the highest count, MaxObjectCount and MostFrequentSize belong to
      // the smallest of them.
      get { return _maxObjectCount; }
      internal set { _maxObjectCount = value; }
    }

    /// <summary>
    /// Gets the value of the most frequent size.
    /// </summary>
    public int MostFrequentSize
    {
      get { return _mostFrequentSize; }
      internal set { _mostFrequentSize = value; }
    }

    /// <summary>
    /// Gets the total object count of all sizes in the cluster.
    /// </summary>
    public int TotalObjectCount
    {
      // Sizes inside the range whose count fell below the clustering threshold are still counted.
      get { return _totalObjectCount; }
      internal set { _totalObjectCount = value; }
    }
  }
}
