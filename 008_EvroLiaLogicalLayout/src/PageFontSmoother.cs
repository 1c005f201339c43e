/*
 * Replaces the character pitch of text line segments on a page with one representative pitch per
 * font family and point size. FindRepresentativePitches first averages the pitch lists given to
 * the constructor into one rounded value per family and size. Smooth then walks every text block,
 * line and segment, and writes that value onto segments whose first font is a machine font known
 * by name. OCR segments without such a font take the pitch of the last machine-font segment before
 * them in the same line. Only segment pitches change; the dictionary passed in is only read.
 */
namespace EvroLia.LogicalLayout
{
    using System.Collections.Generic;
    using EvroLia.DocumentObjects;
    using EvroLia.Geometry;

    /// <summary>
    /// Class to smooth variations in the font size and character pitch of a document page.
    /// </summary>
    public class PageFontSmoother
    {
        #region Fields (2) 

        /// <summary>
        /// Page instance to smooth the font and character pitch properties.
        /// </summary>
        private Page _page;

        /// <summary>
        /// First Key: <see cref="FontFamily"/>, Second Key: Point FontSize, Value: List of character pitch values.
        /// </summary>
        private Dictionary<FontFamily, Dictionary<int, List<int>>> _familySpecificFontSizeToPitchListDictionary;
        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        /// Initializes a new instance of the <see cref="PageFontSmoother"/> class.
        /// </summary>
        /// <param name="page">Page instance to smooth the font and character pitch properties.</param>
        /// <param name="familySpecificFontSizeToPitchListDictionary">First Key: <see cref="FontFamily"/>, Second Key: Point FontSize, Value: List of character pitch values.</param>
        public PageFontSmoother(Page page, Dictionary<FontFamily, Dictionary<int, List<int>>> familySpecificFontSizeToPitchListDictionary)
        {
            _page = page;
            _familySpecificFontSizeToPitchListDictionary = familySpecificFontSizeToPitchListDictionary;
        }
        #endregion Constructors 

        #region Methods (2) 

        // Public Methods (1) 

        /// <summary>
        /// Replaces font size and character pitch properties by representative values to smooth font/pitch variances.
        /// </summary>
        public void Smooth()
        {
            // The table is built once per call, before any segment is touched, so every segment on
            // the page is matched against the same averages.
            Dictionary<FontFamily, Dictionary<int, int>> familyToMachineFontSizeToPitch = null;
            familyToMachineFontSizeToPitch = FindRepresentativePitches();

            // A resolution of -1 keeps segment font sizes as they are; any other value converts
            // them from pixels to points before the table lookup.
            int horizontalResolution = _page.HorizontalResolution;

            foreach (IBlock block in _page.Blocks)
            {
                // Blocks that are not text blocks are skipped and keep their pitches.
                TextBlock textBlock = block as TextBlock;
                if (textBlock != null)
                {
                    foreach (TextLine line in textBlock.TextLines)
                    {
                        // Reset for each line, so a carried pitch never crosses lines; an OCR
                        // segment that comes before any machine-font segment in its line gets -1.
                        int lastPitch = -1;
                        foreach (TextLineSegment segment in line.TextLineSegments)
                        {
                            if (segment.FontProperties.Count > 0)
                            {
                                // Only the first font property decides the family and size for the
                                // whole segment.
                                FontFamily fontFamily = segment.FontProperties[0].FontFamily;

                                if (FontFamilyHelper.IsMachineFontKnownByName(fontFamily))
                                {
                                    int fontSize = segment.FontProperties[0].FontSize;
                                    if (horizontalResolution != -1)
                                    {
                                        // Adding 0.5 before the cast rounds positive sizes to the
                                        // nearest point, so 11.6 points becomes 12.
                                        fontSize = (int)(Constants.TransformPixelToPoint(segment.FontProperties[0].FontSize, horizontalResolution) + 0.5);
                                    }

                                    // A size of zero or less, or a family or size missing from the
                                    // table, leaves the segment's own pitch unchanged, and that
                                    // pitch still becomes lastPitch below.
                                    if (fontSize > 0 && familyToMachineFontSizeToPitch.ContainsKey(fontFamily) && familyToMachineFontSizeToPitch[fontFamily].ContainsKey(fontSize))
                                    {
                                        int machinePitch = familyToMachineFontSizeToPitch[fontFamily][fontSize];
                                        segment.Pitch = machinePitch;
                                    }

                                    lastPitch = segment.Pitch;
                                }
                                else
                                {
                                    // Segments in fonts that are not known machine fonts keep
                                    // their own pitch unless their font came from OCR.
                                    if (segment.FontSource == FontSource.OCR)
                                    {
                                        segment.Pitch = lastPitch;
                                    }
                                }
                            }
                            else
                            {
                                if (segment.FontSource == FontSource.OCR)
                                {
                                    segment.Pitch = lastPitch;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion Methods 

        /// <summary>
        /// Averages each pitch list and rounds to the nearest integer. Pitches 10, 11 and 12 give
        /// 11, and pitches 10 and 11 give 10.5, which rounds to 11. Every family and size key in
        /// the input gets an entry in the result.
        /// </summary>
        private Dictionary<FontFamily, Dictionary<int, int>> FindRepresentativePitches()
        {
            Dictionary<FontFamily, Dictionary<int, int>> familyToMachineFontSizeToPitch = new Dictionary<FontFamily, Dictionary<int, int>>();
            foreach (FontFamily currentFamily in _familySpecificFontSizeToPitchListDictionary.Keys)
            {
                Dictionary<int, int> machineFontSizeToPitch = new Dictionary<int, int>();
                familyToMachineFontSizeToPitch.Add(currentFamily, machineFontSizeToPitch);

                foreach (int currentFontSize in _familySpecificFontSizeToPitchListDictionary[currentFamily].Keys)
                {
                    List<int> pitchList = _familySpecificFontSizeToPitchListDictionary[currentFamily][currentFontSize];
                    double avPitch = 0;
                    // A null or empty list leaves the average at 0, so that size is stored with
                    // pitch 0.
                    if (pitchList != null && pitchList.Count > 0)
                    {
                        foreach (int currentPitch in pitchList)
                        {
                            avPitch += currentPitch;
                        }
                        avPitch = avPitch / pitchList.Count;
                    }

                    machineFontSizeToPitch.Add(currentFontSize, (int)(avPitch + 0.5));
                }
            }
            return familyToMachineFontSizeToPitch;
        }
    }
}
