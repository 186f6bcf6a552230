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
			Graphics x;
			double Angle;
			x = e.Graphics;
			base.OnPaint (e);

			// Draw the current page window
			Page=ParentEngine.GetPageIndex(ParentEngine.Page);
			ParentEngine.Tool[Page].Draw(x,0);

			ii=0;
			for(i=0; i<ParentEngine.ToolCount;i++)
			{
				if (ParentEngine.Tool[i].Type==(int)TypeEnum.Window)
				{
					ii++;
				}
				else if (ii==ParentEngine.Page || ParentEngine.Tool[i].Persistent==1)
				{	
					x.ResetTransform();		
					if (ParentEngine.Tool[i].Type==(int)TypeEnum.VariableDisplay ||
						ParentEngine.Tool[i].Type==(int)TypeEnum.VariableEdit)
					{
						ParentEngine.Tool[i].Draw(x,  ParentEngine.V );
					}
					else if (ParentEngine.Tool[i].Type!=(int)TypeEnum.Shape)
					{
						Angle=ZenrodorMath.CalculateToolValue(ParentEngine,i);

						ParentEngine.Tool[i].Draw(x, Angle);
					}
					else
					{
						double Value;
						int x1, x2, y1, y2; 
						Value=ZenrodorMath.CalculateToolValue(ParentEngine,i);
						x1=ParentEngine.Tool[i].X1; x2=ParentEngine.Tool[i].X2; y1=ParentEngine.Tool[i].Y1; y2=ParentEngine.Tool[i].Y2;
						Angle= ParentEngine.Tool[i].Angle;
						ParentEngine.Tool[i].DrawMotion(x, Value, x1, y1, x2, y2, Angle);
					}
				}
			}			
			x.ResetTransform();		

			// Selected tools handles
			ii=0;
			Pen myPen = new Pen(Color.Red, 3);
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
							x.DrawRectangle(myPen, 2, 2, ParentEngine.Tool[i].X1-9, ParentEngine.Tool[i].Y1-9);
						}
						else
						{
							x.DrawRectangle(myPen, ParentEngine.Tool[i].X1-5, ParentEngine.Tool[i].Y1-5, ParentEngine.Tool[i].X2-ParentEngine.Tool[i].X1+10, ParentEngine.Tool[i].Y2-ParentEngine.Tool[i].Y1+10);
							x.FillRectangle(Brushes.White, ParentEngine.Tool[i].X1-10, ParentEngine.Tool[i].Y1-10, 10, 10);
							x.FillRectangle(Brushes.White, ParentEngine.Tool[i].X2, ParentEngine.Tool[i].Y1-10, 10, 10);
							x.FillRectangle(Brushes.White, ParentEngine.Tool[i].X1-10, ParentEngine.Tool[i].Y2, 10, 10);
							x.FillRectangle(Brushes.White, ParentEngine.Tool[i].X2, ParentEngine.Tool[i].Y2, 10, 10);
							x.DrawRectangle(Pens.Red, ParentEngine.Tool[i].X1-10, ParentEngine.Tool[i].Y1-10, 10, 10);
							x.DrawRectangle(Pens.Red, ParentEngine.Tool[i].X2, ParentEngine.Tool[i].Y1-10, 10, 10);
							x.DrawRectangle(Pens.Red, ParentEngine.Tool[i].X1-10, ParentEngine.Tool[i].Y2, 10, 10);
							x.DrawRectangle(Pens.Red, ParentEngine.Tool[i].X2, ParentEngine.Tool[i].Y2, 10, 10);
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
						ToolShape xx=(ToolShape)ParentEngine.Tool[i];
						if (xx.BaseObject>0 && xx.BaseObject<ParentEngine.ToolCount)
						{
							x.DrawLine(Pens.Black, (xx.X1+xx.X2)/2f, (xx.Y1+xx.Y2)/2f, ( ParentEngine.Tool[xx.BaseObject].X1+ParentEngine.Tool[xx.BaseObject].X2 )/2f, 
								( ParentEngine.Tool[xx.BaseObject].Y1+ParentEngine.Tool[xx.BaseObject].Y2 )/2f   );
							x.DrawEllipse(Pens.Black, (xx.X1+xx.X2)/2f -3, (xx.Y1+xx.Y2)/2f -3, 6, 6 );
							x.DrawRectangle(Pens.Black, ( ParentEngine.Tool[xx.BaseObject].X1+ParentEngine.Tool[xx.BaseObject].X2 )/2f - 5, 
								( ParentEngine.Tool[xx.BaseObject].Y1+ParentEngine.Tool[xx.BaseObject].Y2 )/2f  -5, 10, 10 );	
						}
					}
				}
			} 

			// Drag rectangle
			if( ServoEditor.Dragging==-1 )
			{
				x.DrawRectangle(myPen, Math.Min(ServoEditor.DragX, ServoEditor.Drag2X),
					Math.Min(ServoEditor.DragY, ServoEditor.Drag2Y), 
					Math.Abs(ServoEditor.DragX-ServoEditor.Drag2X),
					Math.Abs(ServoEditor.DragY-ServoEditor.Drag2Y) );			
			}
			myPen.Dispose();
		}

	}
}
