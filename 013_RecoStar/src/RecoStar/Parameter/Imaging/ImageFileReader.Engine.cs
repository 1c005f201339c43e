using System.IO;

namespace RecoStar.Parameter.Imaging
{
	public partial class ImageFileReader
	{
		/// <summary>
		/// The operator reads the stream in place of a file.
		/// </summary>
		private bool Open(Stream stream, string fileFormat, bool withoutRenderer)
		{
			if (!this.CreateOperator())
				return false;
			this.m_Operator.Engine.Source = stream;
			return this.InitOperator(fileFormat, withoutRenderer);
		}

		private bool Open(string imageFileName, string fileFormat, bool withoutRenderer)
		{
			return this.CreateOperator() && this.SetParameter("FileName", imageFileName) && this.InitOperator(fileFormat, withoutRenderer);
		}

		/// <summary>
		/// Init opens the file; the operator then holds its image count and file format.
		/// </summary>
		private bool InitOperator(string fileFormat, bool withoutRenderer)
		{
			return (string.IsNullOrEmpty(fileFormat) || this.SetParameter("FileFormat", fileFormat))
				&& (!withoutRenderer || this.SetParameter("WithoutRenderer", "1")) && this.m_Operator.Init();
		}
	}
}
