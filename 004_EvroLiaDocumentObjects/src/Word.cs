/*
 * Models a recognized word as an ordered list of character proposals whose parent characters share
 * one parent, together with font properties, a font source and a layout segment number. Text,
 * pitch and geometry are derived on demand from the proposals' parent characters and the text line
 * segment above them. The word type is classified by a state machine over the proposals' Unicode
 * categories, cached until AddProposal clears the cache, and turned into Mixed for short words
 * whose every character offers a differently categorized alternative. IsSegmentStart compares a
 * word with its predecessor by type, segment number, pitch and first font property, while other
 * queries combine per-proposal PDF font processing, reject and space flags.
 */
using System.Collections.Generic;
using System.Xml;
using EvroLia.Serialization;
using EvroLia.Geometry;
using System.Globalization;

namespace EvroLia.DocumentObjects
{
  [XmlSerializable("Word")]
  public class Word: ILogicalUnit, IDocumentObjectWithGeometry, IDocumentObject, IDocumentObjectWithFont
  {
    /// <summary>
    /// Segment number the word belongs to; starts at 0, and a difference from the previous word's
    /// number makes IsSegmentStart report a new segment.
    /// </summary>
    protected int _layoutSegmentNumber;
    /// <summary>
    /// Proposals in reading order; their order fixes ToString, Pitch and the word type, and
    /// AddProposal requires that their parent characters share one parent.
    /// </summary>
    private List<CharacterProposal> _symbols = new List<CharacterProposal>();
    /// <summary>
    /// Cache flag for _wordType: cleared by the constructors and by AddProposal, set by the
    /// WordType getter after it runs DetermineWordType.
    /// </summary>
    protected bool _wordTypeDetermined;
    protected WordType _wordType;
    protected FontSource _fontSource;
    /// <summary>
    /// Only the first entry is read by HasValidFontInfo and IsSegmentStart; an empty list means no
    /// font information is available.
    /// </summary>
    protected List<IFontProperty> _fontProperties = new List<IFontProperty>();
    
    public Word()
    {
      _layoutSegmentNumber = 0;
      _wordTypeDetermined = false;
    }

    /// <summary>
    /// Each symbol goes through AddProposal, so the same-parent check applies here too and a
    /// proposal from a different parent throws a Hint during construction.
    /// </summary>
    public Word( List<CharacterProposal> symbols )
    {
      _layoutSegmentNumber = 0;
      foreach( CharacterProposal symbol in symbols )
      {
        this.AddProposal( symbol );
      }

      _wordTypeDetermined = false;     // word is not determined
    }

    /// <summary>
    /// The given list is stored by reference, so later changes by the caller show up in
    /// FontProperties; the word starts without proposals.
    /// </summary>
    public Word( List<IFontProperty> fontProperties, FontSource fontSource)
    {
      _layoutSegmentNumber = 0;
      _fontProperties = fontProperties;
      this.FontSource = fontSource;
      _wordTypeDetermined = false;     // word is not determined
    }

    public int LayoutSegmentNumber
    {
      get { return _layoutSegmentNumber; }
      set { _layoutSegmentNumber = value; }
    }

    /// <summary>
    /// The whole list can be replaced through this setter, including with null, which
    /// HasValidFontInfo checks for.
    /// </summary>
    [XmlElementList]
    public List<IFontProperty> FontProperties
    {
      get { return _fontProperties; }
      set { _fontProperties = value; }
    }

    /// <summary>
    /// Indexes the font property list directly; an index outside 0 to Count-1 throws
    /// ArgumentOutOfRangeException from List&lt;T&gt;.
    /// </summary>
    public virtual IFontProperty GetFontProperty( int i )
    {
      return _fontProperties[ i ];
    }

    public virtual void SetFontProperty( int i, IFontProperty property )
    {
      _fontProperties[ i ] = property;
    }

    /// <summary>
    /// Returns the live list, so callers that add through it skip AddProposal's parent check and
    /// the reset of the cached word type.
    /// </summary>
    [XmlReferenceList]
    public List<CharacterProposal> Symbols
    {
      get { return _symbols; }
    }

