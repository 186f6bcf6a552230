using System;
using System.ComponentModel;
using System.Drawing;

namespace SolviRex
{
	/// <summary>When a tool highlights (shapes) or is disabled (buttons): never, always, or while the
	/// variable expression lies between MinValue and MaxValue.</summary>
	public enum HighlightEnum
	{
		/// <summary>
		/// Stored as a plain int and written to files as a number, so existing values must keep
		/// their numbers.
		/// </summary>
		None = 0,
		Always = 1,
		VariableExpression = 2
	}

	/// <summary>How a moving shape follows its variable expression (ToolShape.MotionType).</summary>
	public enum MotionDirectionEnum
	{
		None = 0,
		Horizontal = 1,
		Vertical = 2,
		Rotate = 3
	}

	/// <summary>Button outlines: the plain shapes of ShapeEnum.</summary>
	public enum ButtonEnum
	{
		/// <summary>
		/// Numbering starts at 1, so a zeroed Shape field matches no named member.
		/// </summary>
		Rectangle = 1,
		Circle,
		Triangle,
		RoundedRectangle,
		StopSign,
		X,
		ArrowRight,
		ArrowLeft,
		ArrowUp,
		ArrowDown,
		Rod,
		Cylinder
	}

	/// <summary>Meter shapes: a bar, a full dial, a half dial.</summary>
	public enum MeterEnum
	{
		Bar = 0,
		Clock = 1,
		Speedometer = 2
	}

	/// <summary>Text placement, the values of ToolBase.Justification.</summary>
	public enum HorzAlignment
	{
		/// <summary>
		/// Numbered row by row, so Justification % 3 is the column (StringAlignment Near, Center,
		/// Far) and Justification / 3 is the row. For example, 5 is Right_Middle: column 2, row 1.
		/// </summary>
		Left_Top = 0,
		Center_Top,
		Right_Top,
		Left_Middle,
		Center_Middle,
		Right_Middle,
		Left_Bottom,
		Center_Bottom,
		Right_Bottom
	}

	/// <summary>Device types of variables and commands, as ControllerClass numbers them.</summary>
	public enum ControllerEnum
	{
		PC = 0,
		PMAC = 1,
		Galil = 2,
		Baldor = 3,
		SimPMAC = 4
	}

	/// <summary>What a button does when pressed.</summary>
	[Serializable]
	public struct ButtonActionStruct
	{
		public int VarToSet;
		public double ValToSet;
		public int NewPage;
		public int DeviceType;
		public int DeviceAddress;
		public string Command;
		public string NewFile;
		public int CodeType;
		public string Code;
	}

	[Serializable]
	[TypeConverter(typeof(PasswordConverter))]
	public struct PasswordStruct
	{
		public string Username;
		public string Password;
		public int Level;
	}

	/// <summary>All the shape parameters of a tool at once, for the shape editor.</summary>
	[Serializable]
	public struct EditShapeStruct
	{
		public int Shape;
		public double Angle;
		public int XAdjust;
		public int YAdjust;
		public Color Pen;
		public Color Brush;
		public Color TextColor;
	}
}
