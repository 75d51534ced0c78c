using System.Runtime.InteropServices;
using Vector2 = System.Numerics.Vector2;
using Vector3 = System.Numerics.Vector3;
using Vector4 = System.Numerics.Vector4;
using Matrix = System.Numerics.Matrix4x4;
using Color = System.Drawing.Color;

using System;

namespace DxWrapper.CustomVertex {
	#region PositionNormal

	/// <summary>
	/// Represents the Direct3D custom vertex format D3DFVF_XYZ|D3DFVF_NORMAL.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionNormal
	{
#pragma warning disable 649
		/// <summary>
		/// Field order is the byte order the vertex format expects: position then normal, 12 bytes
		/// each, so StrideSize is 24; reordering or inserting fields changes what the GPU reads.
		/// </summary>
		public Vector3 Position;
		public Vector3 Normal;
#pragma warning restore 649

		/// <summary>
		/// Construct a PositionNormal vertex from a set of floating-point values.
		/// </summary>
		/// <param name="x">The X position of the vertex.</param>
		/// <param name="y">The Y position of the vertex.</param>
		/// <param name="z">The Z position of the vertex.</param>
		/// <param name="nx">The X component of the normal vector.</param>
		/// <param name="ny">The Y component of the normal vector.</param>
		/// <param name="nz">The Z component of the normal vector.</param>
		public PositionNormal(double x, double y, double z, double nx, double ny, double nz) {
			// Double inputs are narrowed to float, so values beyond float range become infinity
			// and precision drops to about seven significant digits.
			Position.X = (float)x;
			Position.Y = (float)y;
			Position.Z = (float)z;
			Normal.X = (float)nx;
			Normal.Y = (float)ny;
			Normal.Z = (float)nz;
		}
		public PositionNormal(float x, float y, float z, float nx, float ny, float nz) {
			Position.X = x;
			Position.Y = y;
			Position.Z = z;
			Normal.X = nx;
			Normal.Y = ny;
			Normal.Z = nz;
		}
		public PositionNormal(Vector3 pos, Vector3 nor) {
			Position = pos;
			Normal = nor;
		}

		/// <summary>
		/// Describes the Direct3D vertex format PositionNormal.
		/// </summary>
		static public VertexFormats Format = VertexFormats.Position | VertexFormats.Normal;

		/// <summary>
		/// Stride size of this vertex type.
		/// </summary>
		unsafe static public int StrideSize = sizeof(PositionNormal);

	}

	#endregion

	#region PositionNormalTextured

	/// <summary>
	/// Represents the Direct3D custom vertex format D3DFVF_XYZ|D3DFVF_NORMAL|D3DFVF_TEX1.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionNormalTextured
	{
#pragma warning disable 649
		/// <summary>
		/// Layout is position (12 bytes), normal (12), then U and V (4 each), so StrideSize is 32;
		/// U must directly follow Normal for the Texture1 flag to match.
		/// </summary>
		public Vector3 Position;
		public Vector3 Normal;
		public float U;
		public float V;
#pragma warning restore 649

		/// <summary>
		/// Construct a PositionNormalTexture vertex from a set of floating-point values.
		/// </summary>
		/// <param name="x">The X position of the vertex.</param>
		/// <param name="y">The Y position of the vertex.</param>
		/// <param name="z">The Z position of the vertex.</param>
		/// <param name="nx">The X component of the normal vector.</param>
		/// <param name="ny">The Y component of the normal vector.</param>
		/// <param name="nz">The Z component of the normal vector.</param>
		/// <param name="u">The U texture coordinate of the vertex.</param>
		/// <param name="v">The V texture coordinate of the vertex.</param>
		public PositionNormalTextured(double x, double y, double z, double nx, double ny, double nz, double u, double v) {
			Position.X = (float)x;
			Position.Y = (float)y;
			Position.Z = (float)z;
			Normal.X = (float)nx;
			Normal.Y = (float)ny;
			Normal.Z = (float)nz;

			U = (float)u;
			V = (float)v;
		}
		public PositionNormalTextured(float x, float y, float z, float nx, float ny, float nz, float u, float v) {
			Position.X = x;
			Position.Y = y;
			Position.Z = z;
			Normal.X = nx;
			Normal.Y = ny;
			Normal.Z = nz;
			U = u;
			V = v;
		}

		/// <summary>
		/// Describes the Direct3D vertex format PositionNormalTextured.
		/// </summary>
		static public VertexFormats Format = VertexFormats.Position | VertexFormats.Normal | VertexFormats.Texture1;

		/// <summary>
		/// Stride size of this vertex type.
		/// </summary>
		unsafe static public int StrideSize = sizeof(PositionNormalTextured);
	}

