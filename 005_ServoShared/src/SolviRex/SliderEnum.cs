namespace SolviRex
{
	/// <summary>
	/// SliderEnum is an enumerator for helping priogram to remember which slider configuration
    /// is handled for creating slider.
	/// </summary>
	public enum SliderEnum
	{
        Vertical = 0,
        Vertical2 = 1,
        Vertical3 = 2,

        /// <summary>
        /// Values 0 to 2 are vertical and 3 to 5 horizontal.
        /// </summary>
        Horizontal = 3,
        Horizontal2 = 4,
        Horizontal3 = 5
	}
}
