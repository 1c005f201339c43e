/*
 * Describes result-writing operators and the item collections they use, as thin wrappers over
 * native parameter objects. PResultOperator is the common base. Its subclasses for PDF, text, XML,
 * Bd and DOKuStar result XML output each expose a FileName. The PDF one also reaches metadata and
 * attachment collections and an image-processing member. Every getter reads a named parameter or
 * member and returns an empty string, false or null when it is missing or of a different type.
 * Each class's CloneWrapper creates an empty wrapper of the same type, and the internal
 * constructors leave the native pointer null.
 */
#define CODE_ANALYSIS

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Windows.Forms.Design;
using RecoStar.Parameter;

namespace RecoStar.Runtime {

  public class PResultOperator : POperator {
    /// <summary>
    /// Each subclass overrides this, so a clone comes back as its own type and not as the base.
    /// </summary>
    internal override PObject CloneWrapper() {
      return new PResultOperator();
    }

    internal unsafe PResultOperator() {
      this.m_Pointer = null;
    }
  }

  public class MetadataItem : PFolder {
    internal override PObject CloneWrapper() {
      return new MetadataItem();
    }

    internal unsafe MetadataItem() {
      this.m_Pointer = null;
    }

    public virtual string MetadataValue {
      get {
        // A missing MetadataValue reads as an empty string, so an unset value and an empty one
        // look the same to callers.
        PParameter value = GetParameter("MetadataValue");
        if (value == null)
          return String.Empty;
        return value.StringValue;
      }
    }

    public enum EMetadataKey {
      Subject = 0,
      Title = 1,
      Author = 2,
      Keywords = 3,
      Application = 4,
    }
  }

  public class PMetadataItemCollection : PCollection {
    internal override PObject CloneWrapper() {
      return new PMetadataItemCollection();
    }

    internal unsafe PMetadataItemCollection() {
      this.m_Pointer = null;
    }

    /// <summary>
    /// Null when the deserialized object is some other type than this collection.
    /// </summary>
    public static PMetadataItemCollection FromString(string serial) {
      return PFolder.FromString(serial) as PMetadataItemCollection;
    }

    public MetadataItem InsertMetadataItem(string name) {
      // Inserts a member of class MetadataItem under the given name; the cast yields null if the
      // created member is of another type.
      return InsertMember("MetadataItem", name) as MetadataItem;
    }

    /// <summary>
    /// IndexerName makes the indexer property appear as MetadataItem instead of Item. Both
    /// overloads carry the same name because C# requires one name for all indexers of a type.
    /// </summary>
    [IndexerName("MetadataItem")]
    public MetadataItem this[string itemName] {
      get {
        // Looks the item up by name through the base accessor; a found member that is not a
        // MetadataItem reads as null.
        return base.get_Item(itemName) as MetadataItem;
      }
    }

    [IndexerName("MetadataItem")]
    public MetadataItem this[int index] {
      get {
        // Looks the item up by position with the same as-cast, so an entry of another type gives
        // null.
        return base[index] as MetadataItem;
      }
    }
  }

  public class AttachmentItem : PFolder {
    internal override PObject CloneWrapper() {
      return new AttachmentItem();
    }

    internal unsafe AttachmentItem() {
      this.m_Pointer = null;
    }

    public virtual string Display {
      get {
        PParameter value = GetParameter("Display");
        if (value == null)
          return String.Empty;
        return value.StringValue;
      }
    }

    public virtual string FileName {
      get {
        PParameter value = GetParameter("FileName");
        if (value == null)
          return String.Empty;
        return value.StringValue;
      }
    }

    public virtual string MimeType {
      get {
        PParameter value = GetParameter("MimeType");
        if (value == null)
          return String.Empty;
        return value.StringValue;
      }
    }

    public virtual string Description {
      get {
        PParameter value = GetParameter("Description");
        if (value == null)
          return String.Empty;
        return value.StringValue;
      }
    }
  }

  public class PAttachmentItemCollection : PCollection {
    internal override PObject CloneWrapper() {
      return new PAttachmentItemCollection();
    }

    internal unsafe PAttachmentItemCollection() {
      this.m_Pointer = null;
    }

    public static PAttachmentItemCollection FromString(string serial) {
      return PFolder.FromString(serial) as PAttachmentItemCollection;
    }

    public AttachmentItem InsertAttachmentItem(string name) {
      // Same pattern as the metadata collection, creating a member of class AttachmentItem under
      // the given name.
      return InsertMember("AttachmentItem", name) as AttachmentItem;
    }

    /// <summary>
    /// Shares the AttachmentItem indexer name with the integer overload below, for the same reason
    /// as in the metadata collection.
    /// </summary>
    [IndexerName("AttachmentItem")]
    public AttachmentItem this[string itemName] {
      get {
        return base.get_Item(itemName) as AttachmentItem;
      }
    }

    [IndexerName("AttachmentItem")]
    public AttachmentItem this[int index] {
      get {
        return base[index] as AttachmentItem;
      }
    }
  }

  public class SavePdfOperator : PResultOperator {
    internal override PObject CloneWrapper() {
      return new SavePdfOperator();
    }

    internal unsafe SavePdfOperator() {
      this.m_Pointer = null;
    }