    /// <summary>
    /// Pitch is read from the text line segment holding the first proposal's character; it is 0
    /// when the word is empty or either parent is not of the expected type.
    /// </summary>
    public int Pitch
    {
      get
      {
        int result = 0;
        if( Symbols.Count > 0 )
        {
          Character firstCharacter = Symbols[ 0 ].Parent as Character;
          if( firstCharacter != null )
          {
            TextLineSegment textLineSegment = firstCharacter.Parent as TextLineSegment;
            if( textLineSegment != null )
            {
              result = textLineSegment.Pitch;
            }
          }
        }

        return result;
      }
    }

    /// <summary>
    /// Concatenates each proposal's Code in order; an empty word yields an empty string.
    /// </summary>
    public override string ToString()
    {
      string result = "";
      foreach( CharacterProposal proposal in _symbols )
      {
        result += proposal.Code;
      }
      return result;
    }

    /// <summary>
    /// The copy holds the same proposal objects in a new list, re-added through AddProposal, but no
    /// font properties, font source or segment number, which keep their defaults.
    /// </summary>
    public virtual IDocumentObject CloneData()
    {
      Word word = new Word( this.Symbols );
      return word;
    }

    /// <summary>
    /// The base implementation reports 0 for every word.
    /// </summary>
    public virtual int GetTotalConfidence()
    {
      return 0;
    }

    public bool FinalResultEmpty()
    {
      bool result = false;
      if( this == null )
      {
        result = true;
      }
      // A word without proposals counts as empty; otherwise it is empty only when every proposal's
      // own FinalResultEmpty is true, and the loop stops at the first proposal that has a result.
      if( _symbols.Count == 0 )
      {
        result = true;
      }
      else
        {
          bool hasResult = false;
          foreach( CharacterProposal symbol in _symbols )
          {
            if( !symbol.FinalResultEmpty() )
            {
              hasResult = true;
              break;
            }
          }
          result = !hasResult;
        }

      return result;
    }

    /// <summary>
    /// A new list is built on each read, so adding to or removing from it leaves Symbols unchanged.
    /// </summary>
    public List<IDocumentObjectWithFont> FontChildren 
    { 
      get
    {
      List<IDocumentObjectWithFont> result = new List<IDocumentObjectWithFont>();
      foreach (CharacterProposal proposal in this.Symbols)
        result.Add(proposal);
      return result;
    }
    }

    /// <summary>
    /// The result is true only for a non-space word with at least one font property; an empty word
    /// counts as space through IsSpace and so yields false.
    /// </summary>
    public bool HasValidFontInfo( out bool validFamily )
    {
      bool result = false;
      validFamily = false;
      if ( !IsSpace() && FontProperties != null && FontProperties.Count > 0 )
      {
        result = true;

        // check font family
        FontFamily family = FontProperties[ 0 ].FontFamily;
        // validFamily looks only at the first property: its family must be a known machine font or
        // one of the handwriting, hand cursive or inhomogeneous families.
        if( FontFamilyHelper.IsMachineFontKnownByName( family ) ||
            family == FontFamily.Handwriting ||
            family == FontFamily.HandCursive ||
            family == FontFamily.Inhomogeneous )
        {
          validFamily = true;
        }
      }

      return result;
    }

    [XmlAttribute()]
    public FontSource FontSource
    {
      get
      {
        return _fontSource;
      }
      set
      {
        _fontSource = value;
      }
    }

    #region IDocumentObjectWithGeometry Members

    /// <summary>
    /// Builds the surrounding parallelogram of all parent character geometries and then straightens
    /// small distortions; every proposal's Parent is expected to be a Character, since its Geometry
    /// is read directly, and the box is recomputed on each read.
    /// </summary>
    public IntParallelogram Geometry
    {
      get
      {
        List<IntParallelogram> characterGeos = new List<IntParallelogram>();
        foreach (CharacterProposal cp in _symbols)
        {
          Character c = cp.Parent as Character;
          characterGeos.Add(c.Geometry);
        }

        IntParallelogram resultGeo = IntParallelogram.GetSurroundingParallelogramOfNearlyParallelRectangularInputObjects(characterGeos);
        resultGeo = resultGeo.CorrectSmallDistortions();
        return resultGeo;
      }
    }

