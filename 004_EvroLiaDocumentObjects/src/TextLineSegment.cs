/*
 * Models one segment of a text line as a set of character nodes joined by a segmentation graph,
 * plus an optional list of recognized words whose symbols point back at proposals inside those
 * characters. The graph is stored in _graphTopology as a flat int list. Every insertion or removal
 * of characters goes through helpers that keep it consistent: removal bridges each predecessor to
 * the removed node's successors and renumbers the rest, while insertion appends the new characters
 * as a chain and wires it between given predecessors and successors. When words exist, they take
 * precedence over characters for geometry, font queries and reject checks. Cloning, splitting and
 * merging rebuild the words so they reference proposals of freshly cloned characters.
 */
using System.Collections.Generic;
using EvroLia.Geometry;
using EvroLia.Messaging;
using EvroLia.Serialization;

namespace EvroLia.DocumentObjects
{
    [XmlSerializable( "TextLineSegment" )]
    public class TextLineSegment : Generic.PhysicalUnitWithParentChildrenAndGeometry<TextLine, Character>, IDocumentObjectWithFont
    {
        /// <summary>
        /// AddWord stamps this value onto every word it adds, so it has to be set before words are
        /// added to take effect on them.
        /// </summary>
        protected int _layoutSegmentNumber;
        protected int _blankWidth; // blank width of the layout segment this textlinesegment belongs to
        protected int _pitch; // pitch of the layout segment this textlinesegment belongs to
        /// <summary>
        /// Segmentation graph as a flat list of successor sublists, each closed by -1: the first
        /// sublist belongs to the start node, the next to child 0, then child 1 and so on. Inside a
        /// sublist a value v &gt; 0 means child v-1 and 0 means the end node. Three characters in a
        /// straight line read 1 -1 2 -1 3 -1 0 -1.
        /// </summary>
        protected List<int> _graphTopology = new List<int>();
        /// <summary>
        /// Each word's symbols are CharacterProposal objects owned by characters of this segment;
        /// AddWord checks this for the first symbol of each word.
        /// </summary>
        protected List<Word> _words = new List<Word>();

        // If the textlineseg. is recognized... then the character confidences are contained in words,
        // else they are contained in characters directly. 
        // _words != null and _words.Count > 0 => TextLineSegment has been successfully recognized
        protected List<IFontProperty> _fontProperties = new List<IFontProperty>();
        protected FontSource _fontSource;

        #region Constructors

        /// <summary>
        /// Leaves geometry unset and topology empty; the cloning methods use it and then fill the
        /// children themselves.
        /// </summary>
        public TextLineSegment()
        {
        }

        /// <summary>
        /// Builds the geometry from three corner points in the order IntParallelogram takes them;
        /// no parent and no topology are set.
        /// </summary>
        public TextLineSegment( int p0_x, int p0_y, int p1_x, int p1_y, int p2_x, int p2_y )
        {
            _geometry = new IntParallelogram( p0_x, p0_y, p1_x, p1_y, p2_x, p2_y );
        }

        /// <summary>
        /// When parentLine is given, the segment attaches itself through the line's AddChild; the
        /// topology stays empty.
        /// </summary>
        public TextLineSegment( IntParallelogram geometry, TextLine parentLine )
        {
            Geometry = geometry;
            if( parentLine != null ) parentLine.AddChild( this );
        }

        /// <summary>
        /// Stores the caller's list object itself as the topology, not a copy, so edits through
        /// either reference show in both.
        /// </summary>
        public TextLineSegment( IntParallelogram geometry, TextLine parentLine, List<int> graphIndices )
            : this( geometry, parentLine )
        {
            _graphTopology = graphIndices;
        }

        /// <summary>
        /// Builds a segment from words[start..stop], both ends inclusive, by cloning their
        /// characters through AddOtherWords. The pitch comes from the first word of the range only,
        /// and the graph topology is left empty.
        /// </summary>
        public TextLineSegment( int blankWidth, List<Word> words, int start, int stop )
        {
            BlankWidth = blankWidth;
            Pitch = words[start].Pitch;
            AddOtherWords( words, start, stop );
        }

        /// <summary>
        /// Copies the word range start..stop of segm together with its blank width and pitch; segm
        /// itself is not changed, and SplitBasedOnWords relies on this.
        /// </summary>
        public TextLineSegment( TextLineSegment segm, int start, int stop )
        {
            BlankWidth = segm.BlankWidth;
            Pitch = segm.Pitch;
            AddOtherWords( segm.Words, start, stop );
        }

        /// <summary>
        /// Concatenates all words of every segment in order, taking blank width and pitch from the
        /// first segment only, so the list must hold at least one segment. A segment with no words
        /// adds nothing, because its range 0..-1 is empty.
        /// </summary>
        public TextLineSegment( List<TextLineSegment> segments )
        {
            BlankWidth = segments[ 0 ].BlankWidth;
            Pitch = segments[ 0 ].Pitch;
            foreach( TextLineSegment lSegment in segments )
                AddOtherWords( lSegment.Words, 0, lSegment.Words.Count - 1 );
        }

        /// <summary>
        /// Performs the same steps as the geometry, parent and topology constructor, for objects
        /// built with the default constructor.
        /// </summary>
        protected void Initialize( IntParallelogram geometry, TextLine parentLine, List<int> graphIndices )
        {
            Geometry = geometry;
            if( parentLine != null ) parentLine.AddChild( this );
            _graphTopology = graphIndices;
        }

        #endregion

        public override string ToString()
        {
            return string.Format( "TextLineSegment,  {0} characters", GetNumberOfChildren() );
        }

        /// <summary>
        /// Deep copy of the characters, words and topology. Words can't be copied directly because
        /// their symbols point at proposals of the original characters. Instead, each symbol is
        /// located by its character's index in this segment and by its proposal's index in that
        /// character, and the proposal at the same place in the cloned character is used. Pitch,
        /// blank width, layout segment number, font properties and font source are not copied.
        /// </summary>
        public override IDocumentObject CloneData()
        {
            TextLineSegment cloned = new TextLineSegment();
            // clone characters
            foreach( Character chr in _children )
            {
                Character cloneOfChar = ( Character ) chr.CloneData();
                cloned.AddChild( cloneOfChar ); // add cloned character to cloned textlineseg
            }

            // recreate words
            foreach( Word wrd in _words )
            {
                Word clonedWord = new Word();
                // Example: a symbol that is proposal 2 of character 5 maps to proposal 2 of cloned
                // character 5. The mapping is only right if the character clone keeps its
                // proposals in the same order.
                foreach( CharacterProposal candidat in wrd.Symbols )
                {
                    // find indices of parent characters of both, candidate and clonedCandidate
                    Character parentChar = candidat.Parent as Character;
                    int indChOfTextLineSeg = parentChar.GetIndexInTextLineSegment();
                    int indCandInPCand = -1;
                    // Linear search by reference for the proposal's position among its siblings;
                    // the counter starts at -1 so that it ends on the zero-based index.
                    foreach( CharacterProposal cand in candidat.Parent.Children )
                    {
                        ++indCandInPCand;
                        if( cand == candidat )
                            break; // current candidate has been identified; indCandInPCand represents the index of current candidate in Parent Characters
                    }
                    Character parChCl = ( Character ) cloned.GetChild( indChOfTextLineSeg );
                    CharacterProposal clonedCandidat = ( CharacterProposal ) parChCl.GetChild( indCandInPCand );
                    clonedWord.AddProposal( clonedCandidat );
                }
                // The check in AddWord passes because every proposal in clonedWord was taken from
                // cloned's own children.
                cloned.AddWord( clonedWord );
            }
            // The indices stay valid because the clone has the same characters in the same order.
            foreach( int ind in this._graphTopology )
            {
                cloned._graphTopology.Add( ind );
            }

            return cloned;
        }
        /// <summary>
        /// Copies the characters the same way CloneData does, but with no words, so the clone's
        /// FontChildren, IsTotalReject and similar queries fall back to its characters.
        /// </summary>
        public IDocumentObject CloneDataWithoutWords()
        {
            TextLineSegment cloned = new TextLineSegment();
            // clone characters
            foreach( Character chr in _children )
            {
                Character cloneOfChar = ( Character ) chr.CloneData();
                cloned.AddChild( cloneOfChar ); // add cloned character to cloned textlineseg
            }
            // The clone gets its own copy of the topology list, so later edits to one graph do not
            // affect the other.
            cloned._graphTopology = new List<int>( _graphTopology );
            return cloned;
        }

