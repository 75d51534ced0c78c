/*
 * Holds two plain value types: a clipping plane paired with an operation value, and a set of
 * colour-comparison tolerances with a shared Default preset that the static constructor fills in.
 */
using Vector2 = System.Numerics.Vector2;
using Vector3 = System.Numerics.Vector3;
using Vector4 = System.Numerics.Vector4;
using Matrix = System.Numerics.Matrix4x4;
using Color = System.Drawing.Color;
using DxWrapper.CustomVertex;

namespace DxWrapper {
	public struct ClipPlane  // 3Dでのクリッピング情報用構造体
	{
		public Vector4	Plane;
		public float		Op;
		public ClipPlane(Vector4 plane, float op) {
			Plane = plane;
			Op = op;
		}
	}
	public struct AnalysisImageCompareTolerance {
		public double hTolerance, sTolerance, lTolerance;
		public double whitePoint;
		public double blackPoint;
		public double grayPoint;
		public int jitter;
		/// <summary>
		/// Default is a mutable static field, so changing one of its members alters the preset for
		/// every later reader.
		/// </summary>
		public static AnalysisImageCompareTolerance Default;
		static AnalysisImageCompareTolerance() {
			Default = default(AnalysisImageCompareTolerance);
			Default.hTolerance = 0.05;
			Default.sTolerance = 0.15;
			Default.lTolerance = 0.1;
			Default.whitePoint = 0.95;
			Default.blackPoint = 0.1;
			Default.grayPoint = 0.1;
			Default.jitter = 2;
		}
	}
}
