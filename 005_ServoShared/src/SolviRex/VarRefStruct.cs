using System;
using System.Drawing;
using System.Resources;


namespace SolviRex
{
    /// <summary>
    /// Serializable takes every public field, Pen included, into the serialized form, so renaming
    /// or removing one changes that form.
    /// </summary>
    [Serializable()]
	[System.ComponentModel.TypeConverter(typeof(SolviRex.VarRefConverter))]

	public struct VarRefStruct
	{
        //The Variable name
        public string Name;

        //The variable number in the Variable array
        public int VarNumber;


        //This bit will be is extracted as variable result
        public int VarBitExtract;


        //This is Bit 1 preceded by Bit 2 contained in memory 1
        public int VarBit1, VarBitLength;



        // Whether or not to enable scaling with the "VarScaledMax/Min"
        public int VarEnableScale;



        // Raw Max and Min is what user sets, in points, "example, millivolts"
        public double VarRawMin;
        public double VarRawMax;



        // Target of min/max scaling(Min and Max output), from "min" to "max", say decimal inches.
        // In order, to scale displayed value into engineering units.
        public double VarScaledMin;
        /// <summary>
        /// If mapped linearly, raw 0 to 10000 onto scaled 0 to 10 shows raw 5000 as 5.
        /// </summary>
        public double VarScaledMax;


        // The color for How many variables to combine (Plotter)
        public int VarCombine;
        public System.Drawing.Color Pen;
    }
}
