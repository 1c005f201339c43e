using System;
using System.Collections.Generic;
using System.Linq;

namespace EvroLia.LogicalLayout
{
  /// <summary>
  /// Histogram of Integer sizes together with their respective frequency and corresponding objects.
  /// </summary>
  public class IntSizeHistogram
  {
    /// <summary>
    /// Contains for each size (map key) the number of objects of that size and links to these objects.
    /// </summary>
    protected SortedDictionary<int, System.Collections.Generic.List<object>> _entries;

    /// <summary>
    /// Initializes a new instance of the <see cref="IntSizeHistogram"/> class.
    /// </summary>
    public IntSizeHistogram()
    {
      // Keys stay in ascending order, which GetMinimalSize, GetMaximalSize, GetSizeRange and the
      // cluster scan all depend on.
      _entries = new SortedDictionary<int, System.Collections.Generic.List<object>>();
    }

    /// <summary>
    /// Returns a <see cref="System.String"/> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String"/> that represents this instance.
    /// </returns>
    public override string ToString()
    {
      // One "size:count" line per size in ascending size order; an empty histogram yields an empty
      // string.
      string res = "";

      foreach (KeyValuePair<int, System.Collections.Generic.List<object>> entry in _entries)
      {
        res = res + entry.Key + ":" + entry.Value.Count + "\n";
      }

      return res;
    }

    /// <summary>
    /// Updates the frequency and adds a new link to the objects for the given size.
    /// </summary>
    /// <param name="size">Size key.</param>
    /// <param name="newObject">New object for key.</param>
    public void UpdateEntry(int size, object newObject)
    {
      // see if this size already exists
      if (_entries.ContainsKey(size))
      {
        // update list of existing size
        _entries[size].Add(newObject);
      }
      else
      {
        // create new entry for size
        System.Collections.Generic.List<object> newList = new System.Collections.Generic.List<object>();
        // A new size always starts with exactly one object, so no stored list is created empty
        // here.
        newList.Add(newObject);
        // The list passed in is stored as is, so later changes the caller makes to it show up in
        // the counts.
        _entries.Add(size, newList);
      }
    }

    /// <summary>
    /// Overwrite the entry of a given size key with a given list.
    /// </summary>
    /// <param name="size">Size key.</param>
    /// <param name="objectList">New list of objects for key.</param>
    public void OverwriteEntry(int size, System.Collections.Generic.List<object> objectList)
    {
      // see if this size already exists
      if (_entries.ContainsKey(size))
      {
        // update list of existing size
        _entries[size] = objectList;
      }
      else
      {
        // create new entry for size
        _entries.Add(size, objectList);
      }
    }

    /// <summary>
    /// Gets the count of a size.
    /// </summary>
    /// <param name="size">Size key.</param>
    /// <returns>Count of the size key.</returns>
    public int GetCountOfSize(int size)
    {
      int count = 0;
      if (_entries.ContainsKey(size))
      {
        // The count is the length of the stored list, so a list stored through OverwriteEntry with
        // duplicates counts each duplicate.
        count = _entries[size].Count;
      }

      // An unknown size counts as zero rather than throwing.
      return count;
    }

    /// <summary>
    /// Gets the summed up count of all objects from all sizes.
    /// </summary>
    /// <returns>Number of all objects.</returns>
    public int GetTotalCount()
    {
      int totalCount = 0;

      foreach (KeyValuePair<int, System.Collections.Generic.List<object>> sizeEntry in _entries)
      {
        // A null list stored through OverwriteEntry would throw here.
        totalCount += sizeEntry.Value.Count;
      }

      return totalCount;
    }

    /// <summary>
    /// Gets the minimal size.
    /// </summary>
    /// <returns>Minimal size key.</returns>
    public int GetMinimalSize()
    {
      if (_entries.Count > 0)
      {
        // SortedDictionary keys ascend, so the first key is the smallest.
        return _entries.Keys.First();
      }
      else
      {
        // -1 marks an empty histogram; callers cannot tell it apart from a real size of -1.
        return -1;
      }
    }