    /// <summary>
    /// Fits the word box to the text line; with no proposals, or a line geometry of near-zero
    /// height or width, the plain Geometry is returned after a round trip through
    /// DoubleParallelogram.
    /// </summary>
    public IntParallelogram GetFinalGeometry( DoubleParallelogram baselineBasedSegmentGeo )
    {
      DoubleParallelogram newGeometry = (DoubleParallelogram) this.Geometry;

      if ( this.Symbols.Count > 0
        && !Constants.IsEqualWithTolerance(baselineBasedSegmentGeo.GetHeight(), 0)
        && !Constants.IsEqualWithTolerance(baselineBasedSegmentGeo.GetWidth(), 0) )
      {
        List<Character> charactersOfWord = new List<Character>();
        foreach (CharacterProposal proposal in this.Symbols)
        {
          charactersOfWord.Add(proposal.Parent as Character);
        }

        // Corners are sorted by side: P0 and P1 feed the top set, P2 and P3 the bottom, P0 and P2
        // the left, P1 and P3 the right, so each set holds two points per character.
        List<DoubleVector2D> lineTopPoints = new List<DoubleVector2D>();
        List<DoubleVector2D> lineBottomPoints = new List<DoubleVector2D>();
        List<DoubleVector2D> lineLeftPoints = new List<DoubleVector2D>();
        List<DoubleVector2D> lineRightPoints = new List<DoubleVector2D>();
        foreach (Character ch in charactersOfWord)
        {
          DoubleVector2D P0 = (DoubleVector2D) ch.Geometry.P0;
          DoubleVector2D P1 = (DoubleVector2D) ch.Geometry.P1;
          DoubleVector2D P2 = (DoubleVector2D) ch.Geometry.P2;
          DoubleVector2D P3 = (DoubleVector2D) ch.Geometry.P3;
          lineTopPoints.Add(P0);
          lineTopPoints.Add(P1);
          lineBottomPoints.Add(P2);
          lineBottomPoints.Add(P3);
          lineLeftPoints.Add(P0);
          lineLeftPoints.Add(P2);
          lineRightPoints.Add(P1);
          lineRightPoints.Add(P3);          
        }

        // find extreme points of characters in line direction
        DoubleVector2D lineDirect = baselineBasedSegmentGeo.E1; // baseline of text line run
        // find extreme points of lines in direction orthogonal to line straight
        DoubleVector2D lineDirectOrtho = baselineBasedSegmentGeo.E2;

        // GetSweepLineStart reduces each set to one anchor point; the top and bottom anchors are
        // taken along the baseline direction E1, the left and right anchors along the orthogonal
        // E2.
        DoubleVector2D lineTopPoint =  DoubleVector2D.GetSweepLineStart(lineTopPoints, lineDirect, false);
        DoubleVector2D lineBottomPoint = DoubleVector2D.GetSweepLineStart(lineBottomPoints, lineDirect, true);
        DoubleVector2D lineLeftPoint = DoubleVector2D.GetSweepLineStart(lineLeftPoints, lineDirectOrtho, true);
        DoubleVector2D lineRightPoint = DoubleVector2D.GetSweepLineStart(lineRightPoints, lineDirectOrtho, false);

        // FindLineIntersectionPoint reports the crossing as lambda on the first line, so a corner
        // is that line's start plus lambda times its direction; the same variable is reused for
        // all three corners.
        double firstLambda = 0;
        DoubleVector2D.FindLineIntersectionPoint(lineTopPoint, lineDirect, lineLeftPoint, lineDirectOrtho, out firstLambda);
        // p0 is where the top line, through the top anchor along E1, meets the left line, through
        // the left anchor along E2; p1 uses the right line instead, and p2 the bottom and left
        // lines.
        DoubleVector2D p0 = lineTopPoint + firstLambda * lineDirect;
        DoubleVector2D.FindLineIntersectionPoint(lineTopPoint, lineDirect, lineRightPoint, lineDirectOrtho, out firstLambda);
        DoubleVector2D p1 = lineTopPoint + firstLambda * lineDirect;
        DoubleVector2D.FindLineIntersectionPoint(lineBottomPoint, lineDirect, lineLeftPoint, lineDirectOrtho, out firstLambda);
        DoubleVector2D p2 = lineBottomPoint + firstLambda * lineDirect;
        
        // Three corners fix the parallelogram, so the bottom-right crossing is not computed; the
        // result is converted back to integer coordinates on return.
        newGeometry = new DoubleParallelogram( p0, p1, p2 );
      }

      return (IntParallelogram) newGeometry;
    }
    #endregion

