/*
 * Derives a line system (baseline start point and direction, point size and capital height) for
 * one text line segment from the geometry of its recognized symbols. ComputeLineSystemData drives
 * the work: it sorts confident symbols into baseline, base-to-x-height and capital-height sets,
 * estimates capital height and point size from averaged glyph heights, and fits a regression line
 * through the bottom edges of the baseline symbols. The result is then checked against the
 * segment's P2/E1 edge. At each stage where a set is empty or the check fails, it falls back to
 * fixed ratios of the segment's own geometry. The only shared state is the segment given to the
 * constructor; helpers return their results through ref and out parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CT = EvroLia.CharacterSetTools;
using CG = EvroLia.Geometry;
using CD = EvroLia.DocumentObjects;
using CDG = EvroLia.DocumentObjects.Generic;

namespace EvroLia.GeometryPostprocessing
{
    public class LineSystemGenerator
    {
        /// <summary>
        /// Every estimate reads this segment's words and its Geometry (P0, P2, E1, E2); nothing
        /// else is stored between calls.
        /// </summary>
        private CD.TextLineSegment _segment;

        /// <summary>
        /// Upper cap on the confidence cutoff used when picking symbols, so a line with very high
        /// average confidence does not demand more than 200.
        /// </summary>
        private const int QualityThreshold = 200;

        public LineSystemGenerator(CD.TextLineSegment segment)
        {
            _segment = segment;
        }


        public CD.LineSystem ComputeLineSystemData()
        {
            CG.DoubleVector2D baseLineStart = new CG.DoubleVector2D();
            CG.DoubleVector2D baseLineDirection = new CG.DoubleVector2D();

            double capitalHeight = 0.0;
            double pointSize = 0.0;

            // A segment with no words has no symbols to measure, so baseline and sizes come only
            // from the segment box.
            if (_segment.Words.Count > 0)
            {
                // compute topological sets of symbols
                List<CD.CharacterProposal> baseliners, baseToMiddleLiners, capitalHeightSymbols;
                SortSymbolsByLineSystemType(out baseliners, out baseToMiddleLiners, out capitalHeightSymbols);
                EstimateCapitalHeightAndPointSize(ref capitalHeight, ref pointSize, capitalHeightSymbols, baseToMiddleLiners);

                // compute baseline
                if (baseliners.Count > 0)
                {
                    EstimateBaseline(baseliners, ref baseLineStart, ref baseLineDirection, ref pointSize, ref capitalHeight);
                }
                else
                {
                    // Without baseline symbols the baseline is placed on the segment edge P0 + E2
                    // and runs along E1.
                    baseLineStart = (CG.DoubleVector2D)(_segment.Geometry.P0 + _segment.Geometry.E2);
                    baseLineDirection = (CG.DoubleVector2D)_segment.Geometry.E1;
                }
            }
            else
            {
                // The factors 1.3 and 0.78 match the ratios used by
                // ReplacementPointSizeAndCapitalHeightFromSegmentGeo.
                SimpleBaselineEstimate(1.3, 0.78, ref baseLineStart, ref baseLineDirection, ref capitalHeight, ref pointSize);
            }

            CD.LineSystem lineSystem = null;


            if (BaselineIsConsistentWithSegment(baseLineStart, baseLineDirection, pointSize, capitalHeight))
            {
                // Keeps the point size at least 1 before the line system is built.
                if (pointSize < 1.0)
                    pointSize = 1.0;

                lineSystem = new CD.LineSystem(baseLineStart, baseLineDirection, pointSize, capitalHeight);
            }
            else
            {
                // A baseline that crosses the segment's P2/E1 edge is rejected, and the line
                // system is rebuilt on that edge with sizes derived from the segment height alone.
                ReplacementPointSizeAndCapitalHeightFromSegmentGeo(ref capitalHeight, ref pointSize);
                lineSystem = new CD.LineSystem((CG.DoubleVector2D)_segment.Geometry.P2, (CG.DoubleVector2D)_segment.Geometry.E1, pointSize, capitalHeight);
            }

            return lineSystem;
        }

        /// <summary>
        /// Counts symbol pairs that are neighbours inside the same word and whose P2 corners share
        /// the same Y (horizontal lines) or X (vertical lines). lastGeo is reset per word, so pairs
        /// never span two words. Both counts are doubled before returning; EstimateBaseline uses
        /// only the doubled slope0Count, passing it to LinearRegression, and ignores the returned
        /// ratio.
        /// </summary>
        private double Slope0Count(bool horizontally, out int allCount, out int slope0Count)
        {
            allCount = 0;
            slope0Count = 0;
            CG.IntParallelogram lastGeo = null;
            foreach (CD.Word word in _segment.Words)
            {
                lastGeo = null;
                foreach (CD.CharacterProposal symbol in word.Symbols)
                {
                    allCount++;
                    CD.Character outChar = symbol.Parent as CD.Character;
                    CG.IntParallelogram geo = outChar.Geometry;

                    if (lastGeo != null)
                    {
                        if (horizontally)
                        {
                            if (geo.P2.Y == lastGeo.P2.Y)
                                slope0Count++;
                        }
                        else
                        {
                            if (geo.P2.X == lastGeo.P2.X)
                                slope0Count++;
                        }
                    }

                    lastGeo = geo;
                }

            }

            double ret = (double)slope0Count / (double)allCount;

            allCount = allCount * 2;
            slope0Count = slope0Count * 2;

            return ret;
        }

        /// <summary>
        /// Fits a line through the P2 and P2 + E1 corners of every baseline symbol, orients it to
        /// the segment's reading direction, and anchors its start where the perpendicular from the
        /// segment's P0 meets it.
        /// </summary>
        private void EstimateBaseline(List<CD.CharacterProposal> baseliners, ref CG.DoubleVector2D baseLineStart, ref CG.DoubleVector2D baseLineDirection,
                                        ref double capitalHeight, ref double pointSize)
        {
            CG.Compass direction = _segment.Geometry.GetDirection();

            bool horizontally = (direction == CG.Compass.East || direction == CG.Compass.West);
            int allCount,slope0Count;

            // Only the doubled slope0Count out value is used below.
            Slope0Count(horizontally, out allCount, out slope0Count);

            List<CG.IntVector2D> points = new List<CG.IntVector2D>();
            foreach (CD.CharacterProposal baseliner in baseliners)
            {
                CD.Character outChar = baseliner.Parent as CD.Character;
                CG.IntParallelogram geo = outChar.Geometry;
                points.Add(geo.P2);
                points.Add(geo.P2 + geo.E1);
            }
            double a = 0.0; double b = 0.0;
            // For horizontal text the fit is read as y = a + b·x (point (0, a), direction (1, b));
            // for vertical text as x = a + b·y.
            CG.IntVector2D.LinearRegression(slope0Count, points, out a, out b, horizontally);

            CG.DoubleVector2D p, m;
            if (horizontally)
            {
                int count = points.Count;
                if (count > 0)
                {
                    long distance = points[count - 1].X - points[0].X;

                    if (distance < 0)
                        distance = -distance;

                    // If the slope drifts by less than one unit over the whole X span of the
                    // points, the line is flattened onto the first point's Y. Example: span 400
                    // and b = 0.002 give 0.8, so b becomes 0.
                    if (b != 0 && b * distance < 1 && b * distance > -1)
                    {
                        b = 0;
                        a = points[0].Y;
                    }					
				}

                p = new CG.DoubleVector2D(0, a);
                m = new CG.DoubleVector2D(1, b);

                // Right-to-left text flips the direction so it follows the reading order; North
                // does the same for vertical text.
                if (direction == CG.Compass.West)
                {
                    m = -m;
                }

            }
            else
            {
                p = new CG.DoubleVector2D(a, 0);
                m = new CG.DoubleVector2D(b, 1);

                if (direction == CG.Compass.North)
                {
                    m = -m;
                }
            }

            // Normalizing m makes s below a true distance along the unit normal n.
            m = (1.0 / m.Norm()) * m;

            CG.DoubleVector2D n = m.Perpendicular();

            double s = 0.0;

            bool success = CG.DoubleVector2D.FindLineIntersectionPoint((CG.DoubleVector2D)_segment.Geometry.P0, n, p, m, out s);

            // If the intersection is found, the start is the foot of the perpendicular from P0;
            // otherwise it is pushed along n by the capitalHeight parameter.
            if (success)
                baseLineStart = _segment.Geometry.P0 + s * n;
            else
                baseLineStart = _segment.Geometry.P0 + capitalHeight * n;


            // The direction keeps the fitted orientation but takes the length of the segment's E1.
            baseLineDirection = _segment.Geometry.E1.Norm() * m;
        }

        /// <summary>
        /// Averages the E2 lengths of capital-height symbols, scaling Arabic ones by 1.1. Only if
        /// that set is empty does it use base-to-x-height symbols scaled by 1.5. Symbols without a
        /// Character parent or geometry are skipped. Example: heights 30 and 32 give capitalHeight
        /// 31 and pointSize 31 / 0.78 ≈ 39.7. If nothing usable is counted, the segment-height
        /// replacement is used.
        /// </summary>
        private void EstimateCapitalHeightAndPointSize(ref double pointSize, ref double capitalHeight,
                    List<CD.CharacterProposal> capitalHeightSymbols, List<CD.CharacterProposal> baseToMiddleLiners)
        {
            int count = 0;
            double capitalHeightSum = 0;


            if (capitalHeightSymbols.Count > 0)
            {
                // estimate from CapitalHeighters
                foreach (CD.CharacterProposal symbol in capitalHeightSymbols)
                {
                    CD.Character outChar = symbol.Parent as CD.Character;
                    if (outChar != null)
                    {
                        CG.IntParallelogram geo = outChar.Geometry;
                        if (geo != null)
                        {
                            if (CT.UnicodeBlockTools.GetBlock(symbol.Code) == CT.UnicodeBlock.Arabic)
                            {
                                double arabicCorrectionFactor = 1.1;
                                capitalHeightSum += arabicCorrectionFactor * geo.E2.Norm();
                            }
                            else
                            {
                                capitalHeightSum += geo.E2.Norm();
                            }
                            count++;
                        }
                    }
                }
            }

            else if (baseToMiddleLiners.Count > 0)
            {
                // estimate from BaseToXHeighters
                foreach (CD.CharacterProposal symbol in baseToMiddleLiners)
                {
                    CD.Character outChar = symbol.Parent as CD.Character;

                    if (outChar != null)
                    {
                        CG.IntParallelogram geo = outChar.Geometry;
                        if (geo != null)
                        {
                            double secureCorrectionFactor = 1.5;

                            capitalHeightSum += geo.E2.Norm() * secureCorrectionFactor;
                            count++;
                        }
                    }
                }
            }

            if (count > 0)
            {
                capitalHeight = capitalHeightSum / (double)count;
                pointSize = PointSizeFromCapitalHeight(pointSize, capitalHeight);
            }
            else
            {
                ReplacementPointSizeAndCapitalHeightFromSegmentGeo(ref pointSize, ref capitalHeight);
            }
        }

        /// <summary>
        /// The incoming pointSize is overwritten; the result is capitalHeight divided by the Latin
        /// ratio 0.78.
        /// </summary>
        private static double PointSizeFromCapitalHeight(double pointSize, double capitalHeight)
        {
            double LatinCapitalHeight = 0.78;

            pointSize = capitalHeight / LatinCapitalHeight;

            return pointSize;
        }

        /// <summary>
        /// Example: an E2 length of 30 gives pointSize 39 and capitalHeight 30.42.
        /// </summary>
        private void ReplacementPointSizeAndCapitalHeightFromSegmentGeo(ref double pointSize, ref double capitalHeight)
        {
            double LatinPointSizeToDescender = 1.3;
            double LatinCapitalHeight = 0.78;

            pointSize = LatinPointSizeToDescender * _segment.Geometry.E2.Norm();
            capitalHeight = LatinCapitalHeight * pointSize;
        }



        /// <summary>
        /// The first pass gathers counts and total confidence; the second keeps only symbols at or
        /// above the cutoff. One symbol may land in several sets. With no symbols, all three lists
        /// are returned empty.
        /// </summary>
        private void SortSymbolsByLineSystemType(out List<CD.CharacterProposal> baseliners, out List<CD.CharacterProposal> baseToMiddleLiners, out List<CD.CharacterProposal> capitalHeightSymbols)
        {
            // generate starting sets
            baseliners = new List<CD.CharacterProposal>();
            baseToMiddleLiners = new List<CD.CharacterProposal>();
            capitalHeightSymbols = new List<CD.CharacterProposal>();

            long symbolCount = 0;
            long digitCount = 0;
            long confidenceSum = 0;

            foreach (CD.Word w in _segment.Words)
            {
                foreach (CD.CharacterProposal symbol in w.Symbols)
                {
                    symbolCount++;
                    if (symbol.IsDigit())
                        digitCount++;

                    confidenceSum += symbol.GetTotalConfidence();
                }
            }

            // This return also keeps the averages below from dividing by zero.
            if (symbolCount == 0)
                return;

            //
            //  This is a filter for using digits to estimate the BaseLine in Greek documents.
            //  In other languages digits don't appear often. We must check whether there are real digits 
            //  or a digit like character inside words. 
            // 
            //  If OnlyDigits = true then most symbols are digits
            //  => digits should be used for baseLine estimation!
            //
            bool OnlyDigits = (digitCount >= (long)(0.6 * symbolCount)) ? true : false;

            // take top quality only
            double CContrast = 0.8;
            // The cutoff is 0.8 times the mean confidence, capped at QualityThreshold. Example:
            // mean 150 gives 120; mean 300 gives 240, capped to 200.
            int limitConfidence = (int)Math.Min(CContrast * confidenceSum / (double)symbolCount, (double)QualityThreshold);
            foreach (CD.Word w in _segment.Words)
            {
                foreach (CD.CharacterProposal symbol in w.Symbols)
                {
                    if (symbol.GetTotalConfidence() >= limitConfidence)
                    {
                        // fill in into starting sets
                        if (CT.FontMetricsHelper.IsBaseLiner(symbol.Code) || (symbol.IsDigit() && (OnlyDigits == true)))
                            baseliners.Add(symbol);
                        if (CT.FontMetricsHelper.IsBaseToXHeighter(symbol.Code))
                            baseToMiddleLiners.Add(symbol);
                        if (CT.FontMetricsHelper.IsCapitalHeightSymbol(symbol.Code) || (symbol.IsDigit() && (OnlyDigits == true)))
                            capitalHeightSymbols.Add(symbol);
                    }
                }
            }
        }

        /// <summary>
        /// Places the baseline at P0 + capitalHeightPerCent·E2 along E1. pointSize is spaceFactor
        /// times the E2 length, and capitalHeight is capitalHeightPerCent times pointSize.
        /// </summary>
        private void SimpleBaselineEstimate(double spaceFactor, double capitalHeightPerCent,
                                            ref CG.DoubleVector2D baseLineStart, ref CG.DoubleVector2D baseLineDirection,
                                            ref double pointSize, ref double capitalHeight)
        {
            baseLineStart = _segment.Geometry.P0 + capitalHeightPerCent * _segment.Geometry.E2;
            baseLineDirection = (CG.DoubleVector2D)_segment.Geometry.E1;
            pointSize = spaceFactor * _segment.Geometry.E2.Norm();
            capitalHeight = capitalHeightPerCent * pointSize;
        }

        /// <summary>
        /// Returns true when the baseline does not cross the segment's P2 to P2 + E1 edge. A
        /// crossing counts only if either returned parameter lies strictly between 0.1 and 0.9, so
        /// crossings near the ends are tolerated.
        /// </summary>
        private bool BaselineIsConsistentWithSegment(CG.DoubleVector2D baseLineStart, CG.DoubleVector2D baseLineDirection,
                                                        double capHeight, double PointSize)
        {
            bool result = true; // baseline is consistent per default

            double c1;
            double c2;

            if (CG.DoubleVector2D.FindSegmentIntersectionPoint(baseLineStart, baseLineStart + baseLineDirection, (CG.DoubleVector2D)_segment.Geometry.P2, (CG.DoubleVector2D)(_segment.Geometry.P2 + _segment.Geometry.E1), out c1, out c2))
            {
                // there is an intersection point
                if ((c1 > 0.1 && c1 < 0.9) || (c2 > 0.1 && c2 < 0.9))
                {
                    // intersection point is not outside bIw area 
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Snaps a baseline vector that is almost, but not exactly, aligned with the segment's
        /// compass axis onto that axis, keeping its length. Example: (1000, 10) on an East segment
        /// has cosine ≈ 0.99995, so it becomes (≈1000.05, 0).
        /// </summary>
        private CG.DoubleVector2D CorrectSmallDistortions(CG.DoubleVector2D inBaseline)
        {
            CG.Compass Dir = _segment.Geometry.GetDirection();
            double norm = inBaseline.Norm();

            CG.DoubleVector2D res = inBaseline;

            // Default axis for East and for any other Compass value is (1, 0).
            CG.DoubleVector2D dir = (CG.DoubleVector2D)new CG.IntVector2D(1, 0);
            switch (Dir)
            {
                case CG.Compass.East:
                    break;
                case CG.Compass.South:
                    dir = (CG.DoubleVector2D)new CG.IntVector2D(0, -1);
                    break;
                case CG.Compass.West:
                    dir = (CG.DoubleVector2D)new CG.IntVector2D(-1, 0);
                    break;
                case CG.Compass.North:
                    dir = (CG.DoubleVector2D)new CG.IntVector2D(0, 1);
                    break;
            }

            double cosAlpha = inBaseline * dir / norm;
            // Vectors already exactly aligned are left unchanged.
            if (cosAlpha != 1.0 && cosAlpha > 0.999848)
            {
                res = norm * dir;
            }

            return res;
        }
    }
}
