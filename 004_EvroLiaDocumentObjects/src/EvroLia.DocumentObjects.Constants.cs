namespace EvroLia.DocumentObjects
{
	/// <summary>
	/// Confidence values are expected to lie between ConfMin and ConfMax, which are 0 and 255
	/// inclusive.
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// Maximum confidence value something can have.
		/// </summary>
		public const int ConfMax = 255;

		/// <summary>
		/// Minimum confidence value something can have.
		/// </summary>
		public const int ConfMin = 0;

		/// <summary>
		/// Value when a font or font confidence is not individual for each details rosiMES information. This is often the case for lines. Theoretically this can also be the case for words.
		/// </summary>
		public const int Unset = -1;


		/// <summary>
		/// Value of pitch when pitch is unset.
		/// </summary>
		public const int UnknownPitch = -1;


		/// <summary>
		/// Value when pitch is variable.
		/// </summary>
		public const int VariablePitch = 0;
	}
}