	#endregion

	#region PositionNormalTextured3

	/// <summary>
	/// Represents the Direct3D custom vertex format D3DFVF_XYZ|D3DFVF_NORMAL|D3DFVF_TEXCOORDSIZE3(0)|D3DFVF_TEXCOORDSIZE3(1)|D3DFVF_TEXCOORDSIZE3(2).
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionNormalTextured3
	{
#pragma warning disable 649
		/// <summary>
		/// Tex is a full Vector3, so each vertex carries three texture floats and StrideSize is 36;
		/// the flag Texture3 must stay in step with this field.
		/// </summary>
		public Vector3 Position;
		public Vector3 Normal;
		public Vector3 Tex;
#pragma warning restore 649

		public PositionNormalTextured3(Vector3 pos, Vector3 nor, Vector3 tex) {
			Position = pos;
			Normal = nor;
			Tex = tex;
		}

		/// <summary>
		/// Describes the Direct3D vertex format PositionNormalTextured3.
		/// </summary>
		static public VertexFormats Format = VertexFormats.Position | VertexFormats.Normal | VertexFormats.Texture3;

		/// <summary>
		/// Stride size of this vertex type.
		/// </summary>
		unsafe static public int StrideSize = sizeof(PositionNormalTextured3);
	}

	#endregion

	#region PositionTextured4

	/// <summary>
	/// Position is followed by four 2D texture sets, 12 + 4 × 8 = 44 bytes per vertex; the Texture4
	/// flag counts these sets.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionTextured4
	{
#pragma warning disable 649
		public Vector3    Position;
		public Vector2 Tex0;
		public Vector2 Tex1;
		public Vector2 Tex2;
		public Vector2 Tex3;
#pragma warning restore 649

		public PositionTextured4(float x, float y, float z,
			Vector2 t0, Vector2 t1, Vector2 t2, Vector2 t3)
		{
			Position.X = x;
			Position.Y = y;
			Position.Z = z;
			Tex0 = t0;
			Tex1 = t1;
			Tex2 = t2;
			Tex3 = t3;
		}

		public PositionTextured4(double x, double y, double z, Vector2 t0, Vector2 t1, Vector2 t2, Vector2 t3) {
			Position.X = (float)x;
			Position.Y = (float)y;
			Position.Z = (float)z;
			Tex0 = t0;
			Tex1 = t1;
			Tex2 = t2;
			Tex3 = t3;
		}
		public PositionTextured4(
			double x, double y, double z,
			double u0, double v0,
			double u1, double v1,
			double u2, double v2,
			double u3, double v3)
		{
			Position.X = (float)x;
			Position.Y = (float)y;
			Position.Z = (float)z;
			// Each U/V pair is narrowed from double to float separately, so the same precision
			// loss applies to texture coordinates as to position.
			Tex0.X = (float)u0;
			Tex0.Y = (float)v0;
			Tex1.X = (float)u1;
			Tex1.Y = (float)v1;
			Tex2.X = (float)u2;
			Tex2.Y = (float)v2;
			Tex3.X = (float)u3;
			Tex3.Y = (float)v3;
		}

		public PositionTextured4(
			float x, float y, float z,
			float u0, float v0,
			float u1, float v1,
			float u2, float v2,
			float u3, float v3)
		{
			Position.X = x;
			Position.Y = y;
			Position.Z = z;
			Tex0.X = u0;
			Tex0.Y = v0;
			Tex1.X = u1;
			Tex1.Y = v1;
			Tex2.X = u2;
			Tex2.Y = v2;
			Tex3.X = u3;
			Tex3.Y = v3;
		}

		static public VertexFormats Format = VertexFormats.Position | VertexFormats.Texture4;

		unsafe static public int StrideSize = sizeof(PositionTextured4);
	}

