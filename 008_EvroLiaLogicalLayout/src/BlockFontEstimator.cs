using System;
using System.IO;
using System.Collections.Generic;
using EvroLia.CharacterSetTools;
using EvroLia.DocumentObjects;
using EvroLia.Messaging;

namespace EvroLia.LogicalLayout
{
	/// <summary> Represents a text block and is capable of determining its most representative font by asking the sub-levels taking into account
	/// language information. </summary>
	public class BlockFontEstimator : IFontEstimator
	{
		/// <summary> If only the most significative values are needed to be returned, the relative threshold to be used. </summary>
		public const float UnknownThreshold = 0.0f;
		/// <summary> If only the most significative values are needed to be returned, the relative threshold to be used. </summary>
		public const float RelativeToBestThreshold = 0.0f;
		#region protected data members
		/// <summary> The text block. </summary>
		protected TextBlock _block;
		/// <summary> Keeps statistics information about the font of the text block. </summary>
		protected FontStatistics _fontStatistics;
		/// <summary> The languages that apply to the text block. </summary>
		protected List<Language> _languages = new List<Language>();
		/// <summary> File name to write test info. </summary>
		protected string _testOutputFile;
		/// <summary>
		/// Optional map from family to size to pitch list, passed on to the pitch adjustment; it
		/// stays null when the first constructor is used.
		/// </summary>
		private Dictionary<FontFamily, Dictionary<Int32, List<Int32>>> _familySpecificFontSizeToPitchListDictionary;
		#endregion
		#region Constructor
		/// <summary> Constructor of the class. </summary>
		/// <param name="block"> The text block. </param>
		/// <param name="languages"> The languages. </param>
		/// <param name="testOutputFileLines"> Contains the filename of the file to write the content corrected lines. </param>
		/// <param name="testOutputFile"> Contains the filename of the file to write font info. </param>
		public BlockFontEstimator(TextBlock block, List<Language> languages, string testOutputFileLines = null, string testOutputFile = null)
		{
			// The line-file parameter of this constructor is not stored; only the font test file
			// is kept.
			_block = block;
			LowerLevelEstimators = new List<IFontEstimator>();
			_testOutputFile = testOutputFile;
			_languages = languages;
		}

		/// <summary> Constructor of the class, for the cases pitch is needed to be known. </summary>
		/// <param name="block"> The text block. </param>
		/// <param name="languages"> The languages. </param>
		/// <param name="familySpecificFontSizeToPitchListDictionary"> Conaintains for each family a dictionary from size to pitch list. </param>
		/// <param name="testOutputFile"> Contains the filename of the file to write font info. </param>
		public BlockFontEstimator(TextBlock block, List<Language> languages, Dictionary<FontFamily, Dictionary<Int32, List<Int32>>> familySpecificFontSizeToPitchListDictionary, string testOutputFile = null)
		{
			_block = block;
			LowerLevelEstimators = new List<IFontEstimator>();
			_testOutputFile = testOutputFile;
			_languages = languages;
			// May be null; it is handed unchanged to FinalFontUpdater.AdjustPitch.
			_familySpecificFontSizeToPitchListDictionary = familySpecificFontSizeToPitchListDictionary;
		}
		#endregion
		#region Implementation of IFontEstimator properties

		/// <summary> Returns the text block. </summary>
		public IDocumentObjectWithFont Data
		{
			get { return _block; }
		}

		/// <summary> Returns all the line estimators of the block. </summary>
		public List<IFontEstimator> LowerLevelEstimators { get; set; }

		/// <summary> Returns the font statistics map the block. </summary>
		public FontStatistics FontStatistics
		{
			get { return _fontStatistics; }
		}
		#endregion
		#region Implementation of IFontEstimator methods

