// Stand-in for Managed DirectX 1.1 (Microsoft.DirectX, Microsoft.DirectX.Direct3D), a renderer that cannot be had
// here: only the members UC_3D calls.  The device renders nothing: Clear fills its control with the colour,
// the render states, transforms and lights are kept.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.DirectX
{
	public class DirectXException : Exception { }

	public struct Vector3
	{
		public float X, Y, Z;
		public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }
	}

	/// <summary>A 4x4 row-major matrix, as Direct3D multiplies them.</summary>
	public struct Matrix
	{
		public float[] M;

		private static Matrix Make(params float[] m) { Matrix r; r.M = m; return r; }
		public static Matrix Identity { get { return Make(1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1); } }

		public static Matrix RotationX(float a) { float c = (float)Math.Cos(a), s = (float)Math.Sin(a); return Make(1, 0, 0, 0, 0, c, s, 0, 0, -s, c, 0, 0, 0, 0, 1); }
		public static Matrix RotationZ(float a) { float c = (float)Math.Cos(a), s = (float)Math.Sin(a); return Make(c, s, 0, 0, -s, c, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1); }
		public static Matrix OrthoLH(float w, float h, float zn, float zf) { return Make(2 / w, 0, 0, 0, 0, 2 / h, 0, 0, 0, 0, 1 / (zf - zn), 0, 0, 0, zn / (zn - zf), 1); }

		public static Matrix LookAtLH(Vector3 eye, Vector3 at, Vector3 up)
		{
			Vector3 z = Norm(Sub(at, eye)), x = Norm(Cross(up, z)), y = Cross(z, x);
			return Make(x.X, y.X, z.X, 0, x.Y, y.Y, z.Y, 0, x.Z, y.Z, z.Z, 0, -Dot(x, eye), -Dot(y, eye), -Dot(z, eye), 1);
		}

		public static Matrix operator *(Matrix a, Matrix b)
		{
			float[] r = new float[16];
			for (int i = 0; i < 4; i++)
				for (int j = 0; j < 4; j++)
					for (int k = 0; k < 4; k++) r[i * 4 + j] += a.M[i * 4 + k] * b.M[k * 4 + j];
			return Make(r);
		}

		private static Vector3 Sub(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
		private static float Dot(Vector3 a, Vector3 b) { return a.X * b.X + a.Y * b.Y + a.Z * b.Z; }
		private static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X); }
		private static Vector3 Norm(Vector3 a) { float l = (float)Math.Sqrt(Dot(a, a)); return new Vector3(a.X / l, a.Y / l, a.Z / l); }
	}
}

namespace Microsoft.DirectX.Direct3D
{
	public class InvalidCallException : DirectXException { }
	public enum Format { X8R8G8B8 }
	public enum SwapEffect { Discard, Flip, Copy }
	public enum DepthFormat { D16 }
	public enum PresentInterval { Default }
	public enum DeviceType { Hardware, Reference }
	[Flags] public enum CreateFlags { SoftwareVertexProcessing = 32 }
	public enum Cull { None = 1, Clockwise, CounterClockwise }
	public enum Blend { SourceAlpha = 5, InvSourceAlpha }
	public enum BlendOperation { Add = 1 }
	[Flags] public enum ClearFlags { Target = 1, ZBuffer = 2 }
	public enum ResultCode { Success = 0 }
	[Flags] public enum VertexFormats { Position = 2, Normal = 16, Diffuse = 64 }

	public class CustomVertex
	{
		public struct PositionNormalColored
		{
			public const VertexFormats Format = VertexFormats.Position | VertexFormats.Normal | VertexFormats.Diffuse;
		}
	}

	public class PresentParameters
	{
		public Format BackBufferFormat;
		public int BackBufferHeight, BackBufferWidth, BackBufferCount;
		public bool Windowed, EnableAutoDepthStencil;
		public SwapEffect SwapEffect;
		public PresentInterval PresentationInterval;
		public DepthFormat AutoDepthStencilFormat;
	}

	public class DisplayMode
	{
		public Format Format = Format.X8R8G8B8;
		public int Width = Screen.PrimaryScreen.Bounds.Width, Height = Screen.PrimaryScreen.Bounds.Height;
	}

	public class AdapterInformation
	{
		public int Adapter;
		public DisplayMode CurrentDisplayMode = new DisplayMode();
	}

	public class AdapterListCollection
	{
		public AdapterInformation Default = new AdapterInformation();
	}

	public class Manager
	{
		public static AdapterListCollection Adapters = new AdapterListCollection();
	}

	public class RenderStates
	{
		public Cull CullMode;
		public bool ZBufferEnable, Lighting, AlphaBlendEnable, AlphaTestEnable;
		public Blend AlphaSourceBlend, AlphaDestinationBlend;
		public BlendOperation BlendOperation;
		public Color Ambient;
	}

	public class Transforms
	{
		public Matrix View = Matrix.Identity, Projection = Matrix.Identity, World = Matrix.Identity;
	}

	public class Light
	{
		public Color Ambient, Specular, Diffuse;
		public float InnerConeAngle, OuterConeAngle;
		public Vector3 Direction, Position;
		public bool Enabled;
	}

	public class LightsCollection
	{
		private Light[] L = { new Light(), new Light(), new Light(), new Light(), new Light(), new Light(), new Light(), new Light() };
		public Light this[int i] { get { return L[i]; } }
	}

	public class Device : IDisposable
	{
		private Control Target;
		public RenderStates RenderState = new RenderStates();
		public Transforms Transform = new Transforms();
		public LightsCollection Lights = new LightsCollection();
		public VertexFormats VertexFormat;
		public event EventHandler DeviceReset;
		public event CancelEventHandler DeviceResizing;

		/// <summary>
		/// Adapter, device type, flags and presentation parameters are all ignored in this stub,
		/// whereas Managed DirectX builds a real device from them and throws when creation fails.
		/// </summary>
		public Device(int Adapter, DeviceType Type, Control RenderWindow, CreateFlags Flags, PresentParameters Params)
		{
			Target = RenderWindow;
		}

		/// <summary>
		/// True whenever the render control exists and is not disposed; Managed DirectX instead
		/// reports whether the device itself has been lost.
		/// </summary>
		public bool CheckCooperativeLevel() { return Target != null && !Target.IsDisposed; }
		public void CheckCooperativeLevel(out int Result) { Result = CheckCooperativeLevel() ? (int)ResultCode.Success : -1; }
		/// <summary>
		/// Ignores the parameters and only raises DeviceReset, whereas Managed DirectX first resets
		/// the device with them.
		/// </summary>
		public void Reset(PresentParameters[] Params) { if (DeviceReset != null) DeviceReset(this, EventArgs.Empty); }

		public void Clear(ClearFlags Flags, Color C, float Z, int Stencil)
		{
			// Z, Stencil and the ZBuffer flag are ignored in this stub, unlike Managed DirectX,
			// which also clears the depth buffer.
			if ((Flags & ClearFlags.Target) == 0 || !Target.IsHandleCreated) return;
			using (Graphics g = Target.CreateGraphics()) g.Clear(C);
		}

		public void BeginScene() { }
		public void EndScene() { }
		public void Present() { }
		public void SetTexture(int Stage, object Texture) { }
		public void Dispose() { Target = null; }
	}
}
