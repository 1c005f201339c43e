/*
 * Font family codes fit in 16 bits because FontFamilyStyleHelper shifts them into the upper half
 * of a 32-bit word, with the FontStyle flags in the lower half. The special values below 10 mark
 * states rather than fonts, and the helper tests several of them by direct equality. Its
 * named-font lists pick values strictly between 10 and LastTrueFontFamily, so the gap between 10
 * and 1000 stays unused by those lists. The indexed machine fonts from 4000 up fall outside that
 * window, so neither list ever includes them. Enum.GetValues returns these members sorted by
 * value, and the helper walks them in that order.
 */
namespace EvroLia.DocumentObjects
{
	/// <summary>
	/// Values fall into ranges that FontFamilyStyleHelper relies on. Values 0 to 10 hold special
	/// information, 1000 to 1071 are named fonts, and 4000 to 4049 are indexed machine fonts.
	/// </summary>
	public enum FontFamily : ushort
	{
		/// <summary>
		/// Packed with FontStyle.Unset this gives 0, the value IsCompletelyUnset and
		/// FontConstants.UnsetFontFamilyStyle expect.
		/// </summary>
		Unset = 0x0000,
		/// <summary>
		/// Packed with FontStyle.Unknown this gives 0x0001FFFF, the only value IsCompletelyUnknown
		/// accepts.
		/// </summary>
		Unknown = 0x0001,
		/// <summary>
		/// IsInhomogeneousFamily compares the extracted family to this value directly rather than
		/// going through FontFamilyHelper.
		/// </summary>
		Inhomogeneous = 0x0002,
		Handwriting = 0x0003,
		HandCursive = 0x0004,
		/// <summary>
		/// ReturnUnknownHandwriting pairs this with FontStyle.Unknown, giving 0x0005FFFF.
		/// </summary>
		UnknownHandwriting = 0x0005,
		/// <summary>
		/// ReturnUnknownMachinePrint pairs this with FontStyle.Unknown (0x0006FFFF), and
		/// IsUnknownMachineprint matches it by equality.
		/// </summary>
		UnknownMachineprint = 0x0006,
		Monospaced = 0x0007,
		Serif = 0x0008,
		Sansserif = 0x0009,
		/// <summary>
		/// The helper's named-font filters use the literal 10 instead of this member, so changing
		/// this value does not move their lower bound.
		/// </summary>
		LastSpecialFontInformation = 0x000A




		,Agency = 1000,
		/// <summary>
		/// Named fonts must stay consecutive from here, because the helper's lists take every value
		/// in the window from 11 up to 1071.
		/// </summary>
		Angsana = 1001,
		ArialUnicode = 1002,
		Arial = 1003,
		BaskervilleOldFace = 1004,
		Batang = 1005,
		Bell = 1006,
		Bodoni = 1007,
		BookAntiqua = 1008,
		BookmanOldStyle = 1009,
		Browallia = 1010,
		Calibri = 1011,
		Cambria = 1012,
		Candara = 1013,
		Centaur = 1014,
		CenturyGothic = 1015,
		CenturySchoolbook = 1016,
		Chiller = 1017,
		ComicSans = 1018,
		Consolas = 1019,
		Constantia = 1020,
		Corbel = 1021,
		Cordia = 1022,
		CourierNew = 1023,
		Dillenia = 1024,
		Dotum = 1025,
		Elephant = 1026,
		Eucrosia = 1027,
		Euphemia = 1028,
		FangSong = 1029,
		FranklinGothicBook = 1030,
		FranklinGothicDemi = 1031,
		Freesia = 1032,
		FreestyleScript = 1033,
		Garamond = 1034,
		Georgia = 1035,
		GillSans = 1036,
		Gulim = 1037,
		Gungsuh = 1038,
		Haettenschweiler = 1039,
		Impact = 1040,
		Jasmine = 1041,
		Leelawadee = 1042,
		Lily = 1043,
		LucidaConsole = 1044,
		LucidaSansUnicode = 1045,
		MalgunGothic = 1046,
		Meiryo = 1047,
		MicrosoftSansSerif = 1048,
		MingLiU = 1049,
		MSGothic = 1050,
		MSMincho = 1051,
		MSReferenceSansSerif = 1052,
		OCRAExtended = 1053,
		PalatinoLinotype = 1054,
		Rockwell = 1055,
		SegoeUI = 1056,
		SimHei = 1057,
		SimSun = 1058,
		Sylfaen = 1059,
		Symbol = 1060,
		Tahoma = 1061,
		TimesNewRoman = 1062,
		THKrub = 1063,
		THSarabun = 1064,
		Trebuchet = 1065,
		Verdana = 1066,
		SourceHanSansCN = 1067,
		SourceHanSansTW = 1068,
		SourceHanSansJP = 1069,
		SourceHanSansK = 1070,
		/// <summary>
		/// With the exclusive bound at 1072, this value still passes, so Ubuntu gets four entries
		/// in the family-style list, for example (1071 &lt;&lt; 16) | 0x10 for its Regular entry.
		/// </summary>
		Ubuntu = 1071,




		/// <summary>
		/// This is the exclusive upper bound (&lt; 1072) in the helper's named-font list, so it
		/// must stay one above the last real font.
		/// </summary>
		LastTrueFontFamily = 1072




		//machine fonts could be machine fonts from EvroLia libraries, so EvroLia could analyze which characters do they contain

		, IndexedMachineFont0 = 4000
		, IndexedMachineFont1 = 4001
		, IndexedMachineFont2 = 4002
		, IndexedMachineFont3 = 4003
		, IndexedMachineFont4 = 4004
		, IndexedMachineFont5 = 4005
		, IndexedMachineFont6 = 4006
		, IndexedMachineFont7 = 4007
		, IndexedMachineFont8 = 4008
		, IndexedMachineFont9 = 4009
		, IndexedMachineFont10 = 4010
		, IndexedMachineFont11 = 4011
		, IndexedMachineFont12 = 4012
		, IndexedMachineFont13 = 4013
		, IndexedMachineFont14 = 4014
		, IndexedMachineFont15 = 4015
		, IndexedMachineFont16 = 4016
		, IndexedMachineFont17 = 4017
		, IndexedMachineFont18 = 4018
		, IndexedMachineFont19 = 4019
		, IndexedMachineFont20 = 4020
		, IndexedMachineFont21 = 4021
		, IndexedMachineFont22 = 4022
		, IndexedMachineFont23 = 4023
		, IndexedMachineFont24 = 4024
		, IndexedMachineFont25 = 4025
		, IndexedMachineFont26 = 4026
		, IndexedMachineFont27 = 4027
		, IndexedMachineFont28 = 4028
		, IndexedMachineFont29 = 4029
		, IndexedMachineFont30 = 4030
		, IndexedMachineFont31 = 4031
		, IndexedMachineFont32 = 4032
		, IndexedMachineFont33 = 4033
		, IndexedMachineFont34 = 4034
		, IndexedMachineFont35 = 4035
		, IndexedMachineFont36 = 4036
		, IndexedMachineFont37 = 4037
		, IndexedMachineFont38 = 4038
		, IndexedMachineFont39 = 4039
		, IndexedMachineFont40 = 4040
		, IndexedMachineFont41 = 4041
		, IndexedMachineFont42 = 4042
		, IndexedMachineFont43 = 4043
		, IndexedMachineFont44 = 4044
		, IndexedMachineFont45 = 4045
		, IndexedMachineFont46 = 4046
		, IndexedMachineFont47 = 4047
		, IndexedMachineFont48 = 4048
		, IndexedMachineFont49 = 4049

		, LastIndexedMachineFont = 4050
	}
}
