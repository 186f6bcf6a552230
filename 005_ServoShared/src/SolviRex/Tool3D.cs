/*
 * Hosts a UC_3D control as a placed tool. Activate creates the control once and sizes it to the
 * X1,Y1 to X2,Y2 rectangle. It adds the control to the parent form's main panel and wires the
 * form's mouse handlers only when Development is 1. Resize stores the new rectangle and moves the
 * live control, DeActivate removes and disposes it, and Draw only asks it to repaint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolviRex
{
	//*****************************************************************************
	[Serializable()]
	public class Tool3D : ToolBase
	{
		/// <summary>
		/// Not serialized; it exists only between Activate and DeActivate and is rebuilt on each
		/// activation.
		/// </summary>
		[NonSerialized()]public UC_3D My3D;

		[Description("Code")]
        [Editor(typeof(LongStringEditor), typeof(System.Drawing.Design.UITypeEditor))] 
		[Category("Appearance")]
		public string TextString
		{
			get {return Text;}
			set {Text = value;}
		}

		//****************************************************************
		public Tool3D(int Num)
		{
			Type = 17;
			Number = Num;
		}

		//****************************************************************
		public override void Activate(ServoForm Parent)
		{
			if(Active == false)
			{
				Active = true;
				ParentForm = Parent;
				//*****
				My3D = new UC_3D();
				My3D.Name = Convert.ToString(Number);			
				My3D.Location = new Point(X1,Y1);
				// Size is the corner difference, e.g. X1=10 and X2=110 give a width of 100.
				My3D.Size = new Size(X2-X1,Y2-Y1);	
				My3D.Number = Number;
				My3D.ParentEngine = ParentEngine;

				//Add Tool Edit event handlers
				if(Parent.Development == 1)
				{
					My3D.MouseDown+=new MouseEventHandler(Parent.ToolMouseDown);
					My3D.MouseUp+=new MouseEventHandler(Parent.ToolMouseUp);
					My3D.MouseMove+=new MouseEventHandler(Parent.ToolMouseMove);
				}

				Parent.AddToMainPanel(My3D);
			}
		}
		//****************************************************************
		public override void Draw(Graphics dc, double Value)
		{
			My3D.Invalidate();
		}
		//****************************************************************
		public override void Resize(int x1, int y1, int x2, int y2)
		{		
			X1 = x1;
			Y1 = y1;
			X2 = x2;
			Y2 = y2;
			// Only a live control is moved; while inactive the rectangle is just stored for the
			// next Activate.
			if(Active == true)
			{
				My3D.Location = new Point(X1,Y1);
				My3D.Size = new Size(X2-X1,Y2-Y1);
			}
		}
		//****************************************************************
		public override void DeActivate()
		{
			if(Active == true)
			{
				ParentForm.RemoveFromMainPanel(My3D);
				My3D.Dispose();
				Active = false;
				ParentForm = null;
			}
		}
	}
}
