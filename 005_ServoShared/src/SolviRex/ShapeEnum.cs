using System;

namespace SolviRex
{
	/// <summary>
	/// ShapeEnum is a large list of shapes.
	/// </summary>
	public enum ShapeEnum
	{
		// NOTICE : DO NOT CHANGE DECLARATION ORDER!! 
		// WITHOUT EXTREME CARE!! THIS IS SAVED IN A WORKCELL FILE
		None = 0,

		Rectangle,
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
		Cylinder,

		/// <summary>
		/// Starting at 101 makes each shaded member its plain member plus 100, for example Circle 2
		/// and CircleShaded 102.
		/// </summary>
		SquareShaded = 101,
		CircleShaded,
		TriangleShaded,
		RoundedRectShaded,
		StopSignShaded,
		XShaded,
		ArrowRightShaded,
		ArrowLeftShaded,
		ArrowUpShaded,
		ArrowDownShaded,
		RodShaded,
		CylinderShaded,

        /// <summary>
        /// Lamp members are plain plus 200, so CircleLamp is 202.
        /// </summary>
        Obsolete = 200,
        SquareLamp,
        CircleLamp,
        TriangleLamp,
        RoundedRectLamp,
        StopSignLamp,
        XLamp,
        ArrowRightLamp,
        ArrowLeftLamp,
        ArrowUpLamp,
        ArrowDownLamp,
        RodLamp,
        CylinderLamp
	}
}