        /// <summary>
        /// Returns true if this TextLineSegment has no words or none of its words has a non-empty final result
        /// </summary>
        public override bool FinalResultEmpty()
        {
            bool result = false;

            if( _words == null )
                result = true;

            if( _words.Count == 0 )
                result = true;
            else
            {
                // Stops at the first word with a non-empty final result; only such a word makes
                // the segment non-empty.
                bool bCharFound = false;
                foreach( Word wrd in _words )
                    if( !wrd.FinalResultEmpty() )
                    {
                        bCharFound = true;
                        break;
                    }

                result = !bCharFound;
            }

            return result;
        }

        /// <summary>
        /// Recomputes _geometry as the surrounding parallelogram of character geometries. With
        /// words, it takes the parent character of every non-space symbol, plus a space symbol only
        /// when that space is the very first symbol of the first word or the very last symbol of
        /// the last word. Without words, it takes every non-space character, plus those space
        /// characters that directly follow the start node or directly precede the end node in the
        /// graph. If nothing qualifies, the old geometry is kept.
        /// </summary>
        protected override void UpdateLocalProperties()
        {
            List<IntParallelogram> geos = new List<IntParallelogram>();
            if( Words.Count > 0 )
            {
                for( int iW = Words.Count, i = 0; i < iW; i++ )
                {
                    for( int iSymb = Words[ i ].Symbols.Count, j = 0; j < iSymb; j++ )
                    {
						// Interior space symbols are left out; a leading or trailing space symbol
						// is still included.
						bool bAddSymbolToConvexHull = false;
						if ( !Words[ i ].Symbols[ j ].IsSpace() )
						{
							bAddSymbolToConvexHull = true;
						}
						else if ( ( i == 0 && j == 0 ) || ( i == iW - 1 && j == iSymb - 1 ) )
						{
							bAddSymbolToConvexHull = true;
						}
						if ( bAddSymbolToConvexHull )
						{
							// A symbol whose parent is not a Character contributes nothing.
							Character parentChar = ( Words[ i ].Symbols[ j ].Parent as Character );
							if ( parentChar != null )
							{
								geos.Add( parentChar.Geometry );
							}
						}
                    }
                }
            }
            else
            {
                // The boundary sets are fetched once before the loop. For example, a space at
                // index 3 is included only if 3 is among the start's successors or among the end's
                // predecessors.
                List<int> succIndexStartList = GetSuccessorIndicesOfStart();
                List<int> predIndexEndList = GetPredecessorIndicesOfEnd();
                for( int i = Characters.Count, j = 0; j < i; j++ )
                {
                    if( Characters[ j ].IsSpace() == false )
                    {
                        geos.Add( Characters [ j ].Geometry );
                    }
                    else
                    {
                        if( succIndexStartList.Contains( j ) )
                            geos.Add( Characters[ j ].Geometry );
                        else if( predIndexEndList.Contains( j ) )
                            geos.Add( Characters[ j ].Geometry );
                    }
                }
            }
            if( geos.Count != 0 )
                _geometry = IntParallelogram.GetSurroundingParallelogramOfNearlyParallelRectangularInputObjects( geos );
        }

        /// <summary>
        /// The words when present, the characters otherwise.
        /// </summary>
        public List<IDocumentObjectWithFont> FontChildren
        {
            // Builds a new list on each read, so adding to it does not change the segment.
            get
            {
                List<IDocumentObjectWithFont> childFont = new List<IDocumentObjectWithFont>();
                if( Words.Count > 0 )
                {
                    foreach( Word word in Words )
                    {
                        childFont.Add( word );
                    }
                }
                else
                {
                    foreach( Character chr in Characters )
                    {
                        childFont.Add( chr );
                    }
                }
                return childFont;
            }

        }

        [XmlAttribute]
        public FontSource FontSource
        {
            get { return _fontSource; }
            set { _fontSource = value; }
        }

        #region IDocumentObject Members


        public override IntParallelogram Geometry
        {
            // Each read calls UpdateRecursively before returning the field, while the setter only
            // stores the value.
            get
            {
                UpdateRecursively();
                return _geometry;
            }
            set { _geometry = value; }
        }

        #endregion

        /// <summary>
        /// Returns the live child list, not a copy; adding or removing through it bypasses the
        /// topology upkeep that RemoveChild performs.
        /// </summary>
        public List<Character> Characters { get { return _children; } }

        public int LayoutSegmentNumber { get { return _layoutSegmentNumber; } set { _layoutSegmentNumber = value; } }
        public int BlankWidth { get { return _blankWidth; } set { _blankWidth = value; } }
        public int Pitch { get { return _pitch; } set { _pitch = value; } }
        /// <summary>
        /// The setter stores the given list itself, and that list has to follow the sublist
        /// encoding described at _graphTopology.
        /// </summary>
        [XmlGraph]
        public List<int> GraphTopology { get { return _graphTopology; } set { _graphTopology = value; } }

        /// <summary>
        /// Joins the topology values with single spaces and no trailing space, for example 1 -1 0
        /// -1 for one character; an empty topology gives an empty string.
        /// </summary>
        public string GraphTopologyToString()
        {
            string topology = "";
            int graphInd = _graphTopology.Count;
            if( graphInd == 0 )
                return topology;
            for( int i = 0; i < graphInd - 1; i++ )
            {
                topology += _graphTopology[ i ].ToString() + " ";
            }
            topology += _graphTopology[ graphInd - 1 ];
            return topology;
        }

        /// <summary>
        /// This is the live list, so adding to it directly skips the parent check and the layout
        /// segment stamping that AddWord performs.
        /// </summary>
        [XmlElementList]
        public List<Word> Words { get { return _words; } }


        [XmlElementList]
        public virtual List<IFontProperty> FontProperties
        {
            get { return _fontProperties; }
            set { _fontProperties = value; }
        }

        /// <summary>
        /// The topology has to be renumbered before the base removal, because the update finds the
        /// removed node's sublist by its current index and checks the child count as it stands
        /// before removal.
        /// </summary>
        public override bool RemoveChild( IDocumentObject childCandidate )
        {
            int charIndex = _children.IndexOf( (Character) childCandidate );

            UpdateTopologyIndicesBeforeRemovalOfChildWithIndex( charIndex );

            bool removed = base.RemoveChild( childCandidate );

            return removed;
        }

