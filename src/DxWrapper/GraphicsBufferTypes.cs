/*
 * Declares typed views over vertex and pixel memory. Each class holds one raw pointer typed to a
 * vertex struct from DxWrapper.CustomVertex, so m_ptData[i] steps by that struct's size. The R16,
 * R32, G32R32 and RGBA structs each pair a private element pointer with a row pitch that is fixed
 * at construction. The G32R32 and RGBA element structs give a field-by-field ToString for
 * inspecting single pixels.
 */
using System.Drawing.Imaging;

using Microsoft.Win32.SafeHandles;

using DxWrapper.CustomVertex;

using Vector2 = System.Numerics.Vector2;
using Vector3 = System.Numerics.Vector3;
using Vector4 = System.Numerics.Vector4;


namespace DxWrapper {
	/// <summary>
	/// Indexing m_ptData advances by sizeof(PositionOnly), 12 bytes, so element 2 begins 24 bytes
	/// past the pointer.
	/// </summary>
	public unsafe class GraphicsBufferPosition
	{
		public PositionOnly* m_ptData;
	}

	public unsafe class GraphicsBufferPositionNormal
	{
		public PositionNormal* m_ptData;
	}

	public unsafe class GraphicsBufferPositionNormalTextured
	{
		public PositionNormalTextured* m_ptData;
	}

	public unsafe class GraphicsBufferPositionNormalColored
	{
		public PositionNormalColored* m_ptData;
	}

	public unsafe class GraphicsBufferPositionTextured
	{
		public PositionTextured* m_ptData;
	}

	public unsafe class GraphicsBufferPositionTextured4
	{
		public PositionTextured4* m_ptData;
	}

	public unsafe class GraphicsBufferPositionColored
	{
		public PositionColored* m_ptData;
	}

	public unsafe class GraphicsBufferPositionIndexed
	{
		public PositionIndexed* m_ptData;
	}

	public unsafe class GraphicsBufferTransformedColored
	{
		public TransformedColored* m_ptData;
	}

	public unsafe class GraphicsBufferTransformedColoredTextured
	{
		public TransformedColoredTextured* m_ptData;
	}

	public unsafe class GraphicsBufferPositionColoredIndexed
	{
		public PositionColoredIndexed* m_ptData;
	}

	public unsafe class GraphicsBufferTransformedTextured
	{
		public TransformedTextured* m_ptData;
	}

	public unsafe class GraphicsBufferPosDixDiyClrFlipSize
	{
		public PosDixDiyClrFlipSize* m_ptData;
	}

	public unsafe class GraphicsBufferPositionPositionColorColor
	{
		public PositionPositionColorColor* m_ptData;
	}

	public unsafe struct GraphicsBufferR16
	{
		/// <summary>
		/// Pitch is readonly and set only by the constructor, so a default instance has Pitch 0 and
		/// a null pointer.
		/// </summary>
		readonly public int Pitch;
		private short* m_ptData; // Construct本体で値がセットされるバッファのポインタ

		public GraphicsBufferR16(short* ptData, int pitch) {
			m_ptData = ptData;
			Pitch = pitch;
		}
	}

	public unsafe struct GraphicsBufferR32
	{
		readonly public int Pitch;
		private float* m_ptData;  // Construct本体で値がセットされるバッファのポインタ

		public GraphicsBufferR32(float* ptData, int pitch) {
			m_ptData = ptData;
			Pitch = pitch;
		}
	}

	/// <summary>
	/// The field order fixes the layout: G is the first float of each 8-byte element and R is the
	/// second.
	/// </summary>
	public struct G32R32
	{
		public float G;
		public float R;

		public override string ToString() {
			return string.Format("G: {0}, R: {1}", G, R);
		}
	}

	public unsafe struct GraphicsBufferG32R32
	{
		readonly public int Pitch;
		private G32R32* m_ptData;

		public GraphicsBufferG32R32(G32R32* ptData, int pitch) {
			m_ptData = ptData;
			Pitch = pitch;
		}
	}

	/// <summary>
	/// The bytes lie in R, G, B, A order, so each element is 4 bytes with R at offset 0.
	/// </summary>
	public struct RGBA
	{
		public byte R;
		public byte G;
		public byte B;
		public byte A;

		public override string ToString() {
			return string.Format("R: {0}, G: {1}, B: {2}, A: {3}", R, G, B, A);
		}
	}

	public unsafe struct GraphicsBufferRGBA
	{
		readonly public int Pitch;
		private RGBA* m_ptData;

		public GraphicsBufferRGBA(RGBA* ptData, int pitch) {
			m_ptData = ptData;
			Pitch = pitch;
		}
	}
}
