/*
 * Scores a path of character proposals through a text line graph by blending how much of the line
 * segment's width the path's non-space characters cover with their average confidence, then
 * scaling by how many characters count as certain electronic text. Each call to
 * GetInfoOfExtensionWith returns a fresh object holding the sums for the path one step longer, so
 * branching paths never share counters. The geometry of the previous covering character is carried
 * into the new object, so each character's coverage is measured against the one before it.
 * GetTotalQuality folds the sums into one integer, where a higher value means a better path.
 */
using EvroLia.Graph;
using EvroLia.DocumentObjects;
using EvroLia.Geometry;

namespace EvroLia.ControlCenter
{
    /// <summary>
    /// Class for the calculation of a calc judgement (Info) of a path (through the character graph in the textline graph),
    /// when all choices of the path to the end has been made. Here, the judgement is based on the total confidence.
    ///
    /// The judgement is based on whether there is a certain pdf character within the text and the average of the confidences at 
    /// the current point. A path with a PDF character is always preferred.
    /// </summary>
    public class PreferPdf_or_AverageConfidenceProposal: IPathInformation<CharacterProposalWithGraphInfo, int>
    {
        /// <summary>
        /// Sum of per-character confidences; origin characters add 255 each, so dividing by 255
        /// times _length gives 1.0 for a path made only of origin characters.
        /// </summary>
        private int _totalConfidence;
        /// <summary>
        /// Count of non-null extensions, used as the divisor of the average confidence.
        /// </summary>
        private int _length;
        /// <summary>
        /// Non-space origin characters plus origin spaces that have no non-space parallel.
        /// </summary>
        private int _numberOfCertainPDFChars;
        /// <summary>
        /// Geometry of the previous non-space character that added coverage; null at the path start
        /// and again after any extension that does not set it.
        /// </summary>
        private IntParallelogram _lastBlackGeo;
        /// <summary>
        /// Running sum of covered widths, each taken as a fraction of the segment width.
        /// </summary>
        private double _blackCoverage;
        /// <summary>
        /// Width of the parent text line segment; zero means it has not been read yet.
        /// </summary>
        private double _segmentWidth;


        /// <summary>
        /// Default constructor for PreferPdf_or_AverageConfidenceProposal
        /// </summary>
        public PreferPdf_or_AverageConfidenceProposal()
        {
            this._totalConfidence = 0;
            this._length = 0;
            this._numberOfCertainPDFChars = 0;
            this._lastBlackGeo = null;
            this._blackCoverage = 0;
            this._segmentWidth = 0;
        }


        /// <summary>
        /// The AvConf figure is the same average that GetTotalQuality uses.
        /// </summary>
        public override string ToString()
        {
            return "Length: " + this._length + " PDF: " + this._numberOfCertainPDFChars + " Black: " + this._blackCoverage + " AvConf: " + (double)this._totalConfidence / (255.0 * this._length);
        }