        /// <summary>
        /// Removing the last child each time means no remaining successor value is larger than the
        /// removed one, so nothing needs renumbering; the final Clear leaves an empty topology in
        /// any case.
        /// </summary>
        public override void RemoveAllChildren()
        {
            while( _children.Count > 0 )
            {
                RemoveChild( _children[ _children.Count - 1 ] );
            }
            _graphTopology.Clear();
        }

        /// <summary>
        /// After removing the child, this repeatedly drops space characters that directly follow
        /// the start node or directly precede the end node, so that no path in the graph begins or
        /// ends with a space.
        /// </summary>
        public bool RemoveChildAndAdjustBoundarySpaces( IDocumentObject childCandidate )
        {
            bool removed = true;

            int charIndex = _children.IndexOf( (Character) childCandidate );

            UpdateTopologyIndicesBeforeRemovalOfChildWithIndex( charIndex );

            removed = base.RemoveChild( childCandidate );

            RemoveStartSpaces();
            RemoveEndSpaces();

            return removed;
        }

        /// <summary>
        /// Uses the same order as the object overload: the graph is updated first, then the base
        /// list.
        /// </summary>
        public override void RemoveChild( int i )
        {
            UpdateTopologyIndicesBeforeRemovalOfChildWithIndex( i );

            base.RemoveChild( i );
        }

        /// <summary>
        /// Builds the final box around the given word geometries, with edges parallel to the two
        /// direction vectors E1 and E2 of baselineBasedSegmentGeo. If there are no word geometries,
        /// or if the baseline box has a near-zero height or width, the current Geometry converted
        /// to DoubleParallelogram is returned instead.
        /// </summary>
        public IntParallelogram GetFinalGeometry( DoubleParallelogram baselineBasedSegmentGeo, List<IntParallelogram> wordGeos )
        {
            DoubleParallelogram tex_segment_geometry = ( DoubleParallelogram ) Geometry;
            if( wordGeos.Count > 0 && !Constants.IsEqualWithTolerance( baselineBasedSegmentGeo.GetHeight(), 0.0 ) && !Constants.IsEqualWithTolerance( baselineBasedSegmentGeo.GetWidth(), 0.0 ) )
            {
       
                    var upperOutlineBasePoints    = new List< DoubleVector2D >();
                    var lowerOutlineBasePoints    = new List< DoubleVector2D >();
                    var leftOutlineBasePoints     = new List< DoubleVector2D >();
                    var rightOutlineBasePoints    = new List< DoubleVector2D >();

                    foreach( IntParallelogram wordGeometry in wordGeos )
                    {
                        // P0, P1, P2 and P3 are taken as top-left, top-right, bottom-left and
                        // bottom-right. Each word adds both top corners to the upper outline and
                        // both bottom corners to the lower one, its left corners to the left
                        // outline and its right corners to the right one.
                        DoubleVector2D topLeftCoord     = ( DoubleVector2D ) wordGeometry.P0;
                        DoubleVector2D topRightCoord    = ( DoubleVector2D ) wordGeometry.P1;
                        DoubleVector2D bottomLeftCoord  = ( DoubleVector2D ) wordGeometry.P2;
                        DoubleVector2D bottomRightCoord = ( DoubleVector2D ) wordGeometry.P3;

                        upperOutlineBasePoints.Add( topLeftCoord );
                        upperOutlineBasePoints.Add( topRightCoord );
                        lowerOutlineBasePoints.Add( bottomLeftCoord );
                        lowerOutlineBasePoints.Add( bottomRightCoord );

                        leftOutlineBasePoints.Add( topLeftCoord );
                        leftOutlineBasePoints.Add( bottomLeftCoord );
                        rightOutlineBasePoints.Add( topRightCoord );
                        rightOutlineBasePoints.Add( bottomRightCoord );
                    }

                    var normalizeUpperOutline = baselineBasedSegmentGeo.E1;
                    var normalizeUpper = ( 1.0 / normalizeUpperOutline.Norm() ) * normalizeUpperOutline;
                    
                    var normalizeLowerOutline = baselineBasedSegmentGeo.E2;
                    var normalizeLower = ( 1.0 / normalizeLowerOutline.Norm() ) * normalizeLowerOutline;

                    // The upper and lower lines run along E1, and the left and right lines along
                    // E2. GetSweepLineStart places each line on its point set, with opposite flags
                    // for the two lines of each pair.
                    var upperOutlineStart = DoubleVector2D.GetSweepLineStart( upperOutlineBasePoints, normalizeUpperOutline, false );
                    var lowerOutlineStart = DoubleVector2D.GetSweepLineStart( lowerOutlineBasePoints, normalizeUpperOutline, true  );
                    var leftOutlineStart  = DoubleVector2D.GetSweepLineStart( leftOutlineBasePoints , normalizeLowerOutline, true  );
                    var rightOutlineStart = DoubleVector2D.GetSweepLineStart( rightOutlineBasePoints, normalizeLowerOutline, false );

                    double MorterInBetween;

                    // MorterInBetween comes back as the step along the first line's direction to
                    // the crossing point, so the start point plus that multiple of the direction
                    // gives the corner. The fourth corner is not computed, since the parallelogram
                    // is fully given by three corners.
                    DoubleVector2D.FindLineIntersectionPoint( upperOutlineStart, normalizeUpperOutline, leftOutlineStart , normalizeLowerOutline, out MorterInBetween );
                    DoubleVector2D segmentTopLeft     = upperOutlineStart + ( MorterInBetween * normalizeUpperOutline );
                    DoubleVector2D.FindLineIntersectionPoint( upperOutlineStart, normalizeUpperOutline, rightOutlineStart, normalizeLowerOutline, out MorterInBetween );
                    DoubleVector2D segmentTopRight    = upperOutlineStart + ( MorterInBetween * normalizeUpperOutline );
                    DoubleVector2D.FindLineIntersectionPoint( lowerOutlineStart, normalizeUpperOutline, leftOutlineStart , normalizeLowerOutline, out MorterInBetween );
                    DoubleVector2D segmentBottomLeft  = lowerOutlineStart + ( MorterInBetween * normalizeUpperOutline );

                    tex_segment_geometry = new DoubleParallelogram( segmentTopLeft, segmentTopRight, segmentBottomLeft );
            }

            // A null result is reported as a system error Hint.
            if( tex_segment_geometry == null )
            {
                throw new Hint( HintType.SystemError );
            }

            return ( IntParallelogram ) tex_segment_geometry;
        }

        /// <summary>
        /// Returns null when every character is a space or when there are no characters. Spaces
        /// never count here, unlike in UpdateLocalProperties, which keeps boundary spaces.
        /// </summary>
        public IntParallelogram GetGeometryOfAllNonSpaceCharacters()
        {
            List<IntParallelogram> geos = new List<IntParallelogram>();
            foreach( Character ch in Characters )
            {
                if( ch.IsSpace() == false )
                {
                    geos.Add( ch.Geometry );
                }
            }
            if( geos.Count != 0 )
                return IntParallelogram.GetSurroundingParallelogramOfNearlyParallelRectangularInputObjects( geos );
            return null;
        }