	#endregion

	#region TransformPosition

	/// <summary>
	/// Twelve floats laid out row by row, A00 to A32, giving 48 bytes per vertex; the field order
	/// fixes which float lands at which offset.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TransformPosition
	{
#pragma warning disable 649
		public float A00;
		public float A01;
		public float A02;
		public float A10;
		public float A11;
		public float A12;
		public float A20;
		public float A21;
		public float A22;
		public float A30;
		public float A31;
		public float A32;
#pragma warning restore 649

		/// <summary>
		/// Arguments are taken in the same row-major order as the fields, so a caller passing them
		/// column by column gets a transposed result.
		/// </summary>
		public TransformPosition(
			double a00, double a01, double a02,
			double a10, double a11, double a12,
			double a20, double a21, double a22,
			double a30, double a31, double a32)
		{
			A00 = (float)a00;
			A01 = (float)a01;
			A02 = (float)a02;
			A10 = (float)a10;
			A11 = (float)a11;
			A12 = (float)a12;
			A20 = (float)a20;
			A21 = (float)a21;
			A22 = (float)a22;
			A30 = (float)a30;
			A31 = (float)a31;
			A32 = (float)a32;
		}

		public TransformPosition(
			float a00, float a01, float a02,
			float a10, float a11, float a12,
			float a20, float a21, float a22,
			float a30, float a31, float a32)
		{
			A00 = a00;
			A01 = a01;
			A02 = a02;
			A10 = a10;
			A11 = a11;
			A12 = a12;
			A20 = a20;
			A21 = a21;
			A22 = a22;
			A30 = a30;
			A31 = a31;
			A32 = a32;
		}
		static public VertexFormats Format = VertexFormats.Position | VertexFormats.Transform;

		unsafe static public int StrideSize = sizeof(TransformPosition);
	}

	#endregion

	#region Transformed

	[StructLayout(LayoutKind.Sequential)]
	public struct TransformedTextured
	{
 #pragma warning disable 649
		/// <summary>
		/// Position is a Vector4 whose W component is exposed as Rhw; it takes the 16 bytes before
		/// the texture pair, making StrideSize 24.
		/// </summary>
		public Vector4 Position;
		public Vector2 TextureCoordinates;
#pragma warning restore 649
		public TransformedTextured(float xvalue, float yvalue, float zvalue, float wvalue, float uvalue, float vvalue) {
			Position.X = xvalue;
			Position.Y = yvalue;
			Position.Z = zvalue;
			Position.W = wvalue;
			TextureCoordinates.X = uvalue;
			TextureCoordinates.Y = vvalue;
		}
		/// <summary>
		/// Rhw and Position.W are the same storage, so setting either one changes the other.
		/// </summary>
		public float Rhw {
			set { Position.W = value; }
			get { return Position.W; }
		}
		public float X {
			get { return Position.X; }
			set { Position.X = value; }
		}
		public float Y {
			get { return Position.Y; }
			set { Position.Y = value; }
		}
		public float Z {
			get { return Position.Z; }
			set { Position.Z = value; }
		}
		public float U {
			set { TextureCoordinates.X = value; }
			get { return TextureCoordinates.X; }
		}
		public float V {
			set { TextureCoordinates.Y = value; }
			get { return TextureCoordinates.Y; }
		}
		static public VertexFormats Format = VertexFormats.Transformed | VertexFormats.Texture1;

		unsafe static public int StrideSize = sizeof(TransformedTextured);
	}

