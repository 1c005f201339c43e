/*
 * Gives typed, read-only access to recognition settings kept in a tree of named parameter nodes.
 * Each class wraps one kind of node and reads its settings by name, either through the inherited
 * indexer or through GetParameter, then casts the result to the expected wrapper type. When a
 * string setting is absent it reads as string.Empty, and an absent bool setting reads as false.
 * The collection classes cast their base indexers to typed members and create children by passing
 * a class name to InsertMember. Each static FromString turns serialized text into a node through
 * PFolder.FromString and casts it, and each CloneWrapper returns a blank wrapper of the same type.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Drawing.Design;
using System.Diagnostics.CodeAnalysis;
using RecoStar.Parameter;
namespace RecoStar.Parameter.Recognition
{
    /// <summary>
    /// .NET wrapper class for PFullPageField.
    /// </summary>
    public class FullPageField : PFieldOperator
    {
        /// <summary>
        /// The constructor is internal, so code outside this assembly cannot build the wrapper
        /// directly and gets instances from FromString or from a collection's Insert methods. The
        /// unsafe modifier only permits pointer code, and the body is empty.
        /// </summary>
        internal unsafe FullPageField(): base() { }
        
   
        /// <summary>
        /// Returns a new, empty FullPageField of this exact type and copies none of this instance's
        /// settings itself.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new FullPageField();
        }
                                
  
        /// <summary>
        /// Deserializes through PFolder.FromString and narrows the result with an explicit cast. A
        /// null result stays null, but text describing a different node type throws
        /// InvalidCastException rather than returning a mismatched wrapper.
        /// </summary>
        public static FullPageField FromString(string serial)
        {
return (FullPageField) PFolder.FromString(serial);
        }


        /// <summary>
        /// Gets the Zone setting.
        /// </summary>
        public virtual PZone Zone
        {
            get
            {
                // Looks the member up by name through the inherited indexer. Unlike the string
                // settings, this getter has no fallback: the caller gets the indexer's result as
                // is, and a member that is not a PZone makes the cast throw.
                return (PZone) this["Zone"];
            }
        }
        
    
        /// <summary>
        /// Gets the DictionaryFileName setting.
        /// </summary>
        [Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(UITypeEditor))]
        public virtual string DictionaryFileName
        {
            // The FileNameEditor attribute only affects designers that read it. The getter returns
            // the stored text without checking that it names an existing file.
            get
            {
                // When GetParameter yields null, the getter returns string.Empty, so callers
                // cannot tell an absent dictionary name from one set to an empty string.
                PParameter p = GetParameter("DictionaryFileName");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    // StringValue is passed through as stored, with no trimming or validation in
                    // this getter.
                    return p.StringValue;
                }
            }
        }
        
    

        /// <summary>
        /// The values are sparse (Words is 1, Lines is 20), so stored integers must be matched
        /// against these exact numbers rather than positions in the list.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EDictionaryCandidates 
        {
            Words = 1, Lines = 20
        }
    
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EDictionaryMode 
        {
            /// <summary>
            /// Incomplete is 1 and Complete is 5. The gap means the members cannot be used as
            /// consecutive indices, and 0, the enum's default, names neither mode.
            /// </summary>
            Incomplete = 1, Complete = 5
        }
    
    

        /// <summary>
        /// Gets the CharacterSet setting.
        /// </summary>
        public virtual string CharacterSet
        {
            get
            {
                // Uses the same null-to-empty fallback as DictionaryFileName, so an unset
                // character set and an empty one look identical here.
                PParameter p = GetParameter("CharacterSet");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        
    

        /// <summary>
        /// Possible values for the setting ERestrictOutputToCharacterSet.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum ERestrictOutputToCharacterSet 
        {
            /// <summary>
            /// Off and On are 0 and 1, so a stored integer converts to this enum with a plain cast
            /// in either direction.
            /// </summary>
            Off = 0, 
            On = 1
        }
    
        
    

        /// <summary>
        /// Possible values for the setting ETrigramMode.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification="Values are not combinable")]
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum ETrigramMode 
        {
            /// <summary>
            /// On is 2, not 1. A stored 1 therefore casts to an unnamed ETrigramMode value rather
            /// than to On, and a test such as value == 1 never matches On.
            /// </summary>
            Off = 0, 
            On = 2
        }
    
    

        /// <summary>
        /// Gets the Pattern setting.
        /// </summary>
        public virtual string Pattern
        {
            get
            {
                // Returns the pattern text unchanged. A missing parameter gives string.Empty, the
                // same as an empty pattern.
                PParameter p = GetParameter("Pattern");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        
    

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EOrientation 
        {
            /// <summary>
            /// The members step by 90 from 0 to 270, one per quarter turn. Any other integer still
            /// casts to EOrientation without error but matches no member.
            /// </summary>
            Normal = 0, 
            Clockwise = 90, 
            UpsideDown = 180, 
            CounterClockwise = 270
        }
    
         
        /// <summary>
        /// Gets the PassThrough setting.
        /// </summary>
        public override string PassThrough
        {
            get
            {
                // Overrides the base PFieldOperator property, so code holding only a
                // PFieldOperator reference reaches this getter. An absent parameter reads as
                // string.Empty.
                PParameter p = GetParameter("PassThrough");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        
        /// <summary>
        /// Possible values for the setting ESyntaxMode.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum ESyntaxMode 
        {
            /// <summary>
            /// The values are 1 and 3 with no member for 2, so the default value 0 is unnamed.
            /// </summary>
            Alphanumerical = 1, 
            Numerical = 3
        }
    
        
        /// <summary>
        /// Possible values for the setting EFont.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EFont 
        {
            /// <summary>
            /// Unknown is -1 and Machinetype is 2. No member is named for 0 or 1.
            /// </summary>
            Unknown = -1, 
            Machinetype = 2
        }
    
        
    

        /// <summary>
        /// Possible values for the setting ENumberOfLines.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum ENumberOfLines 
        {
            /// <summary>
            /// Every named member is negative (-1, -10, -12). A non-negative integer cast to this
            /// type is legal C#, but it has no name, so ToString prints the number itself.
            /// </summary>
            Unknown = -1, 
            TextLines = -10, 
            TextLineSegments = -12
        }
    
        /// <summary>
        /// Possible values for the setting EFontFamilyRecognition.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EFontFamilyRecognition 
        {
            /// <summary>
            /// Off and On map to 0 and 1, matching ERestrictOutputToCharacterSet numerically,
            /// though the two enums are separate types.
            /// </summary>
            Off = 0, 
            On = 1
        }
    
        
    

        /// <summary>
        /// Possible values for the setting EProcessingMode.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EProcessingMode 
        {
            /// <summary>
            /// The values run from 1 to 4 with no 0 member, so default(EProcessingMode) is 0 and
            /// names no processing mode.
            /// </summary>
            OcrFromImage = 1, 
            ExtractFromEText = 2, 
            VoteOcrAndEText = 3, 
            UseETextOrOcr = 4
        }
    
        
    

        /// <summary>
        /// Possible values for the setting EMachinetypePitch.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EMachinetypePitch 
        {
            /// <summary>
            /// The members descend from -1 to -3. Every named value is negative, so a positive
            /// integer in this type has no member name.
            /// </summary>
            Unknown = -1, 
            Variable = -2, 
            Fixed = -3
        }
    
        /// <summary>
        /// Possible values for the setting EReaderSelection.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EReaderSelection 
        {
            /// <summary>
            /// CodeLineUSCheckField and CodeLineCMC7Field each declare their own nested
            /// EReaderSelection with the same values. These are distinct types, so converting
            /// between them needs a cast through int.
            /// </summary>
            RecoStar = 1, 
            LANNERELReader = 2, 
            Voter = 3
        }
    
        
    

        /// <summary>
        /// Possible values for the setting EMachinetypeHeight.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EMachinetypeHeight 
        {
            /// <summary>
            /// Only -1 is named. Because any int can be cast to an enum, other heights can still be
            /// held in this type and print as plain numbers.
            /// </summary>
            Unknown = -1
        }
    
        
    

        /// <summary>
        /// Possible values for the setting ELogicalContext.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum ELogicalContext 
        {
            /// <summary>
            /// Off and On are 0 and 1, so default(ELogicalContext) equals Off.
            /// </summary>
            Off = 0, 
            On = 1
        }
    
        
    

        /// <summary>
        /// Possible values for the setting EMinConfidence.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EMinConfidence 
        {
            /// <summary>
            /// Only -1 has a name. Any other confidence value cast to this type is valid but
            /// unnamed, and it formats as its number.
            /// </summary>
            Unknown = -1
        }
    
        
    }

      
	
    /// <summary>
    /// .NET wrapper class for PRegularExpressionField.
    /// </summary>
    public class RegularExpressionField : PFieldOperator
    {
        /// <summary>
        /// Internal and empty, as for the other wrappers in this namespace. Outside code obtains
        /// instances through FromString or InsertRegularExpressionField.
        /// </summary>
        internal unsafe RegularExpressionField(): base() { }
        
   
        /// <summary>
        /// Returns a fresh RegularExpressionField so the result keeps this exact runtime type. No
        /// settings are copied here.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new RegularExpressionField();
        }
                                
  
        /// <summary>
        /// Casts the result of PFolder.FromString. Text for any other node type throws
        /// InvalidCastException, and a null result passes through as null.
        /// </summary>
        public static RegularExpressionField FromString(string serial)
        {
return (RegularExpressionField) PFolder.FromString(serial);
        }


        /// <summary>
        /// Gets the Zone setting.
        /// </summary>
        public virtual PZone Zone
        {
            get
            {
                // Same indexer lookup as FullPageField.Zone, with no fallback for a missing or
                // mistyped member.
                return (PZone) this["Zone"];
            }
        }
        
    

        /// <summary>
        /// Gets the Pattern setting.
        /// </summary>
        public virtual string Pattern
        {
            get
            {
                // Returns the stored pattern as raw text. Nothing here compiles or checks it, and
                // an absent parameter yields string.Empty.
                PParameter p = GetParameter("Pattern");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        
    

        /// <summary>
        /// Gets the ReferenceField setting.
        /// </summary>
        public virtual string ReferenceField
        {
            get
            {
                // Read as raw text. An absent ReferenceField becomes string.Empty, which is also
                // what a reference set to an empty string gives.
                PParameter p = GetParameter("ReferenceField");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        
    

        /// <summary>
        /// Ignore is 0, so an unset or zero-initialized EAltMode value equals Ignore.
        /// </summary>
        public enum EAltMode 
        {
            Ignore = 0, 
            IncludeAll = 1
        }
    
         
        /// <summary>
        /// The values run from 1 to 3, so default(EBlankMode), which is 0, names no blank handling
        /// mode.
        /// </summary>
        public enum EBlankMode 
        {
            TrueNumber = 1, 
            ReduceToOne = 2, 
            Ignore = 3
        }
    
         
        /// <summary>
        /// This is a separate type from FullPageField.EMinConfidence, even though both have the
        /// same single -1 member.
        /// </summary>
        public enum EMinConfidence 
        {
            Unknown = -1
        }
    
         
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EOccurrences 
        {
            /// <summary>
            /// All is 2, between First (1) and Last (3), so numeric order says nothing about
            /// position. Compare these values with ==, not with &lt; or &gt;.
            /// </summary>
            First = 1, 
            All = 2, 
            Last = 3
        }
    
         
        /// <summary>
        /// The values are 1 to 5 with no 0 member. A zero-initialized EScope therefore matches no
        /// scope.
        /// </summary>
        public enum EScope 
        {
            Field = 1, 
            WholeLine = 2, 
            LineSegment = 3, 
            LogWord = 4, 
            GeoWord = 5
        }
    
         
        /// <summary>
        /// Gets the PassThrough setting.
        /// </summary>
        public override string PassThrough
        {
            get
            {
                // Overrides the base property with the same fallback: a null parameter reads as
                // string.Empty.
                PParameter p = GetParameter("PassThrough");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        
    }

    
      
    /// <summary>
    /// .NET wrapper class for PPixelCountField.
    /// </summary>
    public class PixelCountField : PFieldOperator
    {
        /// <summary>
        /// The constructor is internal and empty. Instances come from FromString or from
        /// PRecoOperatorCollection.InsertPixelCountField.
        /// </summary>
        internal unsafe PixelCountField(): base() { }
        
   
        /// <summary>
        /// Creates a new PixelCountField and copies no state, so clones keep this runtime type.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new PixelCountField();
        }
                                
  
        public static PixelCountField FromString(string serial)
        {
// Explicit cast of the parsed node. A mismatched node type throws InvalidCastException.
return (PixelCountField) PFolder.FromString(serial);
        }


        /// <summary>
        /// Gets the Zone setting.
        /// </summary>
        public virtual PZone Zone
        {
            get
            {
                // Returns the named Zone member cast to PZone, with no default supplied.
                return (PZone) this["Zone"];
            }
        }
        
    

        /// <summary>
        /// Gets the IgnoreAreas setting.
        /// </summary>
        [Browsable(false)]
        public virtual PIgnoreAreaCollection IgnoreAreas
        {
            // Browsable(false) hides this collection from property grids. The TypeConverter
            // attribute sits on the getter rather than on the property.
            [TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                // Casts the member stored as IgnoreAreas. A member of another type under that name
                // makes this getter throw.
                return (PIgnoreAreaCollection) this["IgnoreAreas"];
            }
        }
        
        /// <summary>
        /// Gets the PassThrough setting.
        /// </summary>
        public override string PassThrough
        {
            get
            {
                // Overrides PFieldOperator.PassThrough and maps a missing parameter to
                // string.Empty.
                PParameter p = GetParameter("PassThrough");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        
    }

      
	
    /// <summary>
    /// .NET wrapper class for PBarCodeField.
    /// </summary>
    public class BarCodeField : PFieldOperator
    {
        /// <summary>
        /// The constructor is internal and empty. BarCodeField instances come from FromString or
        /// from the two collections' InsertBarCodeField methods.
        /// </summary>
        internal unsafe BarCodeField(): base() { }
        
   
        /// <summary>
        /// Returns a blank BarCodeField of this exact type.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new BarCodeField();
        }
                                
  
        /// <summary>
        /// Narrowing cast after PFolder.FromString. Text for a different node type throws
        /// InvalidCastException.
        /// </summary>
        public static BarCodeField FromString(string serial)
        {
return (BarCodeField) PFolder.FromString(serial);
        }


        /// <summary>
        /// Gets the Zone setting.
        /// </summary>
        public virtual PZone Zone
        {
            get
            {
                // Indexer lookup by name with a PZone cast and no fallback.
                return (PZone) this["Zone"];
            }
        }
        
    

        /// <summary>
        /// Gets the VerifyChecksum setting.
        /// </summary>
        public bool VerifyChecksum
        {
            // MarshalAs U1 on the return value fixes the bool at one byte whenever this getter is
            // marshaled to unmanaged code.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // The cast to PBool runs before the null check. A null parameter passes the cast
                // and leads to false, but a parameter of another type throws InvalidCastException
                // instead of reaching the fallback.
                PBool p = (PBool) GetParameter("VerifyChecksum");
                if (p == null)
                {
                    // An absent VerifyChecksum reads as false, the same as one explicitly set to
                    // false.
                    return false;
                }
                else
                {
                    return p.Value;
                }
            }
        }
        
    

        /// <summary>
        /// Possible values for the setting ESearchOrder.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum ESearchOrder 
        {
            /// <summary>
            /// UserDefinedOnly takes 1, leaving 0 unnamed. The 15 members after it cover every
            /// ordered choice of one, two or three of Small, Medium and Large (3 + 6 + 6), numbered
            /// 2 to 16.
            /// </summary>
            UserDefinedOnly = 1, 
            Small = 2, 
            SmallMedium = 3, 
            SmallLarge = 4, 
            SmallMediumLarge = 5, 
            SmallLargeMedium = 6, 
            Medium = 7, 
            MediumSmall = 8, 
            MediumLarge = 9, 
            MediumSmallLarge = 10, 
            MediumLargeSmall = 11, 
            Large = 12, 
            LargeSmall = 13, 
            LargeMedium = 14, 
            LargeSmallMedium = 15, 
            LargeMediumSmall = 16
        }
    
        
    

        /// <summary>
        /// Possible values for the setting ESpotFilter.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum ESpotFilter 
        {
            /// <summary>
            /// The values are 0, 1 and 2, with NoFiltering at 0, so a zero-initialized value means
            /// no filtering.
            /// </summary>
            NoFiltering = 0, 
            Spot1x1Filter = 1, 
            Spot2x1Filter = 2
        }
    
         
        /// <summary>
        /// Gets the FixedLength setting.
        /// </summary>
        public bool FixedLength
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Follows the same pattern as VerifyChecksum: the PBool cast comes first, a
                // missing parameter gives false, and a parameter of the wrong type throws.
                PBool p = (PBool) GetParameter("FixedLength");
                if (p == null)
                {
                    return false;
                }
                else
                {
                    return p.Value;
                }
            }
        }
        
    

        /// <summary>
        /// Gets the HorizontalBarCodes setting.
        /// </summary>
        public bool HorizontalBarCodes
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // A missing HorizontalBarCodes reads as false, so this getter cannot tell "not
                // configured" apart from "disabled".
                PBool p = (PBool) GetParameter("HorizontalBarCodes");
                if (p == null)
                {
                    return false;
                }
                else
                {
                    return p.Value;
                }
            }
        }
        
    

        /// <summary>
        /// Gets the VerticalBarCodes setting.
        /// </summary>
        public bool VerticalBarCodes
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Same PBool cast and false fallback as HorizontalBarCodes. The two orientation
                // settings are read independently, so both can be true.
                PBool p = (PBool) GetParameter("VerticalBarCodes");
                if (p == null)
                {
                    return false;
                }
                else
                {
                    return p.Value;
                }
            }
        }
        
    

        /// <summary>
        /// Gets the SkewedBarCodes setting.
        /// </summary>
        public bool SkewedBarCodes
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Reads a third independent flag. With none of the three orientation parameters
                // present, all three getters report false.
                PBool p = (PBool) GetParameter("SkewedBarCodes");
                if (p == null)
                {
                    return false;
                }
                else
                {
                    return p.Value;
                }
            }
        }
        
    

        /// <summary>
        /// Gets the BarCodeTypes setting.
        /// </summary>
        public virtual PFlags BarCodeTypes
        {
            get
            {
                // Casts the named member to PFlags without a default, unlike the bool getters,
                // which fall back to false.
                return (PFlags) this["BarCodeTypes"];
            }
        }
        
         
        /// <summary>
        /// Gets the PassThrough setting.
        /// </summary>
        public override string PassThrough
        {
            get
            {
                // Overrides the base property and returns string.Empty when the parameter is
                // absent.
                PParameter p = GetParameter("PassThrough");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        
    }

      
	
    /// <summary>
    /// .NET wrapper class for PCheckBoxDistanceDescription.
    /// </summary>
    public class CheckBoxDistanceDescription : PFolder
    {
        /// <summary>
        /// The constructor is internal and empty. Instances come from FromString or from
        /// PCheckBoxDistanceDescriptionCollection.InsertCheckBoxDistanceDescription.
        /// </summary>
        internal unsafe CheckBoxDistanceDescription(): base() { }
        
   
        /// <summary>
        /// Produces a blank CheckBoxDistanceDescription and copies no settings.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new CheckBoxDistanceDescription();
        }
                                
     
  
        /// <summary>
        /// The new modifier hides PFolder.FromString, which this class inherits directly. Calling
        /// PFolder.FromString still returns the untyped node, while this version adds the cast.
        /// </summary>
        public static new CheckBoxDistanceDescription FromString(string serial)
        {
            return (CheckBoxDistanceDescription) PFolder.FromString(serial);
        }
        

         
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EDistance 
        {
            /// <summary>
            /// Only -1 is named. Other distance values can still be cast into this type and show as
            /// numbers.
            /// </summary>
            Unknown = -1
        }
    
        
    }

      
	
    /// <summary>
    /// .NET wrapper class for PCheckBoxDistanceDescriptionCollection.
    /// </summary>
    public class PCheckBoxDistanceDescriptionCollection : PCollection
    {
        /// <summary>
        /// The constructor is internal and empty. The collection is reached through
        /// CheckBoxField.HorizontalDistances or VerticalDistances, or through FromString.
        /// </summary>
        internal unsafe PCheckBoxDistanceDescriptionCollection(): base() { }
        
   
        /// <summary>
        /// Returns a new, empty collection wrapper of the same type.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new PCheckBoxDistanceDescriptionCollection();
        }
                                
  
        /// <summary>
        /// Hides the inherited FromString with a typed version. The cast throws
        /// InvalidCastException if the text describes another node type.
        /// </summary>
        public static new PCheckBoxDistanceDescriptionCollection FromString(string serial)
        {
return (PCheckBoxDistanceDescriptionCollection) PFolder.FromString(serial);
        }


        /// <summary>
        /// Use this indexer to access members in the collection by name.
        /// </summary>
        [IndexerName("CheckBoxDistanceDescription")]
        public new CheckBoxDistanceDescription this[string itemName]
        {
            // Hides the base string indexer with a typed one, and the cast throws if the named
            // member is of another type. Both indexers carry the same IndexerName, which C#
            // requires of all indexers in one class. That name replaces the default Item seen by
            // other .NET languages.
            get { return (CheckBoxDistanceDescription) base[itemName]; }
        }

        /// <summary>
        /// Use this indexer to access any collection by index.
        /// </summary>
        [IndexerName("CheckBoxDistanceDescription")]
        public new CheckBoxDistanceDescription this[int index]
        {
            // Same cast for access by position. Out-of-range indices are handled by the base
            // indexer, not here.
            get { return (CheckBoxDistanceDescription) base[index]; }
        }

        /// <summary>
        /// Inserts a new subnode of type PCheckBoxDistanceDescription into the collection.
        /// </summary>
        public CheckBoxDistanceDescription InsertCheckBoxDistanceDescription(string name)
        {
            // The first argument names the class to create and the second names the new member,
            // the same order FormRecoOperator.InsertImageProcessing uses. The created node is cast
            // back to the wrapper type.
            return (CheckBoxDistanceDescription) InsertMember("CheckBoxDistanceDescription", name);
        }
    }

      
	
    /// <summary>
    /// .NET wrapper class for PCheckBoxField.
    /// </summary>
    public class CheckBoxField : PFieldOperator
    {
        /// <summary>
        /// The constructor is internal and empty. Instances come from FromString or from
        /// PRecoOperatorCollection.InsertCheckBoxField.
        /// </summary>
        internal unsafe CheckBoxField(): base() { }
        
   
        /// <summary>
        /// Returns a blank CheckBoxField of this exact type.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new CheckBoxField();
        }
                                
  
        /// <summary>
        /// Casts the node parsed by PFolder.FromString. A mismatch throws InvalidCastException.
        /// </summary>
        public static CheckBoxField FromString(string serial)
        {
return (CheckBoxField) PFolder.FromString(serial);
        }


        /// <summary>
        /// Gets the Zone setting.
        /// </summary>
        public virtual PZone Zone
        {
            get
            {
                // Returns the Zone member cast to PZone, with no fallback.
                return (PZone) this["Zone"];
            }
        }
        
    

        /// <summary>
        /// Gets the HorizontalDistances setting.
        /// </summary>
        [Browsable(false)]
        public virtual PCheckBoxDistanceDescriptionCollection HorizontalDistances
        {
            [TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                // Returns the collection stored as HorizontalDistances. Entries are added through
                // its InsertCheckBoxDistanceDescription method.
                return (PCheckBoxDistanceDescriptionCollection) this["HorizontalDistances"];
            }
        }
        
    

        /// <summary>
        /// Gets the VerticalDistances setting.
        /// </summary>
        [Browsable(false)]
        public virtual PCheckBoxDistanceDescriptionCollection VerticalDistances
        {
            [TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                // Has the same collection type as HorizontalDistances but is a separate member, so
                // entries added to one do not appear in the other.
                return (PCheckBoxDistanceDescriptionCollection) this["VerticalDistances"];
            }
        }
        
         
        /// <summary>
        /// Possible values for the setting ECheckBoxSize.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum ECheckBoxSize 
        {
            /// <summary>
            /// Only -1 is named. Other sizes cast to this enum remain valid but unnamed.
            /// </summary>
            Unknown = -1
        }
    
         
        /// <summary>
        /// Gets the PassThrough setting.
        /// </summary>
        public override string PassThrough
        {
            get
            {
                // Overrides PFieldOperator.PassThrough, and an absent parameter reads as
                // string.Empty.
                PParameter p = GetParameter("PassThrough");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        
         
        /// <summary>
        /// Possible values for the setting EMarkMode.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EMarkMode 
        {
            /// <summary>
            /// Check is 0, so a zero-initialized EMarkMode means Check.
            /// </summary>
            Check = 0, 
            Fill_In = 1
        }
    
         
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EPreprinted 
        {
            /// <summary>
            /// Off is 2 here, not 0 as in the file's other Off/On enums, and Unknown is -1. A
            /// stored 0 therefore names no member.
            /// </summary>
            Unknown = -1, 
            On = 1, 
            Off = 2
        }
    
        
    }

      
	
    /// <summary>
    /// .NET wrapper class for PCombineField.
    /// </summary>
    public class CombineField : PFieldOperator
    {
        /// <summary>
        /// The constructor is internal and empty. Instances come from FromString or from
        /// PRecoOperatorCollection.InsertCombineField.
        /// </summary>
        internal unsafe CombineField(): base() { }
        
   
        /// <summary>
        /// Returns a new CombineField wrapper without copying settings.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new CombineField();
        }
                                
  
        public static CombineField FromString(string serial)
        {
// Explicit cast of the parsed node. A different node type throws InvalidCastException.
return (CombineField) PFolder.FromString(serial);
        }

    

        /// <summary>
        /// Gets the CombineList setting.
        /// </summary>
        public virtual string CombineList
        {
            get
            {
                // Returned as one raw string. No splitting into separate entries happens in this
                // getter, and an absent list reads as string.Empty.
                PParameter p = GetParameter("CombineList");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        
         
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum ECombineMode 
        {
            /// <summary>
            /// The values run 1 to 3, then jump to 10 and 11. The two check-amount modes do not
            /// follow on from Best, and 0 is unnamed.
            /// </summary>
            First = 1, 
            Last = 2, 
            Best = 3, 
            USCheckAmount = 10, 
            FRCheckAmount = 11
        }
    
         
        /// <summary>
        /// Gets the PassThrough setting.
        /// </summary>
        public override string PassThrough
        {
            get
            {
                // Same override and empty-string fallback as in the other field classes.
                PParameter p = GetParameter("PassThrough");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        
    }

      
	
    /// <summary>
    /// .NET wrapper class for PRegExpFormatter.
    /// </summary>
    public class RegExpFormatter : PFieldOperator
    {
        /// <summary>
        /// The constructor is internal and empty. Instances come from FromString or from
        /// PRecoOperatorCollection.InsertRegExpFormatter.
        /// </summary>
        internal unsafe RegExpFormatter(): base() { }
        
   
        /// <summary>
        /// Returns a blank RegExpFormatter of this exact type.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new RegExpFormatter();
        }
                                
  
        public static RegExpFormatter FromString(string serial)
        {
// Casts the result of PFolder.FromString and throws InvalidCastException for any other node type.
return (RegExpFormatter) PFolder.FromString(serial);
        }

    

        /// <summary>
        /// Gets the Input setting.
        /// </summary>
        public virtual string Input
        {
            get
            {
                // Returns the raw Input text, or string.Empty when the parameter is absent.
                PParameter p = GetParameter("Input");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        

    

        /// <summary>
        /// Gets the Pattern setting.
        /// </summary>
        public virtual string Pattern
        {
            get
            {
                // The pattern is returned uncompiled and unchecked. A missing Pattern gives
                // string.Empty.
                PParameter p = GetParameter("Pattern");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        

    

        /// <summary>
        /// Gets the MatchOutput setting.
        /// </summary>
        public virtual string MatchOutput
        {
            get
            {
                // MatchOutput is read independently of the other settings. A missing one reads as
                // string.Empty.
                PParameter p = GetParameter("MatchOutput");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        

    

        /// <summary>
        /// Gets the NonMatchOutput setting.
        /// </summary>
        public virtual string NonMatchOutput
        {
            get
            {
                // An unset NonMatchOutput is indistinguishable here from one set to an empty
                // string, since both return string.Empty.
                PParameter p = GetParameter("NonMatchOutput");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        
    
        /// <summary>
        /// Gets the PassThrough setting.
        /// </summary>
        public override string PassThrough
        {
            get
            {
                // Overrides the base property with the same null-to-empty mapping.
                PParameter p = GetParameter("PassThrough");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        
    }

      
	
    /// <summary>
    /// .NET wrapper class for PCodeLineUSCheckField.
    /// </summary>
    public class CodeLineUSCheckField : PFieldOperator
    {
        /// <summary>
        /// The constructor is internal and empty. Instances come from FromString or from
        /// PRecoOperatorCollection.InsertCodeLineUSCheckField.
        /// </summary>
        internal unsafe CodeLineUSCheckField(): base() { }
        
   
        /// <summary>
        /// Produces a new, empty CodeLineUSCheckField.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new CodeLineUSCheckField();
        }
                                
  
        public static CodeLineUSCheckField FromString(string serial)
        {
// Explicit cast of the parsed node. A mismatched type throws InvalidCastException.
return (CodeLineUSCheckField) PFolder.FromString(serial);
        }


        /// <summary>
        /// Gets the Zone setting.
        /// </summary>
        public virtual PZone Zone
        {
            get
            {
                // Indexer lookup with a PZone cast and no default.
                return (PZone) this["Zone"];
            }
        }
        
    

        /// <summary>
        /// Gets the Classifiers setting.
        /// </summary>
        public virtual string Classifiers
        {
            get
            {
                // Returns Classifiers as a single raw string, or string.Empty when it is absent.
                PParameter p = GetParameter("Classifiers");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        
    

        /// <summary>
        /// Gets the Pattern setting.
        /// </summary>
        public virtual string Pattern
        {
            get
            {
                // A missing Pattern reads as string.Empty.
                PParameter p = GetParameter("Pattern");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        
    

        /// <summary>
        /// Gets the IgnoreAreas setting.
        /// </summary>
        [Browsable(false)]
        public virtual PIgnoreAreaCollection IgnoreAreas
        {
            [TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                // Casts the IgnoreAreas member. A member of another type under that name makes the
                // getter throw.
                return (PIgnoreAreaCollection) this["IgnoreAreas"];
            }
        }
        
    

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EMinConfidence 
        {
            /// <summary>
            /// Only -1 is named. This enum is separate from the EMinConfidence types in the other
            /// classes.
            /// </summary>
            Unknown = -1
        }
    

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EOrientation 
        {
            /// <summary>
            /// Same quarter-turn values as FullPageField.EOrientation, but a distinct type, so
            /// values move between the two only through an int cast.
            /// </summary>
            Normal = 0, 
            Clockwise = 90, 
            UpsideDown = 180, 
            CounterClockwise = 270
        }
    
         
        /// <summary>
        /// Gets the PassThrough setting.
        /// </summary>
        public override string PassThrough
        {
            get
            {
                // Overrides PFieldOperator.PassThrough and falls back to string.Empty.
                PParameter p = GetParameter("PassThrough");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        
         
        /// <summary>
        /// Possible values for the setting EReaderSelection.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EReaderSelection 
        {
            /// <summary>
            /// Same numbers as FullPageField.EReaderSelection, but as a nested type of this class
            /// it cannot be assigned to that one without a cast.
            /// </summary>
            RecoStar = 1, 
            LANNERELReader = 2, 
            Voter = 3
        }
    
        
    }
    
    /// <summary>
    /// .NET wrapper class for PCodeLineCMC7Field.
    /// </summary>
    public class CodeLineCMC7Field : PFieldOperator
    {
        /// <summary>
        /// The constructor is internal and empty. Instances come from FromString or from
        /// PRecoOperatorCollection.InsertCodeLineCMC7Field.
        /// </summary>
        internal unsafe CodeLineCMC7Field(): base() { }
        
   
        /// <summary>
        /// Returns a blank CodeLineCMC7Field of this exact type.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new CodeLineCMC7Field();
        }
                                
  
        public static CodeLineCMC7Field FromString(string serial)
        {
// Narrowing cast after PFolder.FromString. A different node type throws InvalidCastException.
return (CodeLineCMC7Field) PFolder.FromString(serial);
        }


        /// <summary>
        /// Gets the Zone setting.
        /// </summary>
        public virtual PZone Zone
        {
            get
            {
                // Returns the Zone member cast to PZone, with no fallback.
                return (PZone) this["Zone"];
            }
        }
        
    

        /// <summary>
        /// Gets the Classifiers setting.
        /// </summary>
        public virtual string Classifiers
        {
            get
            {
                // Raw Classifiers text. An absent parameter gives string.Empty.
                PParameter p = GetParameter("Classifiers");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        
    

        /// <summary>
        /// Gets the Pattern setting.
        /// </summary>
        public virtual string Pattern
        {
            get
            {
                // Returns the stored Pattern, or string.Empty when none is present.
                PParameter p = GetParameter("Pattern");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        
    

        /// <summary>
        /// Gets the IgnoreAreas setting.
        /// </summary>
        [Browsable(false)]
        public virtual PIgnoreAreaCollection IgnoreAreas
        {
            [TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                // Casts the IgnoreAreas member to its collection type. A mistyped member throws.
                return (PIgnoreAreaCollection) this["IgnoreAreas"];
            }
        }
        
    

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EMachinetypeHeight 
        {
            /// <summary>
            /// Only -1 is named. Other heights cast into this enum print as numbers.
            /// </summary>
            Unknown = -1
        }
    

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EMachinetypePitch 
        {
            /// <summary>
            /// The members descend from -1 to -3, mirroring FullPageField.EMachinetypePitch as a
            /// separate type.
            /// </summary>
            Unknown = -1, 
            Variable = -2, 
            Fixed = -3
        }
    

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EMinConfidence 
        {
            /// <summary>
            /// Only -1 is named, so any other confidence value is an unnamed member of this type.
            /// </summary>
            Unknown = -1
        }
    

        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EOrientation 
        {
            /// <summary>
            /// Four quarter-turn values. Any other integer casts without error but has no name.
            /// </summary>
            Normal = 0, 
            Clockwise = 90, 
            UpsideDown = 180, 
            CounterClockwise = 270
        }
    
         
        /// <summary>
        /// Gets the PassThrough setting.
        /// </summary>
        public override string PassThrough
        {
            get
            {
                // Overrides the base property and maps a null parameter to string.Empty.
                PParameter p = GetParameter("PassThrough");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        
         
        /// <summary>
        /// Possible values for the setting EReaderSelection.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum EReaderSelection 
        {
            /// <summary>
            /// The values are 1 to 3, so default(EReaderSelection), which is 0, selects no named
            /// reader.
            /// </summary>
            RecoStar = 1, 
            LANNERELReader = 2, 
            Voter = 3
        }
    
        
    }

      
	
    /// <summary>
    /// .NET wrapper class for PDetectHandWritingField.
    /// </summary>
    public class DetectHandWritingField : PFieldOperator
    {
        /// <summary>
        /// The constructor is internal and empty. Instances come from FromString or from
        /// PRecoOperatorCollection.InsertDetectHandWritingField.
        /// </summary>
        internal unsafe DetectHandWritingField(): base() { }
        
   
        /// <summary>
        /// Returns a new DetectHandWritingField and copies no settings.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new DetectHandWritingField();
        }
                                
  
        public static DetectHandWritingField FromString(string serial)
        {
// Casts the parsed node. Text for another node type throws InvalidCastException.
return (DetectHandWritingField) PFolder.FromString(serial);
        }


        /// <summary>
        /// Gets the Zone setting.
        /// </summary>
        public virtual PZone Zone
        {
            get
            {
                // Zone is the only setting this class exposes. It is read by name and cast, with
                // no fallback.
                return (PZone) this["Zone"];
            }
        }
        
    }

      
	
    /// <summary>
    /// .NET wrapper class for PRecoOperatorCollection.
    /// </summary>
    public class PRecoOperatorCollection : PCollection
    {
        /// <summary>
        /// The constructor is internal and empty. The collection is normally reached through the
        /// RecoOperators getters of FormRecoOperator and SubformRecoOperator.
        /// </summary>
        internal unsafe PRecoOperatorCollection(): base() { }
        
   
        /// <summary>
        /// Returns a blank collection wrapper of the same type.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new PRecoOperatorCollection();
        }
                                
  
        public static PRecoOperatorCollection FromString(string serial)
        {
// Explicit cast of the node from PFolder.FromString. A mismatched node type throws
// InvalidCastException.
return (PRecoOperatorCollection) PFolder.FromString(serial);
        }


        /// <summary>
        /// Use this indexer to access members in the collection by name.
        /// </summary>
        [IndexerName("PRecoOperator")]
        public new PRecoOperator this[string itemName]
        {
            // Typed by-name access that hides the base indexer. A member that is not a
            // PRecoOperator makes the cast throw.
            get { return (PRecoOperator) base[itemName]; }
        }

        /// <summary>
        /// Use this indexer to access any collection by index.
        /// </summary>
        [IndexerName("PRecoOperator")]
        public new PRecoOperator this[int index]
        {
            // Typed positional access with the same cast. Index range checks belong to the base
            // indexer.
            get { return (PRecoOperator) base[index]; }
        }

        /// <summary>
        /// Inserts a new subnode of type PSubformRecoOperator into the collection.
        /// </summary>
        public SubformRecoOperator InsertSubformRecoOperator(string name)
        {
            // SubformRecoOperator derives from PRecoOperator, so a member created here also comes
            // back correctly through the typed indexers above.
            return (SubformRecoOperator) InsertMember("SubformRecoOperator", name);
        }
        /// <summary>
        /// Inserts a new subnode of type PIcrField into the collection.
        /// </summary>
        public IcrField InsertIcrField(string name)
        {
            // The string passed as the first argument chooses the class created. The cast assumes
            // that class is wrapped by IcrField.
            return (IcrField) InsertMember("IcrField", name);
        }
        /// <summary>
        /// Inserts a new subnode of type PPixelCountField into the collection.
        /// </summary>
        public PixelCountField InsertPixelCountField(string name)
        {
            // Creates a PixelCountField member under the given name and returns it already cast.
            return (PixelCountField) InsertMember("PixelCountField", name);
        }
        /// <summary>
        /// Inserts a new subnode of type PBarcodeField into the collection.
        /// </summary>
        public BarCodeField InsertBarCodeField(string name)
        {
            // Creates a member of class BarCodeField. A created object of another wrapper type
            // would make the cast throw.
            return (BarCodeField) InsertMember("BarCodeField", name);
        }
        /// <summary>
        /// Inserts a new subnode of type PCheckBoxField into the collection.
        /// </summary>
        public CheckBoxField InsertCheckBoxField(string name)
        {
            // Returns the new member cast to CheckBoxField so its distance collections can be
            // filled at once.
            return (CheckBoxField) InsertMember("CheckBoxField", name);
        }
        /// <summary>
        /// Inserts a new subnode of type PCombineField into the collection.
        /// </summary>
        public CombineField InsertCombineField(string name)
        {
            // Creates a CombineField member. CombineList is then read through the returned
            // wrapper.
            return (CombineField) InsertMember("CombineField", name);
        }
        /// <summary>
        /// Inserts a new subnode of type PFullPageField into the collection.
        /// </summary>
        public FullPageField InsertFullPageField(string name)
        {
            // Creates a FullPageField member and returns it typed.
            return (FullPageField) InsertMember("FullPageField", name);
        }
        /// <summary>
        /// Inserts a new subnode of type PRegExpFormatter into the collection.
        /// </summary>
        public RegExpFormatter InsertRegExpFormatter(string name)
        {
            // Creates a RegExpFormatter member and returns it typed.
            return (RegExpFormatter) InsertMember("RegExpFormatter", name);
        }
        /// <summary>
        /// Inserts a new subnode of type PRegularExpressionField into the collection.
        /// </summary>
        public RegularExpressionField InsertRegularExpressionField(string name)
        {
            // Creates a RegularExpressionField member and returns it typed.
            return (RegularExpressionField) InsertMember("RegularExpressionField", name);
        }
        /// <summary>
        /// Inserts a new subnode of type PCodeLineUSCheckField into the collection.
        /// </summary>
        public CodeLineUSCheckField InsertCodeLineUSCheckField(string name)
        {
            // Creates a CodeLineUSCheckField member under the given name.
            return (CodeLineUSCheckField) InsertMember("CodeLineUSCheckField", name);
        }
        /// <summary>
        /// Inserts a new subnode of type PCodeLineCMC7Field into the collection.
        /// </summary>
        public CodeLineCMC7Field InsertCodeLineCMC7Field(string name)
        {
            // Creates a CodeLineCMC7Field member under the given name.
            return (CodeLineCMC7Field) InsertMember("CodeLineCMC7Field", name);
        }
        /// <summary>
        /// Inserts a new subnode of type PBoxReadField into the collection.
        /// </summary>
        public BoxReadField InsertBoxReadField(string name)
        {
            // Creates a BoxReadField member and casts it to that wrapper type.
            return (BoxReadField) InsertMember("BoxReadField", name);
        }
        /// <summary>
        /// Inserts a new subnode of type PDetectHandWritingField into the collection.
        /// </summary>
        public DetectHandWritingField InsertDetectHandWritingField(string name)
        {
            // Creates a DetectHandWritingField member, whose only exposed setting is Zone.
            return (DetectHandWritingField) InsertMember("DetectHandWritingField", name);
        }
    }

      
	
    /// <summary>
    /// .NET wrapper class for PFormRecoOperator.
    /// </summary>
    public class FormRecoOperator : POperator
    {
        /// <summary>
        /// The constructor is internal and empty. Instances come from FromString.
        /// </summary>
        internal unsafe FormRecoOperator(): base() { }
        
   
        /// <summary>
        /// Returns a blank FormRecoOperator of this exact type.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new FormRecoOperator();
        }
                                
  
        public static FormRecoOperator FromString(string serial)
        {
// Casts the parsed node. Text for any other node type throws InvalidCastException.
return (FormRecoOperator) PFolder.FromString(serial);
        }


        /// <summary>
        /// Gets the ImageProcessing setting.
        /// </summary>
        [Browsable(false)]
        public virtual RecoStar.Parameter.Imaging.LocalImageSequenceOperator ImageProcessing
        {
            [TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                // Returns the ImageProcessing member cast to the imaging wrapper, with no
                // fallback.
                return (RecoStar.Parameter.Imaging.LocalImageSequenceOperator) this["ImageProcessing"];
            }
        }
        
    
        /// <summary>
        /// Inserts a new subnode of a class derived from the abstract type
        ///  PImageSequenceOperator into the ImageProcessing collection.
        /// </summary>
        public RecoStar.Parameter.Imaging.LocalImageSequenceOperator InsertImageProcessing(string className)
        {
            // Removing first clears the fixed member name before a node of the chosen class is
            // inserted under it.
            RemoveMember("ImageProcessing");
            // The className decides which subclass is created. If the created node is not a
            // LocalImageSequenceOperator, this cast throws after the old member has already been
            // removed.
            return (RecoStar.Parameter.Imaging.LocalImageSequenceOperator) InsertMember(className, "ImageProcessing");
        }
        

    

        /// <summary>
        /// Gets the FieldRegistration setting.
        /// </summary>
        [Browsable(false)]
        public virtual PRegistrationOperator FieldRegistration
        {
            [TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                // Returns the FieldRegistration member cast to PRegistrationOperator.
                return (PRegistrationOperator) this["FieldRegistration"];
            }
        }
        
    
        /// <summary>
        /// Inserts a new subnode of a class derived from the abstract type
        ///  PRegistrationOperator into the FieldRegistration collection.
        /// </summary>
        public PRegistrationOperator InsertFieldRegistration(string className)
        {
            // As with ImageProcessing, the existing registration is removed so the new one can
            // take the same member name.
            RemoveMember("FieldRegistration");
            // The className picks the concrete registration class. The created node is cast back
            // to the abstract wrapper type.
            return (PRegistrationOperator) InsertMember(className, "FieldRegistration");
        }
        

    

        /// <summary>
        /// Gets the RecoOperators setting.
        /// </summary>
        [Browsable(false)]
        public virtual PRecoOperatorCollection RecoOperators
        {
            [TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                // Returns the collection of field operators. Members are added through its typed
                // Insert methods.
                return (PRecoOperatorCollection) this["RecoOperators"];
            }
        }
        
    

        /// <summary>
        /// Gets the SetupImageFileName setting.
        /// </summary>
        [Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(UITypeEditor))]
        public virtual string SetupImageFileName
        {
            get
            {
                // A missing SetupImageFileName reads as string.Empty. The FileNameEditor attribute
                // affects only designers.
                PParameter p = GetParameter("SetupImageFileName");
                if (p == null)
                {
                   return string.Empty;  
                }
                else
                {
                    return p.StringValue;
                }
            }
        }
        
         
        [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
        public enum ESetupImageSize 
        {
            /// <summary>
            /// Only -1 is named. Other sizes cast to this enum stay valid but unnamed.
            /// </summary>
            Unknown = -1
        }
    
        
    }

      
	
    /// <summary>
    /// .NET wrapper class for PSubformRecoOperator.
    /// </summary>
    public class SubformRecoOperator : PRecoOperator
    {
        /// <summary>
        /// The constructor is internal and empty. Instances come from FromString or from
        /// PRecoOperatorCollection.InsertSubformRecoOperator.
        /// </summary>
        internal unsafe SubformRecoOperator(): base() { }
        
   
        /// <summary>
        /// Returns a new SubformRecoOperator and copies no settings.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new SubformRecoOperator();
        }
                                
  
        public static SubformRecoOperator FromString(string serial)
        {
// Narrowing cast of the parsed node. A different node type throws InvalidCastException.
return (SubformRecoOperator) PFolder.FromString(serial);
        }


        /// <summary>
        /// Gets the ImageProcessing setting.
        /// </summary>
        [Browsable(false)]
        public virtual RecoStar.Parameter.Imaging.LocalImageSequenceOperator ImageProcessing
        {
            [TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                // Reads the ImageProcessing member by name and casts it, with no fallback.
                return (RecoStar.Parameter.Imaging.LocalImageSequenceOperator) this["ImageProcessing"];
            }
        }
        

    

        /// <summary>
        /// Gets the FieldRegistration setting.
        /// </summary>
        [Browsable(false)]
        public virtual PRegistrationOperator FieldRegistration
        {
            [TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                // Returns the FieldRegistration member cast to PRegistrationOperator.
                return (PRegistrationOperator) this["FieldRegistration"];
            }
        }
        
    
        /// <summary>
        /// Inserts a new subnode of a class derived from the abstract type
        ///  PRegistrationOperator into the FieldRegistration collection.
        /// </summary>
        public PRegistrationOperator InsertFieldRegistration(string className)
        {
            // Clears the FieldRegistration name before inserting, as in FormRecoOperator.
            RemoveMember("FieldRegistration");
            // The created node's class comes from className, and the result is cast to
            // PRegistrationOperator.
            return (PRegistrationOperator) InsertMember(className, "FieldRegistration");
        }
        

    

        /// <summary>
        /// Gets the RecoOperators setting.
        /// </summary>
        [Browsable(false)]
        public virtual PRecoOperatorCollection RecoOperators
        {
            [TypeConverter(typeof(PObjectToStringConverter))]
            get
            {
                // A subform holds its own nested RecoOperators collection, which can itself
                // contain further SubformRecoOperator members.
                return (PRecoOperatorCollection) this["RecoOperators"];
            }
        }
        
    }

      
	
    /// <summary>
    /// .NET wrapper class for PBarCodeFieldCollection.
    /// </summary>
    public class PBarCodeFieldCollection : PCollection
    {
        /// <summary>
        /// The constructor is internal and empty. Instances come from FromString.
        /// </summary>
        internal unsafe PBarCodeFieldCollection(): base() { }
        
   
        /// <summary>
        /// Returns a blank PBarCodeFieldCollection of this exact type.
        /// </summary>
        internal override PObject CloneWrapper()
        {
            return new PBarCodeFieldCollection();
        }
                                
  
        public static PBarCodeFieldCollection FromString(string serial)
        {
// Casts the parsed node. A mismatched type throws InvalidCastException.
return (PBarCodeFieldCollection) PFolder.FromString(serial);
        }


        /// <summary>
        /// Use this indexer to access members in the collection by name.
        /// </summary>
        [IndexerName("BarCodeField")]
        public new BarCodeField this[string itemName]
        {
            // Typed by-name access that hides the base indexer. A member that is not a
            // BarCodeField makes the cast throw.
            get { return (BarCodeField) base[itemName]; }
        }

        /// <summary>
        /// Use this indexer to access any collection by index.
        /// </summary>
        [IndexerName("BarCodeField")]
        public new BarCodeField this[int index]
        {
            // Typed positional access. Range handling is left to the base indexer.
            get { return (BarCodeField) base[index]; }
        }

        /// <summary>
        /// Inserts a new subnode of type PBarCodeField into the collection.
        /// </summary>
        public BarCodeField InsertBarCodeField(string name)
        {
            // Creates a member of class BarCodeField under the given name and returns it cast,
            // matching PRecoOperatorCollection.InsertBarCodeField.
            return (BarCodeField) InsertMember("BarCodeField", name);
        }
    }
}
