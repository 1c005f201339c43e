// Stand-in for the native RecoStar engine's class factory: not the real engine. It knows the classes the wrappers use,
// their base classes, the parameter class of each member they read, and the rule each parameter class checks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace stdapi
{
	internal partial class CClass
	{
		internal string Name, Default;
		internal CClass Base;
		internal double Min = int.MinValue, Max = int.MaxValue;
		internal List<KeyValuePair<string, int>> Elements;
		private IntPtr m_Handle;
		private readonly Dictionary<string, CClass> m_Members = new Dictionary<string, CClass>();
		private readonly List<string> m_Created = new List<string>();
		private static readonly Dictionary<string, CClass> g_Classes = new Dictionary<string, CClass>();

		// "Class:Base [Min Max]" or "Class:Base Member=Class ..."; an enum member lists its elements as Member=Enum{Name=Value,...}.
		// Classes listed as "A,B:Base" share the line. Each object is created with the parameters that its class and its bases
		// list, and with the folders marked "+Member=Class".
		private static readonly string[] g_Table =
		{
			"Object", "Parameter:Object", "String:Parameter", "Bool:Parameter", "Int:Parameter", "Float:Parameter",
			"Enum:Int", "EnumMillimeter:Enum", "Orientation:Int 0 359", "Millimeter:Float", "Percent:Float 0 100",
			"Zone:Parameter", "Geometry:Parameter", "GeometryMillimeter:Geometry", "Position:Parameter", "PositionMillimeter:Position",
			"RegularExpression:String", "FieldName:String", "File:String", "OutputFile:File", "SetupFile:File", "Dir:File",
			"ImageWorkItem:Object", "BinaryImageWorkItem:ImageWorkItem", "_Blob:Object", "Folder:Object", "_Collection:Folder", "_Flags:Folder", "_Library:Folder Type=String BaseName=String",
			"Operator:Folder", "RootElement:Operator", "_Project:RootElement", "FileListItemCollection:_Collection",
			"_FileList:RootElement +Items=FileListItemCollection", "_FileListItem:Folder FileName=File Description=String",
			"RecoOperator:Operator Zone=Zone CharacterSet=String Country=String",
			"RegistrationOperator:Operator Zone=Zone ResultGeometry=GeometryMillimeter CharacterSet=String",
			"SearchOperator:RegistrationOperator PassThrough=String",
			"FieldOperator:RecoOperator PassThrough=String",
			"IcrField:FieldOperator Pattern=RegularExpression DictionaryFileName=File",
			"BoxReadField,PixelCountField,CheckBoxField,DetectHandWritingField,FrCarStandardField:FieldOperator",
			"BarCodeField:FieldOperator VerifyChecksum=Bool FixedLength=Bool HorizontalBarCodes=Bool VerticalBarCodes=Bool SkewedBarCodes=Bool "
				+ "SpotFilter=Enum{NoFiltering=0,Spot1x1Filter=1,Spot2x1Filter=2}",
			"RegularExpressionField:FieldOperator Pattern=RegularExpression ReferenceField=FieldName",
			"RegExpFormatter:FieldOperator Input=FieldName Pattern=RegularExpression MatchOutput=String NonMatchOutput=String",
			"CombineField:FieldOperator CombineList=String",
			"CodeLineUSCheckField,CodeLineCMC7Field,ATMField:FieldOperator Classifiers=String Pattern=RegularExpression",
			"CheckBoxDistanceDescription:Folder", "CheckBoxDistanceDescriptionCollection:_Collection",
			"SubformRecoOperator:RecoOperator", "RecoOperatorCollection:_Collection", "IgnoreAreaCollection:_Collection",
			"FormRecoOperator:Operator", "FormRecoOperatorCollection:_Collection",
			"FormOperator:Operator FormReading=Bool DefaultFormType=String Country=String ResultGraphicalObjects=Bool",
			"FormTypeFeature:Operator", "FormTypeFeatureCollection:_Collection",
			"TextFormTypeFeature:FormTypeFeature SetupImageFileName=SetupFile", "FormTypeFeatureInt,FormTypeFeatureFloat:FormTypeFeature",
			"PageWidthFormTypeFeature,PageHeightFormTypeFeature:FormTypeFeatureFloat",
			"BlackPixelCountFormTypeFeature,OrientationPixelCountFormTypeFeature:FormTypeFeatureFloat Zone=Zone ClassifierFileName=File",
			"TiffTagFormTypeFeature,GraphicLayoutFormTypeFeature:FormTypeFeatureInt", "LayoutArea:Operator Zone=Zone", "LayoutAreaCollection:_Collection",
			"FormTypeDefinition:Folder Condition=String FormType=String ImageFileName=File", "FormTypeDefinitionCollection:_Collection",
			"Dictionary:Operator", "InternalDictionary:Dictionary WordList=String", "ExternalDictionary:Dictionary FileName=File Separator=String",
			"DictionaryCollection:_Collection",
			"FormIdentificationOperator:Operator FormType=String CalcAllFeatures=Bool RegisterImage=Bool Geometry=Geometry",
			"ImageOperator:Operator Zone=Zone RegionOfInterest=Zone SearchRegion=Zone Geometry=Geometry AutoRotate=Bool DashedLines=Bool DetectBlackFrame=Bool "
				+ "DetectColor=Bool DetectMatrix=Bool DetectTextSkew=Bool DoubleResolution=Bool FindGap=Bool HorizontalLines=Bool IgnoreHoles=Bool IgnorePalette=Bool "
				+ "IgnorePeaks=Bool KeepBlackFrame=Bool MarginBottom=Bool MarginLeft=Bool MarginRight=Bool MarginTop=Bool MultiplePunchings=Bool OtherLines=Bool "
				+ "Reconstruction=Bool RegisterImage=Bool RepairResolution=Bool RoundedCorners=Bool UnifyResolution=Bool UseLinesForHorizontal=Bool "
				+ "UseLinesForVertical=Bool VerticalLines=Bool",
			"BinaryImageOperator,GrayImageOperator,ColorImageOperator,BinarizeOperator,ColorFilterOperator,ImageSourceOperator,ImageResultOperator,"
				+ "BinarySequenceOperator,ImageSequenceOperator,ImageSequence2Operator,ImageSequenceColorOperator,ImageSequenceGrayOperator,LocalImageSequenceOperator:ImageOperator",
			"BinarizeEdgeAdaptiveOperator,BinarizeGrayValueAdaptiveOperator,BinarizeSimpleOperator,BinarizeStaticOperator,BinarizeTextOperator:BinarizeOperator",
			"BinaryAutoRotateOperator,BinaryScaleOperator,DetectPaperAreaOperator,GrowErodeOperator,IsolatedDespeckleOperator,ProtectBarCodesOperator,"
				+ "RegisterImageOperator,RemoveBarCodesOperator,RemoveLineSystemOperator,RemovePunchHolesOperator,SmoothContourOperator,BinaryBoxOperator,"
				+ "BinaryCutOperator,BinaryMaskOperator,BinaryRemoveScannerDropoutLinesOperator,BinaryRotateOperator,ProtectAreaOperator,RemoveBlackSpecklesOperator,"
				+ "RemoveGraphicLinesOperator,RemoveShadingOperator,RemoveWhiteSpecklesOperator,RepairMatrixOperator:BinaryImageOperator",
			"ColorFilterBackgroundColorsOperator,ColorFilterDropoutColorOperator,ColorFilterFormColorsOperator,ExtractGrayFromJpegOperator,ExtractGrayFromRgbOperator:ColorFilterOperator",
			"ColorCutOperator,ColorDoubleResolutionOperator,ColorHalveResolutionOperator,ColorJpegOperator,ColorLookupColorOperator,ColorRotateOperator,"
				+ "ColorScaleOperator,ColorSmoothOperator:ColorImageOperator",
			"GrayCutOperator,GrayDespeckleOperator,GrayDespeckle2Operator,GrayDoubleResolutionOperator,GrayEnhanceContrastOperator,GrayHalveResolutionOperator,"
				+ "GrayJpegOperator,GrayRotateOperator,GrayScaleOperator,GraySmoothOperator:GrayImageOperator",
			"LoadImageOperator:ImageSourceOperator", "SaveImageOperator,SaveJfifOperator,SaveTiffOperator:ImageResultOperator",
			"BinaryImageOperatorCollection,GrayImageOperatorCollection,ColorImageOperatorCollection,FilterColorCollection,SelectAreaCollection,"
				+ "ProcessAreaCollection,TiffTagCollection:_Collection",
			"FilterColor,TiffTag:Folder", "SelectArea:Operator", "ProcessArea,ProtectArea:SelectArea", "LayoutOperator:Operator FindTextBlocks=Bool",
			"MultipleImageReadOperator:Operator FileName=File FileFormat=String Index=Int Count=Int WithoutRenderer=Bool",
			"MultipleImageWriteOperator:Operator FileName=OutputFile",
			"FullPageOperator:Operator Country=String TextReading=Bool ResultGraphicalObjects=Bool", "FullPageField:FieldOperator", "BarCodeFieldCollection:_Collection",
			"MetadataItemCollection,AttachmentItemCollection:_Collection", "MetadataItem:Folder MetadataValue=String",
			"AttachmentItem:Folder Display=String FileName=File MimeType=String Description=String", "ResultOperator:Operator",
			"SavePdfOperator:ResultOperator ImageFileName=File FileName=OutputFile SuppressMissingFontError=Bool +Metadata=MetadataItemCollection "
				+ "+Attachments=AttachmentItemCollection",
			"SaveTextOperator,SaveXmlOperator,SaveBdOperator,SaveDOKuStarResultXmlOperator:ResultOperator FileName=OutputFile",
		};

		static CClass()
		{
			foreach (string line in g_Table)
			{
				int end = line.IndexOfAny(new[] { ':', ' ' });
				foreach (string name in (end < 0 ? line : line.Substring(0, end)).Split(','))
					Define(end < 0 ? name : name + line.Substring(end));
			}
		}

		internal static CClass Get(string name)
		{
			CClass c;
			return name != null && g_Classes.TryGetValue(name, out c) ? c : null;
		}

		private static void Define(string line)
		{
			string[] parts = line.Split(' ');
			string[] head = parts[0].Split(':');
			CClass c = new CClass { Name = head[0], Base = head.Length > 1 ? g_Classes[head[1]] : null };
			if (c.Base != null)
			{
				c.Min = c.Base.Min;
				c.Max = c.Base.Max;
			}
			if (parts.Length == 3 && !parts[1].Contains("="))
			{
				c.Min = double.Parse(parts[1], CultureInfo.InvariantCulture);
				c.Max = double.Parse(parts[2], CultureInfo.InvariantCulture);
			}
			else
				foreach (string member in parts.Skip(1))
				{
					string[] kv = member.Split(new[] { '=' }, 2);
					int brace = kv[1].IndexOf('{');
					CClass mc = g_Classes[brace < 0 ? kv[1] : kv[1].Substring(0, brace)];
					if (brace >= 0)
						mc = new CClass { Name = mc.Name, Base = mc.Base, Min = mc.Min, Max = mc.Max, Elements = kv[1].Substring(brace + 1).TrimEnd('}').Split(',')
							.Select(e => e.Split('=')).Select(e => new KeyValuePair<string, int>(e[0], int.Parse(e[1], CultureInfo.InvariantCulture))).ToList() };
					if (brace >= 0)
						mc.Default = mc.Elements[0].Value.ToString(CultureInfo.InvariantCulture);
					c.m_Members[kv[0].TrimStart('+')] = mc;
					if (kv[0].StartsWith("+") || mc.IsParameter)
						c.m_Created.Add(kv[0].TrimStart('+'));
				}
			c.Default = c.Is("Bool") || c.Is("Int") || c.Is("Float") ? "0" : c.Is("Zone") ? "0 0 0 0 -1 0" : c.Is("Geometry") ? "0 0 0 0 0 0" : c.Is("Position") ? "0 0" : string.Empty;
			g_Classes[c.Name] = c;
		}

		internal bool Is(string name)
		{
			for (CClass c = this; c != null; c = c.Base)
				if (c.Name == name)
					return true;
			return false;
		}

		internal unsafe IClassInfo* Handle => (IClassInfo*)(m_Handle != IntPtr.Zero ? m_Handle : m_Handle = CObject.NewHandle(this));

		internal bool IsParameter => Is("Parameter");

		/// <summary>The members that each object of the class is created with, its bases' first: its parameters and the folders marked +.</summary>
		internal IEnumerable<string> CreatedMembers => (Base?.CreatedMembers ?? Enumerable.Empty<string>()).Concat(m_Created);

		internal bool IsFolder => Is("Folder");

		internal CClass MemberClass(string member)
		{
			for (CClass c = this; c != null; c = c.Base)
				if (c.m_Members.ContainsKey(member))
					return c.m_Members[member];
			return g_Classes["String"];
		}

		/// <summary>Returns why the text is refused, or null when the parameter class accepts it.</summary>
		internal string Check(string text)
		{
			if (Is("Bool"))
				return text == "0" || text == "1" ? null : "a bool is 0 or 1, not '" + text + "'.";
			if (Is("Zone") || Is("Geometry") || Is("Position"))
			{
				string[] items = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				int count = Is("Position") ? 2 : 6;
				return (items.Length == count || (Is("Zone") && items.Length == 4)) && items.All(i => int.TryParse(i, NumberStyles.Integer, CultureInfo.InvariantCulture, out _))
					? null : string.Format("expected {0} integers separated by blanks, not '{1}'.", count, text);
			}
			double d;
			if (Is("Int") || Is("Float"))
			{
				int n;
				bool ok = Is("Int") ? int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out n) : double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
				if (!ok)
					return "'" + text + "' is not a number of this kind.";
				d = double.Parse(text, CultureInfo.InvariantCulture);
				if (Elements != null && !Elements.Any(e => e.Value == d) && !(Is("EnumMillimeter") && d >= 0))
					return string.Format("{0} is no element of this enumeration.", text);
				if (d < Min || d > Max)
					return string.Format("{0} is outside {1} .. {2}.", text, Min, Max);
			}
			return null;
		}
	}
}