    /// <summary>
    /// DetermineWordType runs only while the cache flag is false, and its result stays until
    /// AddProposal clears the flag.
    /// </summary>
    public WordType WordType
    {
      get
      {
        if( _wordTypeDetermined == false )
        {
          _wordType = this.DetermineWordType();
          _wordTypeDetermined = true;
        }
        return _wordType;
      }
    }

    public void AddProposal( CharacterProposal proposal )
    {  
      //this check ensures that the characters of the proposal 
      //are in the same layout segment
      Character _newCharacter = proposal.Parent as Character;      
      // The check applies only when the new proposal's parent is a Character and the word already
      // has proposals; it compares with the first proposal's character, whose parent must be the
      // very same object.
      if ( _newCharacter != null && _symbols.Count > 0 )
      {
        Character mycharacter = (_symbols[ 0 ].Parent as Character);
        if ( mycharacter != null )
        {
          if ( mycharacter.Parent != _newCharacter.Parent )
          {
            throw new Messaging.Hint( Messaging.HintType.Error );
          }
        }
        else
        {
          // A first proposal without a Character parent makes every later Character-backed
          // proposal fail.
          throw new Messaging.Hint( Messaging.HintType.Error );
        }        
      }
      // Added only after the check passes, so a rejected proposal leaves the word unchanged.
      this._symbols.Add( proposal );      
      this._wordTypeDetermined = false;
    }

