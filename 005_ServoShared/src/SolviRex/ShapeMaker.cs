/*
 * Builds and paints the outlines used by tools, each centred on the origin, so callers translate
 * and rotate the Graphics first. Primitive adds one plain outline to a GraphicsPath. It picks the
 * geometry by shape number and scales it by XAdjust and YAdjust. Draw passes the shape number
 * modulo 100 to Primitive and picks the fill from the hundreds: solid, linear gradient or radial
 * gradient. It then strokes the border. ColorMultiply and ColorAdd derive the gradient colours
 * from one brush colour, clamping each channel through Clip.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SolviRex
{
	/// <summary>
	/// Draws the ShapeEnum shapes centred on the origin: plain (1-12), shaded (101-112) and lamps (201-212).
	/// XAdjust and YAdjust (0..100) tweak the shape (corner radius, arrow head, cylinder ends...).
	/// </summary>
	public class ShapeMaker
	{
		public class Shapes
		{
			public const int Rectangle = (int)ShapeEnum.Rectangle;
		}

		/// <summary>Adds the outline of a plain shape (1-12) of w*h centred on the origin to the path.</summary>
		public static void Primitive(GraphicsPath P, int Shape, int w, int h, int XAdjust, int YAdjust)
		{
			// x and y are the top-left corner of the w*h box. The adjust values become fractions
			// with a floor of 0.01, so XAdjust 0 acts like 1 (0.01) and 50 gives 0.5.
			float x = -w * 0.5f, y = -h * 0.5f, ax = Math.Max(1, XAdjust) / 100f, ay = Math.Max(1, YAdjust) / 100f;
			switch ((ShapeEnum)Shape)
			{
				case ShapeEnum.Circle:
					P.AddEllipse(x, y, w, h);
					break;
				case ShapeEnum.Triangle:
					// Apex at the top centre, since negative y is up on screen, with the base
					// along the bottom edge.
					P.AddPolygon(new PointF[] { new PointF(0, y), new PointF(-x, -y), new PointF(x, -y) });
					break;
				case ShapeEnum.RoundedRectangle:
				case ShapeEnum.Rod:
				{
					// AddArc takes r as the corner box size, so the radius is r/2. A Rod uses the
					// shorter side and gets fully round ends. Otherwise XAdjust scales r, with a
					// 2-pixel minimum: 160x100 with XAdjust 20 gives r = 20.
					float r = (ShapeEnum)Shape == ShapeEnum.Rod ? Math.Min(w, h) : Math.Max(2f, Math.Min(w, h) * ax);
					P.AddArc(x, y, r, r, 180, 90);
					P.AddArc(-x - r, y, r, r, 270, 90);
					P.AddArc(-x - r, -y - r, r, r, 0, 90);
					P.AddArc(x, -y - r, r, r, 90, 90);
					P.CloseFigure();
					break;
				}
				case ShapeEnum.StopSign:
				{
					// Octagon whose corners are cut 29% of the width and height in from the box
					// corners.
					float cx = w * 0.29f, cy = h * 0.29f;
					P.AddPolygon(new PointF[] { new PointF(x + cx, y), new PointF(-x - cx, y), new PointF(-x, y + cy), new PointF(-x, -y - cy),
						new PointF(-x - cx, -y), new PointF(x + cx, -y), new PointF(x, -y - cy), new PointF(x, y + cy) });
					break;
				}
				case ShapeEnum.X:
				{
					// Twelve-point diagonal cross. tx and ty (15% of the box) set how far each arm
					// tip is cut back and how wide the arms meet at the centre.
					float tx = w * 0.15f, ty = h * 0.15f;
					P.AddPolygon(new PointF[] { new PointF(x, y + ty), new PointF(x + tx, y), new PointF(0, -ty), new PointF(-x - tx, y), new PointF(-x, y + ty),
						new PointF(tx, 0), new PointF(-x, -y - ty), new PointF(-x - tx, -y), new PointF(0, ty), new PointF(x + tx, -y), new PointF(x, -y - ty), new PointF(-tx, 0) });
					break;
				}
				case ShapeEnum.ArrowRight:
				case ShapeEnum.ArrowLeft:
				case ShapeEnum.ArrowUp:
				case ShapeEnum.ArrowDown:
				{
					bool horz = (ShapeEnum)Shape == ShapeEnum.ArrowRight || (ShapeEnum)Shape == ShapeEnum.ArrowLeft;
					// The arrow is built pointing right. head is the head's share of the length:
					// XAdjust*0.005+0.25, clamped to 0.1..0.9, so 50 gives half. shaft is half the
					// shaft thickness, close to wid/2 at YAdjust 0 and wid/4 at YAdjust 100.
					float len = horz ? w : h, wid = horz ? h : w, head = len * Math.Max(0.1f, Math.Min(0.9f, ax * 0.5f + 0.25f)), shaft = wid * Math.Max(0.1f, Math.Min(1f, 1f - ay * 0.5f)) * 0.5f;
					PointF[] A = { new PointF(-len / 2, -shaft), new PointF(len / 2 - head, -shaft), new PointF(len / 2 - head, -wid / 2), new PointF(len / 2, 0),
						new PointF(len / 2 - head, wid / 2), new PointF(len / 2 - head, shaft), new PointF(-len / 2, shaft) };
					// Left mirrors X. Up maps (x,y) to (y,-x), so the tip (len/2,0) lands at
					// (0,-len/2) on top. Down maps to (y,x), putting the tip at the bottom.
					for (int i = 0; i < A.Length; i++)
					{
						PointF p = A[i];
						switch ((ShapeEnum)Shape)
						{
							case ShapeEnum.ArrowLeft: A[i] = new PointF(-p.X, p.Y); break;
							case ShapeEnum.ArrowUp: A[i] = new PointF(p.Y, -p.X); break;
							case ShapeEnum.ArrowDown: A[i] = new PointF(p.Y, p.X); break;
						}
					}
					P.AddPolygon(A);
					break;
				}
				case ShapeEnum.Cylinder:
				{
					// e is the height of the end ellipses, h*YAdjust/200 with a 2-pixel minimum: h
					// 100 and YAdjust 40 give 20. The upper half-ellipse and right side come
					// first, then the lower half; CloseFigure draws the left side.
					float e = Math.Max(2f, h * ay * 0.5f);
					P.AddArc(x, y, w, e, 180, 180);
					P.AddLine(-x, y + e / 2, -x, -y - e / 2);
					P.AddArc(x, -y - e, w, e, 0, 180);
					P.CloseFigure();
					break;
				}
				// Covers Rectangle, any number with no case, and the 0 that Draw passes for shape
				// 100 or 200.
				default:
					P.AddRectangle(new RectangleF(x, y, w, h));
					break;
			}
		}

		/// <summary>Draws a shape centred on the origin: its fill, then its border of the given thickness.</summary>
		public static void Draw(Graphics dc, int Shape, int w, int h, int XAdjust, int YAdjust, Color Pen, Color Brush, Color Text, int Thickness)
		{
			if (Shape <= 0 || w <= 0 || h <= 0) return;
			GraphicsPath P = new GraphicsPath();
			// Only the last two digits pick the outline, so 205 draws outline 5.
			Primitive(P, Shape % 100, w, h, XAdjust, YAdjust);
			Brush B;
			// Above 200: a radial gradient, 60 brighter at the centre and 60% of the colour at the
			// edge. 101..200: a diagonal gradient from one pixel beyond the top-left corner to one
			// beyond the bottom-right.
			if (Shape > 200)
			{
				PathGradientBrush G = new PathGradientBrush(P);
				G.CenterColor = ColorAdd(Brush, 60);
				G.SurroundColors = new Color[] { ColorMultiply(Brush, 0.6) };
				B = G;
			}
			else if (Shape > 100)
				B = new LinearGradientBrush(new PointF(-w * 0.5f - 1, -h * 0.5f - 1), new PointF(w * 0.5f + 1, h * 0.5f + 1), ColorAdd(Brush, 80), ColorMultiply(Brush, 0.6));
			else
				B = new SolidBrush(Brush);
			// The fill goes down first so the border lies over it; the path is disposed only after
			// both uses.
			dc.FillPath(B, P);
			B.Dispose();
			if (Thickness > 0)
			{
				Pen Pn = new Pen(Pen, Thickness);
				dc.DrawPath(Pn, P);
				Pn.Dispose();
			}
			P.Dispose();
		}

		/// <summary>Each colour channel times Factor, kept within 0..255; alpha unchanged.</summary>
		public static Color ColorMultiply(Color C, double Factor)
		{
			// Clamped before truncation to int: red 200 gives 120 with a factor of 0.6 and 255
			// with 1.5.
			return Color.FromArgb(C.A, Clip(C.R * Factor), Clip(C.G * Factor), Clip(C.B * Factor));
		}

		/// <summary>Amount added to each colour channel, kept within 0..255; alpha unchanged.</summary>
		public static Color ColorAdd(Color C, int Amount)
		{
			return Color.FromArgb(C.A, Clip(C.R + Amount), Clip(C.G + Amount), Clip(C.B + Amount));
		}

		private static int Clip(double v)
		{
			return (int)Math.Max(0, Math.Min(255, v));
		}
	}
}
