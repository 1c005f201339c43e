using System.Collections;

namespace RecoStar.Result.Parser
{
	/// <summary>Number of a read area in a result; None where there is none, else the number the result carries.</summary>
	public enum EReadAreaNumber
	{
		None = 0,
	}

	/// <summary>Number of a coordinate system in a result; None where there is none, else the number the result carries.</summary>
	public enum ECoordinateSystemNumber
	{
		None = 0,
	}

	/// <summary>The read areas of a document, found by position, name, full name or number.</summary>
	public interface IReadAreaCollection : ICollection
	{
		ReadAreaParser this[int index] { get; }

		ReadAreaParser GetReadAreaByName(string name);

		ReadAreaParser GetReadAreaByFullName(string fullName);

		ReadAreaParser GetReadAreaByNumber(int Number);
	}
}
