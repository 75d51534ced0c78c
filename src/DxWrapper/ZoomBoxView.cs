/*
 * Declares a Windows Forms user control with zoom, fit, image show and dim settings, a mark toggle
 * and mouse handlers, yet keeps no state: getters return false or zero, and setters and handlers
 * discard their input. Real work happens only at construction, which sets font-based auto scaling,
 * and at disposal.
 */
#define TRACE

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO.Packaging; 
using System.Windows.Forms;

namespace DxWrapper
{
	public class ZoomBoxView : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		private ZoomBoxCtrl m_ctrl;
		public ZoomBoxView()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		// Message handlers
		public void Initialize(ZoomBoxCtrl ctrl) {}
		public void Destroy() {}
		
		/// <summary>
		/// Each of these properties ignores the assigned value, so reading one back after a set
		/// still gives false or 0.
		/// </summary>
		public bool ShowDifImage { get { return false; } set {} }
		public bool ShowNewImage { get { return false; } set {} }
		public bool ShowOldImage { get { return false; } set {} }
		public bool DimmDifImage { get { return false; } set {} }
		public bool DimmNewImage { get { return false; } set {} }
		public bool DimmOldImage { get { return false; } set {} }
		public float DimmDifValue { get { return 0.0f; } set {} }
		public float DimmNewValue { get { return 0.0f; } set {} }
		public float DimmOldValue { get { return 0.0f; } set {} }
		public bool MarkEnabled { get { return false; } set {} }
		public void Fit(float value) {}
		public void Zoom(float value) {}
		public void OnCtrlMouseMove(int x, int y) {}
		public void OnCtrlMouseWheel(int wheelDelta, int x, int y) {}
		public bool OnMouseWheel(ref Message m) { return false; }
		public void OnCtrlUpdateMark(ZoomBoxView view) {}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font; 
		}
		#endregion

		#region Handle mouse events
		private void OnLButtonDown(ref Message m) {}
		private void OnLButtonUp(ref Message m) {}
		private void OnMButtonDown(ref Message m) {}
		private void OnMButtonUp(ref Message m) {}
		private void OnMouseMove(ref Message m) {}
		#endregion

		#region Override IDisposable methods
		/// <summary>
		/// On explicit disposal the components container is released first, and the finally block
		/// still disposes the base control if that throws; during finalization only the base runs.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try { ReleaseComponents(); }
				finally { base.Dispose(disposing); }
			}
			else
				base.Dispose(disposing);
		}

		/// <summary>
		/// A null container, the field's initial value, is skipped.
		/// </summary>
		private void ReleaseComponents()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
		#endregion
	}
}
