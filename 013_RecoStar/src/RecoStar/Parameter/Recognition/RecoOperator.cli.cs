/*
 * Wraps a native form-recognition operator and exposes its named parameters and member objects as
 * read-only properties. Each getter looks the item up by name and falls back to an empty string,
 * false or null when it is missing or has another type. The parsed output document is built lazily
 * from the output work item and cached alongside an image work item. CleanUp disposes both before
 * the base cleanup, and Dispose(true) routes through CleanUp.
 */
#define CODE_ANALYSIS

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace RecoStar.Parameter.Recognition {

  public class FormOperator : POperator {
    /// <summary>
    /// Cached parse of OutputWorkItem, built on the first OutputDocument read and disposed by
    /// CleanUp.
    /// </summary>
    private RecoStar.Result.Parser.DocumentParser m_OutputDocument;
    /// <summary>
    /// Disposed and cleared by CleanUp together with the output document.
    /// </summary>
    private PImageWorkItem m_RecoImage;

    /// <summary>
    /// Returns a fresh wrapper with a null native pointer; it carries none of this instance's
    /// state.
    /// </summary>
    internal override PObject CloneWrapper() {
      return new FormOperator();
    }

    internal unsafe FormOperator() {
      this.m_Pointer = null;
    }

    /// <summary>
    /// Yields null when the deserialized object is not a FormOperator, because the as-cast does not
    /// throw.
    /// </summary>
    public static FormOperator FromString(string serial) {
      return PFolder.FromString(serial) as FormOperator;
    }

    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Lengthy operation with file io.")]
    public static System.Collections.Specialized.StringCollection GetCountryList() {
      return PRecoOperator.GetCountryList();
    }

    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Lengthy operation with file io.")]
    public static System.Collections.Specialized.StringCollection GetCountryListCDR() {
      return PRecoOperator.GetCountryListCDR();
    }

    public virtual string DefaultFormType {
      get {
        // Any parameter type is accepted here because only its StringValue is read.
        PParameter value = GetParameter("DefaultFormType");
        if (value == null)
          return String.Empty;
        return value.StringValue;
      }
    }

    public virtual string ExternalFormType {
      get {
        PParameter value = GetParameter("ExternalFormType");
        if (value == null)
          return String.Empty;
        return value.StringValue;
      }
    }

    public bool FormReading {
      get {
        // The as-cast gives false both for a missing parameter and for one that is not a PBool.
        PBool value = GetParameter("FormReading") as PBool;
        if (value == null)
          return false;
        return value.Value;
      }
    }

    [Browsable(false)]
    public virtual PGeometryMillimeter FormGeometry {
      [TypeConverter(typeof(PObjectToStringConverter))]
      get {
        // Null when the member is absent or of another type; the result is looked up on every read
        // and not cached.
        return base["FormGeometry"] as PGeometryMillimeter;
      }
    }

    [Browsable(false)]
    public virtual PDictionaryCollection Dictionaries {
      [TypeConverter(typeof(PObjectToStringConverter))]
      get {
        return base["Dictionaries"] as PDictionaryCollection;
      }
    }

    [Browsable(false)]
    public virtual RecoStar.Parameter.Imaging.ImageSequence2Operator ImageProcessing {
      [TypeConverter(typeof(PObjectToStringConverter))]
      get {
        return base["ImageProcessing"] as RecoStar.Parameter.Imaging.ImageSequence2Operator;
      }
    }

    public RecoStar.Parameter.Imaging.ImageSequence2Operator InsertImageProcessing(string className) {
      // Any existing ImageProcessing member is removed before the new one is inserted under that
      // name. The result is null when className creates something that is not an
      // ImageSequence2Operator.
      RemoveMember("ImageProcessing");
      return InsertMember(className, "ImageProcessing") as RecoStar.Parameter.Imaging.ImageSequence2Operator;
    }

    [Browsable(false)]
    public virtual RecoStar.Parameter.FormIdentification.FormIdentificationOperator FormIdentification {
      [TypeConverter(typeof(PObjectToStringConverter))]
      get {
        return base["FormIdentification"] as RecoStar.Parameter.FormIdentification.FormIdentificationOperator;
      }
    }

    [Browsable(false)]
    public virtual PFormRecoOperatorCollection Forms {
      [TypeConverter(typeof(PObjectToStringConverter))]
      get {
        return base["Forms"] as PFormRecoOperatorCollection;
      }
    }

    [Browsable(false)]
    public virtual POperator Generator {
      [TypeConverter(typeof(PObjectToStringConverter))]
      get {
        return base["Generator"] as POperator;
      }
    }

    [Obsolete("This type is obsolete.")]
    [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
    public virtual string DiagnosticsFileName {
      get {
        PParameter value = GetParameter("DiagnosticsFileName");
        if (value == null)
          return String.Empty;
        return value.StringValue;
      }
    }

    [Editor(typeof(FileNameEditor), typeof(UITypeEditor))]
    public virtual string SetupImageFileName {
      get {
        PParameter value = GetParameter("SetupImageFileName");
        if (value == null)
          return String.Empty;
        return value.StringValue;
      }
    }

    public bool ResultGraphicalObjects {
      get {
        PBool value = GetParameter("ResultGraphicalObjects") as PBool;
        if (value == null)
          return false;
        return value.Value;
      }
    }

    public virtual string Country {
      get {
        PParameter value = GetParameter("Country");
        if (value == null)
          return String.Empty;
        return value.StringValue;
      }
    }

    internal override void CleanUp() {
      // Each field is copied, disposed and then set to null. A second CleanUp therefore finds
      // nothing to dispose, and OutputDocument parses afresh on its next read.
      RecoStar.Result.Parser.DocumentParser outputDocument = m_OutputDocument;
      if (outputDocument != null)
        ((IDisposable)outputDocument).Dispose();
      m_OutputDocument = null;

      PImageWorkItem recoImage = m_RecoImage;
      if (recoImage != null)
        ((IDisposable)recoImage).Dispose();
      m_RecoImage = null;

      // The base cleanup runs last, after both cached objects are released.
      base.CleanUp();
    }

    [Browsable(false)]
    public RecoStar.Result.Parser.DocumentParser OutputDocument {
      get {
        // A null work item is not cached, so each read retries until output exists. Once parsed,
        // the same parser is returned until CleanUp clears it.
        if (m_OutputDocument == null) {
          PObject workItem = OutputWorkItem;
          if (workItem == null)
            return null;
          m_OutputDocument = RecoStar.Result.Parser.DocumentParser.LoadFromTagWorkItem(workItem);
        }
        return m_OutputDocument;
      }
    }

    protected override void Dispose(bool disposing) {
      if (disposing) {
        try {
          // The finally makes base.Dispose(true) run even if CleanUp throws.
          CleanUp();
        } finally {
          base.Dispose(true);
        }
      } else {
        // The finalizer path skips CleanUp and leaves the cached managed objects alone.
        base.Dispose(false);
      }
    }

    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
    [Obsolete("This type is obsolete.")]
    public enum EDiagnosticsMode {
      Never = 0,
      OnError = 1,
      Always = 2,
      Debug = 3,
    }

    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
    public enum EFormRegistration {
      Off = 0,
      GraphicLayout = 1,
    }

    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
    public enum EPassThroughID {
      Ignore = 0,
      Use = 1,
    }

    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
    public enum EResultCoordinates {
      OriginalImage = 0,
      ResultImage = 1,
    }

    [SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
    public enum EResultImage {
      Off = 0,
      RecoImage = 1,
    }
  }
}
