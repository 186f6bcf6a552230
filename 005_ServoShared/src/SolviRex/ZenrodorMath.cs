using System;

namespace SolviRex
{
	/// <summary>
	/// The maths the tools are drawn by: a tool's value from its variable expression, scaling, and
	/// where a moving shape stands.
	/// </summary>
	public class ZenrodorMath
	{
		/// <summary>
		/// The value of tool ToolNumber's variable expression: each VarRef's variable, its bits extracted
		/// (VarBit1, VarBitLength) when VarBitExtract is set, scaled when VarEnableScale is set, then combined
		/// with the ones before it by its VarCombine (0 add, 1 subtract, 2 multiply, 3 divide).
		/// </summary>
		public static double CalculateToolValue(ServoEngine SE, int ToolNumber)
		{
			ToolBase T = SE.Tool[ToolNumber];
			if (T == null || T.VarRef == null) return 0.0;
			double Result = 0.0;
			for (int j = 0; j < T.VarRef.Length; j++)
			{
				VarRefStruct R = T.VarRef[j];
				// A reference to a variable that does not exist is skipped. If it is the first
				// one, the next term is combined with a Result of 0.0 by its own VarCombine
				// instead of starting the sum.
				if (R.VarNumber < 0 || R.VarNumber >= SE.V.Length) continue;
				double v = SE.V[R.VarNumber].Value;
				if (R.VarBitExtract != 0)
				{
					// The cast drops any fraction. Example: v = 245, VarBit1 = 4, VarBitLength = 3
					// gives 245 >> 4 = 15, and 15 & 7 = 7.
					long bits = (long)v >> Math.Max(0, R.VarBit1);
					// A length of 63 or more keeps every shifted bit. A longer mask would wrap,
					// since C# takes a long's shift count modulo 64.
					v = R.VarBitLength >= 63 ? bits : bits & ((1L << Math.Max(0, R.VarBitLength)) - 1);
				}
				if (R.VarEnableScale != 0)
					v = RawToScaled(v, R.VarRawMin, R.VarRawMax, R.VarScaledMin, R.VarScaledMax);
				// The first term only sets Result, so its VarCombine is never used.
				if (j == 0) { Result = v; continue; }
				switch (R.VarCombine)
				{
					case 1: Result -= v; break;
					case 2: Result *= v; break;
					// Dividing by zero gives 0 rather than infinity or NaN.
					case 3: Result = v == 0 ? 0 : Result / v; break;
					default: Result += v; break;
				}
			}
			return Result;
		}

		/// <summary>Raw to engineering units; with no range set (an empty raw or scaled range) the value is unchanged.</summary>
		public static double RawToScaled(double Raw, double RawMin, double RawMax, double ScaledMin, double ScaledMax)
		{
			if (RawMax == RawMin || ScaledMax == ScaledMin) return Raw;
			// Example: raw 0..4095 onto 0..100 turns 2048 into about 50.01. Values outside the raw
			// range extrapolate and are not clamped.
			return ScaledMin + (Raw - RawMin) * (ScaledMax - ScaledMin) / (RawMax - RawMin);
		}

		public static double ScaledToRaw(double Scaled, double RawMin, double RawMax, double ScaledMin, double ScaledMax)
		{
			// This is the inverse, done by swapping the two ranges. An empty range likewise leaves
			// the value unchanged.
			return RawToScaled(Scaled, ScaledMin, ScaledMax, RawMin, RawMax);
		}

		/// <summary>
		/// Where a moving shape stands now (corners x1,y1,x2,y2 and angle): moved across, down or turned by
		/// DistanceMin..DistanceMax as its value goes from MinValue to MaxValue, and carried along with its base object.
		/// </summary>
		public static void ToolMotionLocation(ServoEngine SE, int ToolNumber, out int x1, out int y1, out int x2, out int y2, out double a)
		{
			ToolMotionLocation(SE, ToolNumber, out x1, out y1, out x2, out y2, out a, 0);
		}

		private static void ToolMotionLocation(ServoEngine SE, int ToolNumber, out int x1, out int y1, out int x2, out int y2, out double a, int Depth)
		{
			ToolBase T = SE.Tool[ToolNumber];
			x1 = T.X1; y1 = T.Y1; x2 = T.X2; y2 = T.Y2; a = T.Angle;
			ToolShape S = T as ToolShape;
			if (S == null) return;
			double d = 0;
			// With MinValue equal to MaxValue the shape never moves. Below MinValue or above
			// MaxValue, d runs past MotionMin..MotionMax.
			if (S.MaxValue != S.MinValue)
				d = S.MotionMin + (S.MotionMax - S.MotionMin) * (CalculateToolValue(SE, ToolNumber) - S.MinValue) / (S.MaxValue - S.MinValue);
			switch (S.MotionType)
			{
				case 1: x1 += (int)d; x2 += (int)d; break;
				case 2: y1 += (int)d; y2 += (int)d; break;
				case 3: a += d; break;
			}
			// Depth above 10 stops following a chain of bases, including a loop of shapes based on
			// each other. A base of 0 or below is never followed.
			if (S.MotionBase <= 0 || S.MotionBase >= SE.ToolCount || S.MotionBase == ToolNumber || Depth > 10) return;

			// follow the base object: its shift, and its turn about its own centre
			ToolBase B = SE.Tool[S.MotionBase];
			int bx1, by1, bx2, by2;
			double ba;
			ToolMotionLocation(SE, S.MotionBase, out bx1, out by1, out bx2, out by2, out ba, Depth + 1);
			// The base's turn is how far its angle now differs from its set Angle, converted from
			// degrees to radians.
			double turn = (ba - B.Angle) * Math.PI / 180.0;
			double cx = (bx1 + bx2) * 0.5, cy = (by1 + by2) * 0.5;
			// The shape's centre is moved by the base's shift, then turned about the base's new
			// centre. Only the corners move, so the shape keeps its size.
			double mx = (x1 + x2) * 0.5 + (bx1 - B.X1), my = (y1 + y2) * 0.5 + (by1 - B.Y1);
			double nx = cx + (mx - cx) * Math.Cos(turn) - (my - cy) * Math.Sin(turn);
			double ny = cy + (mx - cx) * Math.Sin(turn) + (my - cy) * Math.Cos(turn);
			int dx = (int)Math.Round(nx - (x1 + x2) * 0.5), dy = (int)Math.Round(ny - (y1 + y2) * 0.5);
			x1 += dx; x2 += dx; y1 += dy; y2 += dy;
			a += ba - B.Angle;
		}
	}
}