	#endregion

	#region TransformedColoredTextured
	/// <summary>
	/// Represents the Direct3D vertex format D3DFVF_XYZRHW|D3DFVF_DIFFUSE|D3DFVF_TEX1.
	/// </summary>
    [StructLayout(LayoutKind.Sequential)]
	public struct TransformedColoredTextured
	{
 #pragma warning disable 649
		/// <summary>
		/// The packed colour sits between Position and TextureCoordinates, so the layout is 16 + 4
		/// + 8 = 28 bytes and must follow the Diffuse-before-Texture order of the format.
		/// </summary>
		public Vector4 Position;
		  internal uint m_inColor;
		public Vector2 TextureCoordinates;
#pragma warning restore 649
		public TransformedColoredTextured(float xvalue, float yvalue, float zvalue, float wvalue, int c, float uvalue, float vvalue) {
			Position.X = xvalue;
			Position.Y = yvalue;
			Position.Z = zvalue;
			Position.W = wvalue;
			TextureCoordinates.X = uvalue;
			TextureCoordinates.Y = vvalue;
			// The int is reinterpreted as uint bit for bit, so a negative ARGB value such as an
			// opaque colour keeps its alpha in the top byte.
			m_inColor = (uint)c;
		}
		public Color Color {
			// ToArgb packs the colour as 0xAARRGGBB; the getter reverses the same cast, so a round
			// trip through this property keeps all four channels.
			set { m_inColor = (uint)value.ToArgb(); }
			get { return Color.FromArgb((int)m_inColor); }
		}
		public float Rhw {
			set { Position.W = value; }
			get { return Position.W; }
		}
		public float X {
			get { return Position.X; }
			set { Position.X = value; }
		}
		public float Y {
			get { return Position.Y; }
			set { Position.Y = value; }
		}
		public float Z {
			get { return Position.Z; }
			set { Position.Z = value; }
		}
		public float U {
			set { TextureCoordinates.X = value; }
			get { return TextureCoordinates.X; }
		}
		public float V {
			set { TextureCoordinates.Y = value; }
			get { return TextureCoordinates.Y; }
		}
		static public VertexFormats Format = VertexFormats.Transformed | VertexFormats.Diffuse | VertexFormats.Texture1;

		unsafe static public int StrideSize = sizeof(TransformedColoredTextured);
	}
	#endregion

	#region PositionTextured

    [StructLayout(LayoutKind.Sequential)]
    public struct PositionTextured
    {
 #pragma warning disable 649
		/// <summary>
		/// Lower-case u and v are the stored fields, with U and V as property wrappers over them;
		/// 12 + 8 = 20 bytes per vertex.
		/// </summary>
		public Vector3 Position;
		public float u;
		public float v;
#pragma warning restore 649

		public PositionTextured(double xvalue, double yvalue, double zvalue, double uvalue, double vvalue) {
			Position.X = (float)xvalue;
			Position.Y = (float)yvalue;
			Position.Z = (float)zvalue;
			u = (float)uvalue;
			v = (float)vvalue;
		}
		public PositionTextured(float xvalue, float yvalue, float zvalue, float uvalue, float vvalue) {
			Position.X = xvalue;
			Position.Y = yvalue;
			Position.Z = zvalue;
			u = uvalue;
			v = vvalue;
		}
		public float X {
			get { return Position.X; }
			set { Position.X = value; }
		}
		public float Y {
			get { return Position.Y; }
			set { Position.Y = value; }
		}
		public float Z {
			get { return Position.Z; }
			set { Position.Z = value; }
		}
		public float U {
			get { return u; }
			set { u = value; }
		}
		public float V {
			get { return v; }
			set { v = value; }
		}
		static public VertexFormats Format = VertexFormats.Position | VertexFormats.Texture1;

		unsafe static public int StrideSize = sizeof(PositionTextured);
	}

	#endregion

	#region Indexed

