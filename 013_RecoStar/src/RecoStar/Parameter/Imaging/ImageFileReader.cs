#define CODE_ANALYSIS
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace RecoStar.Parameter.Imaging {
/// <summary>
/// ImageFileReader offers functionalities to open, read data from images and close for image files.
/// </summary>
public partial class ImageFileReader : ImageFile {
private string m_FileFormat;
private PInt m_ImageCount;
/// <summary>
/// Initializes a new instance of the ImageFileReader class.
/// </summary>
public ImageFileReader() {
}
/// <summary>
/// Opens an image file from a stream, with fileFormat (case-sensitive) specifying the file format.
/// </summary>
/// <param name="stream">A stream containing the image file.</param>
/// <param name="fileFormat">
/// Specifies a file format string. However, in the current version, fileFormat is not used to check that the
/// image file has this format. Possible values are the same as for <see cref="ImageFileWriter"/>.
/// </param>
/// <returns>
/// Returns true if the file was opened successfully, otherwise false.
/// </returns>
public new bool Open(Stream stream, string fileFormat) {
return Open(stream, fileFormat, false);
}
/// <summary>
/// Opens an image file from a stream.
/// </summary>
/// <param name="stream">A stream containing the image file.</param>
/// <returns>
/// Returns true if the file was opened successfully, otherwise false.
/// </returns>
public new bool Open(Stream stream) {
return Open(stream, null, false);
}
/// <summary>
/// Opens an image file with a specified file format.
/// </summary>
/// <param name="imageFileName">The file name of the image file to open.</param>
/// <param name="fileFormat">
/// Specifies a file format string. However, in the current version, fileFormat is not used to check that the
/// image file has this format. Possible values are the same as for <see cref="ImageFileWriter"/>.
/// </param>
/// <returns>
/// Returns true if was opened successfully, otherwise false.
/// </returns>
public new bool Open(string imageFileName, string fileFormat) {
return Open(imageFileName, fileFormat, false);
}
/// <summary>
/// Opens an image file.
/// </summary>
/// <param name="imageFileName">The file name of the image file to open.</param>
/// <returns>
/// Returns true if the file was opened successfully, otherwise false.
/// </returns>
public new bool Open(string imageFileName) {
return Open(imageFileName, null, false);
}
/// <summary>
/// Opens an image file from a stream without generating a renderer instance of it.
/// </summary>
/// <param name="stream">The stream containing the image.</param>
/// <returns>Returns true if the file was opened successfully, otherwise false.</returns>
public bool OpenWithoutRenderer(Stream stream) {
return Open(stream, null, true);
}
/// <summary>
/// Opens an image file without generating a renderer instance of it.
/// </summary>
/// <param name="imageFileName">The file containing the image.</param>
/// <returns>Returns true if the file was opened successfully, otherwise false.</returns>
public bool OpenWithoutRenderer(string imageFileName) {
return Open(imageFileName, null, true);
}
/// <summary>
/// Gets the number of images in the opened file.
/// </summary>
/// <returns>The number of images in the opened file.</returns>
[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Would be breaking change")]
public int GetImageCount() {
// The count is read from the operator once and cached; Close clears the cache so a newly opened
// file is queried again.
if (m_ImageCount == null) {
POperator op = this.m_Operator;
// With no operator, as before any Open or after Close, the count is reported as zero rather than
// throwing.
if (op == null) return 0;
PObject item = op["Count"];
// The cache is assigned before the null check, so a missing "Count" leaves it null and the next
// call queries the operator again instead of caching zero.
this.m_ImageCount = (PInt)item;
if (item == null) return 0;
}
return this.m_ImageCount.Value;
}
/// <summary>
/// Gets the file format of the opened file.
/// </summary>
public string ImageFileFormat {
get {
// The format string is cached after the first successful lookup; an empty result is never cached,
// so a later call retries the lookup.
if (this.m_FileFormat == null) {
POperator op = this.m_Operator;
// An empty string, not null, signals that no file is open or the operator has no "FileFormat"
// entry.
if (op == null) return string.Empty;
PObject item = op["FileFormat"];
if (item == null) return string.Empty;
// The cast assumes the "FileFormat" entry is a PString; any other type throws InvalidCastException
// here.
this.m_FileFormat = ((PString)item).StringValue;
}
return this.m_FileFormat;
}
}
/// <summary>
/// Reads an image from the file at the specified index.
/// </summary>
/// <param name="imageIndex">The index of the image to read.</param>
/// <returns>The image work item that has been read. Null if reading failed.</returns>
public PImageWorkItem Read(int imageIndex) {
// Returns null when nothing is open, so callers must check for null before using the result.
POperator op = this.m_Operator;
if (op == null) return null;
((PInt)op["Index"]).SetValue(imageIndex);
// Work runs the read with no input item and without intermediate results; a false return means the
// image at the set index could not be read.
if (!this.m_Operator.Work(null, false)) return null;
if (this.m_Operator.OutputWorkItem == null) return null;
// The "as" cast yields null if the operator produced a work item that is not an image, so null
// covers both failure and a wrong output type.
return this.m_Operator.OutputWorkItem as PImageWorkItem;
}
/// <summary>
/// Reads the next image in the file.
/// </summary>
/// <returns>The image work item that has been read. Null if reading failed.</returns>
public PImageWorkItem Read() {
POperator op = this.m_Operator;
if (op == null) return null;
// The index lives in the operator's "Index" parameter, so Read() and Read(int) share one cursor;
// Read(5) followed by Read() reads image 6.
PInt index = (PInt)op["Index"];
// The index is advanced before reading, so the first Read() after opening reads the image after
// whatever index the operator starts with.
++index.Value;
// A failed read leaves the index already incremented, so repeated calls move past a bad image
// rather than retrying it.
if (!this.m_Operator.Work(null, false)) return null;
if (this.m_Operator.OutputWorkItem == null) return null;
return this.m_Operator.OutputWorkItem as PImageWorkItem;
}
/// <summary>
/// Closes an opened image file.
/// </summary>
public override void Close() {
// Clearing both caches before closing keeps a later Open on the same instance from reporting the
// previous file's count or format.
this.m_ImageCount = null;
this.m_FileFormat = null;
base.Close();
}
private bool CreateOperator() {
// The operator is built from an XML project description that loads the two named libraries and
// declares a MultipleImageReadOperator named 'Operator'.
return CreateOperator("<?xml version='1.0' encoding='ISO-8859-1'?>" +
"<_Project >" +
"<_Collection Name='Libraries'>" +
"<_Library Type='Dll' BaseName='Recognition'/>" +
"<_Library Type='Dll' BaseName='Batchprocess'/>" +
"</_Collection>" +
"<batchprocess:MultipleImageReadOperator Name='Operator' />" +
"</_Project>\n");
}
private void ReleaseOperator() {
this.FreeOperator();
// Suppressing finalization after freeing the operator stops the finalizer from releasing it a
// second time.
GC.SuppressFinalize(this);
}
/// <summary>
/// Releases the resources used by the ImageFileReader.
/// </summary>
/// <param name="disposing">True to release managed and unmanaged resources, false to release only unmanaged resources.</param>
protected override void Dispose(bool disposing) {
if (disposing) {
// The finally block makes sure the base class is disposed even if releasing the operator throws.
try {
ReleaseOperator();
}
finally {
base.Dispose(true);
}
}
else {
// On the finalizer path only the base class runs; the operator is not released here.
base.Dispose(false);
}
}
}
}