    /// <summary>
    /// Gets the maximal size.
    /// </summary>
    /// <returns>Maximal size key.</returns>
    public int GetMaximalSize()
    {
      if (_entries.Count > 0)
      {
        return _entries.Keys.Last();
      }
      else
      {
        return -1;
      }
    }

    /// <summary>
    /// Gets the size range of the histogram.
    /// </summary>
    /// <returns> Difference of maximum and minimum.</returns>
    public int GetSizeRange()
    {
      if (_entries.Count > 0)
      {
        // On an empty histogram this returns -1, which GetClusterCandidates turns into a negative
        // distance threshold.
        return _entries.Keys.Last() - _entries.Keys.First();
      }
      else
      {
        return -1;
      }
    }

    /// <summary>
    /// Gets all objects of a size.
    /// </summary>
    /// <param name="size">Size key.</param>
    /// <returns>List of objects with given size.</returns>
    public System.Collections.Generic.List<object> GetAllObjectsOfSize(int size)
    {
      // Returns null, not an empty list, for an unknown size; the returned list is the stored one,
      // not a copy.
      System.Collections.Generic.List<object> objectList = null;
      if (_entries.ContainsKey(size))
      {
        objectList = _entries[size];
      }

      return objectList;
    }

    /// <summary>
    /// Calculates the most frequent size, i.e. the one with the most objects (in case of ties the first one is returned).
    /// </summary>
    /// <returns>Most frequent size.</returns>
    public int GetMostFrequentSize()
    {
      // First() throws InvalidOperationException on an empty histogram.
      int maxSize = _entries.Keys.First();
      int maxCount = 0;

      int objCount;

      // Iterate over key/value pairs
      foreach (KeyValuePair<int, System.Collections.Generic.List<object>> sizeEntry in _entries)
      {
        objCount = sizeEntry.Value.Count;

        // Strictly greater keeps the smallest size on ties, since keys are visited in ascending
        // order.
        if (objCount > maxCount)
        {
          maxCount = objCount;
          maxSize = sizeEntry.Key;
        }
      }

      return maxSize;
    }

    /// <summary>
    /// Calculates the list of object size clusters from this histgram.
    /// </summary>
    /// <param name="significantDistanceRelativeToSizeRange">Threshold for prunning zero-distance areas.</param>
    /// <param name="countThreshold">Minimal entry count.</param>
    /// <returns>List of object size clusters.</returns>
    public List<SizeCluster> GetClusterCandidates(double significantDistanceRelativeToSizeRange = 0.1, int countThreshold = 0)
    {
      List<SizeCluster> clusterList = new List<SizeCluster>();

      // Set to value < 0 because there could be size-0 objects
      int lastSizeKey = short.MinValue;

      // Placeholder only; it is replaced before use because clusterCreated is false until the
      // first qualifying entry.
      SizeCluster newCluster = new SizeCluster(lastSizeKey, lastSizeKey);
      bool clusterCreated = false;

      // determine absolute value from the percentage of the size range of the histogram
      int relevantAbsoluteDistance = (int)(significantDistanceRelativeToSizeRange * this.GetSizeRange());

      // iterate over histogram to find
      // a) all clusters
      // b) all holes inside clusters (i.e. sizes with frequency 0)
      int sizeKey;

      // Ascending key order makes each gap a difference between neighbouring kept sizes. Example:
      // sizes 10, 11, 12, 30 with range 20 and ratio 0.1 give a threshold of 2, so the clusters
      // are [10..12] and [30..30].
      foreach (KeyValuePair<int, System.Collections.Generic.List<object>> sizeEntry in _entries)
      {
        // work with size, frequency and link to corresponding object
        sizeKey = sizeEntry.Key;

        // only count entries above the countThreshold
        if (sizeEntry.Value != null && sizeEntry.Value.Count > countThreshold)
        {
          // cluster or hole or begin (after hole) or has the same key
          if (clusterCreated)
          {
            // continue or end of cluster
            if ((sizeKey - lastSizeKey) > relevantAbsoluteDistance)
            {
              // A gap wider than the threshold closes the cluster; a gap equal to the threshold
              // still continues it.
              clusterList.Add(newCluster);
              newCluster = new SizeCluster(sizeKey, sizeKey);
            }
            else
            {
              // continues
              newCluster.Max = sizeKey;
            }
          }
          else
          {
            // create cluster
            newCluster = new SizeCluster(sizeKey, sizeKey);
            // Entries at or below countThreshold are skipped and do not move lastSizeKey, so a gap
            // is measured across them.
            clusterCreated = true;
          }

          // remember last entry
          lastSizeKey = sizeKey;
        }
      }

      if (clusterCreated)
      {
        // The last open cluster is never closed inside the loop, so it is added here.
        clusterList.Add(newCluster);
      }

      return clusterList;
    }