    /// <summary>
    /// Works as a state machine: the current type and the next proposal's Unicode category give the
    /// next type. For example "Abc" goes Unknown, UppercaseLetters, Capitalized, Capitalized, while
    /// "ABc" goes UppercaseLetters, UppercaseLetters, MixedUpperLowercaseLetters. An empty word
    /// stays Unknown.
    /// </summary>
    private WordType DetermineWordType()
    {
      WordType resultWordType = WordType.Unknown;
      int characterCounter = 0;

      foreach( CharacterProposal proposal in this._symbols )
      {
        UnicodeCategory nextCharacterUnicodeCat = proposal.GetUnicodeCategory();
        switch( resultWordType )
        {
          // The first proposal sets the start state; a category outside letters, decimal digits,
          // the listed punctuation and symbols, and space separators makes the word Mixed at once.
          case WordType.Unknown:
            switch( nextCharacterUnicodeCat )
            {
              case UnicodeCategory.UppercaseLetter:
                resultWordType = WordType.UppercaseLetters;
                break;
              case UnicodeCategory.LowercaseLetter:
                resultWordType = WordType.LowercaseLetters;
                break;
              case UnicodeCategory.OtherLetter:
                resultWordType = WordType.OtherLetters;
                break;
              case UnicodeCategory.DecimalDigitNumber:
                resultWordType = WordType.DecimalDigitNumbers;
                break;
              case UnicodeCategory.ConnectorPunctuation:
              case UnicodeCategory.DashPunctuation:
              case UnicodeCategory.OpenPunctuation:
              case UnicodeCategory.ClosePunctuation:
              case UnicodeCategory.InitialQuotePunctuation:
              case UnicodeCategory.FinalQuotePunctuation:
              case UnicodeCategory.OtherPunctuation:            
              // Math and currency symbols are grouped with punctuation, so a word such as "+$" or
              // "(-)" stays NonSpaceSeparators.
              case UnicodeCategory.MathSymbol:
              case UnicodeCategory.CurrencySymbol:
                resultWordType = WordType.NonSpaceSeparators;
                break;
              case UnicodeCategory.SpaceSeparator:
                resultWordType = WordType.Spaces;
                break;
              default:
                resultWordType = WordType.Mixed;
                break;
              }
            break;
          case WordType.UppercaseLetters:
            switch( nextCharacterUnicodeCat )
            {
              case UnicodeCategory.UppercaseLetter:
                resultWordType = WordType.UppercaseLetters;
                break;
              case UnicodeCategory.LowercaseLetter:
                // characterCounter is 1 only while the second proposal is read, so a lowercase
                // letter right after a single leading capital gives Capitalized, and one after
                // several capitals gives MixedUpperLowercaseLetters.
                if( characterCounter == 1 )
                {
                  resultWordType = WordType.Capitalized;
                }
                else
                {
                  resultWordType = WordType.MixedUpperLowercaseLetters;
                }
                break;
              case UnicodeCategory.OtherLetter:
                resultWordType = WordType.MixedEuropeanNonEuropeanLetters;
                break;
              default:
                resultWordType = WordType.Mixed;
                break;
            }
            break;
          case WordType.LowercaseLetters:
            switch( nextCharacterUnicodeCat )
            {
              case UnicodeCategory.UppercaseLetter:
                resultWordType = WordType.MixedUpperLowercaseLetters;
                break;
              case UnicodeCategory.LowercaseLetter:
                resultWordType = WordType.LowercaseLetters;
                break;
              case UnicodeCategory.OtherLetter:
                resultWordType = WordType.MixedEuropeanNonEuropeanLetters;
                break;
              default:
                resultWordType = WordType.Mixed;
                break;
            }
            break;
          // Once Capitalized, further lowercase letters keep the type, while another capital turns
          // it into MixedUpperLowercaseLetters, as for "AbC".
          case WordType.Capitalized:
            switch( nextCharacterUnicodeCat )
            {
              case UnicodeCategory.UppercaseLetter:
                resultWordType = WordType.MixedUpperLowercaseLetters;
                break;
              case UnicodeCategory.LowercaseLetter:
                resultWordType = WordType.Capitalized;
                break;
              case UnicodeCategory.OtherLetter:
                resultWordType = WordType.MixedEuropeanNonEuropeanLetters;
                break;
              default:
                resultWordType = WordType.Mixed;
                break;
            }
            break;
          case WordType.OtherLetters:
            switch( nextCharacterUnicodeCat )
            {
              case UnicodeCategory.UppercaseLetter:
                resultWordType = WordType.MixedEuropeanNonEuropeanLetters;
                break;
              case UnicodeCategory.LowercaseLetter:
                resultWordType = WordType.MixedEuropeanNonEuropeanLetters;
                break;
              case UnicodeCategory.OtherLetter:
                resultWordType = WordType.OtherLetters;
                break;
              default:
                resultWordType = WordType.Mixed;
                break;
            }
            break;
          case WordType.MixedUpperLowercaseLetters:
            switch( nextCharacterUnicodeCat )
            {
              case UnicodeCategory.UppercaseLetter:
                resultWordType = WordType.MixedUpperLowercaseLetters;
                break;
              case UnicodeCategory.LowercaseLetter:
                resultWordType = WordType.MixedUpperLowercaseLetters;
                break;
              case UnicodeCategory.OtherLetter:
                resultWordType = WordType.MixedEuropeanNonEuropeanLetters;
                break;
              default:
                resultWordType = WordType.Mixed;
                break;
            }
            break;
          // This state absorbs any further letter; only a non-letter leaves it, and then for
          // Mixed.
          case WordType.MixedEuropeanNonEuropeanLetters:
            switch( nextCharacterUnicodeCat )
            {
              case UnicodeCategory.UppercaseLetter:
                resultWordType = WordType.MixedEuropeanNonEuropeanLetters;
                break;
              case UnicodeCategory.LowercaseLetter:
                resultWordType = WordType.MixedEuropeanNonEuropeanLetters;
                break;
              case UnicodeCategory.OtherLetter:
                resultWordType = WordType.MixedEuropeanNonEuropeanLetters;
                break;
              default:
                resultWordType = WordType.Mixed;
                break;
            }
            break;
          // Digits, separators and spaces are closed states: any other category makes the word
          // Mixed, so "12a" is Mixed.
          case WordType.DecimalDigitNumbers:
            switch( nextCharacterUnicodeCat )
            {
              case UnicodeCategory.DecimalDigitNumber:
                resultWordType = WordType.DecimalDigitNumbers;
                break;
              default:
                resultWordType = WordType.Mixed;
                break;
            }
            break;
          case WordType.NonSpaceSeparators:
            switch( nextCharacterUnicodeCat )
            {
              case UnicodeCategory.ConnectorPunctuation:
              case UnicodeCategory.DashPunctuation:
              case UnicodeCategory.OpenPunctuation:
              case UnicodeCategory.ClosePunctuation:
              case UnicodeCategory.InitialQuotePunctuation:
              case UnicodeCategory.FinalQuotePunctuation:
              case UnicodeCategory.OtherPunctuation:
              case UnicodeCategory.MathSymbol:
              case UnicodeCategory.CurrencySymbol:
                resultWordType = WordType.NonSpaceSeparators;
                break;
              default:
                resultWordType = WordType.Mixed;
                break;
            }
            break;
          case WordType.Spaces:
            switch (nextCharacterUnicodeCat )
            {
              case UnicodeCategory.SpaceSeparator:
                resultWordType = WordType.Spaces;
                break;      
              default:
                resultWordType = WordType.Mixed;
                break;
            }
            break;          

          default:
            resultWordType = WordType.Mixed;
            break;
        }
        // Mixed is absorbing in every state, so the walk stops here without reading the remaining
        // proposals.
        if( resultWordType == WordType.Mixed )
        {
          break;
        }
        // Incremented after each step, which is why it equals 1 while the second proposal is
        // classified.
        characterCounter++;
      }
      // The raw type passes through VerifyWordType before the WordType getter caches it.
      return VerifyWordType( resultWordType );
    }