        /// <summary>
        /// Walks from the segment to its TextLine, then its TextBlock, then its Page; any missing
        /// or differently typed parent along the way gives null.
        /// </summary>
        public Page GetPage()
        {
            Page page = null;
            TextLine textLine = Parent as TextLine;
            if( textLine != null )
            {
                TextBlock textBlock = textLine.Parent as TextBlock;
                if( textBlock != null )
                    page = textBlock.Parent as Page;
            }
            return page;
        }

        /// <summary>
        /// Adds newChars as a parallel path for the span oldStartChar..oldEndChar: the new chain
        /// runs from every predecessor of oldStartChar to every successor of oldEndChar, and the
        /// old path stays. oldStartChar must be a child of this segment, otherwise
        /// GetPredecessorIndices throws.
        /// </summary>
        public void InsertSegmentationAlternative( List<Character> newChars, Character oldStartChar, Character oldEndChar )
        {
            int startNodeIndex = _children.IndexOf( oldStartChar );
            int endNodeIndex = _children.IndexOf( oldEndChar );

            List<int> predIndexList = GetPredecessorIndices( startNodeIndex );
            List<int> succIndexList = GetSuccessorIndices( endNodeIndex );

            InsertCharactersBetween( newChars, predIndexList, succIndexList );
        }

        /// <summary>
        /// Adds bypass edges from every predecessor of oldStartChar straight to every successor of
        /// oldEndChar, so that a path can skip the span; no characters are added or removed.
        /// </summary>
        public void Deviate( Character oldStartChar, Character oldEndChar )
        {
            int startNodeIndex = _children.IndexOf( oldStartChar );
            int endNodeIndex = _children.IndexOf( oldEndChar );

            List<int> predIndexList = GetPredecessorIndices( startNodeIndex );
            List<int> succIndexList = GetSuccessorIndices( endNodeIndex );
            int position;
            foreach( int pred in predIndexList )
            {
                position = -1;
                if( pred != -1 )
                {
                    // position is the last entry of pred's sublist, so inserting at position + 1
                    // appends to that sublist. This holds even when the sublist is empty and
                    // position points at the previous -1.
                    position = GetPositionOfLastSuccessorIndexOfDataNode( pred );
                }
                else
                {
                    position = GetPositionOfLastSuccessorIndexOfStartNode();
                }
                foreach( int suc in succIndexList )
                {
                    // suc + 1 turns a child index back into the graph encoding, and -1 for the end
                    // node becomes 0. The duplicate check keeps each successor at most once per
                    // sublist.
                    if( !IsNodeInSubList( suc + 1, position ) )
                    {
                        _graphTopology.Insert( position + 1, suc + 1 );
                    }

                }
            }
        }

        /// <summary>
        /// Optional: existing direct edges from the predecessors to the successors stay, so the new
        /// characters form an alternative path. A character that is not found maps to -1, which
        /// means the start node for a predecessor and the end node for a successor.
        /// </summary>
        public void InsertOptionalCharacters( List<Character> additionalChars, List<Character> predecessors, List<Character> successors )
        {
            List<int> predIndexList = new List<int>();
            foreach( Character pred in predecessors )
            {
                int indPred = _children.IndexOf( pred );
                predIndexList.Add( indPred );
            }

            List<int> succIndexList = new List<int>();
            foreach( Character succ in successors )
            {
                int indSucc = _children.IndexOf( succ );
                succIndexList.Add( indSucc );
            }

            InsertCharactersBetween( additionalChars, predIndexList, succIndexList );
        }

        /// <summary>
        /// Unlike InsertOptionalCharacters, this first deletes every direct edge from each
        /// predecessor to each successor, so any path between them must now pass through the new
        /// characters.
        /// </summary>
        public void InsertAdditionalCharacters( List<Character> additionalChars, List<Character> predecessors, List<Character> successors )
        {
            List<int> predIndexList = new List<int>();
            foreach( Character pred in predecessors )
            {
                int indPred = _children.IndexOf( pred );
                predIndexList.Add( indPred );
            }

            List<int> succIndexList = new List<int>();
            foreach( Character succ in successors )
            {
                int indSucc = _children.IndexOf( succ );
                succIndexList.Add( indSucc );
            }

            foreach( int pred in predIndexList )
            {
                foreach( int suc in succIndexList )
                {
                    // Converts a child index to the graph encoding: child index 4 becomes 5, and
                    // -1 (the end node) becomes 0.
                    int succ = suc + 1;
                    if( suc == -1 )
                        succ = 0;
                    RemoveSuccessor( pred, succ ); // in order to ensure that a path from the start to the end node exists, which contains the resulting segmentation
                }
            }
            InsertCharactersBetween( additionalChars, predIndexList, succIndexList );
        }

        /// <summary>
        /// The successors are the current successors of each predecessor, collected before any edge
        /// is removed. Those edges are then cut and the new characters are inserted in their place,
        /// so the new chain sits directly after the predecessors.
        /// </summary>
        public void InsertAdditionalCharactersAfter( List<Character> additionalChars, List<Character> predecessors )
        {
            List<int> predIndexList = new List<int>();
            foreach( Character pred in predecessors )
            {
                int indPred = _children.IndexOf( pred );
                predIndexList.Add( indPred );
            }

            List<int> succIndexList = new List<int>();
            foreach( int pred in predIndexList )
            {
                List<int> succ = GetSuccessorIndices( pred );
                foreach( int suc in succ )
                    succIndexList.Add( suc );
            }

            foreach( int pred in predIndexList )
            {
                foreach( int suc in succIndexList )
                {
                    int succ = suc + 1;
                    if( suc == -1 )
                        succ = 0;
                    RemoveSuccessor( pred, succ ); // in order to ensure that a path from the start to the end node exists, which contains the resulting segmentation
                }
            }
            InsertCharactersBetween( additionalChars, predIndexList, succIndexList );
        }

        /// <summary>
        /// The new characters go between the start node and its current successors. The old direct
        /// edges from the start stay, so the prefix is optional.
        /// </summary>
        public void InsertOptionalStartCharacters( List<Character> additionalChars )
        {
            List<int> predIndexList = new List<int>();
            predIndexList.Add( -1 );

            List<int> succIndexList = new List<int>();
            succIndexList = GetSuccessorIndicesOfStart();

            InsertCharactersBetween( additionalChars, predIndexList, succIndexList );
        }

        /// <summary>
        /// Mirrors InsertOptionalStartCharacters at the end: the new characters go between the
        /// end's current predecessors and the end node, and the old direct edges into the end stay.
        /// </summary>
        public void InsertOptionalEndCharacters( List<Character> additionalChars )
        {
            List<int> predIndexList = new List<int>();
            predIndexList = GetPredecessorIndicesOfEnd();

            List<int> succIndexList = new List<int>();
            succIndexList.Add( -1 );

            InsertCharactersBetween( additionalChars, predIndexList, succIndexList );
        }

        /// <summary>
        /// Cuts each edge into the end node (value 0) before appending, so every complete path ends
        /// with the new characters. A predecessor of -1 refers to the start node's sublist.
        /// </summary>
        public void InsertAdditionalEndCharacters( List<Character> additionalChars )
        {
            List<int> predIndexList = new List<int>();
            predIndexList = GetPredecessorIndicesOfEnd();

            foreach( int pred in predIndexList )
            {
                RemoveSuccessor( pred, 0 ); // in order to ensure that a path from the start to the end node exists, which contains the resulting segmentation
            }

            List<int> succIndexList = new List<int>();
            succIndexList.Add( -1 );

            InsertCharactersBetween( additionalChars, predIndexList, succIndexList );
        }