	/// <summary>
	/// No explicit StructLayout is given, so layout falls back to the default for a struct, which
	/// is sequential; the single float makes StrideSize 4.
	/// </summary>
	public struct Indexed
	{
		public Indexed(float i) {
			index = i;
		}

		public float index;

		static public VertexFormats Format = VertexFormats.Index | VertexFormats.Texture1;

		unsafe public static int StrideSize = sizeof(Indexed);
	}

	#endregion

	#region PositionIndexed

	/// <summary>
	/// Position comes before index in memory even though the constructors are declared first,
	/// giving 16 bytes per vertex.
	/// </summary>
	public struct PositionIndexed
	{
		public PositionIndexed(double xpos, double ypos, double zpos, float i) {
			Position.X = (float)xpos;
			Position.Y = (float)ypos;
			Position.Z = (float)zpos;
			index = i;
		}
		public PositionIndexed(float xpos, float ypos, float zpos, float i) {
			Position.X = xpos;
			Position.Y = ypos;
			Position.Z = zpos;
			index = i;
		}

		public Vector3 Position;
		public float index;

		static public VertexFormats Format = VertexFormats.Index | VertexFormats.Position;

		unsafe public static int StrideSize = sizeof(PositionIndexed);
	}

	#endregion

	#region PositionNormalIndexed
	/// <summary>
	/// Represents the Direct3D custom vertex format D3DFVF_XYZ|D3DFVF_NORMAL|D3DFVF_TEXCOORDSIZE1(0).
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionNormalIndexed
	{
 #pragma warning disable 649
		/// <summary>
		/// The index float follows the normal, 12 + 12 + 4 = 28 bytes; the summary describes it as
		/// a one-component texture coordinate.
		/// </summary>
		public Vector3 Position;
		public Vector3 Normal;
		public float index;
#pragma warning restore 649

		/// <summary>
		/// Construct a PositionNormalIndexed vertex from a set of floating-point values.
		/// </summary>
		/// <param name="xpos">The X position of the vertex.</param>
		/// <param name="ypos">The Y position of the vertex.</param>
		/// <param name="zpos">The Z position of the vertex.</param>
		/// <param name="xnor">The X component of the normal vector.</param>
		/// <param name="ynor">The Y component of the normal vector.</param>
		/// <param name="znor">The Z component of the normal vector.</param>
		/// <param name="i">Index value.</param>
		public PositionNormalIndexed(double xpos, double ypos, double zpos, double xnor, double ynor, double znor, float i) {
			Position.X = (float)xpos;
			Position.Y = (float)ypos;
			Position.Z = (float)zpos;
			Normal.X = (float)xnor;
			Normal.Y = (float)ynor;
			Normal.Z = (float)znor;
			index = i;
		}
		public PositionNormalIndexed(float xpos, float ypos, float zpos, float xnor, float ynor, float znor, float i) {
			Position.X = xpos;
			Position.Y = ypos;
			Position.Z = zpos;
			Normal.X = xnor;
			Normal.Y = ynor;
			Normal.Z = znor;
			index = i;
		}

		/// <summary>
		/// Describes the Direct3D vertex format PositionNormalIndexed.
		/// </summary>
		static public VertexFormats Format = VertexFormats.Position | VertexFormats.Normal | VertexFormats.Index;

		/// <summary>
		/// Stride size of this vertex type.
		/// </summary>
		unsafe static public int StrideSize = sizeof(PositionNormalIndexed);
	}

	#endregion

	#region PositionNormalColored

