namespace SolviRex
{
	/// <summary>
	/// ValFormatEnums are variable formats for displays.
	/// Decimal0 = decimal, 0 digits after decimal point
	/// Decimal3 = decimal, 3 digits after decimal point
	/// </summary>
	public enum ValFormatEnum
    {


        /// <summary>
        /// With no explicit values, Decimal0 is 0 and Hex1 is 7, so reordering renumbers them.
        /// </summary>
        Decimal0,
        Decimal1,
        Decimal2,
        Decimal3,
        Decimal4,
        Decimal5,
        Decimal6,
        Hex1,
        Hex2,
        Hex3
    }
}