    /// <summary>
    /// Words of four or more proposals, and types that are unknown, mixed, separators or spaces,
    /// come back unchanged; only short letter or digit words are checked against their
    /// alternatives.
    /// </summary>
    private WordType VerifyWordType( WordType inWordType )
    {
      // if we have more than three letters (in sum) all has to keep as is
      if( _symbols.Count >= 4 )
      {
        return inWordType;
      }
      // special case "ABc"
      switch( inWordType )
      {
        case WordType.Unknown:
        case WordType.Mixed:
        case WordType.MixedUpperLowercaseLetters:
        case WordType.MixedEuropeanNonEuropeanLetters:
        case WordType.NonSpaceSeparators:
        case WordType.Spaces:
          return inWordType;
      }
      // check if only first letter different
      // c.a. ABc ('c' will be a mixed 'word' yet) got to 'ABc' word type yet
      int innerCharacterCounter = 0;
      // A proposal counts when its parent character has at least one other proposal of a different
      // Unicode category; the inner loop stops at the first such alternative, so each proposal
      // counts at most once.
      foreach( CharacterProposal proposal in _symbols )
      {
        Character character = proposal.Parent as Character;
        if( character != null )
        {
          UnicodeCategory uniCategoryProposal = proposal.GetUnicodeCategory();
          foreach( CharacterProposal proposal3 in character.Children )
          {
            if( proposal3 != proposal )
            {
              UnicodeCategory uniCategoryCP3 = proposal3.GetUnicodeCategory();
              if( uniCategoryProposal != uniCategoryCP3 )
              {
                innerCharacterCounter++;
                break;
              }
            }
          }
        }
      }

      // If every proposal has such an alternative, the word becomes Mixed: for 'A' and 'b' whose
      // characters also offer '4' and '6', the counter reaches 2 and equals the count. A proposal
      // without a Character parent never counts, which keeps the original type.
      if( _symbols.Count == innerCharacterCounter )
      {
        return WordType.Mixed;
      }

      return inWordType;
    }

    /// <summary>
    /// True only if every proposal is completely font processed; an empty word gives true.
    /// </summary>
    public bool IsCompletelyFontProcessedFromPDF()
    {
      bool result = true;
      foreach (CharacterProposal proposal in this._symbols)
      {
        if (!proposal.IsCompletelyFontProcessedFromPDF())
        {
          result = false;
          break;
        }
      }
      return result;
    }

