/*
 * Builds a project on disk whose Invoice form has a setup image and a registration zone. It then
 * calls the internal result-geometry detector by reflection to check that the zone is mapped to
 * pixels on that image. It also checks that the detector returns null once the form has no setup
 * image name or the zone member is removed.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using RecoStar;
using RecoStar.Parameter.Recognition;
using Xunit;

public class RecoStarGeometryTests
{
	[Fact]
	public void ResultGeometryOfARegistrationComesFromRunningTheProjectOnItsSetupImage()
	{
		string dir = Path.Combine(Path.GetTempPath(), "RecoStarGeometry");
		Directory.CreateDirectory(dir);
		new Bitmap(600, 400, PixelFormat.Format24bppRgb).Save(Path.Combine(dir, "setup.png"), ImageFormat.Png);
		File.WriteAllText(Path.Combine(dir, "project.xml"), "<_Project><FormOperator Name='Operator' DefaultFormType=''><FormRecoOperatorCollection Name='Forms'>"
			+ "<FormRecoOperator Name='Other'/><FormRecoOperator Name='Invoice' SetupImageFileName='setup.png'><SearchOperator Name='FieldRegistration' Zone='254 508 762 1016 0 0'/>"
			+ "<RecoOperatorCollection Name='RecoOperators'><IcrField Name='Amount' Zone='1 2 3 4'/></RecoOperatorCollection>"
			+ "</FormRecoOperator></FormRecoOperatorCollection></FormOperator></_Project>");
		FormOperator op = (FormOperator)PProject.LoadFromFile(Path.Combine(dir, "project.xml")).Operator;
		FormRecoOperator form = op.Forms["Invoice"];
		Type type = typeof(PObject).Assembly.GetType("RecoStar.Parameter.Recognition.CDetectResultGeometry");
		// Creates the detector through its non-public constructor and disposes it after each call,
		// so no state carries over from one call to the next.
		Func<string, POperator, object> call = (name, field) =>
		{
			using (var detect = (IDisposable)Activator.CreateInstance(type, true))
				return type.GetMethod(name).Invoke(detect, new object[] { field });
		};

		// Each zone number scales by the same factor, 254 to 96, so 508, 762 and 1016 become 192,
		// 288 and 384. The geometry lists the position, then the horizontal vector (288, 0), then
		// the vertical vector (0, 384).
		Assert.Equal("96 192 288 0 0 384", call("GetResultGeometry", form.FieldRegistration));
		// The position is the first pair of the geometry.
		Assert.Equal("96 192", call("GetResultPosition", form.FieldRegistration));
		// The detector calls leave both forms and the one field in place.
		Assert.Equal(new[] { 2, 1 }, new[] { op.Forms.Count, form.RecoOperators.Count });

		// Without a setup image name there is no image to map onto, and the position comes back
		// null.
		form.GetParameter("SetupImageFileName").StringValue = "";
		Assert.Null(call("GetResultPosition", form.FieldRegistration));
		form.GetParameter("SetupImageFileName").StringValue = "setup.png";
		Assert.True(form.FieldRegistration.RemoveMember("Zone"));
		Assert.Null(call("GetResultGeometry", form.FieldRegistration));
	}
}
