/*
 * A Windows Forms control that draws a 3D scene with a Direct3D device bound to itself, using two
 * scroll bars to rotate it. The constructor creates the device, and the reset handler applies
 * render states whenever the device is reset. Each paint clears the frame, sets the camera, an
 * orthographic projection and a rotation built from the scroll positions, and sets up a light. It
 * then creates the first type of ParentEngine.ToolAssembly[Number] and calls each of its declared
 * methods with the engine's V, Tool, Controller and Log to draw the content. ParentEngine and
 * Number must be set before anything beyond the cleared background appears.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace SolviRex
{
	public class UC_3D : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Raw scroll bar positions, 0 to 4000 by the bar settings, turned into rotation angles in
		/// OnPaint.
		/// </summary>
		private double Horiz;
		private double Vert;
		private PresentParameters presentParams = new PresentParameters();
		public Device device;
		public int Number;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.HScrollBar hScrollBar1;
		private System.Windows.Forms.VScrollBar vScrollBar1;
		public ServoEngine ParentEngine;
	
		public UC_3D()
		{
			// With UserPaint and the empty OnPaintBackground, Windows Forms does no erasing of its
			// own, so GDI never paints over the Direct3D frame.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			InitializeComponent();
			InitializeGraphics();
		}
	
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if(device != null)
					device.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.SuspendLayout();
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.hScrollBar1.LargeChange = 400;
            this.hScrollBar1.Location = new System.Drawing.Point(0, 296);
            this.hScrollBar1.Maximum = 4000;
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(304, 24);
            this.hScrollBar1.TabIndex = 0;
            this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.vScrollBar1.LargeChange = 400;
            this.vScrollBar1.Location = new System.Drawing.Point(304, 0);
            this.vScrollBar1.Maximum = 4000;
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(24, 296);
            this.vScrollBar1.TabIndex = 1;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            // 
            // UC_3D
            // 
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.hScrollBar1);
            this.Name = "UC_3D";
            this.Size = new System.Drawing.Size(328, 320);
            this.Load += new System.EventHandler(this.UC_3D_Load);
            this.ResumeLayout(false);

		}

		protected override void OnPaintBackground(PaintEventArgs prevent)
		{
		}

		public bool InitializeGraphics()
		{ 
			try
			{
				// Dispose of the current device;
				if (device != null)
				{
					device.Dispose();
				}
                // The back buffer takes the size and format of the current desktop mode rather
                // than the control's size.
                AdapterInformation ScreenMode = Manager.Adapters.Default;
				presentParams.BackBufferFormat = ScreenMode.CurrentDisplayMode.Format;
				presentParams.BackBufferHeight = ScreenMode.CurrentDisplayMode.Height;
				presentParams.BackBufferWidth = ScreenMode.CurrentDisplayMode.Width;
				presentParams.Windowed = true;
				presentParams.BackBufferCount = 1;
				presentParams.SwapEffect = SwapEffect.Flip;
				presentParams.EnableAutoDepthStencil = true;
				presentParams.PresentationInterval = PresentInterval.Default;
				presentParams.AutoDepthStencilFormat = DepthFormat.D16;

				// The hardware device is tried first, and any exception falls back to the much
				// slower reference rasterizer.
				try
				{
					// Hardware Rendering
					device = new Device(Manager.Adapters.Default.Adapter,DeviceType.Hardware, this, CreateFlags.SoftwareVertexProcessing, presentParams);
                }
				catch
				{
					// Reference Rendering
					device = new Device(Manager.Adapters.Default.Adapter, DeviceType.Reference, this, CreateFlags.SoftwareVertexProcessing, presentParams);
				}

				device.DeviceReset += new System.EventHandler(this.UC_3DReset);
				device.DeviceResizing += new System.ComponentModel.CancelEventHandler(this.UC_3DResize);
				// Applies the render states to the new device at once, because DeviceReset is
				// raised only on later resets.
				UC_3DReset(device, null);
				return true;
			}
			catch(DirectXException)
			{
				return false;
			}
		}

		public void UC_3DResize(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling the resize at zero width or height stops the device from resetting itself
			// to an empty back buffer.
			if (this.Width < 1 )e.Cancel = true;
			if (this.Height < 1) e.Cancel = true;
		}
		
		public void UC_3DReset(System.Object sender, System.EventArgs e)
		{
			if (sender == null)
				return;
			
			int result;
			Device dev = (Device)sender;
			// If the device is lost, the states are skipped and applied on the next successful
			// reset.
			dev.CheckCooperativeLevel( out result );
			if (result != (int)ResultCode.Success)
				return;
			
			dev.RenderState.CullMode = Cull.CounterClockwise;
			dev.RenderState.ZBufferEnable = true;
			dev.RenderState.Lighting = false;

			// Alpha blending
			dev.RenderState.AlphaBlendEnable = true;
			dev.RenderState.AlphaTestEnable = true;
			dev.RenderState.AlphaSourceBlend = Blend.SourceAlpha;
			dev.RenderState.AlphaDestinationBlend = Blend.InvSourceAlpha;
			dev.RenderState.BlendOperation = BlendOperation.Add;
		}
		protected override void OnPaint(PaintEventArgs e)
		{
		  base.OnPaint (e);
		  if (device == null)
			return;
		
		  // A lost device is reset with the stored parameters, which also raises DeviceReset. If
		  // the reset fails, this frame is skipped and the next paint tries again.
		  if (device.CheckCooperativeLevel() == false)
			{
				try
				{
					device.Reset( new PresentParameters[] {presentParams} );
				}
				catch
				{
					return;
				}
			}
			
		
		  // An InvalidCallException from any step below ends the frame without drawing it.
		  try
		  {
			device.Clear(ClearFlags.Target | ClearFlags.ZBuffer, Color.LightSteelBlue, 1.0f, 0);	// the far plane: depth runs 0..1
			device.BeginScene();
			
			device.RenderState.Ambient = Color.FromArgb(0);
			device.RenderState.Lighting = true;
			device.VertexFormat = CustomVertex.PositionNormalColored.Format;
			device.Transform.View = Matrix.LookAtLH(new Vector3(0,0,-500), new Vector3(0,0,0), new Vector3((float) 0, (float) 1, (float) 0));
            device.Transform.Projection = Matrix.OrthoLH(1000, 1000, 1f, 1000f);
			// 4000 scroll units map to 360 degrees, so Horiz 1000 gives -90° about Z. Vert 0 gives
			// -90° about X, and Vert 1000 gives -180°. The Z rotation is applied before the X
			// rotation.
			device.Transform.World = Matrix.RotationZ((float) (- Horiz * 360 / 4000 * (Math.PI/180)));
			device.Transform.World *= Matrix.RotationX((float) (( - 90 - Vert * 360 / 4000) * (Math.PI/180)));
				
			// Turns off the counter-clockwise culling set in the reset handler, so both faces of
			// each triangle are drawn.
			device.RenderState.CullMode = Cull.None;
			device.SetTexture(0,null);
			device.Lights[0].Ambient= System.Drawing.Color.Gray;
			device.Lights[0].Specular= System.Drawing.Color.Black;
			device.Lights[0].Diffuse = Color.Gray;
			device.Lights[0].InnerConeAngle =  0; 
			device.Lights[0].OuterConeAngle = 0.0001F; 
			device.Lights[0].Direction = new Vector3(0,0,1); 
			device.Lights[0].Position = new Vector3(0,0,200);
			device.Lights[0].Enabled = true;

			// Each declared method, including static and non-public ones, must take these four
			// arguments and return an int. Otherwise Invoke or the cast throws out of OnPaint.
			if ((this.ParentEngine != null) && (ParentEngine.ToolAssembly[Number] != null))
			{
				BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance |
					BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
				
				Type[] types = ParentEngine.ToolAssembly[Number].GetTypes();
				MethodInfo[] methodInfos = types[0].GetMethods(flags);
				
				// A new instance is created on every paint, so instance state does not carry over
				// between frames.
				object obj = Activator.CreateInstance(types[0]);
				
				foreach ( MethodInfo mi in methodInfos)
				{
					int result = (int) mi.Invoke(obj,new object[]{ParentEngine.V,
								ParentEngine.Tool,ParentEngine.Controller,ParentEngine.Log});
				}
			}

			device.EndScene();
			device.Present();
		  }
		  catch(InvalidCallException)
		  {
		  }
		}

		private void hScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			Horiz = hScrollBar1.Value;
			this.Invalidate();
			// Update paints at once, so the view follows the scroll bar while it is being dragged.
			this.Update();
		}

		private void vScrollBar1_ValueChanged(object sender, System.EventArgs e)
		{
			Vert = vScrollBar1.Value;
			this.Invalidate();
			this.Update();
		}

		private void UC_3D_Load(object sender, System.EventArgs e)
		{
			Horiz = hScrollBar1.Value;
			Vert = vScrollBar1.Value;
		}
	}
}
