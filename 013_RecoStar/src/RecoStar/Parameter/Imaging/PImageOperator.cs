#define CODE_ANALYSIS
using System;
using System.ComponentModel;

namespace RecoStar.Parameter.Imaging {
/// <summary>
/// Base class for all image processing operators.
/// </summary>
public class PImageOperator : POperator {
/// <summary>
/// Each wrapper type returns a fresh instance of its own type so clones keep their concrete
/// operator class.
/// </summary>
internal override PObject CloneWrapper() {
return new PImageOperator();
}
internal unsafe PImageOperator() {
// Assigning the pointer inside a finally block keeps a thread abort from interrupting the
// assignment, so the wrapper always starts with a zero pointer.
try {
}
finally {
// A zero pointer marks the wrapper as not yet bound to a native object.
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new PImageOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized PImageOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new PImageOperator FromString(String serial) {
// The cast throws InvalidCastException if the serialized object is of a different operator type.
return (PImageOperator) PFolder.FromString(serial);
}
/// <summary>
/// Processes an image according to the type of the operator.
/// </summary>
/// <param name="inputImage">Image that the image processing operator works on.</param>
/// <param name="intermediateResults">
/// if this value is true, then the processing is allowed to
/// return an intermediate result. This means that he possibly returns an image that has been processed
/// only partially. This can speed up processing if the operator only needs these partial results
/// </param>
/// <returns>Returns true if the work has been successful, otherwise false.</returns>
public virtual bool ProcessImage(PImageWorkItem inputImage, bool intermediateResults) {
// The base Work call does the processing; derived operators may override this to add checks around
// it.
return base.Work(inputImage, intermediateResults);
}
/// <summary>
/// Returns the input image as a PWorkItem or null if no input image was specified.
/// </summary>
[Browsable(false)]
public PImageWorkItem InputImage {
get {
if (this.InputWorkItem == null) return null;
// The exact type is compared, so an input item of a class derived from PImageWorkItem is reported
// as null here.
if (this.InputWorkItem.GetType() != typeof(PImageWorkItem)) return null;
return (PImageWorkItem)this.InputWorkItem;
}
}
/// <summary>
/// Returns the output image as a PWorkItem or null if no output image was specified.
/// </summary>
[Browsable(false)]
public PImageWorkItem OutputImage {
get {
if (this.OutputWorkItem == null) return null;
// As with InputImage, only an output of exactly type PImageWorkItem is returned; derived types
// give null.
if (this.OutputWorkItem.GetType() != typeof(PImageWorkItem)) return null;
return (PImageWorkItem)this.OutputWorkItem;
}
}
}
/// <summary>
/// Base class for all color image processing operators.
/// </summary>
public class PColorImageOperator : PImageOperator {
internal override PObject CloneWrapper() {
return new PColorImageOperator();
}
internal unsafe PColorImageOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new PColorImageOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized PColorImageOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new PColorImageOperator FromString(String serial) {
// FromString on each subclass casts the deserialized object; a string describing another operator
// type fails the cast.
return (PColorImageOperator) PFolder.FromString(serial);
}
}
/// <summary>
/// Base class for all gray image processing operators.
/// </summary>
public class PGrayImageOperator : PImageOperator {
internal override PObject CloneWrapper() {
return new PGrayImageOperator();
}
internal unsafe PGrayImageOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new PGrayImageOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized PGrayImageOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new PGrayImageOperator FromString(String serial) {
return (PGrayImageOperator) PFolder.FromString(serial);
}
}
/// <summary>
/// Base class for all binary image processing operators.
/// </summary>
public class PBinaryImageOperator : PImageOperator {
internal override PObject CloneWrapper() {
return new PBinaryImageOperator();
}
internal unsafe PBinaryImageOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new PBinaryImageOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized PBinaryImageOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new PBinaryImageOperator FromString(String serial) {
return (PBinaryImageOperator) PFolder.FromString(serial);
}
}
/// <summary>
/// Reduces the image to the specified area.
/// </summary>
public class BinaryCutOperator : PBinaryImageOperator {
internal override PObject CloneWrapper() {
return new BinaryCutOperator();
}
internal unsafe BinaryCutOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new BinaryCutOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized BinaryCutOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new BinaryCutOperator FromString(String serial) {
return (BinaryCutOperator) PFolder.FromString(serial);
}
/// <summary>
/// Gets the zone within which the image is cut.
/// </summary>
public virtual PZone Zone {
get {
// The cast assumes the "Zone" member is a PZone; a missing member returns null and a member of
// another type throws.
return (PZone) this["Zone"];
}
}
}
/// <summary>
/// Reduces the image to the specified area.
/// </summary>
public class ColorCutOperator : PColorImageOperator {
internal override PObject CloneWrapper() {
return new ColorCutOperator();
}
internal unsafe ColorCutOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new ColorCutOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized ColorCutOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new ColorCutOperator FromString(String serial) {
return (ColorCutOperator) PFolder.FromString(serial);
}
/// <summary>
/// Gets the zone within which the image is cut.
/// </summary>
public virtual PZone Zone {
get {
// Same lookup as the binary cut operator: null when "Zone" is absent, InvalidCastException when it
// is not a PZone.
return (PZone) this["Zone"];
}
}
}
/// <summary>
/// Doubles the image resolution.
/// </summary>
public class ColorDoubleResolutionOperator : PColorImageOperator {
internal override PObject CloneWrapper() {
return new ColorDoubleResolutionOperator();
}
internal unsafe ColorDoubleResolutionOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new ColorDoubleResolutionOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized ColorDoubleResolutionOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new ColorDoubleResolutionOperator FromString(String serial) {
return (ColorDoubleResolutionOperator) PFolder.FromString(serial);
}
}
/// <summary>
/// Scales the image.
/// </summary>
public class ColorScaleOperator : PColorImageOperator {
internal override PObject CloneWrapper() {
return new ColorScaleOperator();
}
internal unsafe ColorScaleOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new ColorScaleOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized ColorScaleOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new ColorScaleOperator FromString(String serial) {
return (ColorScaleOperator) PFolder.FromString(serial);
}
/// <summary>
/// Possible values for parameter <see cref="OptimizationMode"/>.
/// </summary>
public enum EOptimizationMode {
/// <summary>
/// Optimize the operator for an archive image.
/// </summary>
ArchiveImage,
/// <summary>
/// Optimize the operator for OCR.
/// </summary>
OcrImage,
/// <summary>
/// No optimization.
/// </summary>
Off,
}
/// <summary>
/// Possible values for parameter <see cref="ScaleMode"/>.
/// </summary>
public enum EScaleMode {
/// <summary>
/// The parameters Width and Height are specified in pixels.
/// </summary>
Pixel,
/// <summary>
/// The parameters <see cref="Width"/> and <see cref="Height"/> are specified
/// in dots per inch.
/// </summary>
DotsPerInch,
}
/// <summary>
/// Possible values for parameters <see cref="Width"/> and <see cref="Height"/>.
/// </summary>
public enum EScaleValue {
/// <summary>
/// Keeps the aspect ratio. Only specify the <see cref="Width"/> parameter and
/// let the <see cref="Height"/> parameter be void.
/// </summary>
KeepAspectRatio,
}
}
/// <summary>
/// Changes the colors of a color image.
/// </summary>
public class ColorLookupColorOperator : PColorImageOperator {
internal override PObject CloneWrapper() {
return new ColorLookupColorOperator();
}
internal unsafe ColorLookupColorOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new ColorLookupColorOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized ColorLookupColorOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new ColorLookupColorOperator FromString(String serial) {
return (ColorLookupColorOperator) PFolder.FromString(serial);
}
/// <summary>
/// Gets the name of the file defining the color look-up table.
/// </summary>
[Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
public virtual string FilterFileName {
get {
PParameter para = this.GetParameter("FilterFileName");
// A missing "FilterFileName" parameter is reported as an empty string rather than null.
if (para == null) return string.Empty;
return para.StringValue;
}
}
}
/// <summary>
/// Reads a JPEG color image.
/// </summary>
public class ColorJpegOperator : PColorImageOperator {
internal override PObject CloneWrapper() {
return new ColorJpegOperator();
}
internal unsafe ColorJpegOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new ColorJpegOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized ColorJpegOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new ColorJpegOperator FromString(String serial) {
return (ColorJpegOperator) PFolder.FromString(serial);
}
/// <summary>
/// Possible values for parameter <see cref="PhotometricInterpretation"/>
/// </summary>
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
public enum EPhotometricInterpretation {
/// <summary>
/// Used to identify full-color RGB uncompressed data
/// </summary>
RGB = 2,
/// <summary>
/// Used to identify full-color YCbCr uncompressed data. Only applicable to JPEG files.
/// </summary>
YCbCr = 6,
}
/// <summary>
/// Gets the name of the image file containing a template on which the color interpretation depends.
/// </summary>
[Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
public virtual string TemplateFileName {
get {
PParameter para = this.GetParameter("TemplateFileName");
// A missing "TemplateFileName" parameter gives an empty string, so callers cannot tell an unset
// name from an absent parameter.
if (para == null) return string.Empty;
return para.StringValue;
}
}
}
/// <summary>
/// Reduces the image to the specified area.
/// </summary>
public class GrayCutOperator : PGrayImageOperator {
internal override PObject CloneWrapper() {
return new GrayCutOperator();
}
internal unsafe GrayCutOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new GrayCutOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized GrayCutOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new GrayCutOperator FromString(String serial) {
return (GrayCutOperator) PFolder.FromString(serial);
}
/// <summary>
/// Gets the zone within which the image is cut.
/// </summary>
public virtual PZone Zone {
get {
// Returns null if the operator has no "Zone" member.
return (PZone) this["Zone"];
}
}
}
/// <summary>
/// Removes isolated black or white pixels.
/// </summary>
public class GrayDespeckleOperator : PGrayImageOperator {
internal override PObject CloneWrapper() {
return new GrayDespeckleOperator();
}
internal unsafe GrayDespeckleOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new GrayDespeckleOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized GrayDespeckleOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new GrayDespeckleOperator FromString(String serial) {
return (GrayDespeckleOperator) PFolder.FromString(serial);
}
/// <summary>
/// Specifies what kind of speckles should be removed.
/// </summary>
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
public enum EMode {
/// <summary>
/// No change.
/// </summary>
None = 0,
/// <summary>
/// Removes isolated black pixels (pepper).
/// </summary>
Black = 1,
/// <summary>
/// Removes isolated white pixels (salt).
/// </summary>
White = 2,
/// <summary>
/// Removes isolated white and black pixels (salt and pepper).
/// </summary>
Full = 3,
}
}
/// <summary>
/// Removes isolated black and/or white pixels (salt and/or pepper).
/// </summary>
public class GrayDespeckle2Operator : PGrayImageOperator {
internal override PObject CloneWrapper() {
return new GrayDespeckle2Operator();
}
internal unsafe GrayDespeckle2Operator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new GrayDespeckle2Operator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized GrayDespeckle2Operator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new GrayDespeckle2Operator FromString(String serial) {
return (GrayDespeckle2Operator) PFolder.FromString(serial);
}
}
/// <summary>
/// Enhances the image contrast.
/// </summary>
public class GrayEnhanceContrastOperator : PGrayImageOperator {
internal override PObject CloneWrapper() {
return new GrayEnhanceContrastOperator();
}
internal unsafe GrayEnhanceContrastOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new GrayEnhanceContrastOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized GrayEnhanceContrastOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new GrayEnhanceContrastOperator FromString(String serial) {
return (GrayEnhanceContrastOperator) PFolder.FromString(serial);
}
/// <summary>
/// Gets the zone, which is explored to extend the contrast.
/// </summary>
public virtual PZone RegionOfInterest {
get {
// Returns null if the operator has no "RegionOfInterest" member.
return (PZone) this["RegionOfInterest"];
}
}
/// <summary>
/// Gets the flag determining if the highest peak in the histogram should be ignored.
/// </summary>
public bool IgnorePeaks {
get {
// A missing "IgnorePeaks" parameter reads as false, the same as an explicit false.
PBool para = (PBool) this.GetParameter("IgnorePeaks");
if (para == null) return false;
return para.Value;
}
}
/// <summary>
/// Gets the flag determining if a gap between two peaks in the histogram is to be found and extended.
/// </summary>
public bool FindGap {
get {
// A missing "FindGap" parameter reads as false.
PBool para = (PBool) this.GetParameter("FindGap");
if (para == null) return false;
return para.Value;
}
}
}
/// <summary>
/// Reads a JPEG gray scale image.
/// </summary>
public class GrayJpegOperator : PGrayImageOperator {
internal override PObject CloneWrapper() {
return new GrayJpegOperator();
}
internal unsafe GrayJpegOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new GrayJpegOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized GrayJpegOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new GrayJpegOperator FromString(String serial) {
return (GrayJpegOperator) PFolder.FromString(serial);
}
/// <summary>
/// Gets the name of the image file containing a template on which the color interpretation depends.
/// </summary>
[Editor(typeof(System.Windows.Forms.Design.FileNameEditor), typeof(System.Drawing.Design.UITypeEditor))]
public virtual string TemplateFileName {
get {
PParameter para = this.GetParameter("TemplateFileName");
// A missing "TemplateFileName" parameter gives an empty string.
if (para == null) return string.Empty;
return para.StringValue;
}
}
}
/// <summary>
/// Rotates the image by a given angle.
/// </summary>
public class BinaryRotateOperator : PBinaryImageOperator {
internal override PObject CloneWrapper() {
return new BinaryRotateOperator();
}
internal unsafe BinaryRotateOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new BinaryRotateOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized BinaryRotateOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new BinaryRotateOperator FromString(String serial) {
return (BinaryRotateOperator) PFolder.FromString(serial);
}
}
/// <summary>
/// Removes dropout lines in the image.
/// </summary>
public class BinaryRemoveScannerDropoutLinesOperator : PBinaryImageOperator {
internal override PObject CloneWrapper() {
return new BinaryRemoveScannerDropoutLinesOperator();
}
internal unsafe BinaryRemoveScannerDropoutLinesOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new BinaryRemoveScannerDropoutLinesOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized BinaryRemoveScannerDropoutLinesOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new BinaryRemoveScannerDropoutLinesOperator FromString(String serial) {
return (BinaryRemoveScannerDropoutLinesOperator) PFolder.FromString(serial);
}
}
/// <summary>
/// Rotates the image by a given angle.
/// </summary>
public class ColorRotateOperator : PColorImageOperator {
internal override PObject CloneWrapper() {
return new ColorRotateOperator();
}
internal unsafe ColorRotateOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new ColorRotateOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized ColorRotateOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new ColorRotateOperator FromString(String serial) {
return (ColorRotateOperator) PFolder.FromString(serial);
}
}
/// <summary>
/// Halves the image resolution.
/// </summary>
public class ColorHalveResolutionOperator : PColorImageOperator {
internal override PObject CloneWrapper() {
return new ColorHalveResolutionOperator();
}
internal unsafe ColorHalveResolutionOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new ColorHalveResolutionOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized ColorHalveResolutionOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new ColorHalveResolutionOperator FromString(String serial) {
return (ColorHalveResolutionOperator) PFolder.FromString(serial);
}
}
/// <summary>
/// Smoothes color images in order to get ride of watermarks and screenings.
/// </summary>
public class ColorSmoothOperator : PColorImageOperator {
internal override PObject CloneWrapper() {
return new ColorSmoothOperator();
}
internal unsafe ColorSmoothOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new ColorSmoothOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized ColorSmoothOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new ColorSmoothOperator FromString(String serial) {
return (ColorSmoothOperator) PFolder.FromString(serial);
}
}
/// <summary>
/// Rotates the image by a given angle.
/// </summary>
public class GrayRotateOperator : PGrayImageOperator {
internal override PObject CloneWrapper() {
return new GrayRotateOperator();
}
internal unsafe GrayRotateOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new GrayRotateOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized GrayRotateOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new GrayRotateOperator FromString(String serial) {
return (GrayRotateOperator) PFolder.FromString(serial);
}
}
/// <summary>
/// Doubles the image resolution.
/// </summary>
public class GrayDoubleResolutionOperator : PGrayImageOperator {
internal override PObject CloneWrapper() {
return new GrayDoubleResolutionOperator();
}
internal unsafe GrayDoubleResolutionOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new GrayDoubleResolutionOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized GrayDoubleResolutionOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new GrayDoubleResolutionOperator FromString(String serial) {
return (GrayDoubleResolutionOperator) PFolder.FromString(serial);
}
}
/// <summary>
/// Scales a gray-value image.
/// </summary>
public class GrayScaleOperator : PGrayImageOperator {
internal override PObject CloneWrapper() {
return new GrayScaleOperator();
}
internal unsafe GrayScaleOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new GrayScaleOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized GrayScaleOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new GrayScaleOperator FromString(String serial) {
return (GrayScaleOperator) PFolder.FromString(serial);
}
/// <summary>
/// Possible values for parameter <see cref="OptimizationMode"/>.
/// </summary>
public enum EOptimizationMode {
/// <summary>
/// Optimize the operator for an archive image.
/// </summary>
ArchiveImage,
/// <summary>
/// Optimize the operator for OCR.
/// </summary>
OcrImage,
/// <summary>
/// No optimization.
/// </summary>
Off,
}
/// <summary>
/// Possible values for parameter <see cref="ScaleMode"/>.
/// </summary>
public enum EScaleMode {
/// <summary>
/// The parameters Width and Height are specified in pixels.
/// </summary>
Pixel,
/// <summary>
/// The parameters <see cref="Width"/> and <see cref="Height"/> are specified
/// in dots per inch.
/// </summary>
DotsPerInch,
}
/// <summary>
/// Possible values for parameters <see cref="Width"/> and <see cref="Height"/>.
/// </summary>
public enum EScaleValue {
/// <summary>
/// Keeps the aspect ratio. Only specify the <see cref="Width"/> parameter and
/// let the <see cref="Height"/> parameter be void.
/// </summary>
KeepAspectRatio,
}
}
/// <summary>
/// Halves the image resolution.
/// </summary>
public class GrayHalveResolutionOperator : PGrayImageOperator {
internal override PObject CloneWrapper() {
return new GrayHalveResolutionOperator();
}
internal unsafe GrayHalveResolutionOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new GrayHalveResolutionOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized GrayHalveResolutionOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new GrayHalveResolutionOperator FromString(String serial) {
return (GrayHalveResolutionOperator) PFolder.FromString(serial);
}
}
/// <summary>
/// Smoothes gray-scale images in order to get ride of watermarks and screenings.
/// </summary>
public class GraySmoothOperator : PGrayImageOperator {
internal override PObject CloneWrapper() {
return new GraySmoothOperator();
}
internal unsafe GraySmoothOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new GraySmoothOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized GraySmoothOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new GraySmoothOperator FromString(String serial) {
return (GraySmoothOperator) PFolder.FromString(serial);
}
}
/// <summary>
/// Removes shading.
/// </summary>
public class RemoveShadingOperator : PBinaryImageOperator {
internal override PObject CloneWrapper() {
return new RemoveShadingOperator();
}
internal unsafe RemoveShadingOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new RemoveShadingOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized RemoveShadingOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new RemoveShadingOperator FromString(String serial) {
return (RemoveShadingOperator) PFolder.FromString(serial);
}
}
/// <summary>
/// Repairs small amounts of damaged dots (scattered around clusters of dots).
/// </summary>
public class RepairMatrixOperator : PBinaryImageOperator {
internal override PObject CloneWrapper() {
return new RepairMatrixOperator();
}
internal unsafe RepairMatrixOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new RepairMatrixOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized RepairMatrixOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new RepairMatrixOperator FromString(String serial) {
return (RepairMatrixOperator) PFolder.FromString(serial);
}
}
/// <summary>
/// Removes black defects.
/// </summary>
public class RemoveBlackSpecklesOperator : PBinaryImageOperator {
internal override PObject CloneWrapper() {
return new RemoveBlackSpecklesOperator();
}
internal unsafe RemoveBlackSpecklesOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new RemoveBlackSpecklesOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized RemoveBlackSpecklesOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new RemoveBlackSpecklesOperator FromString(String serial) {
return (RemoveBlackSpecklesOperator) PFolder.FromString(serial);
}
/// <summary>
/// Possible values for parameter <see cref="Mode"/>.
/// </summary>
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
public enum EMode {
/// <summary>
/// Removes pixel-wide black defects.
/// </summary>
Pixel = 0,
/// <summary>
/// Removes isolated black defects up to the size of <see cref="SizeParam"/> x <see cref="SizeParam"/> pixels.
/// (SizeParam = 4 pixels)
/// </summary>
Small = 1,
/// <summary>
/// Removes isolated black defects up to the size of <see cref="SizeParam"/> x <see cref="SizeParam"/> pixels.
/// (SizeParam = 10 pixels)
/// </summary>
Medium = 2,
/// <summary>
/// Removes black defects up to half the size of <see cref="SizeParam"/> x <see cref="SizeParam"/> pixels.
/// Combines Small and Medium.
/// (SizeParam = 10 pixels)
/// </summary>
Small1Medium1 = 3,
/// <summary>
/// Removes small black defects up to the size of <see cref="SizeParam"/> x <see cref="SizeParam"/> pixels;
/// medium defects up to half the size of <see cref="SizeParam"/> x <see cref="SizeParam"/> pixels.
/// Combines Small and Medium2.
/// (SizeParam = 10 pixels)
/// </summary>
Small1Medium2 = 4,
}
}
/// <summary>
/// Removes white defects.
/// </summary>
public class RemoveWhiteSpecklesOperator : PBinaryImageOperator {
internal override PObject CloneWrapper() {
return new RemoveWhiteSpecklesOperator();
}
internal unsafe RemoveWhiteSpecklesOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new RemoveWhiteSpecklesOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized RemoveWhiteSpecklesOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new RemoveWhiteSpecklesOperator FromString(String serial) {
return (RemoveWhiteSpecklesOperator) PFolder.FromString(serial);
}
/// <summary>
/// Possible values for parameter <see cref="Mode"/>.
/// </summary>
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
public enum EMode {
/// <summary>
/// Removes pixel-wide white defects
/// </summary>
Pixel = 0,
/// <summary>
/// Remove isolated white defects (maximum size: 4x4 pixel)
/// </summary>
Small = 1,
/// <summary>
/// Remove isolated white defects (maximum size: 10x10 pixel)
/// </summary>
Medium = 2,
}
}
/// <summary>
/// Base class for operators defining a zone used by a subsequently processed operator.
/// </summary>
public class PSelectArea : POperator {
internal override PObject CloneWrapper() {
return new PSelectArea();
}
internal unsafe PSelectArea() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new PSelectArea instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized PSelectArea instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new PSelectArea FromString(String serial) {
return (PSelectArea) PFolder.FromString(serial);
}
}
/// <summary>
/// Specifies a protected zone whose content is not processed by subsequently applied processings.
/// </summary>
public class ProtectArea : PSelectArea {
internal override PObject CloneWrapper() {
return new ProtectArea();
}
internal unsafe ProtectArea() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new ProtectArea instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized ProtectArea instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new ProtectArea FromString(String serial) {
return (ProtectArea) PFolder.FromString(serial);
}
/// <summary>
/// Gets the zone that is protected from processing by subsequent applied processings.
/// </summary>
public virtual PZone Zone {
get {
// Returns null if the area has no "Zone" member.
return (PZone) this["Zone"];
}
}
/// <summary>
/// Determines what will be interpreted as part of the Zone.
/// </summary>
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
public enum ESelectAreaMode {
/// <summary>
/// The zone touches the outside of the containing object and the rest of the containing object is part of the zone.
/// </summary>
InnerRegion = 0,
/// <summary>
/// The zone is located outside of the containing object and the containing object itself is not part of the zone.
/// </summary>
OuterRegion = 1,
}
}
/// <summary>
/// Specifies a zone whose content is subject to subsequently applied processings.
/// </summary>
public class ProcessArea : PSelectArea {
internal override PObject CloneWrapper() {
return new ProcessArea();
}
internal unsafe ProcessArea() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new ProcessArea instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized ProcessArea instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new ProcessArea FromString(String serial) {
return (ProcessArea) PFolder.FromString(serial);
}
/// <summary>
/// Gets the zone that is subject to processing by subsequent applied processings.
/// </summary>
public virtual PZone Zone {
get {
// Returns null if the area has no "Zone" member.
return (PZone) this["Zone"];
}
}
/// <summary>
/// Determines what will be interpreted as part of the Zone.
/// </summary>
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification="Nested enum types are allowed")]
public enum ESelectAreaMode {
/// <summary>
/// The zone touches the outside of the containing object and the rest of the containing object is part of the zone.
/// </summary>
InnerRegion = 0,
/// <summary>
/// The zone is located outside of the containing object and the containing object itself is not part of the zone.
/// </summary>
OuterRegion = 1,
}
}
/// <summary>
/// Represents a collection of PSelectArea objects.
/// </summary>
public class PSelectAreaCollection : PCollection {
internal override PObject CloneWrapper() {
return new PSelectAreaCollection();
}
internal unsafe PSelectAreaCollection() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new PSelectAreaCollection instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized PSelectAreaCollection instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new PSelectAreaCollection FromString(String serial) {
return (PSelectAreaCollection) PFolder.FromString(serial);
}
/// <summary>
/// Gets the member within this <see cref="PCollection"/> that matches the given name
/// or given type.
/// <br/>
/// Gets the member of the <see cref="PSelectArea"/> type with a specified name.
/// </summary>
/// <remarks>
/// The returned member must be casted to the appropriate
/// <see cref="PSelectArea"/> type that has previously been inserted
/// to this <see cref="PCollection"/>.
/// </remarks>
[System.Runtime.CompilerServices.IndexerName("PSelectArea")]
public PSelectArea this[string itemName] {
// The cast assumes the named member is a PSelectArea; null is returned when no member has that
// name.
get { return (PSelectArea) this.get_Item(itemName); }
}
/// <summary>
/// Gets the element of the <see cref="PSelectArea"/> type with a specified index.
/// </summary>
/// <remarks>
/// The returned object must be casted to the appropriate
/// <see cref="PSelectArea"/> type that has previously been inserted
/// to this <see cref="PCollection"/>.
/// </remarks>
[System.Runtime.CompilerServices.IndexerName("PSelectArea")]
public PSelectArea this[int index] {
// The element is cast to PSelectArea; callers cast further to ProtectArea or ProcessArea as
// needed.
get { return (PSelectArea) this.get_Item(index); }
}
/// <summary>
/// Inserts a new <see cref="ProtectArea"/> item named by <paramref name="name"/>
/// to this <see cref="PSelectAreaCollection"/>.
/// </summary>
/// <returns>The created item, null if it cannot be created, e.g. by read-only.</returns>
public ProtectArea InsertProtectArea(string name) {
// The string "ProtectArea" selects the type created; the cast returns null when insertion fails,
// for example on a read-only collection.
return (ProtectArea) this.InsertMember("ProtectArea", name);
}
/// <summary>
/// Inserts a new <see cref="ProcessArea"/> item named by <paramref name="name"/>
/// to this <see cref="PSelectAreaCollection"/>.
/// </summary>
/// <returns>The created item, null if it cannot be created, e.g. by read-only.</returns>
public ProcessArea InsertProcessArea(string name) {
// The string "ProcessArea" selects the type created; null when the collection cannot take a new
// member.
return (ProcessArea) this.InsertMember("ProcessArea", name);
}
}
/// <summary>
/// Protects the selected areas of the image from subsequently applied processings.
/// </summary>
public class ProtectAreaOperator : PBinaryImageOperator {
internal override PObject CloneWrapper() {
return new ProtectAreaOperator();
}
internal unsafe ProtectAreaOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new ProtectAreaOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized ProtectAreaOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new ProtectAreaOperator FromString(String serial) {
return (ProtectAreaOperator) PFolder.FromString(serial);
}
/// <summary>
/// Gets the collection of areas determining the zone in which the image is manipulated.
/// </summary>
/// <remarks>
/// The <see cref="PSelectArea"/> objects within the collection are casted <see cref = "ProtectArea" /> objects.
/// </remarks>
[Browsable(false)]
public virtual PSelectAreaCollection Areas {
[TypeConverter(typeof (PObjectToStringConverter))]
get {
// The cast assumes the "Areas" member is a PSelectAreaCollection; a missing member returns null.
return (PSelectAreaCollection) this["Areas"];
}
}
}
/// <summary>
/// Represents a collection of <see cref="PSelectArea"/> objects.
/// </summary>
/// <remarks>
/// This collection serves as the parameter <see cref="BinaryMaskOperator.Areas"/>.
/// </remarks>
public class PProcessAreaCollection : PCollection {
internal override PObject CloneWrapper() {
return new PProcessAreaCollection();
}
internal unsafe PProcessAreaCollection() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new PProcessAreaCollection instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized PProcessAreaCollection instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new PProcessAreaCollection FromString(String serial) {
return (PProcessAreaCollection) PFolder.FromString(serial);
}
/// <summary>
/// Gets the member within this <see cref="PCollection"/> that matches the given name
/// or given type.
/// <br/>
/// Gets the member of the <see cref="PSelectArea"/> type with a specified name.
/// </summary>
/// <remarks>
/// The returned member must be casted to the appropriate
/// <see cref="PSelectArea"/> type that has previously been inserted
/// to this <see cref="PCollection"/>.
/// </remarks>
[System.Runtime.CompilerServices.IndexerName("ProcessArea")]
public ProcessArea this[string itemName] {
// Unlike PSelectAreaCollection, members are cast straight to ProcessArea, so a member of another
// type throws here.
get { return (ProcessArea) this.get_Item(itemName); }
}
/// <summary>
/// Gets the element of the <see cref="PSelectArea"/> type with a specified index.
/// </summary>
/// <remarks>
/// The returned object must be casted to the appropriate
/// <see cref="PSelectArea"/> type that has previously been inserted
/// to this <see cref="PCollection"/>.
/// </remarks>
[System.Runtime.CompilerServices.IndexerName("ProcessArea")]
public ProcessArea this[int index] {
// Elements are cast straight to ProcessArea; a ProtectArea element would throw
// InvalidCastException.
get { return (ProcessArea) this.get_Item(index); }
}
/// <summary>
/// Inserts a new <see cref="ProcessArea"/> item named by <paramref name="name"/>
/// to this <see cref="PProcessAreaCollection"/>.
/// </summary>
/// <returns>The created item, null if it cannot be created, e.g. by read-only.</returns>
public ProcessArea InsertProcessArea(string name) {
// Only ProcessArea items can be inserted through this collection, which keeps the ProcessArea
// casts above valid.
return (ProcessArea) this.InsertMember("ProcessArea", name);
}
}
/// <summary>
/// Masks off the unselected areas with the specified value.
/// </summary>
/// <remarks>
/// This object represents the <see cref="Areas"/> parameter,
/// a collection of <see cref="PSelectArea"/> objects.
/// Their casted <see cref="ProcessArea.Zone"/> objects specify the area
/// of the image which will remain unchanged.
/// </remarks>
public class BinaryMaskOperator : PBinaryImageOperator {
internal override PObject CloneWrapper() {
return new BinaryMaskOperator();
}
internal unsafe BinaryMaskOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new BinaryMaskOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized BinaryMaskOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new BinaryMaskOperator FromString(String serial) {
return (BinaryMaskOperator) PFolder.FromString(serial);
}
/// <summary>
/// Gets the collection of areas determining the zone in which the image is manipulated.
/// </summary>
/// <remarks>
/// The <see cref="PSelectArea"/> objects within the collection are casted <see cref = "ProcessArea" /> objects.
/// </remarks>
[Browsable(false)]
public virtual PProcessAreaCollection Areas {
[TypeConverter(typeof (PObjectToStringConverter))]
get {
// The cast assumes "Areas" is a PProcessAreaCollection; a missing member returns null.
return (PProcessAreaCollection) this["Areas"];
}
}
}
/// <summary>
/// Detects framed text areas of a binary image and terminates each found framed text areas
/// with a zone.
/// </summary>
public class BinaryBoxOperator : PBinaryImageOperator {
internal override PObject CloneWrapper() {
return new BinaryBoxOperator();
}
internal unsafe BinaryBoxOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new BinaryBoxOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized BinaryBoxOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new BinaryBoxOperator FromString(String serial) {
return (BinaryBoxOperator) PFolder.FromString(serial);
}
/// <summary>
/// Gets whether to detect matrix corners in the image.
/// </summary>
public bool DetectMatrix {
get {
PBool para = (PBool) this.GetParameter("DetectMatrix");
// A missing "DetectMatrix" parameter reads as false.
if (para == null) return false;
return para.Value;
}
}
}
/// <summary>
/// Removes graphic line systems to allow unrestricted processing of the image afterwards.
/// </summary>
/// <remarks>
/// This is the former implementation of the operator. It is obsolete and will be removed in a future version.
/// <strong>Use the RemoveLineSystemOperator instead.</strong>
/// </remarks>
[Obsolete("This class is obsolete; use class RemoveLineSystemOperator instead")]
public class RemoveGraphicLinesOperator : PBinaryImageOperator {
internal override PObject CloneWrapper() {
return new RemoveGraphicLinesOperator();
}
internal unsafe RemoveGraphicLinesOperator() {
try {
}
finally {
this.m_Pointer = null;
}
}
/// <summary>
/// Parses a string given in XML format to generate a new RemoveGraphicLinesOperator instance.
/// </summary>
/// <param name="serial">String with serialized object in XML format.</param>
/// <returns>Deserialized RemoveGraphicLinesOperator instance.</returns>
/// <exception cref = "ArgumentException">Condition: 'serial' is not of expected type.</exception>
public static new RemoveGraphicLinesOperator FromString(String serial) {
return (RemoveGraphicLinesOperator) PFolder.FromString(serial);
}
/// <summary>
/// Gets whether horizontal lines should be removed.
/// </summary>
public bool HorizontalLines {
get {
// A missing "HorizontalLines" parameter reads as false, so no horizontal lines are reported for
// removal.
PBool para = (PBool) this.GetParameter("HorizontalLines");
if (para == null) return false;
return para.Value;
}
}
/// <summary>
/// Gets whether vertical lines should be removed.
/// </summary>
public bool VerticalLines {
get {
// A missing "VerticalLines" parameter reads as false.
PBool para = (PBool) this.GetParameter("VerticalLines");
if (para == null) return false;
return para.Value;
}
}
/// <summary>
/// Gets whether curved lines and free-handed-like lines should be removed. You should not set this parameter
/// to true when multiple characters use tendons to each other. If your form is correct, set it to true.
/// </summary>
public bool OtherLines {
get {
// A missing "OtherLines" parameter reads as false.
PBool para = (PBool) this.GetParameter("OtherLines");
if (para == null) return false;
return para.Value;
}
}
/// <summary>
/// Gets whether characters or tendons that have been removed even increase the recognition rate afterwards
/// by subsequent reconstruction operations.
/// </summary>
public bool Reconstruction {
get {
// A missing "Reconstruction" parameter reads as false.
PBool para = (PBool) this.GetParameter("Reconstruction");
if (para == null) return false;
return para.Value;
}
}
/// <summary>
/// Describes the safety class for the detection of rounded corners of a framed text area, i. e to which extent deviations from
/// the ideal framed text area are accepted.
/// </summary>
[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1034:NestedTypesShouldNotBeVisible", Justification = "Nested enum types are allowed")]
public enum ESafetyClass {
/// <summary>
/// Low deviation of the frames from being rectangular.
/// </summary>
Low = 0,
/// <summary>
/// Medium deviation of the frames from being rectangular.
/// </summary>
Medium = 1,
/// <summary>
/// High deviation of the frames from being rectangular.
/// </summary>
High = 2,
}
/// <summary>
/// Gets whether rounded corners of a framed text area should be recognized.
/// </summary>
public bool RoundedCorners {
get {
// A missing "RoundedCorners" parameter reads as false.
PBool para = (PBool) this.GetParameter("RoundedCorners");
if (para == null) return false;
return para.Value;
}
}
/// <summary>
/// By default, dashed or dotted lines are not removed to safe characters that are components of
/// such a line. If you want to remove such lines, set this parameter to true.
/// </summary>
public bool DashedLines {
get {
// A missing "DashedLines" parameter reads as false, matching the default of keeping dashed and
// dotted lines.
PBool para = (PBool) this.GetParameter("DashedLines");
if (para == null) return false;
return para.Value;
}
}
}
}
