using IOPath = System.IO.Path;
namespace RecoStar
{
	public partial class PRootElement
	{
		/// <summary>
		/// Directory of the file the element was loaded from or saved to; null before either.
		/// </summary>
		public string Directory => this.Engine?.FileName == null ? null : IOPath.GetDirectoryName(this.Engine.FileName);
	}
}