		/// <summary> Determine the most representative font in a text block. </summary>
		public void DetermineRepresentativeFont()
		{
			GenerateFontStatistics();
			List<KeyValuePair<UInt32, UInt64>> sortedFontFamilyStyleList = _fontStatistics.GetSortedListOfMostRepresentativeFontFamilyStyles(RelativeToBestThreshold, UnknownThreshold);
            // Only the first entry is used, so the block gets a single size shared by all of its
            // family-style entries.
            List<KeyValuePair<Int32, UInt64>> sortedFontSizeList = FontStatistics.GetFrequencySortedFontSizeList();
            if (sortedFontSizeList == null || sortedFontSizeList.Count == 0)
            {
                // An empty size list means no line gave font statistics, for example when every
                // line was already fully processed from PDF.
                throw new Hint(HintType.TextBlockWithMoreThanOneFamily);
            }
			int mostRepresentativeFontSize = sortedFontSizeList[0].Key;
			// One FontProperty is appended per family-style entry, in the order the statistics
			// return, so index 0 holds the best family-style.
			foreach (KeyValuePair<UInt32, UInt64> kV in sortedFontFamilyStyleList)
			{
				FontProperty fp = new FontProperty(kV.Key, mostRepresentativeFontSize);
				_block.FontProperties.Add(fp);
			}
			TestOutput();
		}

		/// <summary> In this level, the statistics information * confidence *sortedFontFamilyStyleList values of each line is used to obtain the font and 
		/// pitch statistics information of each text line. </summary>
		public void GenerateFontStatistics()
		{
			// Statistics are rebuilt from scratch on each call, but LowerLevelEstimators is not
			// cleared, so calling this twice adds the line estimators again.
			_fontStatistics = new FontStatistics();
			foreach (TextLine line in _block.TextLines)
			{
				// Lines whose font came entirely from PDF are skipped, so they add neither an
				// estimator nor statistics.
				if (!line.IsCompletelyFontProcessedFromPDF())
				{
					LineFontEstimator lineEstimator = new LineFontEstimator(line, _languages);
					LowerLevelEstimators.Add(lineEstimator);
					// The line font must be determined before its FontProperties are added to the
					// block statistics.
					lineEstimator.DetermineRepresentativeFont();
					_fontStatistics.AddFontPropertyList(line.FontProperties);
				}
			}
		}

		/// <summary> Homogenize the least important font information of each text line, to the the most representative one of the text block to 
		/// which it belongs. </summary>
		public void HomogenizeFont()
		{
			if (_block != null)
			{
				// A block fully processed from PDF keeps its fonts; only the final updater steps
				// below run on it.
				if (!_block.IsCompletelyFontProcessedFromPDF())
				{
					DetermineRepresentativeFont();
					// Needs DetermineRepresentativeFont first, since it reads
					// _block.FontProperties[0].
					HomogenizeBlockWithUnsetFont();
				}
				// Stays -1 when the block's parent is not a Page.
				int horizontalResolution = -1;
				Page auxPage = _block != null ? _block.Parent as Page : null;
				if (auxPage != null)
				{
					horizontalResolution = auxPage.HorizontalResolution;
				}
				FinalFontUpdater fontUpdater = new FinalFontUpdater(_languages, horizontalResolution);
				// The separator font is adjusted before the general update and the pitch
				// adjustment.
				fontUpdater.AdjustSeparatorFont(_block);
				fontUpdater.UpdateFont(_block);
				fontUpdater.AdjustPitch(_block, _familySpecificFontSizeToPitchListDictionary);
			}
		}

		/// <summary> To obtain text of the estimator, for develop test purposes. </summary>
		/// <returns> Returns the text of the text block. </returns>
		public string DataInfoToString()
		{
			String text = "Upper level: ";
			if (_block.FontProperties.Count > 0)
				text += _block.FontProperties[0].FontFamily + "/" + _block.FontProperties[0].FontStyle + "/" + _block.FontProperties[0].FontSize;
			text = text + " " + _block.FontSource + " ";
			return (text);
		}

		#endregion
		#region Implementation of test functions

		/// <summary> Auxiliary function to write to a test output file the font statistics for each of the lines of the block. </summary>
		private void TestOutput()
		{
			if (_testOutputFile != null)
			{
				// Opened in append mode, so output from successive blocks adds up in the same
				// file.
				StreamWriter sw = new StreamWriter(_testOutputFile, true);
				if (sw != null)
				{
					String refText = "B:";
					if (FontStatistics != null)
						FontStatistics.PrintStatistics(sw, refText);
					int k = 0;
					// The cast in the foreach assumes every lower-level estimator is a
					// LineFontEstimator, and below every word estimator a WordFontEstimator.
					foreach (LineFontEstimator lE in LowerLevelEstimators)
					{
						refText = "L" + k.ToString() + ":";
						if (lE.FontStatistics != null)
							lE.FontStatistics.PrintStatistics(sw, refText);
						int j = 0;
						foreach (WordFontEstimator wE in lE.LowerLevelEstimators)
						{
							refText = "W" + j.ToString() + ":";
							if (wE.FontStatistics != null)
								wE.FontStatistics.PrintStatistics(sw, refText);
							sw.WriteLine(wE.DataInfoToString());
							j++;
						}
						sw.WriteLine(lE.DataInfoToString());
						k++;
					}
					sw.WriteLine(DataInfoToString());
					sw.Close();
				}
			}
		}
		#endregion
		#region Auxiliary private functions