    [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
    public virtual string ImageFileName {
      get {
        PParameter value = GetParameter("ImageFileName");
        if (value == null)
          return String.Empty;
        return value.StringValue;
      }
    }

    public bool SuppressMissingFontError {
      get {
        // Defaults to false when the parameter is missing or is not a PBool.
        PBool value = GetParameter("SuppressMissingFontError") as PBool;
        if (value == null)
          return false;
        return value.Value;
      }
    }

    [Browsable(false)]
    public virtual PMetadataItemCollection Metadata {
      [TypeConverter(typeof(PObjectToStringConverter))]
      get {
        // Typed view of the Metadata member; null if it is absent or of another collection type.
        return base["Metadata"] as PMetadataItemCollection;
      }
    }

    [Browsable(false)]
    public virtual PAttachmentItemCollection Attachments {
      [TypeConverter(typeof(PObjectToStringConverter))]
      get {
        // Typed view of the Attachments member, with the same null fallback.
        return base["Attachments"] as PAttachmentItemCollection;
      }
    }

    [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
    public virtual string FileName {
      get {
        PParameter value = GetParameter("FileName");
        if (value == null)
          return String.Empty;
        return value.StringValue;
      }
    }

    [Browsable(false)]
    public virtual RecoStar.Parameter.Imaging.ImageSequence2Operator ImageProcessing {
      [TypeConverter(typeof(PObjectToStringConverter))]
      get {
        return base["ImageProcessing"] as RecoStar.Parameter.Imaging.ImageSequence2Operator;
      }
    }

    /// <summary>
    /// The values are not consecutive, so casting an arbitrary integer such as 1 yields a value
    /// with no named member. Stored numbers should stay at 0, 2, 6 or 9.
    /// </summary>
    public enum ECompression {
      None = 0,
      Low = 2,
      Medium = 6,
      High = 9,
    }

    public enum EDisplayPageLayout {
      Default = 0,
      SinglePage = 1,
      OneColumn = 2,
      TwoColumns = 3,
    }

    /// <summary>
    /// The fit modes use negative numbers, and Default is 0.
    /// </summary>
    public enum EDisplayZoom {
      Default = 0,
      FitWindow = -1,
      FitWidth = -2,
      FitHeight = -3,
    }

    public enum EImageSelection {
      NoImage = 0,
      InputImage = 1,
      BinaryImage = 2,
      OcrImage = 3,
      OriginalImage = 4,
    }

    [Obsolete("This type is obsolete.")]
    public enum EImageType {
      NoImage = 0,
      InputImage = 1,
      BinaryImage = 2,
      OcrImage = 3,
      OriginalImage = 4,
    }

    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
    public enum EPDFVersion {
      /// <summary>
      /// PDF_2_0 is numbered 13, after the PDF/A members, so numeric order differs from declaration
      /// order. For example, sorting by value puts PDF_A_1b (5) before PDF_2_0.
      /// </summary>
      PDF_1_4 = 1,
      PDF_1_5 = 2,
      PDF_1_6 = 3,
      PDF_1_7 = 4,
      PDF_2_0 = 13,
      PDF_A_1b = 5,
      PDF_A_1a = 6,
      PDF_A_2b = 7,
      PDF_A_2a = 8,
      PDF_A_2u = 9,
      PDF_A_3a = 10,
      PDF_A_3b = 11,
      PDF_A_3u = 12,
    }
  }

  /// <summary>
  /// Like the XML, Bd and DOKuStar savers below, this exposes only FileName. The class type itself
  /// is what CloneWrapper preserves and callers cast to.
  /// </summary>
  public class SaveTextOperator : PResultOperator {
    internal override PObject CloneWrapper() {
      return new SaveTextOperator();
    }

    internal unsafe SaveTextOperator() {
      this.m_Pointer = null;
    }

    [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
    public virtual string FileName {
      get {
        // An unset file name reads as an empty string, not null.
        PParameter value = GetParameter("FileName");
        if (value == null)
          return String.Empty;
        return value.StringValue;
      }
    }
  }

  public class SaveXmlOperator : PResultOperator {
    internal override PObject CloneWrapper() {
      return new SaveXmlOperator();
    }

    internal unsafe SaveXmlOperator() {
      this.m_Pointer = null;
    }

    [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
    public virtual string FileName {
      get {
        PParameter value = GetParameter("FileName");
        if (value == null)
          return String.Empty;
        return value.StringValue;
      }
    }
  }

  public class SaveBdOperator : PResultOperator {
    internal override PObject CloneWrapper() {
      return new SaveBdOperator();
    }

    internal unsafe SaveBdOperator() {
      this.m_Pointer = null;
    }

    [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
    public virtual string FileName {
      get {
        PParameter value = GetParameter("FileName");
        if (value == null)
          return String.Empty;
        return value.StringValue;
      }
    }
  }

  public class SaveDOKuStarResultXmlOperator : PResultOperator {
    internal override PObject CloneWrapper() {
      return new SaveDOKuStarResultXmlOperator();
    }

    internal unsafe SaveDOKuStarResultXmlOperator() {
      this.m_Pointer = null;
    }

    [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
    public virtual string FileName {
      get {
        PParameter value = GetParameter("FileName");
        if (value == null)
          return String.Empty;
        return value.StringValue;
      }
    }
  }
}