	/// <summary>
	/// Represents the Direct3D custom vertex format D3DFVF_XYZ|D3DFVF_NORMAL|D3DFVF_DIFFUSE.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionNormalColored
	{
#pragma warning disable 649
		/// <summary>
		/// Color is a packed 32-bit value after the normal, so the vertex is 28 bytes.
		/// </summary>
		public Vector3 Position;
		public Vector3 Normal;
		public uint Color;
#pragma warning restore 649
		/// <summary>
		/// Construct a PositionNormalColored vertex from a set of floating-point and packed values.
		/// </summary>
		/// <param name="px">The X position of the vertex.</param>
		/// <param name="py">The Y position of the vertex.</param>
		/// <param name="pz">The Z position of the vertex.</param>
		/// <param name="nx">The X component of the normal vector.</param>
		/// <param name="ny">The Y component of the normal vector.</param>
		/// <param name="nz">The Z cmponent of the normal vector.</param>
		/// <param name="color">The 32-bit color value of the vertex.</param>
		public PositionNormalColored(double px, double py, double pz, double nx, double ny, double nz, int color) {
			Position.X = (float)px;
			Position.Y = (float)py;
			Position.Z = (float)pz;
			Normal.X = (float)nx;
			Normal.Y = (float)ny;
			Normal.Z = (float)nz;
			// The int colour is cast to uint bit for bit, so negative values keep their top-byte
			// alpha rather than being clamped.
			Color = (uint)color;
		}
		public PositionNormalColored(float px, float py, float pz, float nx, float ny, float nz, int color) {
			Position.X = px;
			Position.Y = py;
			Position.Z = pz;
			Normal.X = nx;
			Normal.Y = ny;
			Normal.Z = nz;
			Color = (uint)color;
		}

		/// <summary>
		/// Describes the Direct3D vertex format PositionNormalColored.
		/// </summary>
		static public VertexFormats Format = VertexFormats.Position | VertexFormats.Normal | VertexFormats.Diffuse;

		/// <summary>
		/// Stride size of this vertex type.
		/// </summary>
		unsafe static public int StrideSize = sizeof(PositionNormalColored);
	}

	#endregion

	#region PositionNormalColoredIndexed

	/// <summary>
	/// Represents the Direct3D custom vertex format D3DFVF_XYZ|D3DFVF_NORMAL|D3DFVF_DIFFUSE|D3DFVF_TEXCOORDSIZE1(0).
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionNormalColoredIndexed
	{
#pragma warning disable 649
		/// <summary>
		/// Colour comes before index, so the 32-byte layout is position, normal, colour, index,
		/// matching Diffuse preceding texture data.
		/// </summary>
		public Vector3 Position;
		public Vector3 Normal;
		public uint Color;
		public float index;
#pragma warning restore 649

		public PositionNormalColoredIndexed(float xpos, float ypos, float zpos, float xnor, float ynor, float znor, int color, float i) {
			Position.X = xpos;
			Position.Y = ypos;
			Position.Z = zpos;
			Normal.X = xnor;
			Normal.Y = ynor;
			Normal.Z = znor;
			Color = (uint)color;
			index = i;
		}

		static public VertexFormats Format = VertexFormats.Position | VertexFormats.Normal | VertexFormats.Index | VertexFormats.Diffuse;

		unsafe static public int StrideSize = sizeof(PositionNormalColoredIndexed);
	}

	#endregion

	#region PositionNormalColoredTextured

