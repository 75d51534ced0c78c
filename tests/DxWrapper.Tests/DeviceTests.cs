/*
 * Drives a Device on the Void renderer through its life (creation, reset, minimize and destroy)
 * and records the static DeviceLost, DeviceReset and DeviceDestroying events as strings. Other
 * tests check several things: that state setters return the value they replace, that the
 * projections map the near and far planes to depth 0 and 1, that GetFont caches one font per name,
 * scaled size and style, and that Destroy disposes every resource the device created. With the
 * Void renderer, locks hand back null data, while sizes and disposal state still behave.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Numerics;
using DxWrapper;
using DxWrapper.CustomVertex;
using Xunit;

using Font = DxWrapper.Font;

// The device events are static and every test here raises them: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DeviceTests
{
    /// <summary>
    /// Each test gets its own 640x480 device; although -2 is passed as the quality, the first test
    /// reads Quality back as 0.
    /// </summary>
    private static Device NewDevice() => Device.Create(IntPtr.Zero, Renderer.Void, 640, 480, -2);

    [Fact]
    public unsafe void DeviceLifeRaisesItsEventsInOrderAndDestroysOnce()
    {
        Device device = NewDevice();
        Assert.Equal(0, device.Quality);
        Assert.Equal(640, device.Width);
        Assert.Equal(480, device.Height);
        Assert.Equal(Renderer.Void, device.Renderer);
        Assert.Equal(0u, device.DeviceInfo.Id);
        Assert.Equal("Undefined", device.DeviceInfo.Description);
        Assert.Equal("Void", device.DeviceInfo.Renderer);
        Assert.Equal("1.0", device.DeviceInfo.Version);
        // The shared buffers are sized as vertex count times stride: 65535 and 1024
        // TransformedColoredTextured vertices of 28 bytes give 1,834,980 and 28,672 bytes, and 66
        // PositionNormal vertices of 24 bytes give 1,584.
        Assert.Equal(65535 * TransformedColoredTextured.StrideSize, device.Dynamic.Size);
        Assert.Equal(1024 * TransformedColoredTextured.StrideSize, device.DynamicSmall.Size);
        Assert.Equal(66 * PositionNormal.StrideSize, device.ClipPlaneBuffer.Size);

        // The font is held across Destroy to check that fonts are released only after the
        // destroying event has run.
        Font font = device.GetFont(Device.Arial10, 1f);
        VertexBuffer dynamic = device.Dynamic;
        List<string> events = new List<string>();
        DeviceBeforeResetEventHandler lost = type => events.Add($"lost {type} {device.Width}x{device.Height}");
        DeviceAfterResetEventHandler reset = value => events.Add($"reset {value} {device.Width}x{device.Height}");
        // The handler reads the first device's state, not the sender's, so for the second device
        // below only the sender comparison tells the two apart.
        EventHandler destroying = (sender, e) => events.Add($"destroying {sender == device} {device.Dynamic == null} {device.DynamicSmall == null} {device.ClipPlaneBuffer == null} {font.m_ptNative != null}");
        Device.DeviceLost += lost;
        Device.DeviceReset += reset;
        Device.DeviceDestroying += destroying;
        try
        {
            // Reset raises DeviceLost while the old 640x480 size is still in place, then raises
            // DeviceReset after the new 800x600 size and quality 2 are applied.
            Assert.True(device.Reset(DeviceResetType.Minimized, 800, 600, 2));
            Assert.Equal(new[] { "lost Minimized 640x480", "reset False 800x600" }, events);
            Assert.Equal(new[] { 800, 600, 2 }, new[] { device.Width, device.Height, device.Quality });

            events.Clear();
            // OnMinimized raises only DeviceLost; no reset follows it.
            device.OnMinimized();
            Assert.Equal(new[] { "lost Minimized 800x600" }, events);

            events.Clear();
            device.Destroy();
            // When DeviceDestroying runs, the shared buffers are already null but the font's
            // native pointer is still set, so buffers are released before the event and fonts
            // after it.
            Assert.Equal(new[] { "destroying True True True True True" }, events);
            Assert.True(dynamic.IsDisposed);
            Assert.True(font.m_ptNative == null);
            Assert.True(device.Native == null);

            events.Clear();
            // Destroy on a device that is already destroyed raises nothing, so handlers never see
            // the same device destroyed twice.
            device.Destroy();
            Assert.Empty(events);

            Device disposed = NewDevice();
            // Dispose raises the destroying event once; the sender is the new device, so its
            // comparison with the first device reads False.
            disposed.Dispose();
            Assert.StartsWith("destroying False True True True", Assert.Single(events));
            Assert.True(disposed.Native == null);
        }
        finally
        {
            // The events are static, so the handlers must be removed even when an assertion fails,
            // or they would fire in later tests.
            Device.DeviceLost -= lost;
            Device.DeviceReset -= reset;
            Device.DeviceDestroying -= destroying;
        }
    }

    [Fact]
    public void SettersHandBackThePreviousValue()
    {
        Device device = NewDevice();
        // Every setter returns the value it replaces, starting from zero or null defaults on a new
        // device.
        Assert.Equal(0, device.SetBlendState(3));
        Assert.Equal(3, device.SetBlendState(Device.BlendStateOverlap1));
        Assert.Equal(Device.BlendStateOverlap1, device.BlendState);
        Assert.Equal(0, device.SetRenderState(5));
        Assert.Equal(5, device.SetRenderState(6));
        Assert.Equal(6, device.RenderState);
        Assert.Equal(0, device.SetDepthState(7));
        Assert.Equal(7, device.SetDepthState(8));
        Assert.Equal(8, device.DepthState);
        Assert.Equal(default(FillMode), device.SetFillMode(FillMode.WireFrame));
        // Setting the same value again still returns it; an unchanged state is not a special case.
        Assert.Equal(FillMode.WireFrame, device.SetFillMode(FillMode.WireFrame));
        Assert.Equal(FillMode.WireFrame, device.SetFillMode(FillMode.Solid));
        Assert.Equal(FillMode.Solid, device.FillMode);
        Assert.Equal(0f, device.SetAlpha(0.5f));
        Assert.Equal(0.5f, device.SetAlpha(0.25f));
        Assert.Equal(0.25f, device.Alpha);
        Assert.Equal(0f, device.SetAlphaScale(2f));
        Assert.Equal(2f, device.SetAlphaScale(3f));
        Assert.Equal(3f, device.AlphaScale);
        Assert.Equal(Vector2.Zero, device.SetAlphaClamp(Vector2.One));
        Assert.Equal(Vector2.One, device.SetAlphaClamp(Vector2.UnitX));
        ColorValue red = new ColorValue { R = 1f, A = 1f };
        Assert.Equal(default(ColorValue), device.SetLineColor(red));
        Assert.Equal(red, device.SetLineColor(default(ColorValue)));
        EffectHandle program = new EffectHandle();
        Assert.Null(device.SetProgram(program));
        Assert.Same(program, device.SetProgram(null));
        Assert.Null(device.Program);

        Texture texture = device.CreateTexture(4, 4, 1, Usage.None, Format.A8R8G8B8);
        Assert.Null(device.SetTexture(15, texture));
        Assert.Same(texture, device.SetTexture(15, null));
        Assert.Null(device.GetTexture(15));
        // Texture slots run from 0 to 15; slot 16 falls outside the array and throws.
        Assert.Throws<IndexOutOfRangeException>(() => device.SetTexture(16, texture));
        CubeTexture cube = device.CreateCubeTexture("sky.dds");
        Assert.Null(device.SetCubeTexture(0, cube));
        Assert.Same(cube, device.SetCubeTexture(0, null));
        Surface depth = device.CreateDepthTarget(4, 4, 0);
        Assert.Null(device.SetDepthTarget(depth));
        Assert.Same(depth, device.SetDepthTarget(null));
        // SetThickLineRoundCap returns the previous cap setting, which is false at first.
        Assert.False(device.SetThickLineRoundCap(true));
        Assert.True(device.SetThickLineRoundCap(false));

        // BeginThickLine leaves a line pending until FlushThickLine or EndThickLine ends it.
        device.BeginThickLine(true, false, false);
        Assert.True(device.IsThickLinePending);
        device.FlushThickLine();
        Assert.False(device.IsThickLinePending);
        device.BeginThickLine(false, true, true);
        device.EndThickLine();
        Assert.False(device.IsThickLinePending);
    }

    [Fact]
    public void SetRenderTargetHandsBackThePreviousTarget()
    {
        Device device = NewDevice();
        Surface first = device.CreateRenderTarget(4, 4, Format.A8R8G8B8, 0);
        Surface second = device.CreateRenderTarget(8, 8, Format.A8R8G8B8, 0);
        // Compared by reference: on failure, xunit's formatting of a Surface (a pointer field)
        // stops Mono.
        Assert.True(device.SetRenderTarget(0, first) == null);
        Assert.True(device.SetRenderTarget(0, second) == first);
        Assert.True(device.RenderTarget == second);
    }

    [Fact]
    public void ViewportKeepsTheValueSet()
    {
        Device device = NewDevice();
        // MinZ is left at 0 and only MaxZ is set; the getter must return the whole struct
        // unchanged, with the fields compared by value.
        Viewport viewport = new Viewport { X = 1, Y = 2, Width = 30, Height = 40, MaxZ = 1f };
        device.Viewport = viewport;
        Assert.Equal(viewport, device.Viewport);
    }

    [Fact]
    public void EffectReadsDisposedAfterDispose()
    {
        Effect effect = Effect.Create(NewDevice());
        Assert.False(effect.IsDisposed);
        effect.Dispose();
        Assert.True(effect.IsDisposed);
    }

    /// <summary>
    /// Computes the depth after projection of a point on the view z axis, with row vectors: the
    /// third column gives z' = z * A22 + A32, the fourth gives w = z * A23 + A33, and the result is
    /// z' / w.
    /// </summary>
    private static double Depth(Transform4 m, double z) => (z * m.A22 + m.A32) / (z * m.A23 + m.A33);

    [Fact]
    public void ProjectionsMapTheNearAndFarPlanesToZeroAndOne()
    {
        Device device = NewDevice();
        // A width of 2 and a height of 4 give A00 = 2 / 2 = 1 and A11 = 2 / 4 = 0.5, with near at
        // 1 and far at 11.
        Transform4 ortho = device.OrthoRH(2, 4, 1, 11);
        Assert.Equal(1.0, ortho.A00);
        Assert.Equal(0.5, ortho.A11);
        // A right-handed view looks down -z, so the planes sit at z = -1 and z = -11; the
        // orthographic mapping is linear, so z = -6, halfway between them, gives 0.5.
        Assert.Equal(0.0, Depth(ortho, -1), 12);
        Assert.Equal(1.0, Depth(ortho, -11), 12);
        Assert.Equal(0.5, Depth(ortho, -6), 12);

        Transform4 perspective = device.PerspectiveRH(2, 4, 1, 11);
        Assert.Equal(1.0, perspective.A00);
        Assert.Equal(0.5, perspective.A11);
        // A23 = -1 and A33 = 0 make w = -z, the distance in front of the camera, which supplies
        // the perspective divide.
        Assert.Equal(-1.0, perspective.A23);
        Assert.Equal(0.0, perspective.A33);
        Assert.Equal(0.0, Depth(perspective, -1), 12);
        Assert.Equal(1.0, Depth(perspective, -11), 12);
    }

    [Fact]
    public void GetFontCachesOneFontPerNameScaledSizeAndStyle()
    {
        Device device = NewDevice();
        // Arial9 at scale 1.5 is cached under size 9 * 1.5 = 13.5, as the key check below
        // confirms.
        Font scaled = device.GetFont(Device.Arial9, 1.5f);
        Assert.False(scaled.IsDisposed);
        Assert.Same(scaled, device.GetFont(Device.Arial9, 1.5f));
        Font plain = device.GetFont(Device.Arial9, 1f);
        Assert.NotSame(scaled, plain);
        Assert.NotSame(plain, device.GetFont(Device.Arial9Bold, 1f));
        Assert.Equal(3, device.m_fonts.Count);
        // The key holds the scaled size, so the same face at another scale becomes a separate
        // cached font.
        Assert.Contains(new GxFontInfo { Name = "Arial", Size = 13.5f, Style = FontStyle.Regular }, device.m_fonts.Keys);

        // Indexes -1 and 4 both resolve to the cached Arial9 font at scale 1, so neither adds an
        // entry to the cache.
        Assert.Same(plain, device.GetFont(-1, 1f));
        Assert.Same(plain, device.GetFont(4, 1f));
        Assert.Equal(3, device.m_fonts.Count);

        // Bold and plain Arial10 must ask CreateFont for the Bold and Normal weights, in call
        // order.
        WeightDevice weights = new WeightDevice();
        weights.GetFont(Device.Arial10Bold, 1f);
        weights.GetFont(Device.Arial10, 1f);
        Assert.Equal(new[] { FontWeight.Bold, FontWeight.Normal }, weights.Weights.ToArray());
    }

    // Records the weight that GetFont asks CreateFont for.
    private class WeightDevice : Device
    {
        /// <summary>
        /// Holds the weights in the order that CreateFont was called.
        /// </summary>
        public readonly List<FontWeight> Weights = new List<FontWeight>();

        /// <summary>
        /// Builds the device through the base constructor that takes a renderer, vendor and native
        /// pointer, and gives GetFont the cache it fills.
        /// </summary>
        public unsafe WeightDevice() : base(Renderer.Void, Vendor.Unknown, (void*)1)
        {
            m_fonts = new Dictionary<GxFontInfo, GxFontProxy>();
        }

        public override Font CreateFont(int height, int width, FontWeight weight, int miplevels, bool italic, CharacterSet charset, Precision outputPrecision, FontQuality quality, PitchAndFamily pitchFamily, string faceName)
        {
            Weights.Add(weight);
            // Passes the call through to the base, so GetFont still gets a real Font to cache.
            return base.CreateFont(height, width, weight, miplevels, italic, charset, outputPrecision, quality, pitchFamily, faceName);
        }
    }

    [Fact]
    public unsafe void ResourcesAreLiveResourcesOfTheirDevice()
    {
        Device device = NewDevice();
        using (Bitmap bitmap = new Bitmap(3, 5))
        {
            Texture fromBitmap = device.CreateTexture(bitmap);
            // A texture made from a bitmap takes the bitmap's 3x5 size.
            Assert.Equal(new[] { 3, 5 }, new[] { fromBitmap.Width, fromBitmap.Height });
            Texture sized = device.CreateTexture(64, 32, 1, Usage.Dynamic, Format.A8R8G8B8);
            Assert.Equal(new[] { 64, 32 }, new[] { sized.Width, sized.Height });
            Surface target = device.CreateRenderTarget(16, 8, Format.A8R8G8B8, 0);
            Assert.Equal(new[] { 16, 8 }, new[] { target.Width, target.Height });

            DeviceResource[] resources =
            {
                fromBitmap, sized, target,
                device.CreateCubeTexture("sky.dds"),
                device.CreateBox(1f, 1f, 1f),
                device.CreateLine(),
                device.CreateOcclusionQuery(),
                device.CreateFont(new System.Drawing.Font("Arial", 9f)),
                device.CreateDepthTarget(16, 8, 0),
                device.CreateOffscreenPlainSurface(16, 8, Format.A8R8G8B8),
                device.GetBackBuffer(IntPtr.Zero, 16, 8),
            };
            VertexBuffer vertices = device.CreateVertexBuffer(64, Usage.Dynamic);
            // Usage may be null, and the buffer is still created with the size it asked for.
            IndexBuffer indices = device.CreateIndexBuffer(32, null);
            VertexBuffer kept = device.CreateVertexBuffer(64, null);
            IndexBuffer keptIndices = device.CreateIndexBuffer(32, Usage.None);
            Assert.All(resources, resource => Assert.False(resource.IsDisposed));
            Assert.False(vertices.IsDisposed || indices.IsDisposed);
            Assert.Equal(new[] { 64, 32 }, new[] { vertices.Size, indices.Size });

            // Under the Void renderer a lock hands back no data, and disposing the locked buffer
            // with a null pointer must not fail.
            using (GraphicsBuffer locked = vertices.Lock(64, LockFlags.Discard))
            {
                Assert.True(locked.Data == null);
            }
            GraphicsBufferPositionColored typed = new GraphicsBufferPositionColored();
            // The typed lock reports success yet leaves the typed buffer's pointer null.
            Assert.True(vertices.Lock(4, typed));
            Assert.True(typed.m_ptData == null);
            Assert.True(indices.Lock<ushort>(16, LockFlags.None).Data == null);

            // These two are disposed by hand here; the kept pair is left for Destroy to dispose.
            vertices.Dispose();
            indices.Dispose();
            Assert.True(vertices.IsDisposed && indices.IsDisposed);

            Surface backBuffer = device.GetBackBuffer(IntPtr.Zero, 16, 8);
            Surface deleted = backBuffer;
            // DeleteBackBuffer disposes the surface and nulls the caller's reference; the second
            // call, made with null, does nothing.
            device.DeleteBackBuffer(ref backBuffer, false);
            Assert.Null(backBuffer);
            Assert.True(deleted.IsDisposed);
            device.DeleteBackBuffer(ref backBuffer, false);

            // Destroy disposes every resource that is still alive, whatever its usage, including
            // the back buffer fetched into the array.
            device.Destroy();
            Assert.All(resources, resource => Assert.True(resource.IsDisposed));
            Assert.True(kept.IsDisposed && keptIndices.IsDisposed);
        }
    }
}
