/*
 * Tests the parameter and runtime wrappers of a recognition engine against a small project in
 * serial XML form. They cover loading from a string or a file, reading and changing typed
 * parameters, inserting, moving and removing collection members, saving and loading back, and
 * listing subfeatures and character sets. Failures show up as null or false results. LastError
 * then reads the engine's last error text by reflection, so the assertions can check what went
 * wrong.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using RecoStar;
using RecoStar.Parameter;
using RecoStar.Parameter.FormIdentification;
using RecoStar.Parameter.Recognition;
using RecoStar.Parameter.Recognition.FrenchChecks;
using RecoStar.Runtime;
using Xunit;

public class RecoStarTests
{
	/// <summary>
	/// The project most tests build on. It has one form operator, a form identification with one
	/// text feature whose ICR pattern has two named groups, and a field collection 'Fields' holding
	/// barcode field B0. Zone '100 200 300 400 1 2' reads back as left 100, top 200, width 300,
	/// height 400, unit MM_01 and offset LowerRight.
	/// </summary>
	const string Project = @"<?xml version='1.0' encoding='ISO-8859-1'?>
<_Project Name='P'>
  <FormOperator Name='Operator' FormReading='1' Country='Germany'>
    <FormIdentificationOperator Name='FormIdentification' Geometry='10 20 30 0 0 40'>
      <FormTypeFeatureCollection Name='Features'>
        <TextFormTypeFeature Name='T1'>
          <RecoOperatorCollection Name='RecoOperators'>
            <IcrField Name='Date' Pattern='(?&lt;day&gt;\d\d)\.(\d\d)\.(?&lt;year&gt;\d{4})' />
          </RecoOperatorCollection>
        </TextFormTypeFeature>
      </FormTypeFeatureCollection>
    </FormIdentificationOperator>
    <RecoOperatorCollection Name='Fields'>
      <BarCodeField Name='B0' VerifyChecksum='1' SpotFilter='2' Zone='100 200 300 400 1 2' />
    </RecoOperatorCollection>
  </FormOperator>
</_Project>";

	/// <summary>
	/// Looks up the member named 'Fields' under the project's top operator and casts it to the
	/// field collection wrapper.
	/// </summary>
	static PRecoOperatorCollection Fields(PProject p) => (PRecoOperatorCollection)p.Operator["Fields"];

	/// <summary>
	/// Calls the engine's non-public static GetLastErrorMessage and turns the char array it returns
	/// into a string, so assertions can match the text of the most recent failure.
	/// </summary>
	static string LastError() => new string((char[])typeof(PObject).Assembly.GetType("RecoStar.Globals")
		.GetMethod("GetLastErrorMessage", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));

	/// <summary>
	/// One project goes through a temp file. Loaded values are changed through both the typed
	/// properties and the generic indexer, B1 is inserted, and a second load of the saved file must
	/// show those changes.
	/// </summary>
	[Fact]
	public void ProjectParametersAreReadSetSavedAndLoadedBack()
	{
		string file = Path.Combine(Path.GetTempPath(), "RecoStarProject.xml");
		File.WriteAllText(file, Project);
		PProject p = PProject.LoadFromFile(file);
		// The project keeps the full path of the directory it was loaded from.
		Assert.Equal(Path.GetDirectoryName(Path.GetFullPath(file)), p.Directory);
		BarCodeField b0 = (BarCodeField)Fields(p)["B0"];
		Assert.True(b0.VerifyChecksum);
		PEnum spot = (PEnum)b0["SpotFilter"];
		Assert.Equal(2, spot.Value);
		// GetElementName maps an enum value to its name: SpotFilter value 2 is Spot2x1Filter.
		Assert.Equal("Spot2x1Filter", spot.GetElementName(2));
		Assert.Equal(new object[] { 100, 200, 300, 400, PZone.EUnit.MM_01, PZone.EOffset.LowerRight },
			new object[] { b0.Zone.Left, b0.Zone.Top, b0.Zone.Width, b0.Zone.Height, b0.Zone.Unit, b0.Zone.Offset });

		((PBool)b0["VerifyChecksum"]).Value = false;
		spot.Value = 1;
		b0.Zone.Width = 333;
		// A new barcode field starts with VerifyChecksum false, while B0 has it true from its
		// attribute value 1.
		BarCodeField b1 = Fields(p).InsertBarCodeField("B1");
		Assert.False(b1.VerifyChecksum);
		((PBool)b1["VerifyChecksum"]).Value = true;
		b1.Zone.Height = 9;
		Assert.True(p.SaveToFile(file));

		PProject q = PProject.LoadFromFile(file);
		BarCodeField c0 = (BarCodeField)Fields(q)["B0"];
		Assert.False(c0.VerifyChecksum);
		Assert.Equal(1, ((PEnum)c0["SpotFilter"]).Value);
		Assert.Equal(333, c0.Zone.Width);
		BarCodeField c1 = (BarCodeField)Fields(q)["B1"];
		// Only Height was set on B1, so the other zone values stay at their defaults. '0 0 0 9 -1
		// 0' gives left, top and width 0, height 9, unit -1 and offset 0.
		Assert.Equal(new object[] { true, "0 0 0 9 -1 0" }, new object[] { c1.VerifyChecksum, c1.Zone.StringValue });
		// Inserted members follow the loaded ones: B0 is at index 0 and B1 at index 1.
		Assert.Equal(new[] { "B0", "B1" }, new[] { Fields(q).MemberInfo.GetName(0), Fields(q).MemberInfo.GetName(1) });
		// The untouched form identification geometry survives the save, and its sixth value, 40,
		// reads as VerticalY.
		Assert.Equal(40, ((FormIdentificationOperator)q.Operator["FormIdentification"]).Geometry.VerticalY);
	}

	/// <summary>
	/// Bad input gives null rather than an exception in each case: an unknown class (named in the
	/// error text), a root that never closes, a missing file, and an insert of an unknown class.
	/// </summary>
	[Fact]
	public void SerialFormThatTheEngineRefusesGivesNull()
	{
		Assert.Null(PFolder.FromString("<_Project><NoSuchOperator Name='X'/></_Project>"));
		Assert.Contains("Unknown class 'NoSuchOperator'", LastError());
		Assert.Null(PFolder.FromString("<_Project>"));
		Assert.Null(PProject.LoadFromFile(Path.Combine(Path.GetTempPath(), "no such project.xml")));
		Assert.Null(Fields(PProject.FromString(Project)).InsertMember("NoSuchField", "X"));
	}

	[Fact]
	public void EveryClassThatAWrapperInsertsOrReadsCanBeCreated()
	{
		// ATM, French car standard and checkbox fields and a form type definition come from XML,
		// because the wrappers here only read them; the other classes are inserted. Later asserts
		// index created by position: 0 is the pixel count field, 8 Atm, 9 Car, 14 the orientation
		// feature, 18 the definition, and 19 and 20 the dictionaries.
		PProject p = PProject.FromString("<_Project><FormOperator Name='Operator'><FormIdentificationOperator Name='FormIdentification'>"
			+ "<FormTypeFeatureCollection Name='Features'/><FormTypeDefinitionCollection Name='Definitions'><FormTypeDefinition Name='D' FormType='Claim'/>"
			+ "</FormTypeDefinitionCollection></FormIdentificationOperator><DictionaryCollection Name='Dictionaries'/><RecoOperatorCollection Name='Fields'>"
			+ "<ATMField Name='Atm' Pattern='[0-9]+'/><FrCarStandardField Name='Car' PassThrough='c'/><CheckBoxField Name='Box'>"
			+ "<CheckBoxDistanceDescriptionCollection Name='HorizontalDistances'/></CheckBoxField></RecoOperatorCollection></FormOperator></_Project>");
		PRecoOperatorCollection fields = Fields(p);
		var identification = (FormIdentificationOperator)p.Operator["FormIdentification"];
		PFormTypeFeatureCollection features = identification.Features;
		var dictionaries = (PDictionaryCollection)p.Operator["Dictionaries"];
		// The graphic layout feature is built on its own from XML, so that its LayoutAreas
		// collection exists to insert into.
		var layout = (GraphicLayoutFormTypeFeature)PFolder.FromString("<GraphicLayoutFormTypeFeature><LayoutAreaCollection Name='LayoutAreas'/></GraphicLayoutFormTypeFeature>");
		var files = new PFileList();
		PFolder[] created =
		{
			fields.InsertPixelCountField("A"), fields.InsertCheckBoxField("B"), fields.InsertRegularExpressionField("C"), fields.InsertRegExpFormatter("D"),
			fields.InsertCombineField("E"), fields.InsertCodeLineUSCheckField("F"), fields.InsertCodeLineCMC7Field("G"), fields.InsertDetectHandWritingField("H"),
			fields["Atm"], fields["Car"], ((CheckBoxField)fields["Box"]).HorizontalDistances.InsertCheckBoxDistanceDescription("I"),
			features.InsertPageWidthFormTypeFeature("J"), features.InsertPageHeightFormTypeFeature("K"), features.InsertBlackPixelCountFormTypeFeature("L"),
			features.InsertOrientationPixelCountFormTypeFeature("M"), features.InsertTiffTagFormTypeFeature("N"), features.InsertGraphicLayoutFormTypeFeature("O"),
			layout.LayoutAreas.InsertLayoutArea("P"), identification.Definitions["D"], dictionaries.InsertInternalDictionary("Q"),
			dictionaries.InsertExternalDictionary("R"), files.Items.InsertFileListItem(0, "a.tif", "first"), files.Items.InsertFileListItem(0, "b.tif", "second"),
		};
		Assert.DoesNotContain(null, created);
		// Newly inserted members start with defaults: a zero zone and empty strings.
		Assert.Equal(new[] { "0 0 0 0 -1 0", "", "", "", "" }, new[] { ((PixelCountField)created[0]).Zone.StringValue, ((CheckBoxField)created[1]).PassThrough,
			((ExternalDictionary)created[20]).Separator, ((OrientationPixelCountFormTypeFeature)created[14]).ClassifierFileName, ((InternalDictionary)created[19]).WordList });
		// Each file list insert at index 0 goes before the earlier item, so b.tif ends up first
		// and a.tif second.
		Assert.Equal(new[] { "[0-9]+", "c", "Claim", "b.tif", "a.tif" }, new[] { created[8].GetParameter("Pattern").StringValue, ((FrCarStandardField)created[9]).PassThrough,
			((FormTypeDefinition)created[18]).FormType, files.Items[0].FileName, files.Items[1].FileName });
		string list = Path.Combine(Path.GetTempPath(), "RecoStarFileList.xml");
		// The file list saves and loads back on its own and keeps that order.
		Assert.True(files.SaveToFile(list));
		Assert.Equal("b.tif", PFileList.LoadFromFile(list).Items[0].FileName);
		File.Delete(list);
	}

	[Fact]
	public void CollectionItemsMoveAndRemoveByIndex()
	{
		PRecoOperatorCollection fields = Fields(PProject.FromString(Project));
		// Inserting at index 0 puts I1 before the loaded B0.
		fields.InsertItem(0, "IcrField", "I1");
		Assert.Equal(new[] { "I1", "B0" }, new[] { fields[0].Name, fields[1].Name });
		// A second insert of the name I1 gives null and leaves the first I1 in place.
		Assert.Equal(new[] { null, "I1" }, new[] { fields.InsertItem(0, "IcrField", "I1")?.Name, fields[0].Name });
		// With only two members, moving to index 2 fails.
		Assert.False(fields.MoveItem(0, 2));
		// Inserting B0 under the new name B2 copies its values, so B2 keeps VerifyChecksum true. A
		// second B2 is refused.
		Assert.True(fields.InsertItem("B2", fields["B0"]));
		Assert.True(((BarCodeField)fields["B2"]).VerifyChecksum);
		Assert.False(fields.InsertItem("B2", fields["B0"]));
		Assert.True(fields.RemoveItem(fields.GetIndex("B0")));
		Assert.True(fields.RemoveMember("B2"));
		// Once B0 and B2 are gone, only I1 is left at index 0, so removing index 1 fails.
		Assert.False(fields.RemoveItem(1));
		Assert.Null(fields["B0"]);
		Assert.Equal(1, fields.Count);
		Assert.True(fields.RemoveMember("I1"));
		Assert.Equal(0, fields.Count);
	}

	[Fact]
	public void RecognitionWrappersListSubfeaturesAndCharacterSets()
	{
		PProject p = PProject.FromString(Project);
		PFormTypeFeature feature = ((FormIdentificationOperator)p.Operator["FormIdentification"]).Features["T1"];
		// The Date field is listed first, then its named groups day and year as Date.day and
		// Date.year; the unnamed middle group gives no subfeature.
		Assert.Equal(new[] { "Date", "Date.day", "Date.year" }, feature.GetSubfeatureNames());
		PRecoOperator b0 = Fields(p)["B0"];
		CharacterSets sets = b0.GetCharacterSets();
		// The barcode field's maximum set starts with digits and ASCII letters followed by U+00C4,
		// and its default set equals the maximum.
		Assert.StartsWith("0-9A-Za-z\u00c4", sets.Maximum);
		Assert.Equal(sets.Maximum, sets.Default);
		b0.GetParameter("CharacterSet").StringValue = "0-9";
		Assert.Equal("0-9", b0.GetCharacterSet());
		// Running the operator with a null input fails and leaves 'no input image' in the last
		// error.
		Assert.False(((POperator)b0).Work(null, false));
		Assert.Contains("no input image", LastError());
	}

	[Fact]
	public void LicenceServerRefusesTheLicenceTextUseLicenseManagerBuilds()
	{
		// UseLicenseManager fails here, and the error quotes the licence text it built.
		// OneLicensePerProcess appends 'LicenseShareId = 0;' to the given text, and a null text
		// under OneLicensePerUser gives an empty licence. In both cases nothing is loaded
		// afterwards.
		Assert.False(RSOLicense.UseLicenseManager("server.cfg", "A;", RSOLicense.ELicenseShareMode.OneLicensePerProcess));
		Assert.Contains("'A;LicenseShareId = 0;'", LastError());
		Assert.False(RSOLicense.UseLicenseManager("server.cfg", null, RSOLicense.ELicenseShareMode.OneLicensePerUser));
		Assert.Contains("licence ''", LastError());
		Assert.False(RSOLicense.IsLoaded);
	}
}
