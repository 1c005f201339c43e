namespace EvroLia.DocumentObjects.Generic
{
	/// <summary>
	/// Picks how the properties of two objects are combined when they merge.
	/// </summary>
	public enum MergeStrategy
	{
		/// <summary>
		/// The properties of this will not be changed
		/// </summary>
		EnforceThis,

		/// <summary>
		/// The properties of other will overwrite the properties of this
		/// </summary>
		EnforceOther,

		/// <summary>
		/// The properties will be extended with the other ones. For existing values the newest one will be taken (based on confidence) and the different sources will be extended.
		/// </summary>
		ExtendAndUpdateSourceInfo,

		/// <summary>
		/// The properties will be extended with the other ones. The sources will be extended.
		/// </summary>
		ExtendAndKeepSourcesSeparately,

		/// <summary>
		/// The properties will be extended with the other ones. For existing values the average confidence will be calculated but only if the values are the same.
		/// </summary>
		AverageConfidence,

		/// <summary>
		/// The other's properties are taken in front of these, as the better alternatives; equal values from different sources are kept separately.
		/// </summary>
		TakeOnly,

		/// <summary>
		/// The other's properties overlay these: they come first, and only those of these whose values the other lacks stay behind them.
		/// </summary>
		twin_overlays_char,
	}
}
