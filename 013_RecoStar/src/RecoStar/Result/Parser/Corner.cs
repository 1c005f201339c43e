/*
 * Holds one integer corner point. The public constructor leaves it at (0, 0), and the internal
 * constructor and Clear set its coordinates.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Security.Permissions;
using RecoStar;
namespace RecoStar.Result.Parser
{
	public class Corner
	{
		internal Point m_Position;

		internal void Clear()
		{
			this.m_Position.X = 0;
			this.m_Position.Y = 0;
		}

		public Point Position
		{
			get
			{
				return this.m_Position;
			}
		}

		/// <summary>
		/// Formats the coordinates with the current culture, separated by a space, so (12, 34)
		/// becomes "12 34".
		/// </summary>
		public override string ToString()
		{
			Point position = this.m_Position;
			return string.Format(CultureInfo.CurrentCulture, "{0} {1}", new object[]
			{
				position.X,
				this.m_Position.Y
			});
		}

		internal Corner(int PosX, int PosY)
		{
			Point point = new Point(PosX, PosY);
			this.m_Position = point;
		}

		public Corner()
		{
		}
	}
}
