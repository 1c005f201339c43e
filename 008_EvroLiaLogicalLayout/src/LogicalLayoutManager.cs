/*
 * Declares two internal holders for line and level data whose fields start at sentinel values, so
 * unset entries can be told from computed ones; LevelInfo takes its unset level from
 * BlockLineInfo.
 */
using System;
using System.Collections.Generic;
using EvroLia.CharacterSetTools;
using EvroLia.DocumentObjects;
using EvroLia.Geometry;

namespace EvroLia.LogicalLayout
{
	#region auxiliary class declaration

	/// <summary> Class used where to save the line information. </summary>
	class BlockLineInfo
	{
		internal const int UnsetStartDistance = -100000;
		/// <summary>
		/// Unset (-1) and inconsistent (0) are separate sentinels, so a level must be checked
		/// against both.
		/// </summary>
		internal const int UnsetLevel = -1;
		internal const int InconsistentLevel = 0;
		internal List<Int32> BlockLineIndex = new List<Int32>();
		internal Int32 BlockLineStartDistance = UnsetStartDistance;
		internal Int32 Level = UnsetLevel;
		internal List<Int32> NumericSymbolIndex = new List<Int32>();
	}

	class LevelInfo
	{
		internal List<EnumerationSymbols.EnumerationType> SymbolList;
		internal Int32 IndentationLevel = BlockLineInfo.UnsetLevel;
	}

	#endregion
}
