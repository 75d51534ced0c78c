/*
 * Defines option enums. MeshFlags, SpriteFlags and the modifier bits of TextureArgument and
 * TextureTransform are powers of two meant to be OR-ed together, while the base TextureArgument
 * and TextureTransform members are plain sequential values.
 */
namespace DxWrapper
{
    public enum MeshFlags
    {
        SimplifyVertex = 1,
        SimplifyFace = 2,
        Points = 4,
        RtPatches = 8,
        VertexBufferSystemMemory = 0x10,
        VertexBufferManaged = 0x20,
        VertexBufferWriteOnly = 0x40,
        VertexBufferDynamic = 0x80,
        IndexBufferSystemMemory = 0x100,
        IndexBufferManaged = 0x200,
        IndexBufferWriteOnly = 0x400,
        IndexBufferDynamic = 0x800,
        VertexBufferShare = 0x1000,
        /// <summary>
        /// Use32Bit and DoNotClip share the values of SimplifyVertex and SimplifyFace, so each pair
        /// cannot be told apart at runtime and ToString may show either name.
        /// </summary>
        Use32Bit = 0x1,
        DoNotClip = 0x2,
        UseHardwareOnly = 0x2000,
        /// <summary>
        /// Each combined value ORs the vertex and index bits, e.g. 0x10 | 0x100 = 0x110, and
        /// likewise 0x20 | 0x200 = 0x220.
        /// </summary>
        SystemMemory = 0x110,
        Managed = 0x220,
        WriteOnly = 0x440,
        Dynamic = 0x880,
        NPatches = 0x4000,
        VertexBufferSoftwareProcessing = 0x8000,
        IndexBufferSoftwareProcessing = 0x10000,
        /// <summary>
        /// Covers both software-processing bits: 0x8000 | 0x10000 = 0x18000.
        /// </summary>
        SoftwareProcessing = 0x18000,
        OptimizeCompact = 0x1000000,
        OptimizeAttributeSort = 0x2000000,
        OptimizeVertexCache = 0x4000000,
        OptimizeStripeReorder = 0x8000000,
        OptimizeIgnoreVerts = 0x10000000,
        OptimizeDoNotSplit = 0x20000000,
        OptimizeDeviceIndependent = 0x400000,
        None = 0
    }

    public enum SpriteFlags
    {    
        DoNotSaveState = 0x00000001,
        DoNotModifyRenderState = 0x00000002,
        ObjectSpace = 0x00000004,
        Billboard = 0x00000008,
        AlphaBlend = 0x00000010,
        SortTexture = 0x00000020,
        SortDepthFrontToBack = 0x00000040,
        SortDepthBackToFront = 0x00000080,
        None = 0
    }

    public enum TextureArgument
    {
        Diffuse,
        Current,
        Texture,
        TextureFactor,
        Specular,
        Temp,
        Constant,
        /// <summary>
        /// The low four bits hold the base argument, and Complement and AlphaReplicate sit above
        /// them, e.g. Texture | Complement = 18, and 18 &amp; 15 = 2 recovers Texture.
        /// </summary>
        SelectMask = 15,
        Complement = 16,
        AlphaReplicate = 32
    }

    public enum TextureTransform
    {
        Disable,
        Count1,
        Count2,
        Count3,
        Count4,
        /// <summary>
        /// Lies above the counts 0 to 4, so it can be OR-ed with one, e.g. Count3 | Projected =
        /// 259.
        /// </summary>
        Projected = 256
    }
}
