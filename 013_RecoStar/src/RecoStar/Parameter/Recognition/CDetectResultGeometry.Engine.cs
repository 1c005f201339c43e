using System.Globalization;
using System.IO;
using RecoStar.Result.Parser;

namespace RecoStar.Parameter.Recognition
{
	internal partial class CDetectResultGeometry
	{
		/// <summary>
		/// Loads the setup image that the nearest ancestor of the field names (its form, text form type feature, form or
		/// full page operator); a relative name is taken from the project's directory. False when none is named or loads.
		/// </summary>
		bool SetSetupImage(POperator pField)
		{
			string fileName = null;
			for (PFolder folder = pField; folder != null && string.IsNullOrEmpty(fileName); folder = folder.Parent)
				fileName = folder.GetParameter("SetupImageFileName")?.StringValue;
			if (string.IsNullOrEmpty(fileName))
				return false;
			string directory = PObject.GetProjectDirectory(pField);
			if (!Path.IsPathRooted(fileName) && directory != null)
				fileName = Path.Combine(directory, fileName);
			m_SetupImage = PImageWorkItem.LoadFromFile(fileName, null);
			return null != m_SetupImage;
		}

		/// <summary>
		/// The field copy must have been found and have a zone, the area inside which the engine looks for its result.
		/// </summary>
		bool AssertParameterInsideZone(PFolder field)
		{
			return null != field && field.GetParameter("Zone") is PZone;
		}

		/// <summary>
		/// The geometry ("px py hx hy vx vy") or position ("x y") of the field's read area in the result, found by the
		/// field's full name, else by its name; null when the result has no such read area.
		/// </summary>
		string GetResultGeometryFromTagWorkItem(POperator pField, bool geometry)
		{
			using (DocumentParser document = DocumentParser.LoadFromTagWorkItem(m_TagWorkItem))
			{
				if (null == document)
					return null;
				string fullName = (pField as PRecoOperator)?.FullName ?? (pField as PRegistrationOperator)?.FullName;
				ReadAreaParser readArea = (fullName == null ? null : document.ReadAreas.GetReadAreaByFullName(fullName)) ?? document.ReadAreas.GetReadAreaByName(pField.Name);
				if (null == readArea)
					return null;
				Geometry g = readArea.Geometry;
				if (!geometry)
					return string.Format(CultureInfo.InvariantCulture, "{0} {1}", g.Position.X, g.Position.Y);
				return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4} {5}", g.Position.X, g.Position.Y, g.Horizontal.X, g.Horizontal.Y, g.Vertical.X, g.Vertical.Y);
			}
		}
	}
}