    /// <summary>
    /// Analyzes the give object size cluster.
    /// </summary>
    /// <param name="cluster">Cluster to determine statistics from.</param>
    /// <returns>Cluster statistics for the given cluster.</returns>
    public SizeClusterStatistics AnalyzeCluster(SizeCluster cluster)
    {
      // Average and Variance first hold the running sums of size and size squared and are
      // normalized after the scan. MostFrequentSize starts at Min so it stays valid if no entry
      // beats a count of zero.
      SizeClusterStatistics clusterStatistics = new SizeClusterStatistics(0, 0, cluster.Max - cluster.Min, 0, cluster.Min, 0);

      // Only keys from cluster.Min to cluster.Max count; both bounds must be existing keys. If Min
      // is missing nothing is summed, and if Max is missing the scan runs to the end.
      bool first = false;
      foreach (KeyValuePair<int, System.Collections.Generic.List<object>> newEntry in _entries)
      {
        if (!first)
        {
          if (newEntry.Key == cluster.Min)
          {
            // Sizes between the bounds that GetClusterCandidates skipped for low count are still
            // included here.
            first = true;
            UpdateClusterStatistics(ref clusterStatistics, newEntry);
            if (newEntry.Key == cluster.Max)
            {
              break;
            }
          }
        }
        else if (first)
        {
          UpdateClusterStatistics(ref clusterStatistics, newEntry);
          if (newEntry.Key == cluster.Max)
          {
            break;
          }
        }
      }

      // With TotalObjectCount zero both divisions give NaN rather than throwing, because they are
      // floating point.
      clusterStatistics.Average /= clusterStatistics.TotalObjectCount;
      clusterStatistics.Variance /= clusterStatistics.TotalObjectCount;
      // Variance is E[x²] − mean². Example: sizes 10, 10, 12 give 344/3 − (32/3)² ≈ 0.89.
      clusterStatistics.Variance -= clusterStatistics.Average * clusterStatistics.Average;

      return clusterStatistics;
    }

    /// <summary>
    /// Updates the current cluster statistics with the help of a new histogram entry.
    /// </summary>
    /// <param name="resultStatistics">Cluster statistics to update.</param>
    /// <param name="entry">Histogram entry to use for update.</param>
    private void UpdateClusterStatistics(ref SizeClusterStatistics resultStatistics, KeyValuePair<int, System.Collections.Generic.List<object>> entry)
    {
      // The products are int arithmetic before being added to the double, so very large counts or
      // sizes can overflow.
      resultStatistics.Average += entry.Value.Count * entry.Key;
      resultStatistics.Variance += entry.Value.Count * entry.Key * entry.Key;
      resultStatistics.TotalObjectCount += entry.Value.Count;
      // Strictly greater keeps the smallest size on ties.
      if (entry.Value.Count > resultStatistics.MaxObjectCount)
      {
        resultStatistics.MaxObjectCount = entry.Value.Count;
        resultStatistics.MostFrequentSize = entry.Key;
      }
    }
  }
}