	/// <summary>
	/// Represents the Direct3D custom vertex format D3DFVF_XYZ|D3DFVF_NORMAL|D3DFVF_DIFFUSE|D3DFVF_TEX1.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionNormalColoredTextured
	{
		/// <summary>
		/// Construct a PositionNormalColoredTextured vertex from a set of floating-point and packed values.
		/// </summary>
		/// <param name="px">The X position of the vertex.</param>
		/// <param name="py">The Y position of the vertex.</param>
		/// <param name="pz">The Z position of the vertex.</param>
		/// <param name="nx">The X component of the normal vector.</param>
		/// <param name="ny">The Y component of the normal vector.</param>
		/// <param name="nz">The Z cmponent of the normal vector.</param>
		/// <param name="color">The 32-bit color value of the vertex.</param>
		/// <param name="u">The U texture coordinate of the vertex.</param>
		/// <param name="v">The V texture coordinate of the vertex.</param>
		public PositionNormalColoredTextured(double px, double py, double pz, double nx, double ny, double nz, int color, float u, float v) {
			// Position and normal are narrowed from double, but u and v are already float and are
			// stored unchanged.
			Position.X = (float)px;
			Position.Y = (float)py;
			Position.Z = (float)pz;
			Normal.X = (float)nx;
			Normal.Y = (float)ny;
			Normal.Z = (float)nz;
			Color = (uint)color;
			Texture.X = u;
			Texture.Y = v;
		}
		public PositionNormalColoredTextured(float px, float py, float pz, float nx, float ny, float nz, int color, float u, float v) {
			Position.X = px;
			Position.Y = py;
			Position.Z = pz;
			Normal.X = nx;
			Normal.Y = ny;
			Normal.Z = nz;
			Color = (uint)color;
			Texture.X = u;
			Texture.Y = v;
		}

		/// <summary>
		/// Describes the Direct3D vertex format PositionNormalColoredTextured.
		/// </summary>
		static public VertexFormats Format = VertexFormats.Position | VertexFormats.Normal | VertexFormats.Texture1 | VertexFormats.Diffuse;

		/// <summary>
		/// Stride size of this vertex type.
		/// </summary>
		unsafe static public int StrideSize = sizeof(PositionNormalColoredTextured);

#pragma warning disable 649
		/// <summary>
		/// Fields are declared after the members, yet their declaration order alone fixes the
		/// layout: position, normal, colour, texture, 36 bytes.
		/// </summary>
		public Vector3 Position;
		public Vector3 Normal;
		public uint Color;
		public Vector2 Texture;
#pragma warning restore 649
	}

	#endregion

	#region PositionColoredTextured

	/// <summary>
	/// Represents the Direct3D custom vertex format D3DFVF_XYZ|D3DFVF_DIFFUSE|D3DFVF_TEX1.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionColoredTextured
	{
#pragma warning disable 649
		/// <summary>
		/// 12 + 4 + 8 = 24 bytes; colour sits between position and texture, as in the
		/// Diffuse-then-Texture1 order.
		/// </summary>
		public Vector3 Position;
		public uint Color;
		public Vector2 Texture;
#pragma warning restore 649
		/// <summary>
		/// Construct a PositionColoredTextured vertex from a set of floating-point values.
		/// </summary>
		/// <param name="px">The X position of the vertex.</param>
		/// <param name="py">The Y position of the vertex.</param>
		/// <param name="pz">The Z position of the vertex.</param>
		/// <param name="color">The 32-bit color value of the vertex.</param>
		/// <param name="u">The U texture coordinate of the vertex.</param>
		/// <param name="v">The V texture coordinate of the vertex.</param>
		public PositionColoredTextured(double px, double py, double pz, int color, float u, float v) {
			Position.X = (float)px;
			Position.Y = (float)py;
			Position.Z = (float)pz;
			Color = (uint)color;
			Texture.X = u;
			Texture.Y = v;
		}
		public PositionColoredTextured(float px, float py, float pz, int color, float u, float v) {
			Position.X = px;
			Position.Y = py;
			Position.Z = pz;
			Color = (uint)color;
			Texture.X = u;
			Texture.Y = v;
		}

		/// <summary>
		/// Describes the Direct3D vertex format PositionColoredTextured.
		/// </summary>
		static public VertexFormats Format = VertexFormats.Position | VertexFormats.Texture1 | VertexFormats.Diffuse;

		/// <summary>
		/// Stride size of this vertex type.
		/// </summary>
		unsafe static public int StrideSize = sizeof(PositionColoredTextured);
	}

	#endregion

	#region PositionNormalColoredTexturedTextured

