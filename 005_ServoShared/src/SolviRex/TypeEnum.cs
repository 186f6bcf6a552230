namespace SolviRex
{
	/// <summary>
	/// TypeEnum is a list of components.
	/// </summary>
	public enum TypeEnum
	{
        // NOTICE : DO NOT CHANGE DECLARATION ORDER!! 
        // WITHOUT EXTREME CARE!! THIS IS SAVED IN A WORKCELL FILE
        None = 0,
        Window,
        Shape,
        Button,
        Meter,
        VariableDisplay,
        Line,
        SliderBar,
        BitArray,
        VariableEdit,
        Graph,
        Terminal,
        ShapeStatic,
        Password,
        LabelList,
        TextBox,
        Radio,

        Tool3D,
        Bitmap,

        Code,
        Log,


        /// <summary>
        /// The explicit 1000 restarts numbering, so CharBox is 1001 and ToolExcel 1004, whatever is
        /// added above.
        /// </summary>
        JJBlockData = 1000,
        CharBox,
        ToolTeachPoint,
        ToolRobotEditor,

        ToolExcel,
	}
}
