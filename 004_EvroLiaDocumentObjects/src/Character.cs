using System;
using System.Collections.Generic;

using EvroLia.Geometry;
using EvroLia.Messaging;
using EvroLia.Serialization;
using EvroLia.DocumentObjects.Generic;

namespace EvroLia.DocumentObjects{
  /// <summary>
  /// A character holds its recognition proposals as children, ordered from best to worst by
  /// AddChild.
  /// </summary>
  [XmlSerializable("Character")]
  public class Character
    :PhysicalUnitWithParentAlternativeChildrenAndGeometry<TextLineSegment,CharacterProposal>,
    IDocumentObjectWithFont
  {
    private FontSource _fontSource;

    private List<IFontProperty> _fontProperties = new List<IFontProperty>();

    public Character()
    {}

    public Character(IntParallelogram geometry)
    {
      this.Geometry = geometry;
    }

    public Character(IntParallelogram geometry, TextLineSegment parentSegment)
    {
      this.Geometry = geometry;
      parentSegment.AddChild(this);
    }

    public Character(int p0_x, int p0_y, int p1_x, int p1_y, int p2_x, int p2_y)
    {
      // This writes the field directly and skips the virtual Geometry setter.
      _geometry = new IntParallelogram(p0_x, p0_y, p1_x, p1_y, p2_x, p2_y);
    }

    /// <remarks>
    /// This copy function performs a deep copy.
    /// </remarks>
    public override IDocumentObject CloneData()
    {
      Character characterToClone = new Character();

      #region Clone children and add with method, such that links will eb properly set up
      CharacterProposal tempChild;
      foreach (CharacterProposal child in this._children)
      {
        tempChild = (CharacterProposal)child.CloneData();
        characterToClone.AddChild(tempChild);
      }
      #endregion
      // Unlike the font properties, the geometry is shared with the clone; the character-level
      // font properties and font source are not copied.
      characterToClone._geometry = _geometry;

      return characterToClone;
    }

    public List<CharacterProposal> Proposals { get { return _children; } }
        
    [XmlElementList]
    public virtual List<IFontProperty> FontProperties
    {
      get { return _fontProperties; }
      set { _fontProperties = value; }
    }

    /// <summary>
    /// Returns the i-th character code
    /// </summary>
    /// <param name="i">index</param>
    /// <returns>character at i-th position, as a letter</returns>
    public char
      Code(int i)
    {
      return Proposals[i].Code;
    }

    /// <summary>
    /// Returns the total confidence of the i-th proposal,
    /// i.e. its character code and all its font properties.
    /// </summary>
    /// <param name="i">index</param>
    /// <returns>total confidence</returns>
    public int Confidence(int i)
    {
      return Proposals[i].GetTotalConfidence();
    }

    public int GetClassifierConfidence(int i)
    {
      return Proposals[i].GetClassifierConfidence();
    }

    /// <summary>
    /// Returns a string for displaying this character.
    /// </summary>
    /// <returns>Character, # Proposals</returns>
    public override string ToString()
    {
      return String.Format("Character,  {0} proposals", GetNumberOfChildren());
    }

    /// <summary>
    /// For IDocumentObjectWithFont interface. Always empty because in our 
    /// data structure there are no children which hold relevant font information.
    /// </summary>
    public List<IDocumentObjectWithFont> FontChildren
    {
      get
      {
        List<IDocumentObjectWithFont> emptyList = new List<IDocumentObjectWithFont>();
        return emptyList;
      }
    }

    /// <summary>
    /// Check whether all font properties of the first proposal have been
    /// processed from PDF, i.e. source is FontSource.FromPdf.
    /// </summary>
    public bool IsCompletelyFontProcessedFromPDF()
    {
      bool isCompletely = false;

      // A character with no proposals counts as completely processed; this also makes it count as
      // partially processed, and not as unprocessed.
      if (Proposals.Count == 0)
        isCompletely = true;
      else if (Proposals[0].IsCompletelyFontProcessedFromPDF())
        isCompletely = true;

      return isCompletely;
    }

    /// <summary>
    ///  IDocumentObjectWithFont interface implementation.
    /// </summary>
    public bool IsPartiallyFontProcessedFromPDF()
    {
      // Partial processing is not tracked separately for a single character, so it equals complete
      // processing.
      return IsCompletelyFontProcessedFromPDF();
    }

    public bool IsNotFontProcessedFromPDFAtAll()
    {
      return ! this.IsCompletelyFontProcessedFromPDF();
    }

    public bool HasValidFontInfo(out bool validFamily)
    {
      bool validFontInfo = false;
      validFamily = false;

      // Spaces never have valid font info, whatever properties they carry.
      if (this.IsSpace())
        return validFontInfo;

      if (FontProperties != null && FontProperties.Count > 0)
      {
        validFontInfo = true;

        FontFamily fontFamily = FontProperties[0].FontFamily;

        if (FontFamilyHelper.IsMachineFontKnownByName(fontFamily) || 
          fontFamily == FontFamily.Handwriting ||
          fontFamily == FontFamily.HandCursive)
          validFamily = true;
      }

      return validFontInfo;
    }

    public FontSource FontSource
    {
      get { 
        // Once there are proposals, the font source lives on the best proposal and the local field
        // is only used for an empty character.
        if(Proposals.Count > 0)
          return Proposals[0].FontSource;

        return _fontSource;
      }
      set {
        if(Proposals.Count > 0)
          Proposals[0].FontSource = value;
        else{
          _fontSource = value;
        }
      }
    }

    public bool IsSpace()
    {
      bool isSpace = true;

      // An empty character is not a space, although every proposal of a non-empty one must be a
      // space.
      if(Proposals.Count == 0)
        isSpace = false;
      else
      {
        foreach(CharacterProposal proposal in Proposals)
          if(!proposal.IsSpace())
          {
            isSpace = false;
            break;
          }
      }

      return isSpace;
    }

    public bool IsTotalReject()
    {
      bool isTotalReject = false;

      int numChildren = Proposals.Count;
      // A total reject means either no proposals at all, or exactly one proposal that is itself a
      // reject.
      if (numChildren == 1)
      {
        CharacterProposal child = Proposals[0];
        if (child != null && child.IsTotalReject())
        {
          isTotalReject = true;
        }
      }
      else if (numChildren == 0)
      {
        isTotalReject = true;
      }

      return isTotalReject;
    }

    /// <summary>
    /// Adds a proposal, keeping the proposals ordered from best to worst.
    /// Duplicates are rejected.
    /// </summary>
    public override void AddChild(IDocumentObject newChild)
    {
      // Do an explicit cast if the child implements the IDocumentObjectWithParent interface
      IDocumentObjectWithParent childWithBackpointer = newChild as IDocumentObjectWithParent;

      if (childWithBackpointer == null)
        throw new Hint(HintType.HintPreconditionFailed);

      // If the child already has a parent, 
      //remove the link from the child's parent to the child
      if (childWithBackpointer.Parent != null)
        childWithBackpointer.Parent.RemoveChild(newChild);

      CharacterProposal castedChild = newChild as CharacterProposal;

      if (castedChild == null)
        throw new Hint(HintType.HintPreconditionFailed);

      bool inserted = false;
      int numChildren = GetNumberOfChildren();

      for (int i = 0; i < numChildren; ++i)
      {
        // Duplicates are checked against the whole list before any insert, so a rejected proposal
        // never changes the order.
        if (castedChild.IsDuplicate(_children[i]))
          throw new Hint(HintType.HintAlreadyDone);
      }

      for (int i = 0; i < numChildren; ++i)
      {
        // The proposal goes in front of the first one it beats, so equal proposals keep their
        // arrival order; if it beats none it goes at the end.
        if (castedChild.IsBetter(_children[i]))
        {
          _children.Insert(i, castedChild);
          inserted = true;
          break;
        }
      }
      if (!inserted)
      {
        _children.Add(castedChild);
      }

      // Finally set the proper back link from the child to this class
      castedChild.Parent = this;
    }

    /// <summary>
    /// Operation not permitted for this type. Use AddChild instead.
    /// </summary>
    public override void InsertChild(int position, IDocumentObject newChild)
    {
      // Inserting at an arbitrary position would break the best-first ordering, so it always
      // throws.
      throw new Hint(HintType.HintPreconditionFailed);
    }

    /// <summary>
    /// Returns the total confidence of this character, which is by definition
    /// identical to the value of the first proposal.
    /// </summary>
    public override int GetTotalConfidence()
    {
      if (_children.Count == 0)
        return 0;
      else  
        return Confidence(0);
    }

    /// <summary>
    /// Returns the character code's position in the proposal list,
    /// ordered by confidence.
    /// </summary>
    /// 
    /// <param name="code">character code to find</param>
    /// 
    /// <returns>-1 if character code is not part of this character's proposals
    ///          >=0 position, otherwise
    /// </returns>
    public int
      GetPositionOfCode(char code)
    {
      int position = -1;
      int numChildren = GetNumberOfChildren();
      for (int i = 0; i < numChildren; ++i)
      {
        if (code == _children[i].Code)
        {
          position = i;
          break;
        }
      }
      return position;
    }

    public int GetIndexInTextLineSegment()
    {
      int ctr = -1;
      TextLineSegment parentSegment = this.Parent as TextLineSegment;
      if (parentSegment != null)
      {
        int numChildren = parentSegment.GetNumberOfChildren();
        for (int i = 0; i < numChildren; ++i)
        {
          Character child = parentSegment.GetChild(i) as Character;
          if (child == this)
          {
            ctr = i; break;
          }
        }
      }

      return ctr;
    }

    public CharacterProposal
     GetBestProposalOfSource(Source codeSource)
    {
      CharacterProposal bestSourceProposal = null;

      // Because proposals are kept best-first, the first match is the best proposal of that
      // source.
      foreach (CharacterProposal proposal in Proposals)
      {
        if (proposal.CodeSource == codeSource)
        {
          bestSourceProposal = proposal;
          break;
        }
      }

      return bestSourceProposal;
    }

    public int
     GetNumberOfProposalsOfSource(Source codeSource)
    {
      int numberOfProposals = 0;

      foreach (CharacterProposal proposal in Proposals)
      {
        if (proposal.CodeSource == codeSource)
          ++numberOfProposals;
      }

      return numberOfProposals;
    }

    /// <summary>
    /// Replaces all current proposals by a single reject symbol.
    /// 
    /// The font style and size of the reject symbol are taken from the first
    /// font property of the best proposal; its font family becomes an unknown
    /// machine-print or handwriting family, depending on that proposal.
    /// Without such a property the font values stay unknown.
    /// </summary>
    public void
      MakeToReject()
    {
      FontFamily fontFamilyForDeletedCharsReject = FontFamily.Unknown;
      FontStyle fontStyleForDeletedCharsReject = FontStyle.Unknown;
      int fontSizeForDeletedCharsReject = -1;

      if(Proposals.Count > 0 && Proposals[0].FontProperties.Count > 0)
      {
        // The cast assumes that the first font property is a FontProperty; any other IFontProperty
        // throws here.
        FontProperty firstProperty = (FontProperty)Proposals[0].FontProperties[0];
        fontStyleForDeletedCharsReject = firstProperty.FontStyle;
        fontSizeForDeletedCharsReject = firstProperty.FontSize;

        if (FontFamilyHelper.IsMachine(firstProperty.FontFamily))
          fontFamilyForDeletedCharsReject = FontFamily.UnknownMachineprint;
        else if (FontFamilyHelper.IsHandwriting(firstProperty.FontFamily))
          fontFamilyForDeletedCharsReject = FontFamily.UnknownHandwriting;
      }

      // The font values are read above before the proposals are removed, because removal discards
      // them.
      while(Proposals.Count > 0)
        RemoveChild(Proposals.Count -1); 

      CharacterProposal rejectSymbol = new CharacterProposal(
                                         CharacterProposal.RejectSymbol, 
                                         Source.ReplacementAlgorithm,
                                         new CodeConfidence(0),
                                         new FontProperty(fontFamilyForDeletedCharsReject,
                                                          fontStyleForDeletedCharsReject,
                                                          fontSizeForDeletedCharsReject)
                                         , FontSource.Unknown);

      AddChild(rejectSymbol);
    }    

  }
}
