/*
 * Reports the count of the engine result's raw bytes (0 when there are none) and serializes those
 * bytes.
 */
using System.Runtime.Serialization;
namespace RecoStar
{
	public partial class PTagWorkItem
	{
		public int ByteCount => this.Engine?.Bytes?.Length ?? 0;

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Bytes", this.Engine?.Bytes);
		}
	}
}
