using System.Drawing;

using GdiFont = System.Drawing.Font;

namespace DxWrapper {
	/// <summary>
	/// The module-wide instance that Device.Create makes once and shares.
	/// </summary>
	internal class Gxi
	{
		internal static Gxi m_Instance;
	}

	/// <summary>
	/// The font cache key: two values with the same name, size and style find the same entry.
	/// </summary>
	public struct GxFontInfo
	{
		public string Name;
		public float Size;
		public FontStyle Style;
	}

	/// <summary>
	/// A cached font: the GDI font it was made from and the device font made from it.
	/// </summary>
	public class GxFontProxy
	{
		public GdiFont m_systemFont;
		public Font m_gxFont;

		public GxFontProxy(GdiFont systemFont, Font gxFont) {
			m_systemFont = systemFont;
			m_gxFont = gxFont;
		}
	}

	public class DeviceInfo
	{
		public readonly uint Id;
		public readonly string Description;
		public readonly string Renderer;
		public readonly string Version;

		public DeviceInfo(uint id, string description, string renderer, string version) {
			Id = id;
			Description = description;
			Renderer = renderer;
			Version = version;
		}
	}

	/// <summary>
	/// A 4 by 4 transform in row-vector form: Axy is row x, column y.
	/// </summary>
	public struct Transform4
	{
		public double A00, A01, A02, A03;
		public double A10, A11, A12, A13;
		public double A20, A21, A22, A23;
		public double A30, A31, A32, A33;
	}

	public delegate void DeviceBeforeResetEventHandler(DeviceResetType resetType);

	public delegate void DeviceAfterResetEventHandler(bool value);
}
