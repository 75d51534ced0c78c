/*
 * Declares the field-less types that Device signatures name, and three plain data structs: a color
 * of four floats, a viewport and Technique.
 */
namespace DxWrapper
{
    // Values that the Device hands on to its shaders; the base Device only stores or passes them.
    public struct Material { }
    public struct LightInfo { }
    public struct LineStyle { }
    public struct WrappedInfo { }
    public struct TexturedInfo { }
    public struct ClipViewInfo { }
    public struct UVGridInfo { }
    public struct DraftInfo { }
    public struct ZebraInfo { }
    public struct MeshThicknessInfo { }
    public struct MeshDeviationInfo { }
    public struct GyroidInfo { }
    public struct GradientInfo { }
    public struct MeshRenderingSet { }
    public struct RenderingRun { }
    public struct MeshRenderingRun { }

    /// <summary>
    /// Unlike the structs above, these three are classes, so their variables can be null.
    /// </summary>
    public class EffectHandle { }
    public class VertexShader { }
    public class PixelShader { }

    public struct ColorValue
    {
        public float R;
        public float G;
        public float B;
        public float A;
    }

    public struct Viewport
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;
        public float MinZ;
        public float MaxZ;
    }

    public struct Technique
    {
        /// <summary>
        /// A field-less struct has only its default value, so every Technique holds the same data
        /// as Empty.
        /// </summary>
        public static readonly Technique Empty = default(Technique);
    }
}
