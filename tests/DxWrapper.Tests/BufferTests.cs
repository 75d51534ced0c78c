/*
 * Checks two things: that GraphicsBuffer frees native memory only when it owns it, and only once,
 * and that each custom vertex layout reports the byte stride and format flags expected of it. The
 * buffer test sets ownership through m_free and m_ptData directly, with memory from Module1's
 * malloc and free, so each block gets exactly one free.
 */
using System;
using DxWrapper;
using DxWrapper.CustomVertex;
using DxWrapper.Generic;
using Xunit;

public class BufferTests
{
    [Fact]
    public unsafe void GraphicsBufferOwnsTheNativeBytesItAllocates()
    {
        GraphicsBuffer buffer = new GraphicsBuffer(4096);
        Assert.True(buffer.Data != null);
        Assert.Equal(4096, buffer.Size);
        // m_free marks the buffer as owner of its block; the cases below show that Dispose frees
        // only blocks whose owner flag is set.
        Assert.True(buffer.m_free);
        for (int i = 0; i < 4096; i++)
        {
            buffer.m_ptData[i] = (byte)i;
        }
        // 4095 cast to byte wraps to 255 (4095 = 15 * 256 + 255), so this shows the last write
        // landed in the final byte of the block.
        Assert.Equal(255, buffer.m_ptData[4095]);
        buffer.Dispose();
        Assert.True(buffer.Data == null);
        // A second Dispose after Data went null must do nothing and must not free the block again.
        buffer.Dispose();

        // The default constructor allocates nothing and owns nothing, so its Dispose has nothing
        // to free.
        GraphicsBuffer empty = new GraphicsBuffer();
        Assert.True(empty.Data == null);
        Assert.False(empty.m_free);
        empty.Dispose();

        // Borrowed memory is never freed: only the owner's free below releases it.
        byte* borrowed = (byte*)Module1.malloc(16);
        GraphicsBuffer<int> view = new GraphicsBuffer<int>();
        view.m_ptData = borrowed;
        view.Dispose();
        Assert.True(view.Data == null);
        Module1.free(borrowed);

        // Freed once: a second free of the same block would abort the process.
        GraphicsBuffer<int> owner = new GraphicsBuffer<int>();
        owner.m_ptData = (byte*)Module1.malloc(16);
        // Setting m_free by hand makes this buffer the owner, so its Dispose frees the block
        // instead of the test.
        owner.m_free = true;
        owner.Dispose();
        owner.Dispose();
        Assert.True(owner.Data == null);
    }

    [Fact]
    public void VertexLayoutsHaveTheirStrideAndFormat()
    {
        // Short names for the flags keep each expected stride and format pair on one line.
        const VertexFormats P = VertexFormats.Position, N = VertexFormats.Normal, D = VertexFormats.Diffuse;
        const VertexFormats T1 = VertexFormats.Texture1, I = VertexFormats.Index, R = VertexFormats.Transformed;
        // Strides grow with the parts the format names: PositionOnly's 12 bytes plus 4 for Diffuse
        // give PositionColored's 16, and 12 plus 12 for Normal give PositionNormal's 24.
        Assert.Equal((12, P), (PositionOnly.StrideSize, PositionOnly.Format));
        Assert.Equal((16, P | D), (PositionColored.StrideSize, PositionColored.Format));
        Assert.Equal((20, R | D), (TransformedColored.StrideSize, TransformedColored.Format));
        Assert.Equal((20, P | D | I), (PositionColoredIndexed.StrideSize, PositionColoredIndexed.Format));
        Assert.Equal((24, P | N), (PositionNormal.StrideSize, PositionNormal.Format));
        Assert.Equal((32, P | N | T1), (PositionNormalTextured.StrideSize, PositionNormalTextured.Format));
        Assert.Equal((36, P | N | VertexFormats.Texture3), (PositionNormalTextured3.StrideSize, PositionNormalTextured3.Format));
        Assert.Equal((44, P | VertexFormats.Texture4), (PositionTextured4.StrideSize, PositionTextured4.Format));
        Assert.Equal((48, P | VertexFormats.Transform), (TransformPosition.StrideSize, TransformPosition.Format));
        Assert.Equal((24, R | T1), (TransformedTextured.StrideSize, TransformedTextured.Format));
        Assert.Equal((28, R | D | T1), (TransformedColoredTextured.StrideSize, TransformedColoredTextured.Format));
        Assert.Equal((20, P | T1), (PositionTextured.StrideSize, PositionTextured.Format));
        Assert.Equal((4, I | T1), (Indexed.StrideSize, Indexed.Format));
        Assert.Equal((16, I | P), (PositionIndexed.StrideSize, PositionIndexed.Format));
        Assert.Equal((28, P | N | I), (PositionNormalIndexed.StrideSize, PositionNormalIndexed.Format));
        Assert.Equal((28, P | N | D), (PositionNormalColored.StrideSize, PositionNormalColored.Format));
        Assert.Equal((32, P | N | I | D), (PositionNormalColoredIndexed.StrideSize, PositionNormalColoredIndexed.Format));
        Assert.Equal((36, P | N | T1 | D), (PositionNormalColoredTextured.StrideSize, PositionNormalColoredTextured.Format));
        Assert.Equal((24, P | T1 | D), (PositionColoredTextured.StrideSize, PositionColoredTextured.Format));
        Assert.Equal((44, P | N | VertexFormats.Texture2 | D), (PositionNormalColoredTexturedTextured.StrideSize, PositionNormalColoredTexturedTextured.Format));
        // These four layouts are checked by stride only; no format is asserted for them.
        Assert.Equal(new[] { 48, 24, 28, 32 }, new[] { PosDixDiyClrFlipSize.StrideSize, PositionPosition.StrideSize, PositionPositionColor.StrideSize, PositionPositionColorColor.StrideSize });
        // The raw flag values are pinned, so renumbering the enum fails here rather than silently
        // changing every Format above.
        Assert.Equal((0x002, 0x004, 0x010, 0x040), ((int)P, (int)R, (int)N, (int)D));
        // Texture counts step by 0x100 within one field, so Texture3 equals Texture1 | Texture2
        // and the counts can't be combined as independent bits.
        Assert.Equal(new[] { 0x100, 0x200, 0x300, 0x400 }, new[] { (int)T1, (int)VertexFormats.Texture2, (int)VertexFormats.Texture3, (int)VertexFormats.Texture4 });
    }
}
