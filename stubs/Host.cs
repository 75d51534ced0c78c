// Stand-in for the host program that loads this library: the few types of its namespaces that
// the library calls, with only those members. The host itself is not rebuilt here.
using System;
using System.Windows.Forms;

namespace SpaceClaim
{
	/// <summary>
	/// The host's diagnostics, reported through System.Diagnostics.Trace.
	/// </summary>
	public static class Debug
	{
		public static void Assert(bool condition, string message)
		{
			System.Diagnostics.Trace.Assert(condition, message);
		}

		public static void UnexpectedCase(string message)
		{
			System.Diagnostics.Trace.TraceWarning("Unexpected case: " + message);
		}
	}

	/// <summary>
	/// The host's input layer that a WpfImage forwards its mouse, key and focus events to, as
	/// Windows Forms events. The host overrides what it handles; the preview calls answer false,
	/// not handled.
	/// </summary>
	public class WpfInterop
	{
		public virtual void OnMouseEnter(MouseEventArgs e) { }
		public virtual void OnMouseMove(MouseEventArgs e) { }
		public virtual void OnMouseDown(MouseEventArgs e) { }
		public virtual void OnMouseUp(MouseEventArgs e) { }
		public virtual void OnMouseClick(MouseEventArgs e) { }
		public virtual void OnMouseDoubleClick(MouseEventArgs e) { }
		public virtual void OnMouseWheel(MouseEventArgs e) { }
		public virtual void OnMouseLeave(EventArgs e) { }
		public virtual void OnGotFocus(EventArgs e) { }
		public virtual void OnLostFocus(EventArgs e) { }
		public virtual void OnKeyUp(KeyEventArgs e) { }
		public virtual void OnAltKeyUp(KeyEventArgs e) { }
		public virtual bool OnPreviewKeyDown(KeyEventArgs e) { return false; }
		public virtual bool OnPreviewKeyUp(KeyEventArgs e) { return false; }
		public virtual bool OnPreviewAltKeyDown(KeyEventArgs e) { return false; }
		public virtual bool OnPreviewAltKeyUp(KeyEventArgs e) { return false; }
	}

	/// <summary>
	/// The host's 3D mouse device. No such device is here: nothing is attached and no message is
	/// handled.
	/// </summary>
	public static class ThreeDConnexion
	{
		/// <summary>
		/// WM_INPUT, the raw input message the device's events arrive in.
		/// </summary>
		public const int WM_3DMOUSE = 0x00FF;

		public static void Attach(IntPtr hwnd) { }

		public static void Detach(IntPtr hwnd) { }

		public static nint ProcessEvent(nint hwnd, nint wParam, nint lParam)
		{
			return IntPtr.Zero;
		}
	}
}

namespace SpaceClaim.Collections
{
	public struct Pair<T1, T2> { }
}

namespace SpaceClaim.Geometry
{
	public struct Point3D { }

	public struct Matrix4 { }
}

namespace SpaceClaim.Modeler
{
	public struct FaceVertex { }
}