		/// <summary> Homogenize the font of all lines that do not have font extracted from the PDF from a block that has. </summary>
		private void HomogenizeBlockWithUnsetFont()
		{
			FontFamily padre = _block.FontProperties[0].FontFamily;
			// Lines are rewritten only when the block's best family counts as machine.
			if (FontFamilyHelper.IsMachine(padre))
			{
				FontFamily bestContrast = GetBestContrastFamily(_block.FontProperties);
				FontStyle padreStyle = _block.FontProperties[0].FontStyle;
				Int32 padreSize = _block.FontProperties[0].FontSize;
				foreach (IFontEstimator lineEstimator in LowerLevelEstimators)
				{
					TextLine line = lineEstimator.Data as TextLine;
					if (line != null)
					{
						// Reads index 0 of each line's FontProperties, so every line estimator
						// must have produced at least one font property.
						FontFamily lineChild = line.FontProperties[0].FontFamily;
						FontStyle lineStyle = line.FontProperties[0].FontStyle;
						Int32 lineSize = line.FontProperties[0].FontSize;
						Int32 inserSize = padreSize;
						FontFamily insertFamily = padre;
						FontStyle insertStyle = padreStyle;
						// When the line's own family contrasts with the block's, the best
						// contrasting block family is used only if the line's family has no second
						// alternative, or its second alternative does not contrast with it, and
						// that block family does not contrast with the line's family either;
						// otherwise the block's family is used.
						if (FontFamilyHelper.Contrast(lineChild, padre))
						{
							bool lastLine = false;
							if (line.FontProperties.Count == 1)
								lastLine = true;
							else
								if (!FontFamilyHelper.Contrast(lineChild, line.FontProperties[1].FontFamily))
								lastLine = true;
							//When the last line has different font family and style in the last line, this applies also to the next.
							if (lastLine)
								if (bestContrast != default(FontFamily) && !FontFamilyHelper.Contrast(lineChild, bestContrast))
									insertFamily = bestContrast;
						}
						// Style and size are decided on their own: the line keeps its own value
						// only where it contrasts with the block's.
						if (FontStyleHelper.Contrast(lineStyle, padreStyle))
							insertStyle = lineStyle;
						if (FontHelper.ContrastingSizes(lineSize, padreSize))
							inserSize = lineSize;
						// Inserting at index 0 makes the merged font the line's best one and keeps
						// its earlier proposals behind it.
						line.FontProperties.Insert(0, new FontProperty(insertFamily, insertStyle, inserSize));
						lineEstimator.HomogenizeFont();
					}
				}
			}
		}

		/// <summary> Returns that family that contrast with the family of the block that is more representative. </summary>
		/// <param name="alternativeList"> The list of alternative fonts for the block. </param>
		/// <returns>Returns the contrast family if any, the default family value if none. </returns>
		private FontFamily GetBestContrastFamily(List<IFontProperty> alternativeList)
		{
			FontFamily bestContrast = default(FontFamily);

			FontFamily family1 = _block.FontProperties[0].FontFamily;
			int listCount = _block.FontProperties.Count;
			// Starts at 1 because index 0 is the reference family; the first contrasting entry in
			// list order wins.
			for (int i = 1; i < listCount; i++)
			{
				if (FontFamilyHelper.Contrast(family1, _block.FontProperties[i].FontFamily))
				{
					bestContrast = _block.FontProperties[i].FontFamily;
					break;
				}
			}
			// Returns default(FontFamily) when no entry contrasts, and the caller tests for that
			// value.
			return bestContrast;
		}

		#endregion
	}
}