        /// <summary>
        /// Appends newChars as children in order and links them as a chain, adding their sublists
        /// after all existing ones. Each predecessor (-1 for the start node) gets an edge to the
        /// first new character, added at the end of its sublist. The last new character's sublist
        /// lists every successor, with -1 for the end node encoded as 0. Predecessor and successor
        /// indices must lie in the range -1 to the old child count minus 1.
        /// </summary>
        public void InsertCharactersBetween( List<Character> newChars, List<int> predIndexList, List<int> succIndexList )
        {
            int currNumChars = _children.Count;
            int newNumChars = newChars.Count;

            int posStartOfTextLineSeg = currNumChars;
            foreach( Character newCh in newChars )
            {
                AddChild( newCh );
            }
            // The index arithmetic below assumes the new characters sit at currNumChars onward, so
            // the method fails if AddChild did not add every one of them.
            if( _children.Count != ( currNumChars + newChars.Count ) )
                throw new Hint( HintType.LogicError );

            for( int i = 1; i < newNumChars; i++ )
            {
                // Example: with old topology 1 -1 2 -1 0 -1 and two characters, inserting two new
                // characters between pred 0 and succ 1 gives them indices 2 and 3. This loop
                // appends 4 -1, pred 0 gets a 3 inserted after its 2, and the successor loop plus
                // the final -1 append 2 -1. The result is 1 -1 2 3 -1 0 -1 4 -1 2 -1.
                _graphTopology.Add( posStartOfTextLineSeg + i + 1 ); // successor first
                _graphTopology.Add( -1 ); // predecessor then
            }

            foreach( int pred in predIndexList )
            {
                if( pred < -1 || pred >= currNumChars )
                    throw new System.ArgumentOutOfRangeException();

                int positionOfPredSucc = -1;
                if( pred == -1 )
                {
                    positionOfPredSucc = GetPositionOfLastSuccessorIndexOfStartNode();
                }
                else
                {
                    positionOfPredSucc = GetPositionOfLastSuccessorIndexOfDataNode( pred );
                }
                _graphTopology.Insert( positionOfPredSucc + 1, posStartOfTextLineSeg + 1 ); // add successor to predecessor segment list
            }

            // The appended sublists remain the last ones in the list, so these entries land in the
            // last new character's sublist.
            foreach( int succ in succIndexList )
            {
                if( succ < -1 || succ >= currNumChars )
                    throw new System.ArgumentOutOfRangeException();

                if( succ == -1 )
                    _graphTopology.Add( 0 );
                else
                    _graphTopology.Add( succ + 1 );
            }
            // Closes the sublist of the last new character.
            _graphTopology.Add( -1 );
        }

        /// <summary>
        /// Only the first symbol is checked: its parent must be a Character that is a child of this
        /// segment, otherwise a LogicError is thrown. A word with no symbols is accepted without
        /// any check.
        /// </summary>
        public void AddWord( Word word )
        {
            word.LayoutSegmentNumber = _layoutSegmentNumber;

            if( word.Symbols.Count > 0 )
            {
                Character ch = word.Symbols[ 0 ].Parent as Character;
                if( ch == null || ch.Parent != this )
                    throw new Hint( HintType.LogicError );
            }
            _words.Add( word );
        }

        /// <summary>
        /// Each symbol's character is cloned and added as a new child, and the proposal at the same
        /// index in the clone joins the new word; a character that carries two symbols is therefore
        /// cloned twice. The clone has to be added as a child before AddWord, because AddWord's
        /// parent check would fail otherwise. No topology entries are created.
        /// </summary>
        public void AddOtherWords( List<Word> words, int start, int stop )
        {
            for( int i = start; i <= stop; i++ )
            {
                Word wOrg = words[ i ];

                Word wClone = new Word( wOrg.FontProperties, wOrg.FontSource );

                foreach( CharacterProposal cpOrg in wOrg.Symbols )
                {
                    Character chOrg = cpOrg.Parent as Character;
                    int indCp = chOrg.GetChildIndex( cpOrg );
                    Character chClone = chOrg.CloneData() as Character;
                    CharacterProposal cpClone = chClone.GetChild( indCp ) as CharacterProposal;
                    AddChild( chClone );
                    wClone.AddProposal( cpClone );
                }

                AddWord( wClone );
            }
        }

        /// <summary>
        /// Checks the words when any exist, otherwise the characters, skipping null entries. With
        /// neither words nor characters it returns true.
        /// </summary>
        public bool IsTotalReject()
        {
            bool allRejected = true;

            if( _words.Count > 0 )
            {
                foreach( Word wrd in _words )
                {
                    if( wrd != null )
                        if( !wrd.IsTotalReject() )
                        {
                            allRejected = false;
                            break;
                        }
                }
            }
            else
            {
                foreach( Character chr in _children )
                {
                    if( chr != null )
                        if( !chr.IsTotalReject() )
                        {
                            allRejected = false;
                            break;
                        }
                }
            }
            return allRejected;
        }

        /// <summary>
        /// Also returns true when there are no words at all.
        /// </summary>
        public bool IsSpace()
        {
            foreach( Word wrd in Words )
            {
                if( wrd.WordType != WordType.Spaces )
                    return false;
            }
            return true;
        }

        /// <summary>
        /// For a segment whose words are all spaces, returns a new unattached segment holding one
        /// space character that covers this segment's whole geometry. That character has confidence
        /// 255 and the code source of the first symbol. Otherwise, or if the first word has no
        /// symbols, this segment itself is returned.
        /// </summary>
        public TextLineSegment GenerateOneSpaceSegment()
        {
            if( !IsSpace() )
                return this;

            if( Words.Count == 0 || Words[ 0 ].Symbols.Count == 0 )
                return this;

            IntParallelogram pfg = Geometry;
            Source src = Words[ 0 ].Symbols[ 0 ].CodeSource;
            CodeConfidence cc = new CodeConfidence( 255 );

            Character ch = new Character( pfg );
            CharacterProposal cp = new CharacterProposal( ' ', src, cc );
            ch.AddChild( cp );

            TextLineSegment tlseg = new TextLineSegment();
            tlseg.AddChild( ch );

            Word wrd = new Word( FontProperties, FontSource );
            wrd.AddProposal( cp );
            tlseg.AddWord( wrd );

            return tlseg;
        }

        /// <summary>
        /// Both outputs are new segments with cloned characters, and this segment is left
        /// unchanged. With wordRightStart set to 0, out1 gets no words; with Words.Count, out2 gets
        /// none.
        /// </summary>
        public void SplitBasedOnWords( int wordRightStart, out TextLineSegment out1, out TextLineSegment out2 )
        {
            out1 = new TextLineSegment( this, 0, wordRightStart - 1 );
            out2 = new TextLineSegment( this, wordRightStart, Words.Count - 1 );
        }

        #region Hilfsfunktionen

        #region Get parent textline and index

        /// <summary>
        /// Searches the parent's children by reference; returns -1 when there is no TextLine parent
        /// or this segment is not among its children.
        /// </summary>
        public int GetIndexInLine()
        {
            int ind = -1;
            TextLine parent = Parent as TextLine;
            if( parent != null )
            {
                int size = parent.GetNumberOfChildren();
                for( int i = 0; i < size; ++i )
                {
                    TextLineSegment cands = parent.GetChild( i ) as TextLineSegment;
                    if( cands == this )
                    {
                        ind = i;
                        break;
                    }
                }
            }
            return ind;
        }

