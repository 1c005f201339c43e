/*
 * Checks whether the enumeration markers found on one page's text lines form a consistent list
 * hierarchy, and appends a report to a text file. Analyze runs a fixed sequence. SortByType groups
 * every marked line by its sequence of marker types, and CheckLevels gives each line a level from
 * its indentation cluster and marker sequence. CheckLevelReliabilityAndAdjust makes levels agree
 * within each group and turns markers into numeric paths. CheckReadingOrder then walks the lines
 * in block and line order and checks that the paths grow. Each step reads the BlockLineInfo
 * objects written by the step before, and they are shared through _typeLineCollection and
 * _geometricallySortedList.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace EvroLia.LogicalLayout
{
    public class EnumerationAnalyzer
    {
        /// <summary>
        /// Blocks as given. A block's position in this list becomes the first entry of each
        /// BlockLineIndex, and the keys of its LineNumber_ItemSymbol are used as indices into
        /// Block.TextLines.
        /// </summary>
        private List<BlockInfo> _inputData = new List<BlockInfo>();
        /// <summary>
        /// Lines grouped by marker-type sequence. List&lt;T&gt; compares by reference, so a lookup
        /// finds a group only through the very list instance stored as its key. For that reason
        /// SortByType keeps those instances in its own list and compares their contents itself.
        /// </summary>
        private Dictionary<List<EnumerationSymbols.EnumerationType>, List<BlockLineInfo>> _typeLineCollection =
            new Dictionary<List<EnumerationSymbols.EnumerationType>, List<BlockLineInfo>>();
        /// <summary>
        /// Every grouped line, ordered by [block, line]. It is filled only by CheckReadingOrder, so
        /// it stays empty when levels are found unreliable, and Print then skips its second
        /// section.
        /// </summary>
        private List<BlockLineInfo> _geometricallySortedList = new List<BlockLineInfo>();

        public EnumerationAnalyzer(List<BlockInfo> input)
        {
            // The list is stored as given, not copied.
            this._inputData = input;
        }


        /// <summary>
        /// The order is required, because each step reads what the one before wrote: first the
        /// groups, then Level, then NumericSymbolIndex. The reading order is checked only when the
        /// levels were consistent, and a failure there also marks the result unreliable.
        /// </summary>
        public void Analyze()
        {
            SortByType();
            CheckLevels();
            bool reliablePageLevelInfo = CheckLevelReliabilityAndAdjust();
            if (reliablePageLevelInfo)
            {
                reliablePageLevelInfo = CheckReadingOrder();
            }
            Print(reliablePageLevelInfo);
        }

        /// <summary>
        /// Appends rather than overwrites, so successive pages collect in one file. The first
        /// section lists every group with its marker types joined by " * ". Each line follows with
        /// its block, line, level, start distance and numeric values.
        /// </summary>
        public void Print(bool reliable)
        {
            System.IO.StreamWriter file = new System.IO.StreamWriter(@"D:\TMP\EnumerationEvaluation.txt", true);
            if (file != null)
            {
                file.WriteLine(">>>>Next page:");
                if (!reliable) file.WriteLine("HINT: ENUMERATION INFO NOT RELIABLE");
                file.WriteLine("\n\n%%%List sorted by symbol sequence:");
                foreach (var entry in _typeLineCollection)
                {
                    List<EnumerationSymbols.EnumerationType> keyList = entry.Key;
                    foreach (var enumerationType in keyList)
                    {
                        file.Write(enumerationType.ToString());
                        file.Write(" * ");
                    }
                    file.WriteLine();
                    foreach (var blockLineInfo in entry.Value)
                    {
                        // BlockLineIndex[0] is the block position and BlockLineIndex[1] is the
                        // line key within that block.
                        file.WriteLine("Block {0}, line {1}: level {2} (start distance: {3})", blockLineInfo.BlockLineIndex[0], blockLineInfo.BlockLineIndex[1],
                            blockLineInfo.Level, blockLineInfo.BlockLineStartDistance);
                        file.Write("Symbol value(s): ");
                        foreach (var numericSymbolValue in blockLineInfo.NumericSymbolIndex)
                        {
                            // Int32.MinValue marks a level position that has no marker of its own;
                            // it is printed as Unset.
                            if(numericSymbolValue == Int32.MinValue) {
                                file.Write("Unset #");
                            }
                            else
                            { 
                                file.Write("" + numericSymbolValue + " # ");
                            }
                        }
                        file.Write("\n");
                    }
                }

                if (reliable)
                {
                    file.WriteLine("\n%%%Reliable, geometrically sorted list:");
                    foreach (var blockLineInfo in _geometricallySortedList)
                    {
                        file.WriteLine("Block {0}, line {1}: level {2}", blockLineInfo.BlockLineIndex[0], blockLineInfo.BlockLineIndex[1],
                            blockLineInfo.Level);
                        file.Write("Symbol value(s): ");
                        // Prints only the first Level + 1 values, capped at the list length. After
                        // padding, a path of level 2 has at least three values, and any extra
                        // values are left out.
                        int end = blockLineInfo.NumericSymbolIndex.Count < blockLineInfo.Level + 1
                                      ? blockLineInfo.NumericSymbolIndex.Count
                                      : blockLineInfo.Level + 1;
                        for (int i = 0; i < end; i++)
                        {
                            if (blockLineInfo.NumericSymbolIndex[i] == Int32.MinValue)
                            {
                                file.Write("Unset #");
                            }
                            else
                            {
                                file.Write("" + blockLineInfo.NumericSymbolIndex[i] + " # ");
                            }
                        }
                        file.Write("\n");
                    }
                }

                file.Close();

            }
        }


        /// <summary>
        /// Walks every marked line of every block and files it under the group whose key has the
        /// same types in the same order; a line with a new sequence starts a new group. Example: a
        /// line with types [A, B] joins an existing [A, B] group, but not a [B, A] or an [A] group.
        /// </summary>
        private void SortByType()
        {
            List<List<EnumerationSymbols.EnumerationType>> currentKeyList = new List<List<EnumerationSymbols.EnumerationType>>();
            int blockCount = _inputData.Count;
            for (int i = 0; i < blockCount; i++)
            {
                foreach (KeyValuePair<int, List<Match>> currentEntry in _inputData[i].LineNumber_ItemSymbol)
                {
                    List<EnumerationSymbols.EnumerationType> key = new List<EnumerationSymbols.EnumerationType>();
                    GenerateKeyFromSymbols(currentEntry, ref key);
                    bool foundType = false;
                    // Contents are compared element by element, because two separately built lists
                    // never match as dictionary keys.
                    foreach (List<EnumerationSymbols.EnumerationType> listEntry in currentKeyList)
                    {
                        bool keyIdentical = true;
                        if (listEntry.Count == key.Count)
                        {
                            for (int j = 0; j < key.Count; j++)
                            {
                                if (listEntry[j] != key[j])
                                {
                                    keyIdentical = false;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            keyIdentical = false;
                        }
                        if (keyIdentical)
                        {
                            ExtendLineList(listEntry, i, currentEntry);
                            foundType = true;
                            break;
                        }
                    }
                    // The new key instance is stored in the dictionary and also remembered here,
                    // so later lines reach the group through it.
                    if(!foundType) {
                        StartNewLineList(i, currentEntry, key, ref currentKeyList);
                    }
                }
            }
        }

        /// <summary>
        /// For each match in order, appends the first enumeration type, in Enum.GetValues order,
        /// whose named group captured non-empty text. A match with no such group adds nothing, so
        /// the key can be shorter than the match list.
        /// </summary>
        private void GenerateKeyFromSymbols(KeyValuePair<int,List<Match>> entry, ref List<EnumerationSymbols.EnumerationType> key) {
            foreach (Match symbolMatch in entry.Value)
            {
                foreach (EnumerationSymbols.EnumerationType enumType in Enum.GetValues(typeof(EnumerationSymbols.EnumerationType)))
                {
                    if (symbolMatch.Groups[enumType.ToString()].Value != "")
                    {
                        key.Add(enumType);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the line to the group of listEntry, which must be the instance stored as the
        /// dictionary key. The start distance is the distance of the text line's bottom-left corner
        /// from the line defined by the block's TopLeft and E2, rounded to an int by DoubleToInt.
        /// The histogram and level steps work on this value.
        /// </summary>
        private void ExtendLineList(List<EnumerationSymbols.EnumerationType> listEntry, int i, KeyValuePair<int,List<Match>> entry) {
            List<BlockLineInfo> lines = _typeLineCollection[listEntry];
            BlockLineInfo info = new BlockLineInfo();
            info.BlockLineIndex.Add(i);
            info.BlockLineIndex.Add(entry.Key);
            var blockGeometry = _inputData[i].Block.Geometry;
            var lineGeometry = _inputData[i].Block.TextLines[entry.Key].Geometry;
            int blockLineStartDistance = EvroLia.Geometry.Constants.DoubleToInt(lineGeometry.BottomLeft.GetAbsoluteDistanceFromLine(blockGeometry.TopLeft, blockGeometry.E2));
            info.BlockLineStartDistance = blockLineStartDistance;
            lines.Add(info);
        }

        /// <summary>
        /// Builds the same record as ExtendLineList, but opens a new group with key as its
        /// dictionary key and adds key to currentKeyList. It expects that no equal key is stored
        /// yet.
        /// </summary>
        private void StartNewLineList(int i, KeyValuePair<int, List<Match>> entry, List<EnumerationSymbols.EnumerationType> key, ref List<List<EnumerationSymbols.EnumerationType>> currentKeyList) {
            List<BlockLineInfo> lineList = new List<BlockLineInfo>();
            BlockLineInfo info = new BlockLineInfo();
            info.BlockLineIndex.Add(i);
            info.BlockLineIndex.Add(entry.Key);
            var blockGeometry = _inputData[i].Block.Geometry;
            var lineGeometry = _inputData[i].Block.TextLines[entry.Key].Geometry;
            int blockLineStartDistance = EvroLia.Geometry.Constants.DoubleToInt(lineGeometry.BottomLeft.GetAbsoluteDistanceFromLine(blockGeometry.TopLeft, blockGeometry.E2));
            info.BlockLineStartDistance = blockLineStartDistance;
            lineList.Add(info);
            _typeLineCollection.Add(key, lineList);
            currentKeyList.Add(key);
        }

        /// <summary>
        /// Level becomes the position of the line's (indentation cluster, key) pair in the sorted
        /// level list, not the cluster number itself. Example: with a sorted list [(1,[A]),
        /// (1,[A,B]), (2,[A])], a line in cluster 1 with key [A,B] gets level 1, and one in cluster
        /// 2 with [A] gets 2. Every line put its own pair into that list, so -1 remains only when
        /// no entry matches.
        /// </summary>
        private void CheckLevels()
        {
            var indentHisto = new IntSizeHistogram();
            GenerateIndentationHistogram(indentHisto);
            List<SizeCluster> sizeClusters = indentHisto.GetClusterCandidates(0.1, 0);
            List<LevelInfo> sortedLevelList = new List<LevelInfo>();
            GenerateSortedLevelList(sizeClusters, ref sortedLevelList);
            foreach (var entry in _typeLineCollection)
            {
                int keyCount = entry.Key.Count;
                List<BlockLineInfo> lines = entry.Value;
                for (int i = 0; i < lines.Count; i++)
                {
                    int currentLevel = GetIndentationLevel(lines[i].BlockLineStartDistance, sizeClusters);
                    int matchingLevelInList = -1;
                    for (int j = 0; j < sortedLevelList.Count; j++)
                    {
                        // Both the indentation level and the whole marker sequence must agree, and
                        // the first matching entry wins.
                        if (currentLevel == sortedLevelList[j].IndentationLevel && keyCount == sortedLevelList[j].SymbolList.Count)
                        {
                            bool symbolsCompatible = true;
                            for (int k = 0; k < keyCount; k++)
                            {
                                if (sortedLevelList[j].SymbolList[k] != entry.Key[k])
                                {
                                    symbolsCompatible = false;
                                    break;
                                }
                            }
                            if (symbolsCompatible)
                            {
                                matchingLevelInList = j;
                                break;
                            }
                        }
                    }
                    lines[i].Level = matchingLevelInList;
                }
            }
        }

        /// <summary>
        /// Builds one entry per list line, ordered by indentation level first, then by key length
        /// (shorter first). When both are equal, the order is decided by the last marker type
        /// through EnumerationSymbols.GetOrder. In that case a non-preceding entry goes on past
        /// position j, so it lands after the entries it does not precede.
        /// </summary>
        private void GenerateSortedLevelList(List<SizeCluster> sizeClusters, ref List<LevelInfo> sortedLevelList) {
            foreach (var entry in _typeLineCollection)
            {
                int keyCount = entry.Key.Count;
                // Only the last marker type takes part in the tie-break through GetOrder.
                EnumerationSymbols.EnumerationType symbolType = entry.Key[entry.Key.Count - 1];
                List<BlockLineInfo> lines = entry.Value;
                for (int i = 0; i < lines.Count; i++)
                {
                    int currentLevel = GetIndentationLevel(lines[i].BlockLineStartDistance, sizeClusters);
                    LevelInfo info = new LevelInfo();
                    info.IndentationLevel = currentLevel;
                    // SymbolList is the dictionary key instance itself, shared with the group.
                    info.SymbolList = entry.Key;
                    bool inserted = false;
                    for (int j = 0; j < sortedLevelList.Count; j++)
                    {
                        if(currentLevel < sortedLevelList[j].IndentationLevel) {
                            sortedLevelList.Insert(j, info);
                            inserted = true;
                            break;
                        }
                        else if(currentLevel == sortedLevelList[j].IndentationLevel) {
                            int listKeyCount = sortedLevelList[j].SymbolList.Count;
                            if(keyCount < listKeyCount) {
                                sortedLevelList.Insert(j, info);
                                inserted = true;
                                break;
                            }
                            else if(keyCount == listKeyCount) {
                                EnumerationSymbols.EnumerationType otherConsideredSymbol = sortedLevelList[j].SymbolList[listKeyCount - 1];
                                EnumerationSymbols.EnumerationTypeOrder order = EnumerationSymbols.GetOrder(symbolType, otherConsideredSymbol);
                                if (order == EnumerationSymbols.EnumerationTypeOrder.Precedes)
                                {
                                    sortedLevelList.Insert(j, info);
                                }
                                else
                                {
                                    continue;
                                }
                                inserted = true;
                                break;
                            }
                        }
                    }
                    if (!inserted)
                    {
                        sortedLevelList.Add(info);
                    }
                }
            }
            // An entry is added for every line, so pairs repeat; the reduction merges identical
            // neighbours.
            ReduceToOneRepresentativePerLevel(ref sortedLevelList);
        }

        /// <summary>
        /// Removes an entry when it has the same indentation level and the same marker sequence as
        /// the entry directly before it. Only neighbours are compared. Example: [P, P, P, Q]
        /// becomes [P, Q].
        /// </summary>
        private void ReduceToOneRepresentativePerLevel(ref List<LevelInfo> sortedLevelList) {
            for (int i = 0; i < sortedLevelList.Count - 1; i++)
            {
                if (sortedLevelList[i].IndentationLevel == sortedLevelList[i + 1].IndentationLevel
                    && sortedLevelList[i].SymbolList.Count == sortedLevelList[i + 1].SymbolList.Count)
                {
                    bool identicalSymbols = true;
                    for (int j = 0; j < sortedLevelList[i].SymbolList.Count; j++ )
                    {
                        if(sortedLevelList[i].SymbolList[j] != sortedLevelList[i+1].SymbolList[j]) {
                            identicalSymbols = false;
                            break;
                        }
                    }
                    if (identicalSymbols)
                    {
                        sortedLevelList.RemoveAt(i + 1);
                        // Steps back so the same position is compared again with its new
                        // neighbour. Without this, the third of three identical entries would
                        // survive.
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Feeds each grouped line's start distance into the histogram, together with that line's
        /// group entry.
        /// </summary>
        private void GenerateIndentationHistogram(IntSizeHistogram indentHisto)
        {
            foreach (var entry in _typeLineCollection)
            {
                List<BlockLineInfo> lines = entry.Value;
                foreach (var blockLineInfo in lines)
                {
                    indentHisto.UpdateEntry(blockLineInfo.BlockLineStartDistance, entry);
                }
            }
        }

        /// <summary>
        /// Length of the longest marker sequence among the groups; 0 when there are no groups.
        /// </summary>
        private int GetMaxSymbolLevel()
        {
            int maxSymbolLevel = 0;
            foreach (var entry in _typeLineCollection)
            {
                if (entry.Key.Count > maxSymbolLevel)
                {
                    maxSymbolLevel = entry.Key.Count;
                }
            }
            return maxSymbolLevel;
        }

        /// <summary>
        /// Returns the 1-based position of the first cluster whose Min..Max range contains the
        /// distance, or -1 if none does. Example: with clusters [0..5] and [20..30], distance 25
        /// gives 2 and distance 10 gives -1.
        /// </summary>
        private int GetIndentationLevel(int distToStart, List<SizeCluster> sizeClusters) {
            int level = -1;
            for (int i = 0; i < sizeClusters.Count; i++)
            {
                if(distToStart >= sizeClusters[i].Min) {
                    if(distToStart <= sizeClusters[i].Max) {
                        level = i + 1;
                        break;
                    }
                }
            }
            return level;
        }

        /// <summary>
        /// Within each group, every block must hold its lines at a single level; any block with two
        /// distinct levels makes the result false. When the check holds, all lines of the group
        /// take the highest level seen across blocks. Their markers are then turned into numbers
        /// and padded at the front with Int32.MinValue up to Level + 1 values. Example: level 2
        /// with values [3] gives [Unset, Unset, 3].
        /// </summary>
        private bool CheckLevelReliabilityAndAdjust()
        {
            bool result = true;
            foreach (var entry in _typeLineCollection)
            {
                Dictionary<int, List<int>> blockLevelDict = new Dictionary<int, List<int>>();
                GenerateBlockLevelDict(entry, ref blockLevelDict);
                int level = -1;
                foreach (var blockLevelEntry in blockLevelDict)
                {
                    if (blockLevelEntry.Value.Count != 1)
                    {
                        result = false;
                        // The break leaves only this group's block loop. Because result stays
                        // false, later groups are still visited but are no longer adjusted, and
                        // their lines get no NumericSymbolIndex here.
                        break;
                    }
                    if (blockLevelEntry.Value[0] > level)
                    {
                        level = blockLevelEntry.Value[0];
                    }
                }
                if (result)
                {
                    for (int i = 0; i < entry.Value.Count; i++)
                    {
                        var blockLineInfo = entry.Value[i];
                        blockLineInfo.Level = level;
                        List<Match> itemSymbolMatches = _inputData[blockLineInfo.BlockLineIndex[0]].LineNumber_ItemSymbol[blockLineInfo.BlockLineIndex[1]];
                        List<int> intList = GetIntList(entry.Key, itemSymbolMatches);
                        // When the markers already outnumber the level positions, the count is
                        // negative and no padding is added.
                        int paddingCount = level - intList.Count + 1;
                        for (int j = 0; j < paddingCount; j++)
                        {
                            intList.Insert(0, Int32.MinValue);
                        }
                        entry.Value[i].NumericSymbolIndex = intList;
                    }
                }

            }
            return result;
        }

        /// <summary>
        /// Maps each block index to the distinct levels its lines have within one group, in
        /// first-seen order.
        /// </summary>
        private static void GenerateBlockLevelDict(KeyValuePair<List<EnumerationSymbols.EnumerationType>, List<BlockLineInfo>> input, ref Dictionary<int, List<int>> blockLevelDict)
        {
            foreach (var inputEntry in input.Value)
            {
                if (blockLevelDict.ContainsKey(inputEntry.BlockLineIndex[0]))
                {
                    if (!blockLevelDict[inputEntry.BlockLineIndex[0]].Contains(inputEntry.Level))
                    {
                        blockLevelDict[inputEntry.BlockLineIndex[0]].Add(inputEntry.Level);
                    }
                }
                else
                {
                    List<int> currentList = new List<int>();
                    currentList.Add(inputEntry.Level);
                    blockLevelDict.Add(inputEntry.BlockLineIndex[0], currentList);
                }
            }
        }

        /// <summary>
        /// Orders all lines by block and line, then checks each neighbouring pair and stops at the
        /// first failure. The fill from the line above writes into the shared NumericSymbolIndex
        /// lists, so Print later shows the filled values.
        /// </summary>
        private bool CheckReadingOrder()
        {
            bool result = true;
            SortByGeometricalPosition();
            int count = _geometricallySortedList.Count;
            for (int i = 0; i < count-1; i++)
            {
                int level1 = _geometricallySortedList[i].Level;
                int level2 = _geometricallySortedList[i+1].Level;
                List<int> numericIndices1 = _geometricallySortedList[i].NumericSymbolIndex;
                List<int> numericIndices2 = _geometricallySortedList[i + 1].NumericSymbolIndex;
                // Only a step more than one level deeper is rejected here. Otherwise the next
                // line's leading unset (Int32.MinValue) entries are filled from the line before,
                // whatever its level. For example, a parent [3] followed by a child [Min, 2]
                // becomes [3, 2], and a sibling [Min, 3] after it becomes [3, 3], so each sorts
                // after the line before. The copy stops at the first value that is already set.
                if(level1 < level2-1) {
                    result = false;
                    break;
                }
                int indexCount = numericIndices2.Count;
                for (int j = 0; j < indexCount; j++)
                {
                    if(numericIndices2[j] != Int32.MinValue) {
                        break;
                    }
                    numericIndices2[j] = numericIndices1[j];
                }
               // The ordering test compares the whole numeric paths of two neighbouring lines, so
               // a fill from the line above must happen before it.
               if(IntListHelper.LessThan(numericIndices2, numericIndices1)) {

                   // for OrderedLists: exception for { 1 ; 0 }
                   bool exception = false;
                   // Restart case: a next path that begins with 1, either alone or followed by 0,
                   // is accepted even when LessThan reports it smaller. Example: [1, 0] after [3,
                   // 2] passes.
                   if(numericIndices2.Count > 0) {
                       if(numericIndices2[0] == 1) {
                           if(numericIndices2.Count == 1 || numericIndices2[1] == 0) {
                               exception = true;
                           }
                       }
                   }
                   if(!exception) { 
                        result = false;
                        break;
                   }
               }
            }
            return result;
        }

        /// <summary>
        /// Insertion sort on BlockLineIndex [block, line]. Each line goes before the first stored
        /// line that IntListHelper.LessThan says it precedes, or at the end otherwise, so equal
        /// positions keep their insertion order.
        /// </summary>
        private void SortByGeometricalPosition()
        {
            foreach (var entry in _typeLineCollection)
            {
                List<BlockLineInfo> valueList = entry.Value;
                foreach (var blockLineInfo in valueList)
                {
                    List<int> currentIndexList = blockLineInfo.BlockLineIndex;
                    int sortedListCount = _geometricallySortedList.Count;
                    bool inserted = false;
                    for (int i = 0; i < sortedListCount; i++)
                    {
                        if(IntListHelper.LessThan(currentIndexList, _geometricallySortedList[i].BlockLineIndex)) {
                            _geometricallySortedList.Insert(i, blockLineInfo);
                            inserted = true;
                            break;
                        }
                    }
                    if(!inserted) {
                        _geometricallySortedList.Add(blockLineInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Converts each match's "Left" group text with TypeToNumber, using the type at the same
        /// position in the key. Types and matches are paired by index, so the result has one value
        /// per match.
        /// </summary>
        private List<int> GetIntList(List<EnumerationSymbols.EnumerationType> types, List<Match> itemSymbolMatches)
        {
            List<int> intValues = new List<int>();
            int count = itemSymbolMatches.Count;
            for (int i = 0; i < count; i++)
            {
                string matchValue = itemSymbolMatches[i].Groups["Left"].Value;
                int numValue = EnumerationSymbols.TypeToNumber(types[i], matchValue);
                intValues.Add(numValue);
            }
            return intValues;
        }
    }
}