        /// <summary>
        /// Builds a new object from this path's sums plus the contribution of data; a null data
        /// adds nothing to any sum and leaves the new object's last geometry null.
        /// </summary>
        public IPathInformation<CharacterProposalWithGraphInfo, int> GetInfoOfExtensionWith(CharacterProposalWithGraphInfo data, int costs)
        {
            PreferPdf_or_AverageConfidenceProposal pi = new PreferPdf_or_AverageConfidenceProposal();

            int curConf;
            int curLength;
            int curCertainPDFChars;
            double newCoverage;

            if (data != null)
            {
                curLength = 1;

                // The width is read from the character's parent segment only while this instance
                // still holds zero; it is stored on this instance, and the returned object starts
                // again at zero.
                if (this._segmentWidth == 0)
                {
                    Character ch = data.ParentCharacter;
                    if (ch != null)
                    {
                        TextLineSegment tls = ch.Parent as TextLineSegment;
                        this._segmentWidth = tls.Geometry.GetWidth();
                    }
                }

                // Spaces add no coverage and leave the new object's last geometry null, so the
                // next non-space character is measured as if it were first.
                if (!data.IsSpace())
                {
                    Character ch = data.ParentCharacter;
                    if (ch != null && this._segmentWidth != 0)
                    {
                        IntParallelogram geometry = ch.Geometry;
                        if (this._lastBlackGeo == null)
                        {
                            // With no previous geometry, the character's full width counts.
                            newCoverage = geometry.GetWidth();
                        }
                        else
                        {
                            // The signed distance of P2 from the line through the last geometry's
                            // P1 along E2 decides how much of this character counts as new
                            // coverage.
                            double overlap1 = geometry.P2.GetAbsoluteDistanceFromLine(this._lastBlackGeo.P1, this._lastBlackGeo.E2);
                            if (overlap1 >= 0)
                            {
                                newCoverage = geometry.GetWidth();
                            }
                            else if (overlap1 > -3)
                            {
                                // For a distance above -3 and below 0, only the distance of P3
                                // from the same line counts, floored at 0; at -3 or below nothing
                                // counts.
                                newCoverage = geometry.P3.GetAbsoluteDistanceFromLine(this._lastBlackGeo.P1, this._lastBlackGeo.E2);
                                if (newCoverage < 0)
                                {
                                    newCoverage = 0;
                                }
                            }
                            else
                            {
                                newCoverage = 0;
                            }
                        }

                        // Example: a character 12 units wide on a 600-unit segment adds 0.02 to
                        // the coverage sum.
                        newCoverage = newCoverage / this._segmentWidth;
                        pi._lastBlackGeo = geometry;
                    }
                    else
                    {
                        newCoverage = 0;
                    }
                }
                else
                {
                    newCoverage = 0;
                }

                bool isOrigin = false;
                // A code from the PDF source, or from the ASC_TXT source when not totally
                // rejected, is treated as origin text.
                if (SourceHelper.IsMember(data.CodeSource, Source.PDF))
                {
                    isOrigin = true;
                }
                else if (SourceHelper.IsMember(data.CodeSource, Source.ASC_TXT) && !data.IsTotalReject())
                {
                    isOrigin = true;
                }

                if (isOrigin)
                {
                    // Origin characters get the top confidence 255 whatever their own confidence
                    // value is.
                    curConf = 255;
                    if (!data.IsSpace())
                    {
                        curCertainPDFChars = 1;
                    }
                    else if (!data.HasNonSpaceParallel)
                    {
                        // A space counts as certain only when no non-space alternative runs in
                        // parallel to it.
                        curCertainPDFChars = 1;
                    }
                    else
                    {
                        curCertainPDFChars = 0;
                    }
                }
                else
                {
                    // Non-origin characters use their own total confidence and add no certain
                    // character.
                    curConf = data.CodeConfidence.GetTotalConfidence();
                    curCertainPDFChars = 0;
                }
            }
            else
            {
                curConf = 0;
                curCertainPDFChars = 0;
                newCoverage = 0;
                curLength = 0;
            }

            // Segment width and, outside the coverage branch, the last geometry keep their
            // constructor values in the new object.
            pi._numberOfCertainPDFChars = this._numberOfCertainPDFChars + curCertainPDFChars;
            pi._totalConfidence = this._totalConfidence + curConf;
            pi._length = this._length + curLength;
            pi._blackCoverage = this._blackCoverage + newCoverage;
            return pi;
        }

        /// <summary>
        /// Return a quality figure for the path.
        /// </summary>
        /// <returns>A positive integer number indicating the quality of the path.</returns>
        public int GetTotalQuality()
        {
            int result = 0;
            // Coverage weighs 0.7 and average confidence 0.3, times 255 and the certain count plus
            // one. Example: 2 certain characters, coverage 0.8, total confidence 510 over length 2
            // gives 255 × 3 × (0.56 + 0.3) = 657.9, truncated to 657; with no certain characters
            // the factor is 1.
            result = (int)(255 * (this._numberOfCertainPDFChars + 1) * (0.7 * this._blackCoverage + (1.0 - 0.7) * (double)this._totalConfidence / (255.0 * this._length)));
            return result;
        }
    }
}