	[StructLayout(LayoutKind.Sequential)]
	public struct PositionNormalColoredTexturedTextured
	{
#pragma warning disable 649
		/// <summary>
		/// Two UV pairs follow the colour, making 40 bytes; the Texture2 flag counts these two
		/// pairs.
		/// </summary>
		public Vector3 Position;
		public Vector3 Normal;
		public uint Color;
		public float u;
		public float v;
		public float u2;
		public float v2;
#pragma warning restore 649
		public PositionNormalColoredTexturedTextured(float xpos, float ypos, float zpos, float xnor, float ynor, float znor, int color, float uval, float vval, float uval2, float vval2) {
			Position.X = xpos;
			Position.Y = ypos;
			Position.Z = zpos;
			Normal.X = xnor;
			Normal.Y = ynor;
			Normal.Z = znor;
			Color = (uint)color;
			u = uval;
			v = vval;
			u2 = uval2;
			v2 = vval2;
		}
		static public VertexFormats Format = VertexFormats.Position | VertexFormats.Normal
			| VertexFormats.Texture2 | VertexFormats.Diffuse;

		unsafe static public int StrideSize = sizeof(PositionNormalColoredTexturedTextured);
	}

	#endregion

	#region PosDixDiyClrFlipSize

	/// <summary>
	/// Three Vector3 values then Argb, Flip and Size, 36 + 12 = 48 bytes; no Format is defined, so
	/// only StrideSize describes this layout.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PosDixDiyClrFlipSize
	{
		public Vector3  Pos;
		public Vector3  DiX;
		public Vector3  DiY;
		public int   Argb;
		public float Flip;
		public float Size;
		public static unsafe int StrideSize = sizeof(PosDixDiyClrFlipSize);
	}

	#endregion

	#region PositionPosition

	/// <summary>
	/// Two positions back to back, 24 bytes per element.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionPosition
	{
		public Vector3 Pos0;
		public Vector3 Pos1;
		public static unsafe int StrideSize = sizeof(PositionPosition);
	}

	#endregion

	#region PositionPositionColor

	/// <summary>
	/// Two positions and one packed colour, 28 bytes per element.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionPositionColor
	{
		public Vector3   Pos0;
		public Vector3   Pos1;
		public int    Clr;
		public static unsafe int StrideSize = sizeof(PositionPositionColor);
	}

	#endregion

	#region PositionPositionColorColor

	/// <summary>
	/// Two positions and two packed colours, 32 bytes per element.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionPositionColorColor
	{
		public Vector3   Pos0;
		public Vector3   Pos1;
		public int    Clr0;
		public int    Clr1;
		public static unsafe int StrideSize = sizeof(PositionPositionColorColor);
	}

	#endregion

	#region PositionOnly

	/// <summary>
	/// Represents the Direct3D custom vertex format D3DFVF_XYZ: the position alone, 12 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionOnly
	{
		public Vector3 Position;
		static public VertexFormats Format = VertexFormats.Position;
		unsafe static public int StrideSize = sizeof(PositionOnly);
	}

	#endregion

	#region PositionColored

	/// <summary>
	/// Represents the Direct3D custom vertex format D3DFVF_XYZ|D3DFVF_DIFFUSE: position, then the
	/// packed colour, 16 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionColored
	{
		public Vector3 Position;
		public uint Color;
		static public VertexFormats Format = VertexFormats.Position | VertexFormats.Diffuse;
		unsafe static public int StrideSize = sizeof(PositionColored);
	}

	#endregion

	#region TransformedColored

	/// <summary>
	/// Represents the Direct3D custom vertex format D3DFVF_XYZRHW|D3DFVF_DIFFUSE: the transformed
	/// position with its rhw, then the packed colour, 20 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TransformedColored
	{
		public Vector4 Position;
		public uint Color;
		static public VertexFormats Format = VertexFormats.Transformed | VertexFormats.Diffuse;
		unsafe static public int StrideSize = sizeof(TransformedColored);
	}

	#endregion

	#region PositionColoredIndexed

	/// <summary>
	/// Position, packed colour, then the index float, 20 bytes.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct PositionColoredIndexed
	{
		public Vector3 Position;
		public uint Color;
		public float index;
		static public VertexFormats Format = VertexFormats.Position | VertexFormats.Diffuse | VertexFormats.Index;
		unsafe static public int StrideSize = sizeof(PositionColoredIndexed);
	}

	#endregion

}
