/*
 * Panel that paints the engine's current page. It draws the page's window tool first, then every
 * tool on that page or marked persistent. After that it adds red selection handles, link markers
 * between shapes and their base objects, and the drag rectangle. A tool's page is found by
 * counting window tools in Tool array order: tools after the nth window are on page n. Selection
 * flags and drag coordinates come from ServoEditor's static fields. ParentEngine must be set
 * before the first paint.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SolviRex
{
	/// <summary>
	/// Summary description for MainPanel.
	/// </summary>
	public class MainPanel : System.Windows.Forms.Panel
	{
		//***************************************************************************************
		// Variables
		public ServoEngine ParentEngine;
		//***************************************************************************************
	

		///<summary>
		///Required designer variable.
		///</summary>
		private System.ComponentModel.Container components=null;

		public MainPanel()
		{
			// Double buffering, with all painting done in the paint message, avoids flicker when
			// the panel repaints.
			this.SetStyle(ControlStyles.DoubleBuffer, true );
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true );

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
	
		//******************************************************************************
		// Clean up any resources being used.
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	
		//***********************************
		protected override void OnPaint(PaintEventArgs e)
		{

			int i,ii;
			int Page;
			Graphics g;
			double Angle;
			g = e.Graphics;
			base.OnPaint (e);

			// Draw the current page window
			Page=ParentEngine.GetPageIndex(ParentEngine.Page);
			// Drawn first so that the page's other tools paint on top of it.
			ParentEngine.Tool[Page].Draw(g,0);

			ii=0;
			// ii counts the window tools seen so far, so it equals the page number of tool i. For
			// example, types [Window, Dial, Window, Shape] with Page 2 draw only the Shape, plus
			// any persistent tools. Window tools are skipped here by the else branch.
			for(i=0; i<ParentEngine.ToolCount;i++)
			{
				if (ParentEngine.Tool[i].Type==(int)TypeEnum.Window)
				{
					ii++;
				}
				else if (ii==ParentEngine.Page || ParentEngine.Tool[i].Persistent==1)
				{	
					g.ResetTransform();		
					// Variable tools get the whole V array. Other non-shape tools get a value from
					// CalculateToolValue. Shapes get that value together with their own box and
					// angle.
					if (ParentEngine.Tool[i].Type==(int)TypeEnum.VariableDisplay ||
						ParentEngine.Tool[i].Type==(int)TypeEnum.VariableEdit)
					{
						ParentEngine.Tool[i].Draw(g,  ParentEngine.V );
					}
					else if (ParentEngine.Tool[i].Type!=(int)TypeEnum.Shape)
					{
						Angle=ZenrodorMath.CalculateToolValue(ParentEngine,i);

						ParentEngine.Tool[i].Draw(g, Angle);
					}
					else
					{
						double Value;
						int x1, x2, y1, y2; 
						Value=ZenrodorMath.CalculateToolValue(ParentEngine,i);
						x1=ParentEngine.Tool[i].X1; x2=ParentEngine.Tool[i].X2; y1=ParentEngine.Tool[i].Y1; y2=ParentEngine.Tool[i].Y2;
						Angle= ParentEngine.Tool[i].Angle;
						ParentEngine.Tool[i].DrawMotion(g, Value, x1, y1, x2, y2, Angle);
					}
				}
			}			
			g.ResetTransform();		

			// Selected tools handles
			ii=0;
			Pen myPen = new Pen(Color.Red, 3);
			// Unlike the drawing loop, window tools are tested here too. A selected window gets a
			// frame from (2,2) sized X1-9 by Y1-9.
			for(i=0; i<ParentEngine.ToolCount;i++)
			{
				if (ParentEngine.Tool[i].Type==(int)TypeEnum.Window)
				{
					ii++;
				}
				if (ii==ParentEngine.Page || ParentEngine.Tool[i].Persistent==1)
				{
					if ( ServoEditor.Selected[i]==1 )
					{
						if (ParentEngine.Tool[i].Type==(int)TypeEnum.Window)
						{
							g.DrawRectangle(myPen, 2, 2, ParentEngine.Tool[i].X1-9, ParentEngine.Tool[i].Y1-9);
						}
						else
						{
							// The outline sits 5 pixels outside the tool's box, with a 10×10
							// handle just outside each corner. For example, X1=100, Y1=50, X2=200,
							// Y2=80 give an outline at (95,45) sized 110×40.
							g.DrawRectangle(myPen, ParentEngine.Tool[i].X1-5, ParentEngine.Tool[i].Y1-5, ParentEngine.Tool[i].X2-ParentEngine.Tool[i].X1+10, ParentEngine.Tool[i].Y2-ParentEngine.Tool[i].Y1+10);
							g.FillRectangle(Brushes.White, ParentEngine.Tool[i].X1-10, ParentEngine.Tool[i].Y1-10, 10, 10);
							g.FillRectangle(Brushes.White, ParentEngine.Tool[i].X2, ParentEngine.Tool[i].Y1-10, 10, 10);
							g.FillRectangle(Brushes.White, ParentEngine.Tool[i].X1-10, ParentEngine.Tool[i].Y2, 10, 10);
							g.FillRectangle(Brushes.White, ParentEngine.Tool[i].X2, ParentEngine.Tool[i].Y2, 10, 10);
							g.DrawRectangle(Pens.Red, ParentEngine.Tool[i].X1-10, ParentEngine.Tool[i].Y1-10, 10, 10);
							g.DrawRectangle(Pens.Red, ParentEngine.Tool[i].X2, ParentEngine.Tool[i].Y1-10, 10, 10);
							g.DrawRectangle(Pens.Red, ParentEngine.Tool[i].X1-10, ParentEngine.Tool[i].Y2, 10, 10);
							g.DrawRectangle(Pens.Red, ParentEngine.Tool[i].X2, ParentEngine.Tool[i].Y2, 10, 10);
						}
					}
				}
			}

			// Rotation Adjust Arrows
			ii=0;
			for(i=0; i<ParentEngine.ToolCount;i++)
			{
				if (ParentEngine.Tool[i].Type==(int)TypeEnum.Window)
				{
					ii++;
				}
				if (ii==ParentEngine.Page || ParentEngine.Tool[i].Persistent==1)
				{
					if( ParentEngine.Tool[i].Type==(int)TypeEnum.Shape )
					{
						ToolShape TS=(ToolShape)ParentEngine.Tool[i];
						// BaseObject must be between 1 and ToolCount-1. The line runs from the
						// shape's centre, marked by a circle, to its base object's centre, marked
						// by a square.
						if (TS.BaseObject>0 && TS.BaseObject<ParentEngine.ToolCount)
						{
							g.DrawLine(Pens.Black, (TS.X1+TS.X2)/2f, (TS.Y1+TS.Y2)/2f, ( ParentEngine.Tool[TS.BaseObject].X1+ParentEngine.Tool[TS.BaseObject].X2 )/2f, 
								( ParentEngine.Tool[TS.BaseObject].Y1+ParentEngine.Tool[TS.BaseObject].Y2 )/2f   );
							g.DrawEllipse(Pens.Black, (TS.X1+TS.X2)/2f -3, (TS.Y1+TS.Y2)/2f -3, 6, 6 );
							g.DrawRectangle(Pens.Black, ( ParentEngine.Tool[TS.BaseObject].X1+ParentEngine.Tool[TS.BaseObject].X2 )/2f - 5, 
								( ParentEngine.Tool[TS.BaseObject].Y1+ParentEngine.Tool[TS.BaseObject].Y2 )/2f  -5, 10, 10 );	
						}
					}
				}
			} 

			// Drag rectangle
			if( ServoEditor.Dragging==-1 )
			{
				// Dragging set to -1 marks a rubber-band drag. Min and Abs normalise the corners,
				// so a drag in any direction gives a valid rectangle.
				g.DrawRectangle(myPen, Math.Min(ServoEditor.DragX, ServoEditor.Drag2X),
					Math.Min(ServoEditor.DragY, ServoEditor.Drag2Y), 
					Math.Abs(ServoEditor.DragX-ServoEditor.Drag2X),
					Math.Abs(ServoEditor.DragY-ServoEditor.Drag2Y) );			
			}
			// Disposed only after its last use in the drag rectangle.
			myPen.Dispose();
		}

	}
}