        #endregion

        /// <summary>
        /// Builds a straight chain through all characters in order, for example 1 -1 2 -1 3 -1 0 -1
        /// for three characters. With no characters it gives 0 -1, a direct edge from start to end.
        /// </summary>
        public void SetLinearTopology()
        {
            _graphTopology.Clear();

            int size = _children.Count;
            for( int i = 1; i <= size; ++i ) // loop is not iterated if graph is empty ( _graph.size()==0 )
            {
                _graphTopology.Add( i );
                _graphTopology.Add( -1 );
            }
            _graphTopology.Add( 0 );
            _graphTopology.Add( -1 );
        }

        /// <summary>
        /// Checks for exactly the form that SetLinearTopology produces. At least one character is
        /// needed, so the 0 -1 topology of an empty segment counts as not linear.
        /// </summary>
        public bool HasLinearTopology()
        {
            bool result = true;

            int graphSize = _graphTopology.Count - 2; // last two elements are outside graph;

            if( graphSize > 0 && graphSize % 2 == 0 && _graphTopology[ graphSize ] == 0 && _graphTopology[ graphSize + 1 ] == -1 )
            {
                // Entries are read in pairs: pair n must hold n+1 followed by -1, and the inner
                // ++i steps to the second entry of the pair.
                for( int i = 0; i < graphSize && result != false; ++i )
                {
                    if( _graphTopology[ i ] != i / 2 + 1 )
                    {
                        result = false;
                    }
                    else
                    {
                        ++i;
                        if( _graphTopology[ i ] != -1 )
                        {
                            result = false;
                        }
                    }
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Delegates to the words when present, otherwise to the characters, and stops at the first
        /// one that is not completely processed.
        /// </summary>
        public bool IsCompletelyFontProcessedFromPDF()
        {
            bool allProcessed = true;
            if( Words.Count > 0 )
            {
                foreach( Word wrd in _words )
                {
                    if( !wrd.IsCompletelyFontProcessedFromPDF() )
                    {
                        allProcessed = false;
                        break;
                    }
                }
            }
            else
            {
                foreach( Character chr in Characters )
                {
                    if( !chr.IsCompletelyFontProcessedFromPDF() )
                    {
                        allProcessed = false;
                        break;
                    }
                }
            }
            return allProcessed;
        }

        /// <summary>
        /// Partial means neither all nor none. For a segment with no words and no characters both
        /// checks return true, so this returns false.
        /// </summary>
        public bool IsPartiallyFontProcessedFromPDF()
        {
            if( IsCompletelyFontProcessedFromPDF() || IsNotFontProcessedFromPDFAtAll() ) return false;
            return true;
        }

        public bool IsNotFontProcessedFromPDFAtAll()
        {
            bool noneProcessed = true;
            if( Words.Count > 0 )
            {
                foreach( Word wrd in _words )
                {
                    if( !wrd.IsNotFontProcessedFromPDFAtAll() )
                    {
                        noneProcessed = false;
                        break;
                    }
                }
            }
            else
            {
                foreach( Character chr in Characters )
                {
                    if( !chr.IsNotFontProcessedFromPDFAtAll() )
                    {
                        noneProcessed = false;
                        break;
                    }
                }
            }
            return noneProcessed;
        }

        /// <summary>
        /// Font info counts as valid when the segment is not all spaces and has at least one font
        /// property, so a segment without words always returns false. Only the first property's
        /// family is judged; it is valid if it is a known machine font or one of the Handwriting,
        /// HandCursive or Inhomogeneous families.
        /// </summary>
        public bool HasValidFontInfo( out bool validFamily )
        {
            bool validFontInfo = false;
            validFamily = false;
            if( !IsSpace() && FontProperties != null && FontProperties.Count > 0 )
            {
                validFontInfo = true;
                FontFamily fam = FontProperties[ 0 ].FontFamily;
                if( FontFamilyHelper.IsMachineFontKnownByName( fam ) || fam == FontFamily.Handwriting || fam == FontFamily.HandCursive || fam == FontFamily.Inhomogeneous )
                {
                    validFamily = true;
                }
            }
            return validFontInfo;
        }

        /// <summary>
        /// Returns the graph position of the first entry of child dataListIndex's sublist, which
        /// sits just after the (dataListIndex+1)-th -1. Returns -1 if the topology has too few
        /// sublists.
        /// </summary>
        protected int GetPositionOfFirstSuccessorIndexOfDataNode( int dataListIndex )
        {
            int position = -1;
            if( dataListIndex < 0 || dataListIndex >= _children.Count )
            {
                throw new System.ArgumentOutOfRangeException();
            }
            int graphInd = _graphTopology.Count;
            int firstDataListInd = 0;
            for( int i = 0; i < graphInd; i++ )
            {
                if( _graphTopology[ i ] == -1 )
                {
                    firstDataListInd++;
                    if( firstDataListInd == dataListIndex + 1 )
                    {
                        position = i + 1;
                        break;
                    }
                }
            }
            return position;
        }

        /// <summary>
        /// Returns the position just before the -1 that closes child dataListIndex's sublist, which
        /// is that sublist's last entry. For an empty sublist this is the previous sublist's -1, so
        /// inserting at the result plus one still lands inside the empty sublist. Example: in 1 -1
        /// 2 -1 0 -1, child 0 gives position 2.
        /// </summary>
        protected int GetPositionOfLastSuccessorIndexOfDataNode( int dataListIndex )
        {
            int position = -1;
            if( dataListIndex < 0 || dataListIndex >= _children.Count )
            {
                throw new System.ArgumentOutOfRangeException();
            }
            int graphInd = _graphTopology.Count;
            int lastDataListInd = 0;
            for( int i = 0; i < graphInd; i++ )
            {
                if( _graphTopology[ i ] == -1 )
                {
                    lastDataListInd++;
                    if( lastDataListInd == dataListIndex + 2 )
                    {
                        position = i - 1;
                        break;
                    }
                }
            }
            return position;
        }

        /// <summary>
        /// The start node's sublist ends at the first -1, so this returns the entry before it, or
        /// -1 when that sublist is empty or no -1 exists.
        /// </summary>
        protected int GetPositionOfLastSuccessorIndexOfStartNode()
        {
            int position = -1;
            int graphInd = _graphTopology.Count;
            for( int i = 0; i < graphInd; i++ )
            {
                if( _graphTopology[ i ] == -1 )
                {
                    position = i - 1;
                    break;
                }
            }
            return position;
        }

        /// <summary>
        /// Scans the whole topology for the encoded value index+1, counting -1s to tell whose
        /// sublist each hit is in. No -1 seen yet means the start node (-1); otherwise the
        /// predecessor is the child before the count. Duplicates are dropped. Example: in 1 -1 2 -1
        /// 0 -1, child 1 (value 2) is found after one -1, so its predecessor is child 0.
        /// </summary>
        protected List<int> GetPredecessorIndices( int index )
        {
            List<int> predecessors = new List<int>();
            if( index < 0 || index >= _children.Count )
            {
                throw new System.ArgumentOutOfRangeException();
            }
            int child = index + 1;
            int graphInd = _graphTopology.Count;
            int firstDataListInd = 0;
            for( int i = 0; i < graphInd; i++ ) // go through graph and find child as successor
            {
                if( _graphTopology[ i ] == child )
                {
                    if( firstDataListInd == 0 )
                    {
                        predecessors.Add( -1 );
                    }
                    else
                    {
                        int pre = firstDataListInd - 1;
                        if( !predecessors.Contains( pre ) )
                            predecessors.Add( pre );
                    }
                }
                else if( _graphTopology[ i ] == -1 ) // if there is a border between lists which will not be found
                {
                    firstDataListInd++;
                }
            }
            return predecessors;
        }

        /// <summary>
        /// Performs the same scan for value 0, the end node, but unlike GetPredecessorIndices it
        /// does not drop duplicates.
        /// </summary>
        protected List<int> GetPredecessorIndicesOfEnd()
        {
            List<int> predecessors = new List<int>();
            int graphInd = _graphTopology.Count;
            int firstDataListInd = 0;
            for( int i = 0; i < graphInd; i++ )
            {
                if( _graphTopology[ i ] == 0 )
                {
                    if( firstDataListInd == 0 )
                    {
                        predecessors.Add( -1 );
                    }
                    else
                    {
                        predecessors.Add( firstDataListInd - 1 );
                    }
                }
                else if( _graphTopology[ i ] == -1 ) // if there is a border between lists which will not be found
                {
                    firstDataListInd++;
                }
            }
            return predecessors;
        }

        /// <summary>
        /// Reads one sublist from the given position up to its -1 and decodes it to child indices,
        /// with 0 mapped to -1 for the end node; a repeated value appears only once.
        /// </summary>
        protected List<int> GetSuccessorIndicesOfSubList( int startIndexInGraphTopology )
        {
            List<int> successors = new List<int>();

            for( int i = startIndexInGraphTopology; i < _graphTopology.Count && _graphTopology[ i ] != -1; i++ )
            {
                if( _graphTopology[ i ] == 0 )
                {
                    if( !successors.Contains( -1 ) )
                        successors.Add( -1 );
                }
                else
                {
                    int succ = _graphTopology[ i ] - 1;
                    if( !successors.Contains( succ ) )
                    {
                        successors.Add( succ );
                    }
                }
            }

            return successors;
        }

        /// <summary>
        /// Accepts -1 for the start node as well as any child index; any other index throws.
        /// </summary>
        protected List<int> GetSuccessorIndices( int indexOfChild )
        {
            if( indexOfChild < -1 || indexOfChild >= _children.Count )
            {
                throw new System.ArgumentOutOfRangeException();
            }
            int startIndexInGraphTopology = GetGraphIndexOfSubListStart( indexOfChild );
            return GetSuccessorIndicesOfSubList( startIndexInGraphTopology );
        }

        protected List<int> GetSuccessorIndicesOfStart()
        {
            List<int> successors = GetSuccessorIndices( -1 );
            return successors;
        }

        #region Private Hilfsfunktionen

        /// <summary>
        /// Searches the whole sublist that contains subListIndex, walking backward and forward from
        /// that position until it meets a negative value or a list boundary.
        /// </summary>
        private bool IsNodeInSubList( int node, int subListIndex )
        {
            int start = subListIndex;
            for( ; start >= 0 && _graphTopology[ start ] >= 0; start-- )
            {
                if( node == _graphTopology[ start ] )
                {
                    return true;
                }
            }

            start = subListIndex + 1;
            for( ; start < _graphTopology.Count && _graphTopology[ start ] >= 0; start++ )
            {
                if( node == _graphTopology[ start ] )
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns the first position of the sublist that contains graphInd.
        /// </summary>
        private int GoToStartOfSubListInGraph( int graphInd )
        {
            for( ; graphInd >= 0 && _graphTopology[ graphInd ] >= 0; graphInd-- ) ;
            return graphInd + 1;
        }

        /// <summary>
        /// Returns the last position of the sublist that contains graphInd; for an empty sublist
        /// starting at graphInd this is graphInd - 1.
        /// </summary>
        private int GoToEndOfSubListInGraph( int graphInd )
        {
            for( ; graphInd < _graphTopology.Count && _graphTopology[ graphInd ] >= 0; graphInd++ ) ;
            return graphInd - 1;
        }

        /// <summary>
        /// Counts -1s until indexOfChild + 1 of them have been passed, so -1 gives 0 (the start
        /// node's sublist) and child k gives the position after the (k+1)-th -1. If there are too
        /// few -1s, the result is the list length.
        /// </summary>
        private int GetGraphIndexOfSubListStart( int indexOfChild )
        {
            int i = 0;
            for( ; i < _graphTopology.Count && indexOfChild >= 0; i++ )
            {
                if( _graphTopology[ i ] == -1 )
                    --indexOfChild;
            }
            return i;
        }

        /// <summary>
        /// Returns the last entry of the child's sublist, one position before its closing -1.
        /// </summary>
        private int GetGraphIndexOfSubListEnd( int indexOfChild )
        {
            int i = GetGraphIndexOfSubListStart( indexOfChild );
            for( ; i < _graphTopology.Count && _graphTopology[ i ] >= 0; i++ ) ;
            return i - 1;
        }

        /// <summary>
        /// Rewrites the graph as if child indexOfChild were gone: every edge into it is replaced by
        /// its successors, every reference to a later child drops by one, and its own sublist is
        /// deleted together with its -1. This must run before the child leaves _children. If this
        /// is the only child, the whole topology is cleared.
        /// </summary>
        private void UpdateTopologyIndicesBeforeRemovalOfChildWithIndex( int indexOfChild )
        {
            if( _graphTopology == null || _graphTopology.Count == 0 )
                return;

            if( _children.Count <= 1 ) // before removal
            {
                _graphTopology.Clear();
                return;
            }

            int startIndexInGraphTopology = GetGraphIndexOfSubListStart( indexOfChild );
            int endIndexInGraphTopology = GoToEndOfSubListInGraph( startIndexInGraphTopology );

            // Collects the raw successor values of the removed node, without duplicates.
            List<int> successors = new List<int>();
            for( int i = startIndexInGraphTopology; i <= endIndexInGraphTopology; i++ )
            {
                if( !successors.Contains( _graphTopology[ i ] ) ) // duplicates are not added
                    successors.Add( _graphTopology[ i ] );
            }

            // Example: with 1 -1 2 -1 3 -1 0 -1, removing child 1 (value 2) finds 3 in its
            // sublist. The 2 in child 0's sublist therefore becomes 3 - 1 = 2, and child 1's
            // sublist is deleted. The result, 1 -1 2 -1 0 -1, is the linear graph of two
            // characters.
            int currentGraphPosition = 0;
            int succOfRemovedTup = indexOfChild + 1;
            while( currentGraphPosition < _graphTopology.Count )
            {
                if( currentGraphPosition >= startIndexInGraphTopology && currentGraphPosition <= endIndexInGraphTopology ) // successor list of removed node will not be handled
                {
                    // Skips the removed node's own sublist and its closing -1; those entries are
                    // deleted at the end.
                    currentGraphPosition = endIndexInGraphTopology + 2; // we need the second -1 too
                    continue;
                }

                // Separators (-1), the end node (0) and references to earlier children fall here
                // and stay unchanged.
                if( _graphTopology[ currentGraphPosition ] < succOfRemovedTup ) // no prececessor to handle
                {
                    ++currentGraphPosition;
                    continue;
                }
                else if( _graphTopology[ currentGraphPosition ] > succOfRemovedTup ) // need to subtract one
                {
                    _graphTopology[ currentGraphPosition ] -= 1;
                    ++currentGraphPosition;
                    continue;
                }
                else // a node from successors has to be added or (no successor of current pred found (all are the same as removedNode) and addition of node -1 is necessary)
                {
                    int startSub = GoToStartOfSubListInGraph( currentGraphPosition );
                    int endSub = GoToEndOfSubListInGraph( currentGraphPosition );
                    int numbSucc = 0; // different successors that are added to the sublist of the current pred
                    for( int j = 0; j < successors.Count; j++ ) // go through list of "successors of the successor of the removed node"
                    {
                        // Gives the successor as it will read after the removal: values above the
                        // removed node drop by one.
                        int successor = ( successors[ j ] < succOfRemovedTup ? successors[ j ] : successors[ j ] - 1 );

                        // alreadyIn stays true while the successor has not been found in this
                        // sublist; a match sets it to false, and the successor is then skipped.
                        bool alreadyIn = true;

                        for( int k = startSub; k <= endSub && alreadyIn != false; k++ ) // here we check if the successor is already in the current list
                        {
                            // Entries before the unhandled rest of the sublist already hold
                            // shifted values, so each is compared in the numbering it has now.
                            if( _graphTopology[ k ] == ( k < currentGraphPosition + numbSucc ? successor : successors[ j ] ) )
                            {
                                alreadyIn = false; // then it would be a duplicate, which would violate the topology, so don't add this node
                            }
                        }
                        if( alreadyIn )
                        {
                            if( numbSucc == 0 )
                            {
                                // The first successor takes over the slot that pointed at the
                                // removed node; further successors are inserted directly after it.
                                _graphTopology[ currentGraphPosition ] = successor;
                            }
                            else
                            {
                                _graphTopology.Insert( currentGraphPosition + numbSucc, successor );
                                // An insertion before the removed node's sublist shifts its
                                // recorded start and end positions by one.
                                if( currentGraphPosition < startIndexInGraphTopology )
                                {
                                    ++startIndexInGraphTopology;
                                    ++endIndexInGraphTopology;
                                }
                            }
                            ++numbSucc;
                        }
                    }

                    // Every successor was already present, so the edge to the removed node is
                    // simply dropped.
                    if( numbSucc == 0 ) // in this case, the predecessor c, which also is a successor of the removed node was the only node in the sublist.
                    {
                        _graphTopology.RemoveAt( currentGraphPosition );
                        if( currentGraphPosition < startIndexInGraphTopology )
                        {
                            --startIndexInGraphTopology;
                            --endIndexInGraphTopology;
                        }
                        // don't increment, because we just removed an element
                    }
                    else
                    {
                        // Steps past the successors just written, which are already in the new
                        // numbering.
                        currentGraphPosition += numbSucc;
                    }
                }
            }

            // The removed node's sublist is still at the tracked start position; its entries are
            // deleted first, then its -1.
            currentGraphPosition = startIndexInGraphTopology; // remove successor list of removed node from graph 
            while( currentGraphPosition < _graphTopology.Count && _graphTopology[ currentGraphPosition ] >= 0 )
            {
                _graphTopology.RemoveAt( currentGraphPosition );
            }
            if( currentGraphPosition < _graphTopology.Count && _graphTopology[ currentGraphPosition ] == -1 )
            {
                _graphTopology.RemoveAt( currentGraphPosition );
            }
        }

        /// <summary>
        /// Deletes the first occurrence of the raw value succIndex (0 for the end node, otherwise
        /// child index + 1) from the sublist of predIndex, where -1 stands for the start node.
        /// Nothing happens if the value is absent.
        /// </summary>
        protected void RemoveSuccessor( int predIndex, int succIndex )
        {
            int graphTopologyInd = 0;
            int nonSuccLastSubList = 0;
            // Counts predIndex + 1 separators to reach the predecessor's sublist. When that
            // sublist is not empty, the index steps onto its first entry; when it is empty, the
            // index stays on the -1 so the search below ends at once.
            while( nonSuccLastSubList < ( predIndex + 1 ) )
            {
                graphTopologyInd++;
                if( _graphTopology[ graphTopologyInd ] == -1 )
                {
                    nonSuccLastSubList++;
                    if( graphTopologyInd < ( _graphTopology.Count - 1 ) && _graphTopology[ graphTopologyInd + 1 ] != -1 ) // if the pred is an empty sub-list (insertion of hypothesis)
                        graphTopologyInd++; // jump to start of sub-list of pred;
                }
            }
            for( ; _graphTopology[ graphTopologyInd ] != -1; graphTopologyInd++ )
            {
                if( _graphTopology[ graphTopologyInd ] == succIndex )
                {
                    _graphTopology.RemoveAt( graphTopologyInd );
                    break;
                }
            }
        }

        /// <summary>
        /// Removing a successor of the start node bridges the start node to that space's own
        /// successors, so each pass can expose the next leading space. The loop ends when none of
        /// the start node's successors is a space.
        /// </summary>
        private void RemoveStartSpaces()
        {
            if( _children.Count == 0 )
                return;
            bool foundSpace = false;
            do
            {
                foundSpace = false;
                List<int> successors = GetSuccessorIndicesOfStart();
                int chInd = -100;
                foreach( int ch in successors )
                {
                    if( ch != -1 )
                    {
                        if( _children[ ch ].IsSpace() )
                        {
                            foundSpace = true;
                            chInd = ch;
                            break;
                        }
                    }
                }
                if( foundSpace )
                {
                    RemoveChild( chInd );
                }
            } while( foundSpace );
        }
        /// <summary>
        /// Mirrors RemoveStartSpaces on the predecessors of the end node.
        /// </summary>
        private void RemoveEndSpaces()
        {
            if( _children.Count == 0 )
                return;
            bool foundSpace = false;
            do
            {
                foundSpace = false;
                List<int> winIndices = GetPredecessorIndicesOfEnd();
                int chInd = -100;
                foreach( int ch in winIndices )
                {
                    if( ch != -1 )
                    {
                        if( _children[ ch ].IsSpace() )
                        {
                            foundSpace = true;
                            chInd = ch;
                            break;
                        }
                    }
                }
                if( foundSpace )
                {
                    RemoveChild( chInd );
                }
            } while( foundSpace );
        }

        /// <summary>
        /// Returns the index of the first word with valid font info and of the first word with a
        /// valid family, using -1 when there is none. The scan stops at the first valid family, so
        /// the font info index is only looked for up to that word.
        /// </summary>
        private void FindFirstWordWithValidFontInformation( out int firstWordWithValidFontInformation, out int firstWordWithValidFamilyInformation )
        {
            firstWordWithValidFontInformation = -1;
            firstWordWithValidFamilyInformation = -1;

            for( int i = Words.Count, j = 0; j < i; j++ )
            {
                bool validFamily = false;
                bool validFontInfoInWord = Words[ j ].HasValidFontInfo( out validFamily );
                if( firstWordWithValidFontInformation == -1 )
                {
                    if( validFontInfoInWord )
                    {
                        firstWordWithValidFontInformation = j;
                    }
                }
                if( validFamily )
                {
                    firstWordWithValidFamilyInformation = j;
                    break;
                }
            }
        }

        #endregion

        #endregion
    }
}