    /// <summary>
    /// True once both a completely processed and a not completely processed proposal have been
    /// seen; an empty word, or one with proposals of a single kind, gives false.
    /// </summary>
    public bool IsPartiallyFontProcessedFromPDF()
    {
      bool result = false;
      bool proposalCFPP = false;
      bool proposalNotCFPP = false;
      foreach (CharacterProposal proposal in this._symbols)
      {
        if (proposal.IsCompletelyFontProcessedFromPDF())
          proposalCFPP = true;
        else
          proposalNotCFPP = true;

        if (proposalCFPP)
          if (proposalNotCFPP)
          {
            result = true;
            break;
          }
      }

      return result;
    }

    /// <summary>
    /// True when no proposal is completely processed; an empty word is true here as well as in
    /// IsCompletelyFontProcessedFromPDF.
    /// </summary>
    public bool IsNotFontProcessedFromPDFAtAll()
    {
      bool result = true;
      foreach (CharacterProposal proposal in this._symbols)
      {
        if (proposal.IsCompletelyFontProcessedFromPDF())
        {
          result = false;
          break;
        }
      }
      return result;
    }
   
    public bool IsTotalReject()
    {
      // do not write word to page layout file if word is a total reject

      //check if word is a total reject
      bool totalReject = true;
      // Null proposals are skipped, and the word stays a total reject unless some proposal is not
      // one; an empty word counts as a total reject.
      foreach( CharacterProposal proposal in this._symbols )
      {
        if( proposal != null && proposal.IsTotalReject() == false )
        {
          totalReject = false;
          break;
        }
      }

      return totalReject;
    }

    /// <summary>
    /// Every proposal must be a space; an empty word counts as a space.
    /// </summary>
    public bool IsSpace()
    {
      bool isSpace = true;
      foreach( CharacterProposal proposal in this._symbols )
      {
        if( proposal.IsSpace() == false )
        {
          isSpace = false;
          break;
        }
      }

      return isSpace;
    }

    /// <summary>
    /// Checks if a word starts a new segment,
    /// <para>compared to the previous word given</para>
    /// </summary>
    /// <param name="previousWord"></param>
    /// <param name="verticalResolution"></param>
    /// <returns></returns>
    public bool IsSegmentStart( Word previousWord, double verticalResolution )
    {
      // previousWord is read in every later branch, so it must be non-null unless this word is
      // spaces or separators. The checks run in order and the first difference decides: segment
      // number, pitch, then the first font property's family, family style, style and size.
      if( ( this.WordType == WordType.Spaces ) || 
          ( this.WordType == WordType.NonSpaceSeparators ) )
      {         
        return false; //spaces and nonspaces do not introduce new segments
      }
      else if ( this._layoutSegmentNumber != previousWord.LayoutSegmentNumber  )
      {
        return true;
      }
      else if ( this.Pitch != previousWord.Pitch )
      {
        return true;
      }
      else if ( this._fontProperties.Count == 0 || previousWord.FontProperties.Count == 0 )
      {
        // With no font properties on either word there is nothing to compare, so no new segment is
        // reported.
        return false; //we can not make any statement about font properties        
      }

      //first check if all font font properties are the same
      IFontProperty properties = _fontProperties[ 0 ], previousProperties = previousWord.FontProperties[ 0 ];

      if( properties.FontFamily != previousProperties.FontFamily )
      {
        return true;
      }
      else if( properties.FontFamilyStyle != previousProperties.FontFamilyStyle )
      {
        return true;
      }
      else if( properties.FontStyle != previousProperties.FontStyle )
      {   
        return true;
      }

      //transform font sizes point and compare them, if different we have a new segement
      short fontsize = (short) ( Constants.TransformPixelToPoint( properties.FontSize, (int)verticalResolution ) + 0.5 );
      short prevFontsize = (short)( Constants.TransformPixelToPoint( previousProperties.FontSize, (int)verticalResolution ) + 0.5 );
      if ( fontsize != prevFontsize )
      {
        return true;
      }

      return false; //all properties are the same...
    }

  }
}
