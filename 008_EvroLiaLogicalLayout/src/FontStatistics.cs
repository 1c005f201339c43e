/*
 * Accumulates weighted tallies of font family/style codes and font sizes from lists of font
 * properties, then derives representative fonts from them. Each AddFontPropertyList call counts as
 * one contributing object and weights its properties by position, so earlier properties weigh
 * more, while every size counts 1. Queries classify codes through FontFamilyStyleHelper as
 * specific, partially or completely unspecific, or unknown handwriting or machineprint. Depending
 * on the query, they count distinct codes, sum weights or build lists sorted by descending weight.
 * Where no fitting data exists, the queries fall back to the marker 131071u for styles or -1 for
 * sizes. Clear resets all state so an instance can be reused.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EvroLia.DocumentObjects;

namespace EvroLia.LogicalLayout {
  public class FontStatistics {
    /// <summary>
    /// Maps each style code to the sum of its added weights; keys are distinct, so the count
    /// queries tally codes while the weight queries sum values.
    /// </summary>
    protected Dictionary<UInt32, UInt64> _fontFamilyStyleStatistics = new Dictionary<uint, ulong>();

    /// <summary>
    /// Maps each size to its summed weight; size -1 is what GetUnsetFontSizeCount looks for and
    /// what the empty size list returns.
    /// </summary>
    protected Dictionary<Int32, UInt64> _fontSizeStatistics = new Dictionary<Int32, UInt64>();

    /// <summary>
    /// Filled only when a code is first seen, and read only for the count that PrintStatistics
    /// writes.
    /// </summary>
    protected List<UInt32> _indexedMachineFonts = new List<UInt32>();

    /// <summary>
    /// Incremented once per AddFontPropertyList call, even for an empty list, and used as the
    /// divisor in the unknownThreshold test.
    /// </summary>
    protected UInt64 _numberOfContributingLowerLevelObjects = 0;

    protected UInt64 _numberOfContributingFontProperties = 0;

    /// <summary>
    /// Includes only weights added through AddFontPropertyList, so direct AddFontFamilyStyle calls
    /// are not counted here.
    /// </summary>
    protected UInt64 _totalWeight = 0;

    public UInt64 NumberOfContributingLowerLevelObjects {
      get { return _numberOfContributingLowerLevelObjects; }
    }

    public UInt64 NumberOfContributingFontProperties {
      get { return _numberOfContributingFontProperties; }
    }

    public UInt64 TotalWeight {
      get { return _totalWeight; }
    }

    public FontStatistics() { }

    public void Clear() {
      _fontFamilyStyleStatistics.Clear();
      _fontSizeStatistics.Clear();
      _indexedMachineFonts.Clear();

      _numberOfContributingLowerLevelObjects = 0;
      _numberOfContributingFontProperties = 0;
      _totalWeight = 0;
    }

    /// <summary>
    /// The indexed-font check runs only when a code is inserted for the first time; later weight
    /// for the same code just adds to its sum.
    /// </summary>
    public void AddFontFamilyStyle(UInt32 fontFamilyStyle, UInt64 weight) {
      // Check whether the font family style needs to be recorded as a new one or whether it is already known:
      if (!_fontFamilyStyleStatistics.ContainsKey(fontFamilyStyle)) {
        _fontFamilyStyleStatistics.Add(fontFamilyStyle, weight);

        if (FontFamilyStyleHelper.IsIndexedMachineFont(fontFamilyStyle)) {
          if (!_indexedMachineFonts.Contains(fontFamilyStyle)) {
            _indexedMachineFonts.Add(fontFamilyStyle);
          }
        }

      } else {
        _fontFamilyStyleStatistics[fontFamilyStyle] = _fontFamilyStyleStatistics[fontFamilyStyle] + weight;
      }
    }

    public void AddFontSize(Int32 fontSize, UInt64 weight) {
      if (!_fontSizeStatistics.ContainsKey(fontSize)) {
        _fontSizeStatistics.Add(fontSize, weight);
      } else {
        _fontSizeStatistics[fontSize] = _fontSizeStatistics[fontSize] + weight;
      }
    }

    public void AddFontPropertyList(List<IFontProperty> fontProperties) {
      int numRecords = fontProperties.Count;
      _numberOfContributingLowerLevelObjects += 1;
      for (int i = 0; i < numRecords; ++i) {
        // Weight falls with position. With five FontFamily names, index 0 weighs 5 and index 3
        // weighs 2. Index 5 or later weighs 0 but still creates its key.
        UInt64 weight = AlternativeWeight(i, Enum.GetNames(typeof(FontFamily)).Length);
        AddFontFamilyStyle(fontProperties[i].FontFamilyStyle, weight);
        // Each size counts 1 per property, so for data added only this way GetFontSizeCount()
        // equals NumberOfContributingFontProperties.
        AddFontSize(fontProperties[i].FontSize, 1);
        _totalWeight += weight;
        _numberOfContributingFontProperties += 1;
      }
    }

    public UInt64 GetFontFamilyStyleCount(UInt32 fontFamilyStyle) {
      UInt64 count = 0;
      if (_fontFamilyStyleStatistics.ContainsKey(fontFamilyStyle)) {
        count = _fontFamilyStyleStatistics[fontFamilyStyle];
      }
      return count;
    }

    public UInt64 GetFontSizeCount(Int32 fontSize) {
      UInt64 count = 0;
      if (_fontSizeStatistics.ContainsKey(fontSize)) {
        count = _fontSizeStatistics[fontSize];
      }
      return count;
    }

    /// <summary>
    /// Counts distinct handwriting codes, not their weights.
    /// </summary>
    public UInt64 GetHandwritingCount() {
      UInt64 count = 0;
      foreach (UInt32 fFS in _fontFamilyStyleStatistics.Keys) {
        if (FontFamilyStyleHelper.IsHandwriting(fFS)) {
          ++count;
        }
      }
      return count;
    }

    /// <summary>
    /// Counts distinct styles that are neither handwriting nor completely unspecific.
    /// </summary>
    public UInt64 GetMachineprintCount() {
      UInt64 count = 0;
      foreach (UInt32 fFS in _fontFamilyStyleStatistics.Keys) {
        // Unknown-machineprint codes pass this filter and are counted.
        if (!FontFamilyStyleHelper.IsHandwriting(fFS) && !FontFamilyStyleHelper.IsCompletelyUnspecific(fFS)) {
          ++count;
        }
      }
      return count;
    }

    /// <summary>
    /// Counts distinct codes; GetUnspecificFontFamilyStyleWeight applies the same test but sums
    /// weights.
    /// </summary>
    public UInt64 GetUnspecificFontFamilyStyleCount() {
      UInt64 count = 0;
      foreach (UInt32 fFS in _fontFamilyStyleStatistics.Keys) {
        if (FontFamilyStyleHelper.IsCompletelyUnspecific(fFS) || FontFamilyStyleHelper.IsUnknownMachineprint(fFS) || FontFamilyStyleHelper.IsUnknownHandwriting(fFS)) {
          ++count;
        }
      }

      return count;
    }

    private UInt64 GetUnspecificFontFamilyStyleWeight() {
      UInt64 weight = 0;
      foreach (KeyValuePair<UInt32, UInt64> entry in _fontFamilyStyleStatistics) {
        if (FontFamilyStyleHelper.IsCompletelyUnspecific(entry.Key) || FontFamilyStyleHelper.IsUnknownMachineprint(entry.Key) || FontFamilyStyleHelper.IsUnknownHandwriting(entry.Key)) {
          weight += entry.Value;
        }
      }
      return weight;
    }

    /// <summary>
    /// Keys are distinct, so this returns 1 when size -1 is present and 0 otherwise.
    /// </summary>
    public UInt64 GetUnsetFontSizeCount() {
      UInt64 count = 0;
      foreach (Int32 fS in _fontSizeStatistics.Keys) {
        if (fS == -1) {
          ++count;
        }
      }
      return count;
    }

    /// <summary>
    /// Strict greater-than keeps the first entry enumerated on ties. If no specific entry has
    /// positive weight, it returns 0 and leaves mostFrequent at 131071u.
    /// </summary>
    public UInt64 GetMostFrequentSpecificFontFamilyStyle(ref UInt32 mostFrequent) {
      // Completely unspecific font family style:
      mostFrequent = 131071u;
      UInt64 count = 0;
      foreach (KeyValuePair<UInt32, UInt64> entry in _fontFamilyStyleStatistics) {
        if (!FontFamilyStyleHelper.IsCompletelyUnspecific(entry.Key) && !FontFamilyStyleHelper.IsUnknownMachineprint(entry.Key) && !FontFamilyStyleHelper.IsUnknownHandwriting(entry.Key)) {
          if (entry.Value > count) {
            mostFrequent = entry.Key;
            count = entry.Value;
          }
        }
      }
      return count;
    }

    /// <summary>
    /// Fully specific codes go into one list. Partially unspecific or unknown codes go into a
    /// fallback list. Completely unspecific codes are dropped. Both lists stay in descending weight
    /// order.
    /// </summary>
    public List<KeyValuePair<UInt32, UInt64>> GetFrequencySortedSpecificFontFamilyStyleList() {
      List<KeyValuePair<UInt32, UInt64>> sortedFontList = new List<KeyValuePair<uint, ulong>>();
      List<KeyValuePair<UInt32, UInt64>> unspecificFontList = new List<KeyValuePair<uint, ulong>>();
      foreach (KeyValuePair<UInt32, UInt64> entry in _fontFamilyStyleStatistics) {
        if (!FontFamilyStyleHelper.IsPartiallyUnspecific(entry.Key) && !FontFamilyStyleHelper.IsUnknownMachineprint(entry.Key) && !FontFamilyStyleHelper.IsUnknownHandwriting(entry.Key)) {
          SortIntoList(ref sortedFontList, entry);
        } else {
          if (!FontFamilyStyleHelper.IsCompletelyUnspecific(entry.Key)) {
            SortIntoList(ref unspecificFontList, entry);
          }
        }
      }

      // The result is never empty: the fallback list replaces an empty specific list, and if both
      // are empty a single (131071u, 0) entry is returned.
      if (sortedFontList.Count == 0) {
        if (unspecificFontList.Count != 0) {
          sortedFontList = unspecificFontList;
        } else {
          KeyValuePair<UInt32, UInt64> bad = new KeyValuePair<uint, ulong>(131071u, 0);
          sortedFontList.Add(bad);
        }
      }

      return sortedFontList;
    }

    /// <summary>
    /// An entry goes before the first strictly smaller one, so equal weights keep arrival order.
    /// Example: into [a:5, b:3], c:3 lands after b and d:4 lands at index 1.
    /// </summary>
    private void SortIntoList(ref List<KeyValuePair<UInt32, UInt64>> sortedFontList, KeyValuePair<UInt32, UInt64> entry) {
      int numEntries = sortedFontList.Count;
      Boolean inserted = false;
      for (int i = 0; i < numEntries; ++i) {
        if (entry.Value > sortedFontList[i].Value) {
          sortedFontList.Insert(i, entry);
          inserted = true;
          break;
        }
      }
      if (!inserted) {
        sortedFontList.Add(entry);
      }
    }

    /// <summary>
    /// First, the best weight per contributing object must exceed unknownThreshold, or a single
    /// 131071u marker is returned. Then later entries are kept when their share of the best weight
    /// exceeds relativeToBestThreshold. Example: best weight 12 over 4 objects gives 3.0; an entry
    /// of weight 6 gives 0.5 and survives a threshold of 0.4.
    /// </summary>
    public List<KeyValuePair<UInt32, UInt64>> GetSortedListOfMostRepresentativeFontFamilyStyles(Single unknownThreshold = 0, Single relativeToBestThreshold = 0) {
      List<KeyValuePair<UInt32, UInt64>> sortedFontList = GetFrequencySortedSpecificFontFamilyStyleList();
      List<KeyValuePair<UInt32, UInt64>> returnFontList = new List<KeyValuePair<uint, ulong>>();

      int numEntries = sortedFontList.Count;
      // This is always true, because the sorted list is never empty.
      if (numEntries > 0) {
        KeyValuePair<UInt32, UInt64> bad;
        // The division is in floating point, so zero contributing objects gives infinity, or NaN
        // when the best weight is also 0. Neither compares at most the threshold, so the else
        // branch runs.
        if ((Single)sortedFontList[0].Value / (Single)_numberOfContributingLowerLevelObjects <= unknownThreshold) {
          bad = new KeyValuePair<uint, ulong>(131071u, 0);
          returnFontList.Add(bad);
        } else {
          // Highest priority font family style will always be included:
          returnFontList.Add(sortedFontList[0]);

          // Check for other font family styles representation:
          for (int i = 1; i < numEntries; ++i) {
            // With the default threshold 0, every later entry of positive weight is kept; a best
            // weight of 0 makes the ratio NaN, so nothing more is added.
            if ((Single)sortedFontList[i].Value / (Single)sortedFontList[0].Value > relativeToBestThreshold) {
              returnFontList.Add(sortedFontList[i]);
            }
          }
        }
      }

      return returnFontList;
    }

    /// <summary>
    /// Uses the same descending insertion as SortIntoList; an empty dictionary yields a single (-1,
    /// 0) entry.
    /// </summary>
    public List<KeyValuePair<Int32, UInt64>> GetFrequencySortedFontSizeList() {
      List<KeyValuePair<Int32, UInt64>> sortedFontList = new List<KeyValuePair<int, ulong>>();
      foreach (KeyValuePair<Int32, UInt64> entry in _fontSizeStatistics) {
        // Insert the current entry at the "correct" position:
        int numEntries = sortedFontList.Count;
        Boolean inserted = false;
        for (int i = 0; i < numEntries; ++i) {
          if (entry.Value > sortedFontList[i].Value) {
            sortedFontList.Insert(i, entry);
            inserted = true;
            break;
          }
        }
        if (!inserted) {
          sortedFontList.Add(entry);
        }
      }

      if (sortedFontList.Count == 0) {
        KeyValuePair<Int32, UInt64> bad = new KeyValuePair<int, ulong>(-1, 0);
        sortedFontList.Add(bad);
      }

      return sortedFontList;
    }

    /// <summary>
    /// Relevant weight is total weight minus unspecific weight. The heaviest specific code is kept
    /// unless relevant weight is 0 or that code's share is at most uniqueFontFamilyStyleThreshold.
    /// Otherwise the counts of distinct handwriting and machineprint codes, each divided by
    /// relevant weight, decide against handMachineThreshold.
    /// </summary>
    public UInt32 GetRepresentativeFontFamilyStyle(Single uniqueFontFamilyStyleThreshold = 0, Single handMachineThreshold = 0) {
      UInt32 mostFrequent = 131071u;
      UInt64 numberOfEntries = GetNumberOfFontFamilyStyleContributions();
      UInt64 unspecificFontFamilyStyleCount = GetUnspecificFontFamilyStyleWeight();
      // Both terms are summed weights and the unspecific weight is part of the total, so the
      // unsigned subtraction cannot wrap.
      UInt64 relevantFontFamilyStyleCount = numberOfEntries - unspecificFontFamilyStyleCount;
      UInt64 mostFrequentSpecificFontFamilyStyle = GetMostFrequentSpecificFontFamilyStyle(ref mostFrequent);
      Single mostFrequentContribution = (Single)mostFrequentSpecificFontFamilyStyle / (Single)relevantFontFamilyStyleCount;
      // The zero test is needed because a zero divisor makes the share NaN or infinity, and
      // neither compares at most the threshold.
      if (relevantFontFamilyStyleCount == 0 || mostFrequentContribution <= uniqueFontFamilyStyleThreshold) {
        UInt64 numberOfHandwritingFontFamilies = GetHandwritingCount();
        UInt64 numberOfMachineprintFontFamilies = GetMachineprintCount();
        // Example: relevant weight 20 and best specific weight 8 give a share of 0.4, so the
        // fallback runs at threshold 0.5. Two handwriting codes and no machineprint codes give 0.1
        // and 0, which returns unknown handwriting at handMachineThreshold 0.05. If both or
        // neither ratio passes, the best specific code or 131071u is kept.
        Single handwritingContribution = (Single)numberOfHandwritingFontFamilies / (Single)relevantFontFamilyStyleCount;
        Single machineprintContribution = (Single)numberOfMachineprintFontFamilies / (Single)relevantFontFamilyStyleCount;
        if (handwritingContribution > handMachineThreshold && !(machineprintContribution > handMachineThreshold)) {
          mostFrequent = FontFamilyStyleHelper.ReturnUnknownHandwriting();
        } else if (!(handwritingContribution > handMachineThreshold) && machineprintContribution > handMachineThreshold) {
          mostFrequent = FontFamilyStyleHelper.ReturnUnknownMachinePrint();
        }
      }
      return mostFrequent;
    }

    /// <summary>
    /// Sums straight from the dictionary, so unlike TotalWeight it includes direct
    /// AddFontFamilyStyle calls.
    /// </summary>
    public UInt64 GetNumberOfFontFamilyStyleContributions() {
      UInt64 count = 0;
      foreach (KeyValuePair<UInt32, UInt64> entry in _fontFamilyStyleStatistics) {
        count += entry.Value;
      }
      return count;
    }

    public UInt64 GetFontSizeCount() {
      UInt64 count = 0;
      foreach (Int32 fs in _fontSizeStatistics.Keys) {
        count += _fontSizeStatistics[fs];
      }
      return count;
    }

    /// <summary>
    /// Every line starts with decoration. Sizes are written through KeyValuePair.ToString as "[key,
    /// value]", with no separator between entries.
    /// </summary>
    public void PrintStatistics(StreamWriter outputFile, String decoration) {
      outputFile.WriteLine("{0} {1} lower level objects.", decoration, _numberOfContributingLowerLevelObjects);
      outputFile.WriteLine("{0} {1} font properties.", decoration, _numberOfContributingFontProperties);

      outputFile.Write(decoration + " ");
      foreach (KeyValuePair<UInt32, UInt64> entry in _fontFamilyStyleStatistics) {
        outputFile.Write(FontFamilyStyleHelper.ExtractFamily(entry.Key) + "/" + FontFamilyStyleHelper.ExtractStyle(entry.Key) + ": " + entry.Value + "; ");
      }
      outputFile.Write("\n" + decoration + " Sizes: ");
      foreach (KeyValuePair<Int32, UInt64> entry in _fontSizeStatistics) {
        outputFile.Write(entry.ToString());
      }

      outputFile.WriteLine("\n{0} {1} indexed font(s).", decoration, _indexedMachineFonts.Count);
    }

    /// <summary>
    /// Non-positive differences become 0, so an index at or past total never yields a negative
    /// weight.
    /// </summary>
    private UInt64 AlternativeWeight(int i, int total) {
      Int32 difference = total - i;
      UInt64 returnValue = 0;
      if (difference > 0) {
        returnValue = (UInt64)difference;
      }
      return returnValue;
    }
  }
}
