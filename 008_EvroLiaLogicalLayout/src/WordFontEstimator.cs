using System;
using System.Collections.Generic;
using System.Linq;
using EvroLia.CharacterSetTools;
using EvroLia.DocumentObjects;
using EvroLia.Messaging;

namespace EvroLia.LogicalLayout
{
  /// <summary>
  /// Word estimator class, determine predominant font, ...
  /// </summary>
  public class WordFontEstimator : IFontEstimator
  {
    public const float UnknownThreshold = 0.0f;
    public const float RelativeToBestThreshold = 0.0f;

    /// <summary>
    /// Data of the font estimator being a word.
    /// </summary>
    protected Word _word;

    /// <summary>
    /// Font statistics of the current word.
    /// </summary>
    protected FontStatistics _fontStatistics;

    protected List<Language> _languages = new List<Language>();

    /// <summary>
    /// Initializes a new instance of the <see cref="WordFontEstimator"/> class.
    /// </summary>
    /// <param name="word">the word.</param>
    /// <param name="languages">the languages.</param>
    public WordFontEstimator(Word word, List<Language> languages)
    {
      _word = word;
      _languages = languages;
    }

    #region Properties

    /// <summary>
    /// Gets the data which is processed.
    /// </summary>
    public IDocumentObjectWithFont Data
    {
      get
      {
        return _word;
      }
    }

    /// <summary>
    /// Property SubEstimators not defined for word.
    /// </summary>
    public List<IFontEstimator> LowerLevelEstimators
    {
      get
      {
        throw new Hint(HintType.IncongruousData);
      }

      set
      {
        throw new Hint(HintType.IncongruousData);
      }
    }

    /// <summary>
    /// Gets the font statistics of the word.
    /// </summary>
    /// <value>The font statistics.</value>
    public FontStatistics FontStatistics
    {
      get
      {
        return _fontStatistics;
      }

      // no set defined, use GenerateFontStatistics instead.
    }
    #endregion Properties

    #region Public methods

    /// <summary>
    /// Determine the predominant font based upon the symbols.
    /// Set font family, style, and size.
    /// </summary>
    public void DetermineRepresentativeFont()
    {
      // Words already font-processed from PDF are skipped, so their source is not overwritten.
      if ((this._word != null) && (this._word.IsNotFontProcessedFromPDFAtAll()))
      {
        // create statistics from (possibly garbage) info that came with character
        this.GenerateFontStatistics();

        // select most representative family/style/size from statistic
        List<KeyValuePair<uint, ulong>> familyStyleSortedList = this.FontStatistics.GetSortedListOfMostRepresentativeFontFamilyStyles(UnknownThreshold, RelativeToBestThreshold);
        List<KeyValuePair<int, ulong>> sizeSortedList = this.FontStatistics.GetFrequencySortedFontSizeList();

        // -1 stays as the size when no symbol carries size information.
        Int32 size = -1;

        if (sizeSortedList.Count > 0)
        {
          size = sizeSortedList[0].Key;
        }

        // Set family/style/size

        foreach (KeyValuePair<uint, ulong> familyStyleCountPair in familyStyleSortedList)
        {
          FontProperty fontProp = new FontProperty(familyStyleCountPair.Key, size);
          // Entries are appended in ranking order, so the best family/style ends up first only
          // when the list started empty.
          this._word.FontProperties.Add(fontProp);
        }

        // Set even when no font property was added.
        this._word.FontSource = FontSource.OCR;
      }
    }

    /// <summary>
    /// Firstly generate the font statistics of the symbols inside this word.
    /// </summary>
    public void GenerateFontStatistics()
    {
      this._fontStatistics = new FontStatistics();

      foreach (CharacterProposal symbol in this._word.Symbols)
      {
        // Pitch filtering must run before counting, because it removes entries from the symbol's
        // list.
        CheckPitchConsistency(symbol, this._word.Pitch);
        this._fontStatistics.AddFontPropertyList(symbol.FontProperties);
      }
    }

    /// <summary>
    /// Plausibilize and homogenize Font -- not used for word level.
    /// </summary>
    public void HomogenizeFont()
    {
    }
    #endregion Model interface

    #region Public functions for testing

    /// <summary>
    /// Returns a <see cref="System.String"/> that represents this instance.
    /// </summary>
    /// <returns>
    /// A <see cref="System.String"/> that represents this instance.
    /// </returns>
    public string DataInfoToString()
    {
      string outputStr = "Upper level: ";
      if (this._word.FontProperties.Count > 0)
      {
        outputStr = outputStr + this._word.FontProperties[0].FontFamily + "/" +
                           this._word.FontProperties[0].FontStyle + "/" +
                           this._word.FontProperties[0].FontSize;
      }

      outputStr = outputStr + " " + this._word.FontSource.ToString() + " ";
      outputStr += "  Chars: ";
      foreach (CharacterProposal prop in this._word.Symbols)
      {
        outputStr = outputStr + prop.Code;

        foreach (FontProperty fontProp in prop.FontProperties)
        {
          outputStr = outputStr + " [" + fontProp.FontFamily + "/" +
                                fontProp.FontStyle + "/" +
                                fontProp.FontSize + "] ";
        }
      }

      return outputStr;
    }
    #endregion Public functions for testing

    #region Private functions

    private void CheckPitchConsistency(CharacterProposal symbol, int pitch)
    {
      if (pitch > 0)
      {
        // do not use symbols of proportinal fonts for this word even if they would be assigned to monospaced fonts above
        for (int i = symbol.FontProperties.Count - 1; i >= 0; i--)
        {
          // The Count > 1 check means a symbol's last remaining font is never removed, even if it
          // does not fit the pitch.
          if ((FontFamilyHelper.IsMachineFontKnownByName(symbol.FontProperties[i].FontFamily)) && (!FontFamilyHelper.IsMonospaced(symbol.FontProperties[i].FontFamily)) && (symbol.FontProperties.Count > 1))
          {
            symbol.FontProperties.RemoveAt(i);
          }
        }
      }
      else
      {
        // For words that are not monospaced, known monospaced machine fonts are dropped instead.
        for (int i = symbol.FontProperties.Count - 1; i >= 0; i--)
        {
          if (FontFamilyHelper.IsMachineFontKnownByName(symbol.FontProperties[i].FontFamily) && FontFamilyHelper.IsMonospaced(symbol.FontProperties[i].FontFamily) && (symbol.FontProperties.Count > 1))
          {
            symbol.FontProperties.RemoveAt(i);
          }
        }
      }
    }
    #endregion Private functions
  }
}
