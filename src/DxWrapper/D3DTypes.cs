namespace DxWrapper
{
    public enum Usage
    {
        None = 0,
        RenderTarget = 0x1,
        DepthStencil = 0x2,
        WriteOnly = 0x8,
        SoftwareProcessing = 0x10,
        DoNotClip = 0x20,
        Points = 0x40,
        RtPatches = 0x80,
        NPatches = 0x100,
        Dynamic = 0x200,
        AutoGenerateMipMap = 0x400
    }

    public enum Format
    {
        Unknown = 0,
        R8G8B8 = 20,
        A8R8G8B8 = 21,
        X8R8G8B8 = 22,
        R5G6B5 = 23,
        X1R5G5B5 = 24,
        A1R5G5B5 = 25,
        A4R4G4B4 = 26,
        A8 = 28,
        A8B8G8R8 = 32,
        X8B8G8R8 = 33,
        G16R16 = 34,
        A2R10G10B10 = 35,
        A16B16G16R16 = 36,
        L8 = 50,
        D32 = 71,
        D24S8 = 75,
        D24X8 = 77,
        D16 = 80,
        Index16 = 101,
        Index32 = 102,
        R16F = 111,
        G16R16F = 112,
        A16B16G16R16F = 113,
        R32F = 114,
        G32R32F = 115,
        A32B32G32R32F = 116
    }

    public enum LockFlags
    {
        None = 0,
        ReadOnly = 0x10,
        NoSystemLock = 0x800,
        NoOverwrite = 0x1000,
        Discard = 0x2000,
        DoNotWait = 0x4000,
        NoDirtyUpdate = 0x8000
    }

    /// <summary>
    /// The image filters of texture loading. The Mirror and Dither values are ORed onto one of
    /// None to Box.
    /// </summary>
    public enum Filter
    {
        Default = -1,
        None = 1,
        Point = 2,
        Linear = 3,
        Triangle = 4,
        Box = 5,
        MirrorU = 0x10000,
        MirrorV = 0x20000,
        MirrorW = 0x40000,
        Mirror = 0x70000,
        Dither = 0x80000,
        DitherDiffusion = 0x100000
    }

    public enum FillMode
    {
        Point = 1,
        WireFrame = 2,
        Solid = 3
    }

    public enum Cull
    {
        None = 1,
        Clockwise = 2,
        CounterClockwise = 3
    }

    public enum ClearFlags
    {
        Target = 1,
        ZBuffer = 2,
        Stencil = 4
    }

    public enum PrimitiveType
    {
        PointList = 1,
        LineList = 2,
        LineStrip = 3,
        TriangleList = 4,
        TriangleStrip = 5,
        TriangleFan = 6
    }

    /// <summary>
    /// Top and Left are 0, so they are what a format without a vertical or horizontal flag means.
    /// </summary>
    public enum DrawStringFormat
    {
        None = 0,
        Top = 0,
        Left = 0,
        Center = 0x1,
        Right = 0x2,
        VerticalCenter = 0x4,
        Bottom = 0x8,
        WordBreak = 0x10,
        SingleLine = 0x20,
        ExpandTabs = 0x40,
        NoClip = 0x100,
        CalculateRect = 0x400,
        RightToLeftReading = 0x20000
    }

    public enum FontWeight
    {
        DoNotCare = 0,
        Thin = 100,
        ExtraLight = 200,
        Light = 300,
        Normal = 400,
        Medium = 500,
        SemiBold = 600,
        Bold = 700,
        ExtraBold = 800,
        Heavy = 900
    }

    public enum CharacterSet
    {
        Ansi = 0,
        Default = 1,
        Symbol = 2,
        Mac = 77,
        ShiftJIS = 128,
        Hangul = 129,
        Johab = 130,
        GB2312 = 134,
        ChineseBig5 = 136,
        Greek = 161,
        Turkish = 162,
        Vietnamese = 163,
        Hebrew = 177,
        Arabic = 178,
        Baltic = 186,
        Russian = 204,
        Thai = 222,
        EastEurope = 238,
        Oem = 255
    }

    public enum Precision
    {
        Default = 0,
        String = 1,
        Character = 2,
        Stroke = 3,
        TrueType = 4,
        Device = 5,
        Raster = 6,
        TrueTypeOnly = 7,
        Outline = 8,
        ScreenOutline = 9,
        PostScriptOnly = 10
    }

    public enum FontQuality
    {
        Default = 0,
        Draft = 1,
        Proof = 2,
        NonAntiAliased = 3,
        AntiAliased = 4,
        ClearType = 5,
        ClearTypeNatural = 6
    }

    /// <summary>
    /// A pitch in the low bits ORed with a family in the high nibble.
    /// </summary>
    public enum PitchAndFamily
    {
        DefaultPitch = 0,
        FixedPitch = 1,
        VariablePitch = 2,
        MonoFont = 8,
        FamilyDoNotCare = 0,
        FamilyRoman = 0x10,
        FamilySwiss = 0x20,
        FamilyModern = 0x30,
        FamilyScript = 0x40,
        FamilyDecorative = 0x50
    }

    public enum ResultCode
    {
        Success = 0,
        OutOfVideoMemory = unchecked((int)0x8876017C),
        DeviceLost = unchecked((int)0x88760868),
        DeviceNotReset = unchecked((int)0x88760869),
        DeviceRemoved = unchecked((int)0x88760870)
    }

    /// <summary>
    /// The vertex layout bits. Texture1 to Texture4 count texture sets, so Texture3 is Texture1 |
    /// Texture2. Transform and Index are this library's own, each a bit no other member uses.
    /// </summary>
    public enum VertexFormats
    {
        None = 0,
        Position = 0x002,
        Transformed = 0x004,
        Normal = 0x010,
        PointSize = 0x020,
        Diffuse = 0x040,
        Specular = 0x080,
        Texture1 = 0x100,
        Texture2 = 0x200,
        Texture3 = 0x300,
        Texture4 = 0x400,
        Transform = 0x10000,
        Index = 0x20000
    }

    /// <summary>
    /// Void, the value 1, is the renderer of the base Device that Create makes.
    /// </summary>
    public enum Renderer
    {
        Void = 1
    }

    public enum Vendor
    {
        Unknown = 0
    }

    public enum DeviceResetType
    {
        Minimized = 0
    }
}
