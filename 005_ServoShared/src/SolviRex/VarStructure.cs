using System;

namespace SolviRex
{
	/// <summary>
	/// A value type: passing it, as the controllers' ReadVariable(P, ...) takes it, copies every
	/// field, and a change made to a copy never reaches SE.V[i], so write through the array element
	/// itself. A new one has every number 0 and both strings null. The tests' Var helper therefore
	/// sets IndexVar and DeviceAddress to -1 and StringValue to "" before use.
	/// </summary>
	public struct VarStructure
	{

        /// <summary>
        /// Name of this variable.
        /// Example : X_AXIS_POSITION
        /// </summary>
        public string Name;

        /// <summary>
        /// Device Type
        /// </summary>
        public int DeviceType;

        
        /// <summary>
        /// Device Address
        /// </summary>
        public int DeviceAddress;

        /// <summary>
        /// Variable Type, example : integer, float, double, string
        /// </summary>
        public int Type;

        
        /// <summary>
        /// Which number it was in the variable array.
        /// </summary>
        public int Number;

        
        /// <summary>
        /// The query string
        /// </summary>
        public string Query;


        /// <summary>
        /// Indexed to what variable number
        /// </summary>
        public int IndexVar;
        
        
        /// <summary>
        /// How much to add (400 to 499 example.)
        /// </summary>
        public int IndexAmount;



        /// <summary>
        /// Status bit, for internal control use ONLY, 
        /// ready for next communication access to happen.
        /// Success/Fail : when trying to read back response
        /// </summary>
        public int Status;


        /// <summary>
        /// (Kind of Obseleted !)
        /// If this is true(1), it queries constantly, otherwise, only when viewing tool.
        /// </summary>
        public int AlwaysQuery;


        /// <summary>
        /// The double value 
        /// </summary>
        public double Value;

        
        /// <summary>
        /// The variable type for value to: Double, Int32, String
        /// </summary>
        public int ValueType;


        /// <summary>
        /// A.K.A the string value.
        /// </summary>
        public string StringValue;

        /// <summary>ValueType of a string variable.</summary>
        public const int VariableStringValue = 1;

	}
}
