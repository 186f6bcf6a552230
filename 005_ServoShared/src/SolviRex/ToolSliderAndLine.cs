/*
 * Shows a numeric variable on a WinForms TrackBar and writes the user's changes back to it;
 * ToolLine draws a labelled line. Activate builds a bar with positions 0 to 10000. Outside
 * development mode, ValueChanged calls ScrollBarMoved, which maps the position back to a raw value
 * and raises OnToolSetVar into the form's ToolSetVar. Draw moves the bar to the variable's current
 * value, using the Drawing flag so that this does not echo back as a write. DeActivate removes and
 * disposes the bar.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SolviRex
{
	[Serializable]
	public class ToolSlider : ToolBase
	{
		[NonSerialized] TrackBar MySliderBar;
		[NonSerialized] public ToolSetVarEvent OnToolSetVar;
		[NonSerialized] public int NeedToInit;
		[NonSerialized] bool Drawing;		// Draw moves the bar to the variable: nothing to write back


		[Category("Appearance"), Description("Shape")]
		public SliderEnum Shapee
		{
			get { return (SliderEnum)Shape; }
			set { Shape = (int)value; }
		}


		[Category("Appearance"), Description("Tweak the appearance of this control.  Valid values are from 1 to 100.")]
		public virtual int TweakGridLines
		{
			get { return XAdjust; }
			// The value divides 10000 in Activate, so clamping to at least 1 avoids a zero
			// divisor; 10 gives a LargeChange and tick spacing of 1000, which is ten ticks.
			set { XAdjust = Math.Min(100, Math.Max(1, value)); }
		}


		[Category("Variable Expression"), Description("Maximum value for the Variable Expression.")]
		public virtual double SliderRangeMax
		{
			get { return MaxValue; }
			set { MaxValue = value; }
		}


		[Category("Variable Expression"), Description("Minimum value for the Variable Expression.")]
		public virtual double SliderRangeMin
		{
			get { return MinValue; }
			set { MinValue = value; }
		}


		[Category("Appearance"), Description("This color is used to fill objects.")]
		public virtual Color FillColor
		{
			get { return Brush1; }
			set { Brush1 = value; }
		}


		[Category("Variable Expression"), Description("This variable expression will be evaluated to provide highlighting, animations, etc..."), Editor(typeof(VarEditSlider), typeof(System.Drawing.Design.UITypeEditor))]
		public virtual VarRefStruct[] Expression
		{
			get { return VarRef; }
			set { VarRef = value; }
		}


		public ToolSlider(int Num)
		{
			Type = 7;
			Number = Num;
			X2 = 60;
			XAdjust = 10;
			Brush1 = Color.LightGray;
			NeedToInit = 3;
		}


		public override void Draw(Graphics dc, double Value)
		{
			// Draw syncs the bar only while NeedToInit is above zero. Each sync decrements it, so
			// after three syncs the bar is left to the user until Activate resets the count.
			if (MySliderBar == null || NeedToInit == 0) return;
			// Only a single variable reference numbered 0 to 999 drives the bar, which keeps the
			// index inside the engine's variable table.
			if (VarRef != null && VarRef.Length == 1 && VarRef[0].VarNumber >= 0 && VarRef[0].VarNumber < 1000)
			{
				int pos;
				double ev = ZenrodorMath.RawToScaled(ParentEngine.V[VarRef[0].VarNumber].Value, VarRef[0].VarRawMin, VarRef[0].VarRawMax,VarRef[0].VarScaledMin,VarRef[0].VarScaledMax);
				// Normalises the scaled value to 0..1 within the slider range. With MinValue 0,
				// MaxValue 50 and a scaled value of 25, this gives 0.5 and position 5000; values
				// out of range are clamped to the bar's ends.
				ev = (ev - MinValue) / (MaxValue - MinValue);
				pos = (int)(ev * 10000);
				if (pos < MySliderBar.Minimum) pos = MySliderBar.Minimum;
				if (pos > MySliderBar.Maximum) pos = MySliderBar.Maximum;
				// Setting Value raises ValueChanged, and ScrollBarMoved skips its write while this
				// flag is set.
				Drawing = true;
				MySliderBar.Value = pos;
				Drawing = false;
				NeedToInit--;
				if (NeedToInit < 0) NeedToInit = 0;
			}
		}


		public void ScrollBarMoved(object sender, EventArgs e)
		{
			// Unlike Draw, this accepts any non-empty reference array and uses only its first
			// entry.
			if (VarRef != null && VarRef.Length > 0 && !Drawing)
			{
				int num = VarRef[0].VarNumber;
				if (num >= 0 && num < 1000)
				{
					// This is the inverse of Draw's mapping: position 5000 with range 0..50 gives
					// 25, which ScaledToRaw then turns into the raw value that is sent.
					double Value = MinValue + (MaxValue - MinValue) * (MySliderBar.Value) / 10000d;
					Value = ZenrodorMath.ScaledToRaw(Value, VarRef[0].VarRawMin, VarRef[0].VarRawMax, VarRef[0].VarScaledMin, VarRef[0].VarScaledMax);
					if (OnToolSetVar != null)
						OnToolSetVar(this, new ToolSetVarArgs(num, Value,Precision));
				}
			}
		}


		public override void Activate(ServoForm Parent)
		{
			if (Active == false)
			{
				Active = true;
				ParentForm = Parent;
				MySliderBar = new TrackBar();
				// Shapes 0 to 2 are vertical and 3 to 5 horizontal; within each group the tick
				// style follows the same order.
				if (Shape < 3) MySliderBar.Orientation = Orientation.Vertical;
				else MySliderBar.Orientation = Orientation.Horizontal;
				if (Shape == 0 || Shape == 3) MySliderBar.TickStyle = TickStyle.Both;
				if (Shape == 1 || Shape == 4) MySliderBar.TickStyle = TickStyle.TopLeft;
				if (Shape == 2 || Shape == 5) MySliderBar.TickStyle = TickStyle.BottomRight;
				if (Brush1 == Color.Transparent) MySliderBar.BackColor = Color.Black;
				else MySliderBar.BackColor = Brush1;
				MySliderBar.Name = Convert.ToString(this.Number);
				MySliderBar.Location = new System.Drawing.Point(X1, Y1);
				MySliderBar.Size = new System.Drawing.Size(X2 - X1, Y2 - Y1);
				MySliderBar.Maximum = 10000;
				MySliderBar.Minimum = 0;
				// This makes one small step about one pixel along the bar's length: a height of
				// 200 gives 10000/200 = 50.
				if (Shape < 3) MySliderBar.SmallChange = (int)(10000d / (Y2 - Y1));
				else MySliderBar.SmallChange = (int)(10000d / (X2 - X1));
				MySliderBar.LargeChange = (int)(10000d / XAdjust);
				MySliderBar.TickFrequency = (int)(10000d / XAdjust);
				if (VarRef != null && VarRef.Length == 1 && VarRef[0].VarNumber >= 0 && VarRef[0].VarNumber < 1000)
				{
					int pos;
					double ev = ZenrodorMath.RawToScaled(ParentEngine.V[VarRef[0].VarNumber].Value, VarRef[0].VarRawMin, VarRef[0].VarRawMax,VarRef[0].VarScaledMin,VarRef[0].VarScaledMax);
					ev = (ev - MinValue) / (MaxValue - MinValue);
					pos = (int)(ev * 10000);
					if (pos < MySliderBar.Minimum) pos = MySliderBar.Minimum;
					if (pos > MySliderBar.Maximum) pos = MySliderBar.Maximum;
					MySliderBar.Value = pos;
				}
				// In development mode, mouse events go to the form's tool-editing handlers and no
				// variable writes are wired up.
				if (Parent.Development == 1)
				{
					MySliderBar.MouseDown += new MouseEventHandler(Parent.ToolMouseDown);
					MySliderBar.MouseUp += new MouseEventHandler(Parent.ToolMouseUp);
					MySliderBar.MouseMove += new MouseEventHandler(Parent.ToolMouseMove);
				}
				else
				{
					MySliderBar.ValueChanged += new EventHandler(ScrollBarMoved);
					// DeActivate clears this delegate, so a later Activate does not subscribe
					// twice.
					OnToolSetVar += new ToolSetVarEvent(Parent.ToolSetVar);
				}
				Parent.AddToMainPanel(MySliderBar);
				// This makes the next three Draw calls align the bar with the live variable.
				NeedToInit = 3;
			}
		}


		public override void Resize(int x1, int y1, int x2, int y2)
		{
			X1 = x1;
			Y1 = y1;
			X2 = x2;
			Y2 = y2;
			// The bar exists only while the tool is active, so inactive tools just store the
			// coordinates.
			if (Active == true)
			{
				MySliderBar.Location = new System.Drawing.Point(X1, Y1);
				MySliderBar.Size = new System.Drawing.Size(X2 - X1, Y2 - Y1);
			}
		}


		public override void DeActivate()
		{
			if (Active == true)
			{
				ParentForm.RemoveFromMainPanel(MySliderBar);
				MySliderBar.Dispose();
				OnToolSetVar = null;
				Active = false;
				ParentForm = null;
			}
		}

	}

	[Serializable]
	public class ToolLine : ToolBase
	{

		[Category("Appearance"), Description("The line color.")]
		public virtual Color LineColor
		{
			get { return Pen1; }
			set { Pen1 = value; }
		}


		[Category("Appearance"), Description("Line thickness can range from 1 to 5 pixels.")]
		public virtual int LineThickness
		{
			get { return Thickness1; }
			set { Thickness1 = Math.Min(5, Math.Max(1, value)); }
		}


		public ToolLine(int Num)
		{
			Type = 6;
			Number = Num;
			Thickness1 = 2;
		}


		public override void Draw(Graphics dc, double Value)
		{
			int width, height, midx, midy;
			Pen MyPen = new Pen(Pen1, (float)Thickness1);
			// The midpoint of (0,0)-(100,40) is (50,20); the text is drawn around that point,
			// rotated by Angle.
			midx = (int)((X1 + X2) * (1/2.0f));
			midy = (int)((Y1 + Y2) * (1/2.0f));
			width = System.Math.Abs(X2 - X1);
			height = System.Math.Abs(Y2 - Y1);
			dc.DrawLine(MyPen, X1, Y1, X2, Y2);
			dc.TranslateTransform((float)midx, (float)midy);
			dc.RotateTransform((float)Angle);
			Brush MyBrush = new SolidBrush(Pen1);
			DrawText(dc, Text, MyBrush, width, height);
			MyBrush.Dispose();
			MyPen.Dispose();
		}

	}
}
