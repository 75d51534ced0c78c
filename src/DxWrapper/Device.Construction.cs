using System;
using System.Collections.Generic;

namespace DxWrapper {
    public partial class Device {
        /// <summary>
        /// Sets the renderer, vendor and native pointer that Create hands in, the dynamic sizes,
        /// one wrapper for each dynamic vertex layout, the texture units and the tracking sets.
        /// </summary>
        protected unsafe Device(Renderer renderer, Vendor vendor, void* ptNative)
        {
            this.Renderer = renderer;
            this.Vendor = vendor;
            this.m_ptNative = ptNative;
            // Both sizes count vertices: the large buffer holds as many as an index buffer can
            // address, the small one a batch of 1024.
            this.DynamicSize = Device.D3DHelperIndexBufferLength;
            this.DynamicSmallSize = 1024;
            this.DynamicPosition = new GraphicsBufferPosition();
            this.DynamicPositionNormal = new GraphicsBufferPositionNormal();
            this.DynamicPositionNormalColored = new GraphicsBufferPositionNormalColored();
            this.DynamicPositionTextured = new GraphicsBufferPositionTextured();
            this.DynamicPositionNormalTextured = new GraphicsBufferPositionNormalTextured();
            this.DynamicPositionTextured4 = new GraphicsBufferPositionTextured4();
            this.DynamicTransformedColored = new GraphicsBufferTransformedColored();
            this.DynamicTransformedColoredTextured = new GraphicsBufferTransformedColoredTextured();
            this.DynamicPositionColored = new GraphicsBufferPositionColored();
            this.DynamicPositionIndexed = new GraphicsBufferPositionIndexed();
            this.DynamicPositionColoredIndexed = new GraphicsBufferPositionColoredIndexed();
            this.DynamicTransformedTextured = new GraphicsBufferTransformedTextured();
            this.DynamicPositionNormalColorColorFlipSize = new GraphicsBufferPosDixDiyClrFlipSize();
            this.DynamicPositionPositionColorColor = new GraphicsBufferPositionPositionColorColor();
            // One slot for each of Direct3D 9's sixteen samplers.
            this.m_texture = new Texture[16];
            this.m_cubetexture = new CubeTexture[16];
            this.m_surfaces = new HashSet<IntPtr>();
            this.m_textures = new HashSet<IntPtr>();
            this.m_cubeTextures = new HashSet<IntPtr>();
            this.m_meshes = new HashSet<IntPtr>();
            this.m_iBuffers = new HashSet<IntPtr>();
            this.m_vBuffers = new HashSet<IntPtr>();
            this.m_effects = new HashSet<IntPtr>();
        }

        private void CleanUp()
        {
            this.Destroy();
        }
    }
}
