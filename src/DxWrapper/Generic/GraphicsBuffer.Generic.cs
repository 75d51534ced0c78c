/*
 * Adds a typed layer to GraphicsBuffer whose two dispose paths both release the native block, when
 * m_free is set, before base.Dispose runs from a finally block.
 */
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using Microsoft.Win32.SafeHandles;

using DxWrapper.CustomVertex;

using Vector2 = System.Numerics.Vector2;
using Vector3 = System.Numerics.Vector3;
using Vector4 = System.Numerics.Vector4;

namespace DxWrapper.Generic
{
	public class GraphicsBuffer<T> : GraphicsBuffer where T : struct
	{
		#region Disposable
		private void OnMyDispose() {
			OnMyDisposeManaged();
		}
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				try {
					OnMyDispose();
				} finally {
					base.Dispose(true);
				}
			} else {
				try {
					OnMyDisposeManaged();
				} finally {
					base.Dispose(false);
				}
			}
		}
		/// <summary>
		/// This runs before base.Dispose, and it nulls m_ptData, so the base FreeData finds null
		/// and returns and the block is freed only once.
		/// </summary>
		private unsafe void OnMyDisposeManaged() {
			byte* ptr = m_ptData;
			if (ptr!=null) {
				if (m_free) Module1.free(ptr);
				m_ptData = null;
			}
		}
		#endregion
	}
}
