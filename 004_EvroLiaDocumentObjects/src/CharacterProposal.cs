/*
 * Holds one candidate character code for a parent Character, together with the code's source, its
 * confidence and its font properties, and serializes these through the Xml attributes on its
 * properties. A Character keeps several proposals as children. Merging lists of alternatives
 * relies on HasEqualDataAs and AddSource, while IsDuplicate and IsBetter compare proposals by
 * code, source flags and total confidence. The classification helpers wrap the .NET Unicode
 * tables, and the static RejectSymbol marks a rejected code for every instance. The two Generate
 * methods read the siblings through the parent and build a fresh Character in which every proposal
 * but this one has a lowered confidence.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
using EvroLia.DocumentObjects.Generic;
using EvroLia.Geometry;
using EvroLia.Graph;
using EvroLia.Serialization;

#endregion

namespace EvroLia.DocumentObjects {
    /// <summary>
    /// A possible character code with its confidence
    /// </summary>
    [XmlSerializable("CharacterProposal")]

    public class CharacterProposal:PhysicalUnitWithParent<Character>, IDocumentObjectWithDataComparisonAndSource,
                                   IDocumentObjectWithFont, ICharacterProposal {
        #region Attributes

        protected char _code;
        protected Source _codeSource;
        /// <summary>
        /// Starts as a fresh CodeConfidence so that a proposal built with fewer constructor
        /// arguments still has a confidence to read in GetTotalConfidence and IsTotalReject.
        /// </summary>
        protected CodeConfidence _codeConfidence = new CodeConfidence();

        protected List<IFontProperty> _fontProperties = new List<IFontProperty>();
        protected FontSource _fontSource;
        /// <summary>
        /// Shared by every instance; IsTotalReject, and through it IsLetterOrDigit, compares Code
        /// against this value.
        /// </summary>
        public static char RejectSymbol;
        /// <summary>
        /// Stays -1 unless set from outside; any other value makes GetTotalConfidence return 255
        /// instead of the code confidence.
        /// </summary>
        public int DictMatch = -1;

        #endregion

        #region Constructors

        public CharacterProposal() {}

        /// <summary>
        /// Each constructor chains to the next shorter one, so fields not passed keep their
        /// defaults: no source, a new CodeConfidence and an empty font list.
        /// </summary>
        public CharacterProposal(char code):this() {
            _code = code;
        }

        public CharacterProposal(char code, Source source):this(code) {
            _codeSource = source;
        }

        public CharacterProposal(char code, Source source, CodeConfidence codeConfidence):this(code, source) {
            _codeConfidence = codeConfidence;
        }

        public CharacterProposal(char code, Source source, CodeConfidence codeConfidence, IFontProperty fontProperty,
                                 FontSource fontSource):this(code, source, codeConfidence) {
            _fontProperties.Add(fontProperty);
            _fontSource = fontSource;
        }

        /// <summary>
        /// The given list is stored as is, not copied, so later changes made by the caller show up
        /// in this proposal.
        /// </summary>
        public CharacterProposal(char code, Source source, CodeConfidence codeConfidence,
                                 List<IFontProperty> fontProperties, FontSource fontSource)
            :this(code, source, codeConfidence) {
            _fontProperties = fontProperties;
            _fontSource = fontSource;
        }

        #endregion

        #region Public Interface

        public Character ParentCharacter {
            // Null when the proposal has no parent or the parent is not a Character.
            get { return Parent as Character; }
        }

        #endregion

        [XmlAttribute]
        public virtual char Code {
            get { return _code; }
            protected set { _code = value; }
        }

        [XmlAttribute]
        public virtual Source CodeSource {
            get { return _codeSource; }
            protected set { _codeSource = value; }
        }

        [XmlAttribute]
        public virtual CodeConfidence CodeConfidence {
            get { return _codeConfidence; }
            protected set { _codeConfidence = value; }
        }

        [XmlElementList]
        public virtual List<IFontProperty> FontProperties {
            get { return _fontProperties; }
            set { _fontProperties = value; }
        }

        #region Public Interface

        public override String ToString() {
            // Requires a Character parent, because the geometry is read through a direct cast of
            // Parent.
            return String.Format("CharacterProposal,  code {0}, total confidence {1}, geo {2}", _code,
                                 _codeConfidence.GetTotalConfidence(), ((Character) Parent).Geometry.ToString());
        }

        #endregion

        /// <summary>
        /// A proposal always carries a code, so it never reports an empty result.
        /// </summary>
        public override bool FinalResultEmpty() {
            return false;
        }


        #region Implementation of IDocumentObject

        /// <summary>
        /// Makes a data copy without a parent. The code, source and confidence values are assigned
        /// over, and the font property list is the same List object, so the clone and the original
        /// share it.
        /// </summary>
        public override IDocumentObject CloneData() {
            var clone = new CharacterProposal();
            clone._code = _code;
            clone._codeSource = _codeSource;
            clone._codeConfidence = _codeConfidence;
            clone._fontProperties = _fontProperties;
            clone.FontSource = _fontSource;
            return clone;
        }

        #endregion

        #region Implementation of IDocumentObjectWithDataComparisonAndSource

        public void AddSource(Source newSource) {
            // Merges the new source into this proposal's source through SourceHelper;
            // AlternativeDocumentObjectList calls this when it finds an element with equal data.
            SourceHelper.Add(ref _codeSource, newSource);
        }

        /// <summary>
        /// Equal data means only the same character code; source, confidence and fonts are not
        /// compared.
        /// </summary>
        public bool HasEqualDataAs(IDocumentObjectWithDataComparisonAndSource other) {
            var o = other as CharacterProposal;
            if(Code == o.Code) {
                return true;
            }
            return false;
        }

        #endregion

        #region Implementation of IDocumentObjectWithFont

        public List<IDocumentObjectWithFont> FontChildren {
            // Returns a new empty list on each call, since a proposal has no font children.
            get { return new List<IDocumentObjectWithFont>(); }
        }

        public bool IsCompletelyFontProcessedFromPDF() {
            bool result = false;
            // Electronic, OCRForUnknownElectronic, Replacement and Unknown count as processed, and
            // any other FontSource value gives false. IsPartiallyFontProcessedFromPDF and
            // IsNotFontProcessedFromPDFAtAll both derive their results from this one.
            switch(FontSource) {
                case FontSource.Electronic:
                    result = true;
                    break;
                case FontSource.OCRForUnknownElectronic:
                    result = true;
                    break;
                case FontSource.Replacement:
                    result = true;
                    break;
                case FontSource.Unknown:
                    result = true;
                    break;
            }
            return result;
        }

        public bool IsPartiallyFontProcessedFromPDF() {
            return IsCompletelyFontProcessedFromPDF();
        }

        public bool IsNotFontProcessedFromPDFAtAll() {
            return !IsCompletelyFontProcessedFromPDF();
        }

        public bool HasValidFontInfo(out bool validFamily) {
            bool result = false;
            validFamily = false;
            // A space never has valid font info. Otherwise only the first font property decides
            // the family check: a first family of Handwriting yields true with validFamily true,
            // while a family outside the named range that is not handwriting yields true with
            // validFamily false.
            if(!IsSpace() && FontProperties != null && FontProperties.Count > 0) {
                result = true;
                FontFamily family = FontProperties[0].FontFamily;
                if(FontFamilyHelper.IsMachineFontKnownByName(family) || family == FontFamily.Handwriting ||
                   family == FontFamily.HandCursive) {
                    validFamily = true;
                }
            }
            return result;
        }

        [XmlAttribute]
        public FontSource FontSource {
            get { return _fontSource; }
            set { _fontSource = value; }
        }

        #endregion

        #region Character class

        public UnicodeCategory GetUnicodeCategory() {
            return CharUnicodeInfo.GetUnicodeCategory(_code);
        }

        public bool IsDigit() {
            return char.IsDigit(_code);
        }

        public bool IsLetter() {
            return char.IsLetter(_code);
        }

        public bool IsLetterOrDigit() {
            bool result = char.IsLetterOrDigit(_code);
            //Zeichen im hindischen Zeichensatz sind zwar letter, werden von
            //.NET aber ignoriert, weshalb diese hier extra behandelt werden
            UnicodeCategory currentCategory = char.GetUnicodeCategory(_code);
            if(currentCategory == UnicodeCategory.OtherLetter) {
                result = true;
            } else if(currentCategory == UnicodeCategory.NonSpacingMark) {
                result = true;
            }

            // A total reject counts as a letter or digit, so IsSeparator never treats a rejected
            // position as a separator.
            if(IsTotalReject()) {
                result = true;
            }
            return result;
        }

        public bool IsLower() {
            return char.IsLower(_code);
        }

        public bool IsUpper() {
            return char.IsUpper(_code);
        }

        public bool IsOtherLetter() {
            bool result = false;

            UnicodeCategory currentCategory = char.GetUnicodeCategory(_code);
            if(currentCategory == UnicodeCategory.OtherLetter) {
                result = true;
            }
            return result;
        }

        public bool IsNonSpacingLetter() {
            bool result = false;

            UnicodeCategory currentCategory = char.GetUnicodeCategory(_code);
            if(currentCategory == UnicodeCategory.NonSpacingMark) {
                result = true;
            }

            return result;
        }

        public bool IsSeparator() {
            return !IsLetterOrDigit();
        }

        public bool IsSpace() {
            bool res = Code == ' ';
            return (res);
        }

        /// <summary>
        /// This proposal's code is the opening bracket and partner is the closing one. Only (), []
        /// and {} match, so asking whether ')' closes '(' returns false.
        /// </summary>
        public bool Closes(char partner) {
            bool res = false;

            switch(_code) {
                case '(':
                    if(partner == ')') {
                        res = true;
                    }
                    break;

                case '[':
                    if(partner == ']') {
                        res = true;
                    }
                    break;

                case '{':
                    if(partner == '}') {
                        res = true;
                    }
                    break;

                default:
                    res = false;
                    break;
            }

            return (res);
        }


        /// <summary>
        /// Returns true for every pair except an upper- or lowercase letter paired with a decimal
        /// digit, in either order. For example, 'O' (UppercaseLetter) against '0'
        /// (DecimalDigitNumber) gives false, while 'O' against 'o' gives true. Two equal categories
        /// are always rivals.
        /// </summary>
        public static bool IsCategoryRival(UnicodeCategory category1, UnicodeCategory category2) {
            bool rival = true;

            if(category1 == UnicodeCategory.UppercaseLetter || category1 == UnicodeCategory.LowercaseLetter) {
                if(category2 == UnicodeCategory.DecimalDigitNumber) {
                    rival = false;
                }
            }
            if(category1 == UnicodeCategory.DecimalDigitNumber) {
                if(category2 == UnicodeCategory.UppercaseLetter || category2 == UnicodeCategory.LowercaseLetter) {
                    rival = false;
                }
            }

            return (rival);
        }

        public bool IsTotalReject() {
            bool result = false;
            // Both conditions are needed: the reject symbol with any confidence above 0 is not a
            // total reject.
            if(Code == RejectSymbol && CodeConfidence.GetTotalConfidence() == 0) {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Returns null without a Character parent. Otherwise it builds a new Character with the
        /// parent's geometry and keeps only the siblings whose category is a rival of this one's,
        /// so a letter drops digit alternatives and a digit drops letter alternatives. This
        /// proposal is always kept, because its category equals itself.
        /// </summary>
        public Character GenerateCharacterWithCompatibleAlternatives() {
            Character selfParent = Parent as Character;
            //changes to the result have to be synchronized with changes to GoodCharacterWithAllAlternatives
            Character result = null;
            if(selfParent != null) {
                result = new Character(selfParent.Geometry);
                UnicodeCategory thisCategory = GetUnicodeCategory();
                foreach(CharacterProposal currentChild in selfParent.Children) {
                    UnicodeCategory currentCategory = currentChild.GetUnicodeCategory();
                    //discard alternatives of other categories (because of ongoing improvement by parsing)
                    if(IsCategoryRival(thisCategory, currentCategory)) {
                        if(currentChild == this) {
                            // This proposal is copied unchanged via CloneData and keeps its full
                            // confidence.
                            var newCharProp = currentChild.CloneData() as CharacterProposal;
                            result.AddChild(newCharProp);
                        } else {
                            //this should not be done when the character is already chosen
                            CodeConfidence reducedCodeConfidence = currentChild.CodeConfidence.GetLowerConfidence(
                                CodeConfidence);
                            // Each other alternative gets a confidence computed by
                            // GetLowerConfidence from its own confidence and this proposal's, and
                            // the new proposal shares the sibling's font property list.
                            var newCharProp = new CharacterProposal(currentChild.Code, currentChild.CodeSource,
                                                                    reducedCodeConfidence, currentChild.FontProperties,
                                                                    currentChild.FontSource);
                            result.AddChild(newCharProp);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Works like GenerateCharacterWithCompatibleAlternatives but keeps every sibling
        /// regardless of Unicode category; it also returns null without a Character parent.
        /// </summary>
        public Character GenerateCharacterWithAllAlternatives() {
            Character selfParent = Parent as Character;
            //changes to the result have to be synchronized with changes to GoodCharacterWithAllAlternatives
            Character result = null;
            if(selfParent != null) {
                result = new Character(selfParent.Geometry);
                foreach(CharacterProposal currentChild in selfParent.Children) {
                    if(currentChild == this) {
                        var newCharProp = currentChild.CloneData() as CharacterProposal;
                        result.AddChild(newCharProp);
                    } else {
                        //this should not be done when the character is already chosen
                        CodeConfidence reducedCodeConfidence = currentChild.CodeConfidence.GetLowerConfidence(
                            CodeConfidence);
                        var newCharProp = new CharacterProposal(currentChild.Code, currentChild.CodeSource,
                                                                reducedCodeConfidence, currentChild.FontProperties,
                                                                currentChild.FontSource);
                        result.AddChild(newCharProp);
                    }
                }
            }
            return result;
        }

        #endregion

        #region CharacterProposal

        public override int GetTotalConfidence() {
            // A value of -1 means no dictionary match, so the code confidence is used; any other
            // DictMatch value replaces it with 255.
            if(DictMatch == -1) {
                return _codeConfidence.GetTotalConfidence();
            } else {
                return 255;
            }
        }

        public int GetClassifierConfidence() {
            return _codeConfidence.ClassifierConfidence;
        }

        public bool IsDuplicate(CharacterProposal other) {
            bool result = false;
            if(Code == other.Code) {
                // Sources are compared as flags. Sharing at least one flag makes two proposals
                // with the same code duplicates, and an Unknown source on either side counts as
                // matching any source. Different codes are never duplicates.
                if((CodeSource & other.CodeSource) != 0) {
                    result = true;
                } else if(CodeSource == Source.Unknown || other.CodeSource == Source.Unknown) {
                    result = true;
                }
            }
            return result;
        }

        public bool IsBetter(CharacterProposal other) {
            bool result = false;
            // Uses GetTotalConfidence, so a dictionary match is scored as 255. On equal totals, a
            // proposal whose source is exactly PDF wins, which means two equal PDF proposals each
            // count as better than the other.
            if(GetTotalConfidence() > other.GetTotalConfidence()) {
                result = true;
            } else if(GetTotalConfidence() == other.GetTotalConfidence() && _codeSource == Source.PDF) {
                result = true;
            }
            return result;
        }

        public Page GetCorrespondingPage() {
            // Walks up from Character through TextLineSegment, TextLine and TextBlock to Page. If
            // any parent is missing or of another type, the result is null.
            Page correspondingPage = null;
            Character parentCharacter = Parent as Character;
            if(parentCharacter != null) {
                TextLineSegment parentTextLineSegment = parentCharacter.Parent as TextLineSegment;
                if(parentTextLineSegment != null) {
                    TextLine parentTextLine = parentTextLineSegment.Parent as TextLine;
                    if(parentTextLine != null) {
                        TextBlock parentTextBlock = parentTextLine.Parent as TextBlock;
                        if(parentTextBlock != null) {
                            correspondingPage = parentTextBlock.Parent as Page;
                        }
                    }
                }
            }
            return correspondingPage;
        }

        #endregion
    }
}
