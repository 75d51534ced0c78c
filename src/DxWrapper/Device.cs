/*
 * Defines a rendering device whose base implementation keeps drawing state in fields and otherwise
 * draws nothing: most virtual draw and shader-parameter methods are empty, and its factories
 * return objects built against this device. Create builds a device, records its size and quality,
 * and allocates three dynamic vertex buffers and a font cache. Destroy releases the buffers,
 * raises DeviceDestroying and disposes the cached fonts. The blend, depth, render, alpha, program,
 * texture and target setters store the new value and return the old one, so a caller can restore
 * it after drawing. Static integer indices name font, depth, render, blend and sampler states, and
 * static EffectHandle fields are shared by every device. Reset and OnMinimized raise the static
 * DeviceLost and DeviceReset events, which reach every subscriber whichever device raises them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using SpaceClaim;
using SpaceClaim.Collections;
using SpaceClaim.Geometry;
using SpaceClaim.Modeler;
using GdiColor = System.Drawing.Color;
using GdiFont = System.Drawing.Font;
using Vector2 = System.Numerics.Vector2;
using Vector3 = System.Numerics.Vector3;
using Vector4 = System.Numerics.Vector4;
#pragma warning disable IDE1006 // Naming Styles

#pragma warning disable CS0067

namespace DxWrapper {
    public partial class Device : IDisposable {
        /// <summary>
        /// Vertex counts, not byte sizes: Create multiplies each by the TransformedColoredTextured
        /// stride to size m_dynamicSmallBuffer and m_dynamicBuffer. Being readonly, they can only
        /// be set while the device is constructed, and a count of 0 would give zero-byte buffers.
        /// </summary>
        public readonly int DynamicSmallSize;
        public readonly int DynamicSize;
        /// <summary>
        /// One readonly field per vertex layout, each typed by its own graphics buffer class; being
        /// readonly, none can be replaced once the device is constructed.
        /// </summary>
        public readonly GraphicsBufferPosition DynamicPosition;
        public readonly GraphicsBufferPositionNormal DynamicPositionNormal;
        public readonly GraphicsBufferPositionNormalColored DynamicPositionNormalColored;
        public readonly GraphicsBufferPositionTextured DynamicPositionTextured;
        public readonly GraphicsBufferPositionNormalTextured DynamicPositionNormalTextured;
        public readonly GraphicsBufferPositionTextured4 DynamicPositionTextured4;
        public readonly GraphicsBufferTransformedColored DynamicTransformedColored;
        public readonly GraphicsBufferTransformedColoredTextured DynamicTransformedColoredTextured;
        public readonly GraphicsBufferPositionColored DynamicPositionColored;
        public readonly GraphicsBufferPositionIndexed DynamicPositionIndexed;
        public readonly GraphicsBufferPositionColoredIndexed DynamicPositionColoredIndexed;
        public readonly GraphicsBufferTransformedTextured DynamicTransformedTextured;
        public readonly GraphicsBufferPosDixDiyClrFlipSize DynamicPositionNormalColorColorFlipSize;
        public readonly GraphicsBufferPositionPositionColorColor DynamicPositionPositionColorColor;
        /// <summary>
        /// Create passes Renderer.Void and Vendor.Unknown to the constructor, whatever renderer
        /// type its caller names.
        /// </summary>
        public readonly Renderer Renderer;
        public readonly Vendor Vendor;
        /// <summary>
        /// Destroy does its release work only while this is non-null and clears it as its last
        /// step, so a second Destroy does nothing. The Native property exposes it.
        /// </summary>
        internal unsafe void* m_ptNative;
        /// <summary>
        /// Size and quality as last given to Create or Reset, read back through Width, Height and
        /// Quality. Create raises a negative quality to 0 before storing it.
        /// </summary>
        internal int m_width;
        internal int m_height;
        internal int m_quality;
        internal DeviceInfo m_info;
        /// <summary>
        /// Owned by the device: Destroy disposes each one and sets the field to null, after which
        /// Dynamic, DynamicSmall and ClipPlaneBuffer return null.
        /// </summary>
        internal VertexBuffer m_dynamicBuffer;
        internal VertexBuffer m_dynamicSmallBuffer;
        internal VertexBuffer m_clipPlaneBuffer;
        /// <summary>
        /// Stored values behind the Viewport and RenderTarget properties; SetRenderTarget swaps
        /// m_renderTarget and hands back the old surface.
        /// </summary>
        internal Viewport m_viewport;
        internal Surface m_renderTarget;
        internal int m_primitiveType;
        internal int m_runCount;
        internal int facetsStride;
        internal MeshRenderingSet facetsSet;
        /// <summary>
        /// Read by the DepthBias property. m_depthBias further down is a separate field whose name
        /// differs only in case.
        /// </summary>
        internal float m_DepthBias;
        /// <summary>
        /// Swapped by SetDepthTarget, which returns the previous surface.
        /// </summary>
        internal Surface m_DepthStencilSurface;
        /// <summary>
        /// Indexed by texture unit in GetTexture, SetTexture and SetCubeTexture, with no bounds
        /// check of their own. A unit outside the array throws IndexOutOfRangeException.
        /// </summary>
        internal Texture[] m_texture;
        internal CubeTexture[] m_cubetexture;
        /// <summary>
        /// Returned by LineColor and swapped by SetLineColor.
        /// </summary>
        internal ColorValue m_lineColor;
        /// <summary>
        /// Set together by the two-argument SetMaterial. The one-argument overload replaces only
        /// m_material.
        /// </summary>
        internal Material m_material;
        internal Material m_material2;
        internal FillMode m_fillMode;
        internal Cull m_cullMode;
        /// <summary>
        /// Nonzero means enabled, which is how IsAlphaBlendEnabled and IsColorWriteEnabled read
        /// these two. SetBlendState changes only m_blendState, not these flags.
        /// </summary>
        internal int m_blend;
        internal int m_colorWrite;
        internal int m_blendOp;
        internal int m_sourceBlend;
        internal int m_destinationBlend;
        /// <summary>
        /// m_depthTest and m_depthWrite back IsDepthTestEnabled and IsDepthWriteEnabled, nonzero
        /// meaning enabled. SetDepthState changes only m_depthState.
        /// </summary>
        internal int m_depthTest;
        internal int m_depthWrite;
        internal int m_depthCompare;
        internal int m_stencilTest;
        internal int m_stencilCompare;
        internal int m_stencilPass;
        internal int m_stencilRef;
        internal float m_depthBias;
        internal float m_depthSlope;
        internal float m_biasN64;
        internal float m_biasN4096;
        internal float m_biasN1;
        internal float m_bias64;
        internal float m_bias32;
        /// <summary>
        /// Current indices into the static DepthState, BlendState and RenderState numbering. Each
        /// Set method stores a new index without a range check and returns the old one.
        /// </summary>
        internal int m_depthState;
        internal int m_blendState;
        internal int m_renderState;
        /// <summary>
        /// Stored as given by SetAlpha, SetAlphaScale and SetAlphaClamp, with no clamping, and read
        /// back by Alpha and AlphaScale.
        /// </summary>
        internal float m_alpha;
        internal float m_alphaScale;
        internal Vector2 m_alphaClamp;
        /// <summary>
        /// Current effect handle, swapped by SetProgram and read by Program.
        /// </summary>
        internal EffectHandle m_handle;
        /// <summary>
        /// BeginThickLine raises the pending flag and EndThickLine clears it; FlushThickLine clears
        /// it through EndThickLine.
        /// </summary>
        internal bool m_thickLinePending;
        internal double m_thickLineWidth;
        /// <summary>
        /// Round-cap flag kept as 1 or 0 by SetThickLineRoundCap, which reports the previous value
        /// as a bool.
        /// </summary>
        internal int m_thickLineCap;
        internal EffectHandle m_oldTechnique;
        internal int m_thickLineVertexCount;
        internal int m_vertexMax;
        internal int m_thickLinePrimitiveCount;
        /// <summary>
        /// Font cache filled by GetFont. It is keyed by a font description whose size is already
        /// scaled for DPI, and each entry holds both the GDI font and the device font built from
        /// it. Create allocates it, and Destroy disposes both fonts of every entry.
        /// </summary>
        internal Dictionary<GxFontInfo, GxFontProxy> m_fonts;
        /// <summary>
        /// The four base fonts filled in by the static constructor, addressed through Arial9,
        /// Arial9Bold, Arial10 and Arial10Bold.
        /// </summary>
        internal static GxFontInfo[] m_defaultFonts;
        /// <summary>
        /// Sets of native pointers kept through Add and Remove, which each lock the set itself; any
        /// other code touching a set needs the same lock to stay consistent with them.
        /// </summary>
        internal HashSet<IntPtr> m_surfaces;
        internal HashSet<IntPtr> m_textures;
        internal HashSet<IntPtr> m_cubeTextures;
        internal HashSet<IntPtr> m_meshes;
        internal HashSet<IntPtr> m_iBuffers;
        internal HashSet<IntPtr> m_vBuffers;
        internal HashSet<IntPtr> m_effects;
        /// <summary>
        /// Indices into m_defaultFonts for GetFont, in the order the static constructor lists the
        /// fonts.
        /// </summary>
        public static int Arial9;
        public static int Arial9Bold;
        public static int Arial10;
        public static int Arial10Bold;
        /// <summary>
        /// Index constants for SetDepthState; the static constructor gives each one the number in
        /// its name.
        /// </summary>
        public static int DepthState0;
        public static int DepthState2;
        public static int DepthState3;
        public static int DepthState4;
        public static int DepthState5;
        public static int DepthState6;
        public static int DepthState7;
        public static int DepthState8;
        public static int DepthState9;
        public static int DepthState10;
        public static int DepthState11;
        public static int DepthState12;
        public static int DepthState13;
        public static int DepthState14;
        public static int DepthState15;
        public static int DepthState16;
        public static int DepthState17;
        public static int DepthState18;
        public static int DepthState19;
        public static int DepthState20;
        /// <summary>
        /// Index constants for SetRenderState, numbered 0 to 24 by the static constructor.
        /// RenderStateDefault and RenderStateBias0Slope0Cullnone both get 0, so they select the
        /// same state.
        /// </summary>
        public static int RenderStateDefault;
        public static int RenderStateBias0Slope0Cullccw;
        public static int RenderStateBias0Slope0Cullcw;
        public static int RenderStateBias0Slope0Cullnone;
        public static int RenderStateBias0Slope10Cullccw;
        public static int RenderStateBias0Slope10Cullcw;
        public static int RenderStateBias0Slope5Cullnone;
        public static int RenderStateBias0SlopeN10Cullnone;
        public static int RenderStateBias0SlopeN15Cullnone;
        public static int RenderStateBias0SlopeN20Cullnone;
        public static int RenderStateBias0SlopeN5Cullccw;
        public static int RenderStateBias0SlopeN5Cullcw;
        public static int RenderStateBias0SlopeN5Cullnone;
        public static int RenderStateBias32Slope5Cullccw;
        public static int RenderStateBias32Slope5Cullcw;
        public static int RenderStateBias32Slope5Cullnone;
        public static int RenderStateBias64Slope0Cullccw;
        public static int RenderStateBias64Slope0Cullcw;
        public static int RenderStateBias64Slope0Cullnone;
        public static int RenderStateBias64Slope5Cullccw;
        public static int RenderStateBias64Slope5Cullcw;
        public static int RenderStateBias64Slope5Cullnone;
        public static int RenderStateBiasN4096SlopeN10Cullnone;
        public static int RenderStateBiasN1Slope0Cullnone;
        public static int RenderStateBiasN4096Slope0Cullnone;
        public static int RenderStateBiasN64Slope0Cullnone;
        /// <summary>
        /// Index constants for SetBlendState: 0 to 3 for the four blend and write combinations in
        /// their names, 4 to 6 for the three Overlap states.
        /// </summary>
        public static int BlendStateNoBlendNoWrite;
        public static int BlendStateNoBlendDoWrite;
        public static int BlendStateDoBlendNoWrite;
        public static int BlendStateDoBlendDoWrite;
        public static int BlendStateOverlap1;
        public static int BlendStateOverlap2;
        public static int BlendStateOverlap3;
        /// <summary>
        /// Sampler state index constants, numbered 0 to 12 by the static constructor in the order
        /// declared.
        /// </summary>
        public static int SamplerStateUwVwFlA1;
        public static int SamplerStateUwVcFlA1;
        public static int SamplerStateUcVwFlA1;
        public static int SamplerStateUcVcFlA1;
        public static int SamplerStateUwVwFlA8;
        public static int SamplerStateUwVbFlA8;
        public static int SamplerStateUbVwFlA8;
        public static int SamplerStateUbVbFlA8;
        public static int SamplerStateUcVcFlA8;
        public static int SamplerStateUcVcFpA1;
        public static int SamplerStateUbVbFpA1;
        public static int SamplerStateUwVwFpA1;
        public static int SamplerStateUwVwMilMalMpl;
        public static int D3DHelperIndexBufferLength;
        /// <summary>
        /// Set to Technique.Empty by the static constructor.
        /// </summary>
        public static Technique TechniqueInternal;
        /// <summary>
        /// Static, so every device instance reads and writes the same handles. The static
        /// constructor assigns none of the single handles; it only allocates the handle arrays.
        /// </summary>
        public static EffectHandle ShaderLine1;
        public static EffectHandle ShaderLineClip1;
        public static EffectHandle ShaderLineClipView1;
        public static EffectHandle ShaderLineClipClipView1;
        public static EffectHandle ShaderLine1FindPoint;
        public static EffectHandle ShaderMinLineWeight;
        public static EffectHandle ShaderLineColorIndex;
        public static EffectHandle ShaderTransformedColored;
        /// <summary>
        /// Like the other handle arrays, allocated with three slots by the static constructor; each
        /// slot starts at the default value of EffectHandle.
        /// </summary>
        public static EffectHandle[] ShaderRefImageWrappedHighLighted;
        public static EffectHandle[] ShaderRefImageWrappedSelected;
        public static EffectHandle ShaderBodyMetalClip;
        public static EffectHandle ShaderBodyPhongClip;
        public static EffectHandle ShaderEdgeClip;
        public static EffectHandle ShaderMeshPhongClip;
        public static EffectHandle ShaderBodyMetalAO;
        public static EffectHandle ShaderBodyMetalAOClip;
        public static EffectHandle ShaderBodyMetalAOClipView;
        public static EffectHandle ShaderBodyMetalAOClipClipView;
        public static EffectHandle ShaderBodyMetalAOCubed;
        public static EffectHandle ShaderBodyMetalAOCubedClip;
        public static EffectHandle ShaderBodyMetalAOCubedClipView;
        public static EffectHandle ShaderBodyMetalAOCubedClipClipView;
        public static EffectHandle ShaderDeviationLimit;
        public static EffectHandle ShaderDirZ;
        public static EffectHandle ShaderFaceDeviation;
        public static EffectHandle ShaderMaskOffset;
        public static EffectHandle ShaderMeshDeviation;
        public static EffectHandle ShaderMeshDeviationClipView;
        public static EffectHandle ShaderMeshThickness;
        public static EffectHandle ShaderRay;
        public static EffectHandle ShaderRefImage;
        public static EffectHandle ShaderRefImageClip;
        public static EffectHandle ShaderRefImageWrapped;
        public static EffectHandle ShaderRefImageWrappedClip;
        public static EffectHandle ShaderAdjustedLine3;
        public static EffectHandle ShaderAdjustedLine4;
        public static EffectHandle ShaderAnalysisDraft;
        public static EffectHandle ShaderAnisoStrand;
        public static EffectHandle ShaderBackColor;
        public static EffectHandle ShaderBodyFlat;
        public static EffectHandle ShaderBodyFlatClip;
        public static EffectHandle ShaderBodyFlatClipView;
        public static EffectHandle ShaderBodyFlatClipClipView;
        public static EffectHandle ShaderBodyFlatInstanced;
        public static EffectHandle ShaderBodyFlatInstancedClip1;
        public static EffectHandle ShaderBodyFlatInstancedClip;
        public static EffectHandle ShaderBodyPhongInstancedClipView;
        public static EffectHandle ShaderBodyPhongInstancedClipClipView;
        public static EffectHandle ShaderEdgeInstancedClipView;
        public static EffectHandle ShaderEdgeInstancedClipClipView;
        public static EffectHandle ShaderBodyHatch;
        public static EffectHandle ShaderBodyHatchClip;
        public static EffectHandle ShaderBodyHatchClipClipView;
        public static EffectHandle ShaderBodyHatchClipView;
        public static EffectHandle ShaderBodyHatchAO;
        public static EffectHandle ShaderBodyHatchAOClip;
        public static EffectHandle ShaderBodyHatchAOClipClipView;
        public static EffectHandle ShaderBodyHatchAOClipView;
        public static EffectHandle ShaderBodyMetal;
        public static EffectHandle ShaderBodyMetalClipClipView;
        public static EffectHandle ShaderBodyMetalClipView;
        public static EffectHandle ShaderBodyMetalCubed;
        public static EffectHandle ShaderBodyMetalCubedClip;
        public static EffectHandle ShaderBodyMetalCubedClipClipView;
        public static EffectHandle ShaderBodyMetalCubedClipView;
        public static EffectHandle ShaderBodyPhong;
        public static EffectHandle ShaderBodyPhongClipClipView;
        public static EffectHandle ShaderBodyPhongClipView;
        public static EffectHandle ShaderBodyPhongColored;
        public static EffectHandle ShaderBodyPhongCubed;
        public static EffectHandle ShaderBodyPhongCubedClip;
        public static EffectHandle ShaderBodyPhongCubedClipClipView;
        public static EffectHandle ShaderBodyPhongCubedClipView;
        public static EffectHandle ShaderBodyPhongInstanced;
        public static EffectHandle ShaderBodyPhongInstancedClip;
        public static EffectHandle ShaderBodyAO;
        public static EffectHandle ShaderBodyPhongAO;
        public static EffectHandle ShaderBodyAOClip;
        public static EffectHandle ShaderBodyAOClipView;
        public static EffectHandle ShaderBodyAOClipClipView;
        public static EffectHandle ShaderBodyPhongAOClip;
        public static EffectHandle ShaderBodyPhongAOClipView;
        public static EffectHandle ShaderBodyPhongAOClipClipView;
        public static EffectHandle ShaderBodyPhongAOCubed;
        public static EffectHandle ShaderBodyPhongAOCubedClip;
        public static EffectHandle ShaderBodyPhongAOCubedClipView;
        public static EffectHandle ShaderBodyPhongAOCubedClipClipView;
        public static EffectHandle ShaderBodySketch;
        public static EffectHandle ShaderBodySketchClip;
        public static EffectHandle ShaderBodySketchClipClipView;
        public static EffectHandle ShaderBodySketchClipView;
        public static EffectHandle ShaderBodySketchAO;
        public static EffectHandle ShaderBodySketchAOClip;
        public static EffectHandle ShaderBodySketchAOClipClipView;
        public static EffectHandle ShaderBodySketchAOClipView;
        public static EffectHandle ShaderBodyTextured;
        public static EffectHandle ShaderBodyTexturedClip;
        public static EffectHandle ShaderBodyTexturedClipClipView;
        public static EffectHandle ShaderBodyTexturedClipView;
        public static EffectHandle ShaderBodyTexturedAO;
        public static EffectHandle ShaderBodyTexturedAOClip;
        public static EffectHandle ShaderBodyTexturedAOClipClipView;
        public static EffectHandle ShaderBodyTexturedAOClipView;
        public static EffectHandle ShaderBoxSelectMesh;
        public static EffectHandle ShaderBoxTranslate;
        public static EffectHandle ShaderCamera;
        public static EffectHandle ShaderCamera2;
        public static EffectHandle ShaderCamera3;
        public static EffectHandle ShaderCheckerBoardTexture;
        public static EffectHandle ShaderClearMin;
        public static EffectHandle ShaderClipPlane;
        public static EffectHandle ShaderClipPlaneCount;
        public static EffectHandle ShaderCosmeticPhong;
        public static EffectHandle ShaderCscale;
        public static EffectHandle ShaderCustomTexture;
        public static EffectHandle ShaderDraftAtt;
        public static EffectHandle ShaderDraftDir;
        public static EffectHandle ShaderDraftNegColor;
        public static EffectHandle ShaderDraftPosColor;
        public static EffectHandle ShaderEdge;
        public static EffectHandle ShaderEdgeClipClipView;
        public static EffectHandle ShaderEdgeClipView;
        public static EffectHandle ShaderEdgeInstanced;
        public static EffectHandle ShaderEdgeInstancedClip;
        public static EffectHandle ShaderEnvironment;
        public static EffectHandle ShaderFaceCurvature;
        public static EffectHandle ShaderFaceNormal;
        public static EffectHandle ShaderFacetCount;
        public static EffectHandle ShaderFindMin;
        public static EffectHandle ShaderFrontColor;
        public static EffectHandle ShaderHalfViewSize;
        public static EffectHandle ShaderHighlightedSelectedTexture;
        public static EffectHandle ShaderHighlightedTexture;
        public static EffectHandle ShaderInterference1;
        public static EffectHandle ShaderInterference2;
        public static EffectHandle ShaderInterference3;
        public static EffectHandle ShaderInterference4;
        public static EffectHandle ShaderInterference3Clip;
        public static EffectHandle ShaderInterference3ClipClipView;
        public static EffectHandle ShaderInterference3ClipView;
        public static EffectHandle ShaderLights;
        public static EffectHandle ShaderLightsCount;
        public static EffectHandle ShaderAmbientOcclusion1;
        public static EffectHandle ShaderAmbientOcclusion2;
        public static EffectHandle ShaderAmbientOcclusion3;
        public static EffectHandle ShaderAmbientOcc1Clip;
        public static EffectHandle ShaderAmbientOcc1ClipView;
        public static EffectHandle ShaderAmbientOcc1ClipClipView;
        public static EffectHandle ShaderLine2;
        public static EffectHandle ShaderLineClip2;
        public static EffectHandle ShaderLineClipView2;
        public static EffectHandle ShaderLineClipClipView2;
        public static EffectHandle ShaderLine3;
        public static EffectHandle ShaderLineClip3;
        public static EffectHandle ShaderLine3FindPoint;
        public static EffectHandle ShaderLine4;
        public static EffectHandle ShaderLineClip4;
        public static EffectHandle ShaderLineColor;
        public static EffectHandle ShaderLineWeight;
        public static EffectHandle ShaderLineAlphaScale;
        public static EffectHandle ShaderColorIndex;
        public static EffectHandle ShaderMeshBackColor;
        public static EffectHandle ShaderMeshColored;
        public static EffectHandle ShaderMeshColoredClip;
        public static EffectHandle ShaderMeshColoredClipClipView;
        public static EffectHandle ShaderMeshColoredClipView;
        public static EffectHandle ShaderMeshCount;
        public static EffectHandle ShaderMeshPhong;
        public static EffectHandle ShaderMeshPhongClipView;
        public static EffectHandle ShaderMeshPhongClipClipView;
        public static EffectHandle ShaderMeshPhongWithAngle;
        public static EffectHandle ShaderMeshPhongAO;
        public static EffectHandle ShaderMeshTextured;
        public static EffectHandle ShaderMeshTexturedClip;
        public static EffectHandle ShaderMeshTexturedClipClipView;
        public static EffectHandle ShaderMeshTexturedClipView;
        public static EffectHandle ShaderPaintMeshFacets;
        public static EffectHandle ShaderPaintSelectMesh;
        public static EffectHandle ShaderPaintSelectMeshPreview;
        public static EffectHandle ShaderPaintSelectSegment;
        public static EffectHandle ShaderParamUVGrid;
        public static EffectHandle ShaderParamZebra;
        public static EffectHandle ShaderPartialBoxSelectMesh;
        public static EffectHandle ShaderPixelSize;
        public static EffectHandle ShaderPolyTranslate;
        public static EffectHandle ShaderGradient;
        public static EffectHandle ShaderQuadColored;
        public static EffectHandle ShaderColorQuad;
        public static EffectHandle ShaderFlatPoint;
        public static EffectHandle ShaderFlatPoint2;
        public static EffectHandle ShaderSphere;
        public static EffectHandle ShaderSphereClip;
        public static EffectHandle ShaderSphereClipView;
        public static EffectHandle ShaderSphereClipClipView;
        public static EffectHandle ShaderSphereColored;
        public static EffectHandle ShaderSphereColoredClip;
        public static EffectHandle ShaderSphereColoredClipView;
        public static EffectHandle ShaderSphereColoredClipClipView;
        public static EffectHandle ShaderDebugSphere;
        public static EffectHandle ShaderRscale;
        public static EffectHandle ShaderSectionViewSize;
        public static EffectHandle ShaderSelectedTexture;
        public static EffectHandle ShaderSelectRadius;
        public static EffectHandle ShaderSetPoint;
        public static EffectHandle ShaderSetPointClip;
        public static EffectHandle ShaderSetPointClipClipView;
        public static EffectHandle ShaderSetPointClipView;
        public static EffectHandle ShaderSketch0;
        public static EffectHandle ShaderSketch1;
        public static EffectHandle ShaderSketch2;
        public static EffectHandle ShaderSketch3;
        public static EffectHandle ShaderSketch4;
        public static EffectHandle ShaderSkipClip;
        public static EffectHandle ShaderSpotSize;
        public static EffectHandle ShaderSprite;
        public static EffectHandle ShaderThread;
        public static EffectHandle ShaderThreadClip;
        public static EffectHandle ShaderThreadClipClipView;
        public static EffectHandle ShaderThreadClipView;
        public static EffectHandle ShaderThreadTexture;
        public static EffectHandle ShaderTranslateBox;
        public static EffectHandle ShaderUVGrid;
        public static EffectHandle ShaderViewProj;
        public static EffectHandle ShaderViewProjInverse;
        public static EffectHandle ShaderViewSize;
        public static EffectHandle ShaderWIMatrix;
        public static EffectHandle ShaderWMatrix;
        public static EffectHandle ShaderPMatrix;
        public static EffectHandle ShaderZebra;
        public static EffectHandle ShaderZebraDirX;
        public static EffectHandle ShaderZebraDirY;
        public static EffectHandle ShaderZebraDirZ;
        public static EffectHandle ShaderZebraOrig;
        public static EffectHandle ShaderSpriteTexture;
        public static EffectHandle ShaderMaterial;
        public static EffectHandle ShaderCustom;
        public static EffectHandle ShaderCustomClip;
        public static EffectHandle ShaderCustomClipView;
        public static EffectHandle ShaderSectionClipView;
        public static EffectHandle ShaderMeshVolumeExtract;
        public static EffectHandle ShaderSectionTexture;
        public static EffectHandle ShaderNestingTexture;
        public static EffectHandle ShaderQuadTexture;
        public static EffectHandle ShaderTexture;
        public static EffectHandle ShaderEnvTexture;
        public static EffectHandle ShaderMeshDeviationInfo;
        public static EffectHandle ShaderMeshThicknessInfo;
        public static EffectHandle ShaderImageAlpha;
        public static EffectHandle ShaderAlphaScale;
        public static EffectHandle ShaderImageScale;
        public static EffectHandle ShaderClipViewData;
        public static EffectHandle ShaderHitPoint;
        public static EffectHandle ShaderThreadbox;
        public static EffectHandle ShaderThreadColor;
        public static EffectHandle ShaderThreadScale;
        public static EffectHandle ShaderDatumInterior;
        public static EffectHandle ShaderPositionColored;
        public static EffectHandle ShaderMeshVolumeExtractCount;
        public static EffectHandle ShaderSection2D;
        public static EffectHandle ShaderText2D;
        public static EffectHandle ShaderBodyOutline;
        public static EffectHandle ShaderOutlineMtx;
        public static EffectHandle ShaderBlur;
        public static EffectHandle ShaderGlowMtx;
        public static EffectHandle ShaderGlow;
        public static EffectHandle ShaderOutline1;
        public static EffectHandle ShaderOutline2;
        public static EffectHandle ShaderOutline3;
        public static EffectHandle ShaderPeriscope;
        public static EffectHandle ShaderPeriscopeInfo;
        public static EffectHandle ShaderWrapInfo;
        public static EffectHandle ShaderTexInfo;
        public static EffectHandle ShaderImage;
        public static EffectHandle ShaderImageClampAlpha;
        public static EffectHandle[] ShaderHighLight;
        public static EffectHandle[] ShaderHighLightSpot;
        public static EffectHandle[] ShaderHighLightClipView;
        public static EffectHandle[] ShaderHighLightSelectClipView;
        public static EffectHandle[] ShaderSelect;
        public static EffectHandle[] ShaderSelectClipView;
        public static EffectHandle[] ShaderHighLightSelect;
        public static EffectHandle ShaderSection;
        public static EffectHandle ShaderFaceControl;
        public static EffectHandle ShaderFaceSizeControl;
        public static EffectHandle ShaderHighLightMeshed;
        public static EffectHandle ShaderBlockFace;
        public static EffectHandle ShaderPhongInstanced;
        public static EffectHandle ShaderPhongColoredInstanced;
        public static EffectHandle ShaderSpring;
        public static EffectHandle ShaderCylInst;
        public static EffectHandle ShaderCylInstClip;
        public static EffectHandle ShaderCylFlatInstClip;
        public static EffectHandle ShaderCylInstSetPoint;
        public static EffectHandle ShaderCylInstClipSetPoint;
        public static EffectHandle ShaderFlatInstancedClip;
        public static EffectHandle ShaderGyroidInfo;
        public static EffectHandle ShaderGyroidCutClip;
        public static EffectHandle ShaderSchwarzDCutClip;
        public static EffectHandle ShaderSchwarzPCutClip;
        public static EffectHandle ShaderNeoviusCutClip;
        public static EffectHandle ShaderLidinoidCutClip;
        public static EffectHandle ShaderLineInstancedColoredColored;
        public static EffectHandle ShaderLineInstancedColoredColoredClip;
        public static EffectHandle ShaderLineInstancedColoredColoredClipView;
        public static EffectHandle ShaderLineInstancedColoredColoredClipClipView;
        public static EffectHandle ShaderAmiQuality;
        public static EffectHandle ShaderAmiQualityClipView;
        public static EffectHandle ShaderGradientInfo;

        /// <summary>
        /// Static events, so a handler registered once hears from every Device. DeviceLost is
        /// raised by TryDeviceLost, which Reset calls, and by OnMinimized. DeviceReset is raised by
        /// TryDeviceReset, and DeviceDestroying by Destroy.
        /// </summary>
        public static event DeviceBeforeResetEventHandler DeviceLost;
        public static event DeviceAfterResetEventHandler DeviceReset;
        public static event EventHandler DeviceDestroying;

        /// <summary>
        /// Runs once before Device is first used. It fixes every index constant, allocates the
        /// three-slot handle arrays and fills the default font table, so GetFont can index
        /// m_defaultFonts from any instance.
        /// </summary>
        static Device()
        {
            // Font indices follow the order of m_defaultFonts below: 0 is Arial 9 regular, 1 Arial
            // 9 bold, 2 Arial 10 regular and 3 Arial 10 bold.
            Device.Arial9 = 0;
            Device.Arial9Bold = 1;
            Device.Arial10 = 2;
            Device.Arial10Bold = 3;
            Device.DepthState0 = 0;
            Device.DepthState2 = 2;
            Device.DepthState3 = 3;
            Device.DepthState4 = 4;
            Device.DepthState5 = 5;
            Device.DepthState6 = 6;
            Device.DepthState7 = 7;
            Device.DepthState8 = 8;
            Device.DepthState9 = 9;
            Device.DepthState10 = 10;
            Device.DepthState11 = 11;
            Device.DepthState12 = 12;
            Device.DepthState13 = 13;
            Device.DepthState14 = 14;
            Device.DepthState15 = 15;
            Device.DepthState16 = 16;
            Device.DepthState17 = 17;
            Device.DepthState18 = 18;
            Device.DepthState19 = 19;
            Device.DepthState20 = 20;
            // RenderStateDefault and RenderStateBias0Slope0Cullnone share 0; the rest run from 1
            // to 24 in declaration order.
            Device.RenderStateDefault = 0;
            Device.RenderStateBias0Slope0Cullccw = 1;
            Device.RenderStateBias0Slope0Cullcw = 2;
            Device.RenderStateBias0Slope0Cullnone = 0;
            Device.RenderStateBias0Slope10Cullccw = 3;
            Device.RenderStateBias0Slope10Cullcw = 4;
            Device.RenderStateBias0Slope5Cullnone = 5;
            Device.RenderStateBias0SlopeN10Cullnone = 6;
            Device.RenderStateBias0SlopeN15Cullnone = 7;
            Device.RenderStateBias0SlopeN20Cullnone = 8;
            Device.RenderStateBias0SlopeN5Cullccw = 9;
            Device.RenderStateBias0SlopeN5Cullcw = 10;
            Device.RenderStateBias0SlopeN5Cullnone = 11;
            Device.RenderStateBias32Slope5Cullccw = 12;
            Device.RenderStateBias32Slope5Cullcw = 13;
            Device.RenderStateBias32Slope5Cullnone = 14;
            Device.RenderStateBias64Slope0Cullccw = 15;
            Device.RenderStateBias64Slope0Cullcw = 16;
            Device.RenderStateBias64Slope0Cullnone = 17;
            Device.RenderStateBias64Slope5Cullccw = 18;
            Device.RenderStateBias64Slope5Cullcw = 19;
            Device.RenderStateBias64Slope5Cullnone = 20;
            Device.RenderStateBiasN4096SlopeN10Cullnone = 21;
            Device.RenderStateBiasN1Slope0Cullnone = 22;
            Device.RenderStateBiasN4096Slope0Cullnone = 23;
            Device.RenderStateBiasN64Slope0Cullnone = 24;
            // Blend indices 0 to 6 in declaration order.
            Device.BlendStateNoBlendNoWrite = 0;
            Device.BlendStateNoBlendDoWrite = 1;
            Device.BlendStateDoBlendNoWrite = 2;
            Device.BlendStateDoBlendDoWrite = 3;
            Device.BlendStateOverlap1 = 4;
            Device.BlendStateOverlap2 = 5;
            Device.BlendStateOverlap3 = 6;
            Device.SamplerStateUwVwFlA1 = 0;
            Device.SamplerStateUwVcFlA1 = 1;
            Device.SamplerStateUcVwFlA1 = 2;
            Device.SamplerStateUcVcFlA1 = 3;
            Device.SamplerStateUwVwFlA8 = 4;
            Device.SamplerStateUwVbFlA8 = 5;
            Device.SamplerStateUbVwFlA8 = 6;
            Device.SamplerStateUbVbFlA8 = 7;
            Device.SamplerStateUcVcFlA8 = 8;
            Device.SamplerStateUcVcFpA1 = 9;
            Device.SamplerStateUbVbFpA1 = 10;
            Device.SamplerStateUwVwFpA1 = 11;
            Device.SamplerStateUwVwMilMalMpl = 12;
            Device.D3DHelperIndexBufferLength = 65535;
            Device.TechniqueInternal = Technique.Empty;
            // Every handle array gets exactly three slots, so index 0 to 2 is the valid range for
            // each.
            Device.ShaderRefImageWrappedHighLighted = new EffectHandle[3];
            Device.ShaderRefImageWrappedSelected = new EffectHandle[3];
            Device.ShaderHighLight = new EffectHandle[3];
            Device.ShaderHighLightSpot = new EffectHandle[3];
            Device.ShaderHighLightClipView = new EffectHandle[3];
            Device.ShaderHighLightSelectClipView = new EffectHandle[3];
            Device.ShaderSelect = new EffectHandle[3];
            Device.ShaderSelectClipView = new EffectHandle[3];
            Device.ShaderHighLightSelect = new EffectHandle[3];
            // Base sizes in points. GetFont multiplies them by its DPI scale before creating
            // fonts, so these entries themselves never reach the GDI font constructor unscaled
            // unless the scale is 1.
            Device.m_defaultFonts = new GxFontInfo[] {
                new GxFontInfo { Name = "Arial", Size = 9f, Style = FontStyle.Regular },
                new GxFontInfo { Name = "Arial", Size = 9f, Style = FontStyle.Bold },
                new GxFontInfo { Name = "Arial", Size = 10f, Style = FontStyle.Regular },
                new GxFontInfo { Name = "Arial", Size = 10f, Style = FontStyle.Bold } };
        }

        /// <summary>
        /// Builds a device. It ensures the shared Gxi instance exists, raises a negative quality to
        /// 0 (-3 becomes 0, 4 stays 4), records size and quality, then allocates the dynamic, small
        /// dynamic and clip-plane vertex buffers and an empty font cache. GetFont and Destroy both
        /// use that cache, so a device used through them should come from here.
        /// </summary>
        public static unsafe Device Create(IntPtr handle, Renderer type, int width, int height, int quality)
        {
            // Created on the first Create call and reused by every later one.
            if (Gxi.m_Instance == null)
            {
                Gxi.m_Instance = new Gxi();
            }
            quality = quality >= 0 ? quality : 0;
            // The pointer passed is non-null; Destroy releases resources only while m_ptNative is
            // non-null.
            Device device = new Device(Renderer.Void, Vendor.Unknown, (void*)1);
            // DeviceInfo reports these fixed values for every device built by Create.
            device.m_info = new DeviceInfo(0u, "Undefined", "Void", "1.0");
            device.m_width = width;
            device.m_height = height;
            device.m_quality = quality;
            // Byte size is vertex count times stride: with DynamicSize 1000 and a 28-byte stride
            // the buffer would be 28000 bytes, room for 1000 vertices of that layout. The small
            // buffer below is sized the same way from DynamicSmallSize.
            device.m_dynamicBuffer = device.CreateVertexBuffer(device.DynamicSize * CustomVertex.TransformedColoredTextured.StrideSize, Usage.Dynamic);
            device.m_dynamicSmallBuffer = device.CreateVertexBuffer(device.DynamicSmallSize * CustomVertex.TransformedColoredTextured.StrideSize, Usage.Dynamic);
            // Room for 66 PositionNormal vertices; the size is fixed and does not depend on width,
            // height or quality.
            device.m_clipPlaneBuffer = device.CreateVertexBuffer(CustomVertex.PositionNormal.StrideSize * 66, Usage.Dynamic);
            // Starts empty; GetFont adds one entry per distinct font and scaled size.
            device.m_fonts = new Dictionary<GxFontInfo, GxFontProxy>();
            return device;
        }

        /// <summary>
        /// These three return the buffers Create allocated, or null once Destroy has run.
        /// </summary>
        public VertexBuffer Dynamic
        {
            get { return this.m_dynamicBuffer; }
        }

        public VertexBuffer DynamicSmall
        {
            get { return this.m_dynamicSmallBuffer; }
        }

        public VertexBuffer ClipPlaneBuffer
        {
            get { return this.m_clipPlaneBuffer; }
        }

        /// <summary>
        /// Releases the device's own buffers, raises DeviceDestroying, disposes the GDI and device
        /// font of every cached proxy, and finally clears the native pointer. Handlers of
        /// DeviceDestroying run after the buffers are gone, so Dynamic, DynamicSmall and
        /// ClipPlaneBuffer already return null to them, while fonts from GetFont are not yet
        /// disposed.
        /// </summary>
        public virtual unsafe void Destroy()
        {
            if (this.m_ptNative != null)
            {
                // Each buffer is checked for null before disposal, and the field is cleared
                // afterwards so the property cannot hand out a disposed buffer.
                if (this.m_dynamicBuffer != null)
                {
                    this.m_dynamicBuffer.Dispose();
                }
                this.m_dynamicBuffer = null;
                if (this.m_dynamicSmallBuffer != null)
                {
                    this.m_dynamicSmallBuffer.Dispose();
                }
                this.m_dynamicSmallBuffer = null;
                if (this.m_clipPlaneBuffer != null)
                {
                    this.m_clipPlaneBuffer.Dispose();
                }
                this.m_clipPlaneBuffer = null;
                // Copying the static event to a local first means a handler removed on another
                // thread between the check and the call cannot leave a null delegate to invoke.
                EventHandler destroying = DeviceDestroying;
                if (destroying != null)
                {
                    destroying(this, EventArgs.Empty);
                }
                // Each proxy holds a GDI font and the device font built from it; each is disposed
                // only if present.
                foreach (GxFontProxy proxy in this.m_fonts.Values)
                {
                    if (proxy.m_systemFont != null)
                    {
                        proxy.m_systemFont.Dispose();
                    }
                    if (proxy.m_gxFont != null)
                    {
                        proxy.m_gxFont.Dispose();
                    }
                }
                // Clearing the pointer last marks the device destroyed and makes a later Destroy a
                // no-op.
                this.m_ptNative = null;
            }
        }

        /// <summary>
        /// Always true here; the value does not change after Destroy.
        /// </summary>
        public virtual bool IsValid
        {
            get { return true; }
        }

        /// <summary>
        /// Reads nothing from the stream, so its position is left where the caller put it.
        /// </summary>
        public virtual void LoadShaders(Stream stream)
        {
        }

        /// <summary>
        /// Reports no occlusion query support, though CreateOcclusionQuery still returns an object
        /// built with OcclusionQuery.Create.
        /// </summary>
        public virtual bool GetOcclusionQuerySupport()
        {
            return false;
        }

        public virtual void Setup()
        {
        }

        /// <summary>
        /// Empty, like the other Clear overloads; none of them touches m_renderTarget or the depth
        /// target.
        /// </summary>
        public virtual void Clear()
        {
        }

        public virtual void Clear(ClearFlags flags, Vector4 color, float zdepth, int stencil)
        {
        }

        public virtual void Clear(ClearFlags flags, int color, float zdepth, int stencil)
        {
        }

        /// <summary>
        /// Builds a right-handed orthographic projection in the layout of the Direct3D right-handed
        /// matrices, where a row vector is multiplied by the matrix and row 3 carries the
        /// translation. View-space z from -nearPlane to -farPlane maps to depth 0 to 1.
        /// </summary>
        public virtual Transform4 OrthoRH(double width, double height, double nearPlane, double farPlane)
        {
            // depth is negative whenever farPlane exceeds nearPlane. Equal planes divide by zero,
            // which for doubles gives infinite or NaN terms rather than an exception.
            double depth = nearPlane - farPlane;
            Transform4 result = default(Transform4);
            // Scales a view volume of that width and height into the -1 to 1 range: width 800
            // gives A00 = 0.0025.
            result.A00 = 2.0 / width;
            result.A11 = 2.0 / height;
            // With nearPlane 1 and farPlane 11, depth is -10, so A22 = -0.1 and A32 = -0.1. A
            // point at z = -1 maps to 0.1 - 0.1 = 0, and one at z = -11 maps to 1.1 - 0.1 = 1.
            result.A22 = 1.0 / depth;
            result.A32 = nearPlane / depth;
            // A33 = 1 keeps w at 1, so orthographic depth stays linear; every other term stays 0
            // from default(Transform4).
            result.A33 = 1.0;
            return result;
        }

        /// <summary>
        /// Builds a right-handed perspective projection in the same layout as OrthoRH. width and
        /// height are the extents of the view volume at the near plane, and depth after the divide
        /// by w runs from 0 at -nearPlane to 1 at -farPlane.
        /// </summary>
        public virtual Transform4 PerspectiveRH(double width, double height, double nearPlane, double farPlane)
        {
            double depth = nearPlane - farPlane;
            Transform4 result = default(Transform4);
            // A point at x = width/2 on the near plane (z = -nearPlane) gives x' = nearPlane and
            // w' = nearPlane, so x'/w' = 1, the edge of the view.
            result.A00 = 2.0 / width * nearPlane;
            result.A11 = 2.0 / height * nearPlane;
            result.A22 = 1.0 / depth * farPlane;
            // A23 = -1 copies -z into w, so points farther in front of the camera, where z is more
            // negative, divide to smaller x and y. A33 stays 0 from default(Transform4).
            result.A23 = -1.0;
            // With nearPlane 1 and farPlane 11, A22 = A32 = -1.1. At z = -1, z' = 1.1 - 1.1 = 0
            // and w' = 1, giving 0. At z = -11, z' = 11 and w' = 11, giving 1. At z = -6, 5.5/6
            // gives about 0.917, so depth is not linear in distance.
            result.A32 = nearPlane / depth * farPlane;
            return result;
        }

        /// <summary>
        /// Returns true for any pointer, including IntPtr.Zero, and stores nothing;
        /// DetachInteropDevice likewise always returns true.
        /// </summary>
        public virtual bool AttachInteropDevice(IntPtr device)
        {
            return true;
        }

        public virtual bool DetachInteropDevice()
        {
            return true;
        }

        /// <summary>
        /// BeginScene and EndScene keep no state, so nothing here checks that they are called in
        /// pairs.
        /// </summary>
        public virtual void BeginScene(int width, int height, double zoom)
        {
        }

        public virtual void EndScene()
        {
        }

        /// <summary>
        /// Always returns true. resetType reaches only the DeviceLost handlers; DeviceReset
        /// handlers always receive false from TryDeviceReset.
        /// </summary>
        public virtual bool Reset(DeviceResetType resetType, int width, int height, int quality)
        {
            // DeviceLost handlers still read the old Width, Height and Quality; the new values are
            // stored, as passed with no clamping, before DeviceReset, whose handlers read them.
            this.TryDeviceLost(resetType);
            this.m_width = width;
            this.m_height = height;
            this.m_quality = quality;
            this.TryDeviceReset();
            return true;
        }

        public virtual void ClearDC(IntPtr handle, Rectangle rect, GdiColor color)
        {
        }

        public virtual void SetMeshBackFaceColor(Vector4 color)
        {
        }

        public virtual void SetCamera(Vector3 cam, Vector4 cam2, Vector4 cam3)
        {
        }

        public virtual void SetEnvScale(float scale)
        {
        }

        public virtual void SetPixelSize(float pixelSize)
        {
        }

        public virtual void SetSpotSize(float spotSize)
        {
        }

        public virtual void SetHitPoint(Vector4 hitPoint)
        {
        }

        public virtual void SetMaskOffset(Vector2 offset)
        {
        }

        public virtual void SetMeshSelectFacetCount(int count)
        {
        }

        public virtual void SetPaintSelectMeshInfo(Vector4 segment, int targetSize, float radius)
        {
        }

        public virtual void SetBoxTranslateMeshFacetsInfo(Vector4 box, int targetSize)
        {
        }

        public virtual void SetTranslateMeshFacetsInfo(int targetSize)
        {
        }

        public virtual void SetPaintSelectMeshPreviewInfo(int targetSize)
        {
        }

        public virtual void SetBoxSelectMeshInfo(Vector4 box, int targetSize)
        {
        }

        public virtual void SetPeriscopeInfo(Vector4 info)
        {
        }

        /// <summary>
        /// None of the world, view or projection setters keeps its matrices in this class, so there
        /// is no getter to read a transform back.
        /// </summary>
        public virtual void SetWorldTransform(Matrix4 world, Matrix4 inverse)
        {
        }

        public virtual void SetWorldTransform(Matrix4 world)
        {
        }

        public virtual void SetWorldTransform(ref Transform4 world)
        {
        }

        public virtual void SetCamTransform(ref Transform4 view, ref Transform4 inverse)
        {
        }

        public virtual void SetProjTransform(ref Transform4 proj, ref Transform4 inverse)
        {
        }

        public virtual void SetViewProjTransform(Matrix4 viewproj, Matrix4 inverse)
        {
        }

        public virtual void SetViewProjTransform(Matrix4 viewproj)
        {
        }

        public virtual void SetLight(LightInfo[] light, int count)
        {
        }

        /// <summary>
        /// Return the materials last stored by SetMaterial. Calling the one-argument overload
        /// leaves Material2 as it was.
        /// </summary>
        public Material Material
        {
            get { return this.m_material; }
        }

        public Material Material2
        {
            get { return this.m_material2; }
        }

        /// <summary>
        /// Unlike the state setters, neither SetMaterial overload returns the old material, so a
        /// caller that wants to restore one must read Material and Material2 first.
        /// </summary>
        public virtual void SetMaterial(Material material, Material material2)
        {
            this.m_material = material;
            this.m_material2 = material2;
        }

        public virtual void SetMaterial(Material material)
        {
            this.m_material = material;
        }

        public virtual void SetOutlineMtx(Vector4[] mtx)
        {
        }

        public virtual void SetBlur1(int cnt, Vector4[] mtx, Vector2 tap)
        {
        }

        public virtual void SetBlur2(int cnt, Vector4[] mtx, Vector2 tap)
        {
        }

        public virtual void SetBlur2(Vector2 tap)
        {
        }

        /// <summary>
        /// Returns the color last passed to SetLineColor.
        /// </summary>
        public virtual ColorValue LineColor
        {
            get { return this.m_lineColor; }
        }

        /// <summary>
        /// Returns the replaced color, so a caller can draw with a temporary color and pass the
        /// returned value back to restore the old one.
        /// </summary>
        public virtual ColorValue SetLineColor(ColorValue color)
        {
            ColorValue previous = this.m_lineColor;
            this.m_lineColor = color;
            return previous;
        }

        /// <summary>
        /// Width, minimum width, alpha scale, color index and style of lines are not stored by this
        /// class, unlike the line color.
        /// </summary>
        public virtual void SetLineWidth(float width)
        {
        }

        public virtual void SetLineMinWidth(float width)
        {
        }

        public virtual void SetLineAlphaScale(float scale)
        {
        }

        public virtual void SetLineColorIndex(float index)
        {
        }

        public virtual void SetLineStyle(ref LineStyle lineStyle)
        {
        }

        public virtual void SetLineColorLSA(Vector4 lsa)
        {
        }

        public virtual void SetFillColor(Vector4 color)
        {
        }

        public virtual void SetFillColor(GdiColor color)
        {
        }

        public virtual void SetMixInner(Vector4 mix)
        {
        }

        public virtual void SetViewSize(Vector2 size)
        {
        }

        public virtual void SetQuadSize(Vector2 size)
        {
        }

        public virtual void SetQuadColors(float[] colors)
        {
        }

        public virtual void SetSectionSize(Vector2 size)
        {
        }

        /// <summary>
        /// Stores any float, negative or above 1 included, and returns the previous alpha; Alpha
        /// reads the new one.
        /// </summary>
        public virtual float SetAlpha(float alpha)
        {
            float previous = this.m_alpha;
            this.m_alpha = alpha;
            return previous;
        }

        /// <summary>
        /// Separate from SetLineAlphaScale, which stores nothing. This one keeps the value for
        /// AlphaScale and returns the old one.
        /// </summary>
        public virtual float SetAlphaScale(float scale)
        {
            float previous = this.m_alphaScale;
            this.m_alphaScale = scale;
            return previous;
        }

        /// <summary>
        /// Stored as given; the two components are neither checked nor reordered.
        /// </summary>
        public virtual Vector2 SetAlphaClamp(Vector2 clamp)
        {
            Vector2 previous = this.m_alphaClamp;
            this.m_alphaClamp = clamp;
            return previous;
        }

        public virtual void SetTexScale(Vector4 scale)
        {
        }

        public virtual void SetTexScale(Vector2 scale)
        {
        }

        public virtual void SetTexSize(Vector2 size)
        {
        }

        public virtual void SkipPlaneClip(float skip)
        {
        }

        public virtual void SetWrapInfo(ref WrappedInfo wi)
        {
        }

        public virtual void SetTexInfo(ref TexturedInfo ti)
        {
        }

        public virtual void SetThreadInfo(Vector4 box, Vector2 scale, ColorValue color)
        {
        }

        public virtual void SetCursor(Vector2 cursor)
        {
        }

        public virtual void SetRay(Vector4 origin, Vector4 dir)
        {
        }

        public virtual void SetClipViewInfo(ClipViewInfo info)
        {
        }

        public virtual void SetUVGridInfo(UVGridInfo info)
        {
        }

        public virtual void SetDraftInfo(DraftInfo info)
        {
        }

        public virtual void SetZebraInfo(ZebraInfo info)
        {
        }

        public virtual void SetMeshThicknessInfo(MeshThicknessInfo info)
        {
        }

        public virtual void SetFaceDeviationInfo(float limit)
        {
        }

        public virtual void SetMeshDeviationInfo(MeshDeviationInfo info)
        {
        }

        public virtual void SetHighlightParams(Vector4 frontColor, Vector4 backColor)
        {
        }

        public virtual void SetMeshVolumeExtractInfo(Vector4 cnt)
        {
        }

        public virtual void SetGyroidInfo(GyroidInfo info)
        {
        }

        /// <summary>
        /// Sets the render target and returns the previous one, as the other Set methods do, so
        /// that a caller can restore it.
        /// </summary>
        public virtual Surface SetRenderTarget(int renderTargetIndex, Surface renderTarget)
        {
            Surface previous = this.m_renderTarget;
            this.m_renderTarget = renderTarget;
            return previous;
        }

        /// <summary>
        /// Reads the surface last given to SetRenderTarget.
        /// </summary>
        public virtual Surface RenderTarget
        {
            get { return this.m_renderTarget; }
        }

        /// <summary>
        /// Always 0 in this class.
        /// </summary>
        public virtual float ScreenPlaneZ
        {
            get { return 0f; }
        }

        /// <summary>
        /// A plain stored value, not checked against Width or Height.
        /// </summary>
        public virtual Viewport Viewport
        {
            get { return this.m_viewport; }
            set { this.m_viewport = value; }
        }

        /// <summary>
        /// Returns a new Surface of the requested size on every call, so each result is a separate
        /// object for the caller to release, for example through DeleteBackBuffer.
        /// </summary>
        public virtual unsafe Surface GetBackBuffer(IntPtr handle, int width, int height)
        {
            return Surface.Create(this, width, height, (void*)1);
        }

        /// <summary>
        /// Disposes the surface and clears the caller's variable through ref, so a second call on
        /// the same variable finds null and does nothing.
        /// </summary>
        public virtual void DeleteBackBuffer(ref Surface buffer, bool hidden)
        {
            if (buffer != null)
            {
                buffer.Dispose();
                buffer = null;
            }
        }

        /// <summary>
        /// Each call makes a new surface of the requested size; CreateDepthTarget below does the
        /// same.
        /// </summary>
        public virtual unsafe Surface CreateRenderTarget(int width, int height, Format format, int quality)
        {
            return Surface.Create(this, width, height, (void*)1);
        }

        public virtual unsafe Surface CreateDepthTarget(int width, int height, int quality)
        {
            return Surface.Create(this, width, height, (void*)1);
        }

        /// <summary>
        /// Swaps the depth-stencil surface and returns the old one for restoring; it neither
        /// disposes nor validates either surface.
        /// </summary>
        public virtual Surface SetDepthTarget(Surface surface)
        {
            Surface previous = this.m_DepthStencilSurface;
            this.m_DepthStencilSurface = surface;
            return previous;
        }

        /// <summary>
        /// The draw calls below are empty in this class and read no buffers, so their counts and
        /// offsets are never checked here.
        /// </summary>
        public virtual void DrawPrimitives(PrimitiveType primitiveType, int startVertex, int vertexCount)
        {
        }

        public virtual void DrawIndexedTriangleList(int numVertices, int startIndex, int primitiveCount)
        {
        }

        public virtual void DrawIndexedLineList(int numVertices, int startIndex, int primitiveCount)
        {
        }

        public virtual void DrawIndexedTriangleListInstanced(int numVertices, int startIndex, int primitiveCount, int instanceCount)
        {
        }

        public virtual void DrawIndexedLineListInstanced(int numVertices, int startIndex, int primitiveCount, int instanceCount)
        {
        }

        public virtual void BeginDrawCurves(bool roundCups, bool setVertexBuffer)
        {
        }

        public virtual void DrawCurves(RenderingRun[] runs, VertexBuffer[] data, int strideSize)
        {
        }

        public virtual void DrawCurves(int page, int start, int count, VertexBuffer[] data, int strideSize)
        {
        }

        public virtual void DrawCurves(RenderingRun run, VertexBuffer[] data, int strideSize)
        {
        }

        public virtual void DrawPoints(int page, int start, int count, VertexBuffer[] data, int strideSize)
        {
        }

        public virtual void SetVertexBuffer(int streamNumber, VertexBuffer streamData, int offsetInBytes, int stride)
        {
        }

        public virtual void SetIndexBuffer(IndexBuffer indexBuffer)
        {
        }

        /// <summary>
        /// Copies nothing, so the destination surface keeps whatever it held.
        /// </summary>
        public virtual void GetRenderTargetData(Surface renderTarget, Surface destinationSurface)
        {
        }

        /// <summary>
        /// Returns a new surface of the requested size, like the other surface factories.
        /// </summary>
        public virtual unsafe Surface CreateOffscreenPlainSurface(int width, int height, Format format)
        {
            return Surface.Create(this, width, height, (void*)1);
        }

        public virtual void CopyColorBuffer(Surface source, Surface target, Rectangle rect)
        {
        }

        public virtual void CopyDepthBuffer(Surface source, Surface target, Rectangle rect)
        {
        }

        /// <summary>
        /// Always Success here, so a caller polling this never sees the device as lost.
        /// </summary>
        public virtual ResultCode CheckCooperativeLevelResult()
        {
            return ResultCode.Success;
        }

        public virtual void SetVertexShader(VertexShader shader)
        {
        }

        public virtual void SetPixelShader(PixelShader shader)
        {
        }

        /// <summary>
        /// The begin, flush and end primitive calls below are empty and keep no pending state,
        /// unlike the thick line calls.
        /// </summary>
        public virtual void BeginDrawTriangleList()
        {
        }

        public virtual void BeginDrawLineList()
        {
        }

        public virtual void FlushDrawPrimitives()
        {
        }

        public virtual void EndDrawPrimitives()
        {
        }

        public virtual void DrawFacets(Mesh mesh)
        {
        }

        public virtual void DrawFacets(RenderingRun run, VertexBuffer[] data, int strideSize)
        {
        }

        public virtual void DrawFacets(ref MeshRenderingSet set, ref RenderingRun run, int stride)
        {
        }

        public virtual void DrawFacets(ref MeshRenderingSet set, List<MeshRenderingRun> runs, int stride)
        {
        }

        public virtual void DrawFacets(ref MeshRenderingSet set, MeshRenderingRun[] runs, int stride)
        {
        }

        public virtual void DrawLines(ref MeshRenderingSet set, List<RenderingRun> runs, int stride)
        {
        }

        public virtual void DrawLines(ref MeshRenderingSet set, RenderingRun[] runs, int stride)
        {
        }

        public virtual void DrawLines(ref MeshRenderingSet set, MeshRenderingRun[] runs, int stride)
        {
        }

        public virtual void ResetLast()
        {
        }

        /// <summary>
        /// Stores nothing; the clip planes are not copied into m_clipPlaneBuffer here.
        /// </summary>
        public virtual void SetClipPlane(int count, int size, int start, ClipPlane[] planes)
        {
        }

        /// <summary>
        /// Reads the index last given to SetBlendState.
        /// </summary>
        public virtual int BlendState
        {
            get { return this.m_blendState; }
        }

        /// <summary>
        /// Stores the index without a range check and returns the previous one, so an index outside
        /// the BlendState constants is kept as is.
        /// </summary>
        public virtual int SetBlendState(int index)
        {
            int previous = this.m_blendState;
            this.m_blendState = index;
            return previous;
        }

        /// <summary>
        /// These two report m_blend and m_colorWrite, which SetBlendState does not change.
        /// </summary>
        public virtual bool IsAlphaBlendEnabled
        {
            get { return this.m_blend != 0; }
        }

        public virtual bool IsColorWriteEnabled
        {
            get { return this.m_colorWrite != 0; }
        }

        public virtual int RenderState
        {
            get { return this.m_renderState; }
        }

        /// <summary>
        /// Stores the index without a range check and returns the previous one for restoring.
        /// </summary>
        public virtual int SetRenderState(int index)
        {
            int previous = this.m_renderState;
            this.m_renderState = index;
            return previous;
        }

        /// <summary>
        /// Returns the mode in force before the call, so setting the mode already in force returns
        /// that same mode and changes nothing.
        /// </summary>
        public virtual FillMode SetFillMode(FillMode mode)
        {
            FillMode previous = this.m_fillMode;
            if (previous != mode)
            {
                this.m_fillMode = mode;
            }
            return previous;
        }

        public virtual FillMode FillMode
        {
            get { return this.m_fillMode; }
        }

        public virtual float Alpha
        {
            get { return this.m_alpha; }
        }

        public virtual float AlphaScale
        {
            get { return this.m_alphaScale; }
        }

        /// <summary>
        /// Reads m_DepthBias, not m_depthBias.
        /// </summary>
        public virtual float DepthBias
        {
            get { return this.m_DepthBias; }
        }

        public virtual int DepthState
        {
            get { return this.m_depthState; }
        }

        /// <summary>
        /// Stores the index without a range check and returns the previous one for restoring.
        /// </summary>
        public virtual int SetDepthState(int index)
        {
            int previous = this.m_depthState;
            this.m_depthState = index;
            return previous;
        }

        /// <summary>
        /// Both depth flags read their fields as nonzero meaning enabled; SetDepthState does not
        /// change them.
        /// </summary>
        public virtual bool IsDepthTestEnabled
        {
            get { return this.m_depthTest != 0; }
        }

        public virtual bool IsDepthWriteEnabled
        {
            get { return this.m_depthWrite != 0; }
        }

        /// <summary>
        /// Returns the cached device font for one of the four default fonts at a DPI scale,
        /// building it on first request. The cache key holds the scaled size, so each distinct
        /// scale of a font gets its own GDI font and device font pair.
        /// </summary>
        public virtual Font GetFont(int index, float dpiScale)
        {
            // An out-of-range index is reported through SpaceClaim's Debug.UnexpectedCase and then
            // falls back to index 0, Arial 9 regular, instead of throwing.
            if (index < 0 || index >= m_defaultFonts.Length)
            {
                SpaceClaim.Debug.UnexpectedCase("Invalid font index!");
                index = 0;
            }
            GxFontInfo info = m_defaultFonts[index];
            // Arial9Bold at dpiScale 1.5 gives 9 × 1.5 = 13.5 points, so it is cached under Arial,
            // 13.5, Bold, separately from the same font at scale 2, which is 18 points.
            float size = info.Size * dpiScale;
            info.Size = size;
            GxFontProxy proxy;
            // On a hit the cached device font is returned; on a miss a GDI font is built at the
            // scaled size and a device font from its metrics, and the pair is cached under the
            // scaled key.
            if (!this.m_fonts.TryGetValue(info, out proxy))
            {
                // The size is taken in points, since no unit is given to the System.Drawing.Font
                // constructor.
                GdiFont systemFont = new GdiFont(info.Name, size, info.Style);
                // The GDI font's Height, its line spacing in pixels, is passed as the height, with
                // the GDI font's face name and a bold weight where its style is bold.
                Font gxFont = this.CreateFont(systemFont.Height, 0, systemFont.Bold ? FontWeight.Bold : FontWeight.Normal, 1, false, CharacterSet.Default, Precision.Default, FontQuality.ClearType, PitchAndFamily.FamilyDoNotCare, systemFont.Name);
                proxy = new GxFontProxy(systemFont, gxFont);
                this.m_fonts.Add(info, proxy);
            }
            // The device font stays owned by the cache and is disposed by Destroy, so a caller
            // that disposes it would leave a disposed font for later calls with the same key.
            return proxy.m_gxFont;
        }

        /// <summary>
        /// Raises only DeviceLost, with DeviceResetType.Minimized; no DeviceReset follows, and
        /// width, height and quality stay as they were. It reads the event directly, so an override
        /// of TryDeviceLost does not run on minimize.
        /// </summary>
        public virtual void OnMinimized()
        {
            DeviceBeforeResetEventHandler lost = DeviceLost;
            if (lost != null)
            {
                lost(DeviceResetType.Minimized);
            }
        }

        /// <summary>
        /// Returns a new Line4 built with Line4.Create for this device.
        /// </summary>
        public virtual Line4 CreateLine()
        {
            return Line4.Create(this);
        }

        /// <summary>
        /// Returns an object even though GetOcclusionQuerySupport reports false.
        /// </summary>
        public virtual OcclusionQuery CreateOcclusionQuery()
        {
            return OcclusionQuery.Create(this);
        }

        /// <summary>
        /// Every mesh factory from here to CreateSegmentInstance returns a new Mesh from
        /// Mesh.Create(this), whatever text, sizes, slices or data it is given.
        /// </summary>
        public virtual Mesh CreateTextFromFont(GdiFont font, string text, float deviation, float extrusion)
        {
            return Mesh.Create(this);
        }

        public virtual Mesh CreateBox(float width, float height, float depth)
        {
            return Mesh.Create(this);
        }

        public virtual Mesh CreateCylinder(float radius1, float radius2, float length, int slices, int stacks)
        {
            return Mesh.Create(this);
        }

        public virtual Mesh CreateCylinderTemplate(int slices, int stacks, bool roundCap)
        {
            return Mesh.Create(this);
        }

        public virtual Mesh CreateSphere(float radius, int slices)
        {
            return Mesh.Create(this);
        }

        public virtual Mesh CreateTorus(float bigRadius, float smallRadius, float startAngle, float spanAngle, int slices, int stacks)
        {
            return Mesh.Create(this);
        }

        public virtual Mesh CreateHelix(float bigRadius, float smallRadius, float startAngle, float spanAngle, float t, int slices, int stacks, bool rightHanded)
        {
            return Mesh.Create(this);
        }

        public virtual Mesh CreateMesh(byte[] meshData)
        {
            return Mesh.Create(this);
        }

        public virtual Mesh CreateMeshTextured(byte[] meshData)
        {
            return Mesh.Create(this);
        }

        public virtual Mesh CreateSegmentInstance()
        {
            return Mesh.Create(this);
        }

        /// <summary>
        /// BeginProgram and EndProgram keep no state and do not touch the current program handle.
        /// </summary>
        public virtual void BeginProgram()
        {
        }

        public virtual void EndProgram()
        {
        }

        /// <summary>
        /// Swaps the current effect handle and returns the old one; Program reads the new one. This
        /// class does not apply the handle to anything.
        /// </summary>
        public virtual EffectHandle SetProgram(EffectHandle handle)
        {
            EffectHandle previous = this.m_handle;
            this.m_handle = handle;
            return previous;
        }

        public virtual EffectHandle Program
        {
            get { return this.m_handle; }
        }

        /// <summary>
        /// Returns the texture stored for that unit.
        /// </summary>
        public virtual Texture GetTexture(int unit)
        {
            return this.m_texture[unit];
        }

        /// <summary>
        /// Swaps the texture for one unit and returns the previous one; the cube textures live in a
        /// separate array with their own unit numbering.
        /// </summary>
        public virtual Texture SetTexture(int unit, Texture value)
        {
            Texture previous = this.m_texture[unit];
            this.m_texture[unit] = value;
            return previous;
        }

        public virtual CubeTexture SetCubeTexture(int unit, CubeTexture value)
        {
            CubeTexture previous = this.m_cubetexture[unit];
            this.m_cubetexture[unit] = value;
            return previous;
        }

        /// <summary>
        /// Both overloads return a new Font from Font.Create(this). GetFont uses the first and
        /// takes ownership of what it returns.
        /// </summary>
        public virtual Font CreateFont(int height, int width, FontWeight weight, int miplevels, bool italic, CharacterSet charset, Precision outputPrecision, FontQuality quality, PitchAndFamily pitchFamily, string faceName)
        {
            return Font.Create(this);
        }

        public virtual Font CreateFont(GdiFont font)
        {
            return Font.Create(this);
        }

        /// <summary>
        /// Always an empty rectangle here, whatever the text or format.
        /// </summary>
        public virtual Rectangle MeasureString(Font font, string text, DrawStringFormat format)
        {
            return new Rectangle();
        }

        /// <summary>
        /// Always returns 0 and draws nothing.
        /// </summary>
        public virtual int DrawString(Font font, string text, Rectangle rect, DrawStringFormat format, GdiColor color)
        {
            return 0;
        }

        /// <summary>
        /// Both overloads report failure with zero sizes, so a caller must check the bool before
        /// using width or height.
        /// </summary>
        public virtual bool GetImageSize(Stream stream, out int width, out int height)
        {
            width = 0;
            height = 0;
            return false;
        }

        public virtual bool GetImageSize(byte[] image, out int width, out int height)
        {
            width = 0;
            height = 0;
            return false;
        }

        /// <summary>
        /// The overloads below size the texture from their width and height arguments where they
        /// have them; the Stream overloads and the three-argument Bitmap overload make a 0 by 0
        /// texture.
        /// </summary>
        public virtual Texture CreateTexture(byte[] image, int width, int height, int mipLevels, Usage usage, Format format, Filter filter, Filter mipFilter, int colorKey, bool getImageInformation)
        {
            return Texture.Create(this, width, height);
        }

        public virtual Texture CreateTexture<T>(int width, int height, int numberLevels, Format format, T[] data) where T : struct
        {
            return Texture.Create(this, width, height);
        }

        public virtual Texture CreateTexture(int width, int height, int numberLevels, Usage usage, Format format)
        {
            return Texture.Create(this, width, height);
        }

        public virtual Texture CreateTexture(Bitmap image, bool mipmap, Usage usage)
        {
            return Texture.Create(this, 0, 0);
        }

        public virtual Texture CreateTexture(Stream stream, bool mipmap)
        {
            return Texture.Create(this, 0, 0);
        }

        /// <summary>
        /// Reads Width and Height from the bitmap, so a null bitmap throws NullReferenceException.
        /// </summary>
        public virtual Texture CreateTexture(Bitmap image)
        {
            return Texture.Create(this, image.Width, image.Height);
        }

        public virtual Texture CreateTexture(Stream stream)
        {
            return Texture.Create(this, 0, 0);
        }

        /// <summary>
        /// Each overload reports success and changes no color map; the two with an output array set
        /// it to null, so a caller must handle a null facetColorOut.
        /// </summary>
        public virtual bool UpdateFacetColorMap(Texture facetColorTexture, int[] colorMap, Pair<int, ColorValue>[] facetColor, Pair<int, ColorValue>[] facetColorIn, bool reset, out Pair<int, ColorValue>[] facetColorOut)
        {
            facetColorOut = null;
            return true;
        }

        public virtual bool UpdateFacetColorMap(Texture facetColorTexture, int[] colorMap, Pair<int, ColorValue>[] facetColor, ColorValue colorValue, ICollection<int> facets, bool reset, out Pair<int, ColorValue>[] facetColorOut)
        {
            facetColorOut = null;
            return true;
        }

        public virtual bool UpdateFacetColorMap(Texture facetColorTexture, int[] colorMap, Pair<int, ColorValue>[] facetColor)
        {
            return true;
        }

        /// <summary>
        /// True for any file name, including an empty one.
        /// </summary>
        public virtual bool IsCubeTextureValidFormat(string file)
        {
            return true;
        }

        /// <summary>
        /// Both overloads return a new CubeTexture from CubeTexture.Create(this) without reading
        /// the stream or file.
        /// </summary>
        public virtual CubeTexture CreateCubeTexture(Stream stream)
        {
            return CubeTexture.Create(this);
        }

        public virtual CubeTexture CreateCubeTexture(string file)
        {
            return CubeTexture.Create(this);
        }

        public virtual void DrawEdges(Mesh mesh)
        {
        }

        /// <summary>
        /// Both overloads size the buffer by sizeInBytes alone. Create uses the Usage overload for
        /// its three dynamic buffers.
        /// </summary>
        public virtual unsafe VertexBuffer CreateVertexBuffer(int sizeInBytes, void* data)
        {
            return VertexBuffer.Create(this, sizeInBytes);
        }

        public virtual VertexBuffer CreateVertexBuffer(int sizeInBytes, Usage usage)
        {
            return VertexBuffer.Create(this, sizeInBytes);
        }

        /// <summary>
        /// Sized by sizeInbytes alone in both overloads.
        /// </summary>
        public virtual unsafe IndexBuffer CreateIndexBuffer(int sizeInbytes, void* data)
        {
            return IndexBuffer.Create(this, sizeInbytes);
        }

        public virtual IndexBuffer CreateIndexBuffer(int sizeInbytes, Usage usage)
        {
            return IndexBuffer.Create(this, sizeInbytes);
        }

        public virtual void SetGradientInfo(ref GradientInfo info)
        {
        }

        /// <summary>
        /// A fixed 4096 by 4096 here, whatever the device size or quality.
        /// </summary>
        public virtual Size MaxTextureSize
        {
            get { return new Size(4096, 4096); }
        }

        /// <summary>
        /// False here, so a caller choosing texture sizes by this flag keeps them to powers of two.
        /// </summary>
        public virtual bool SupportTextureNonPow2
        {
            get { return false; }
        }

        /// <summary>
        /// Always 1 here, whatever quality the device was created with.
        /// </summary>
        public virtual int MultiSampleLevels
        {
            get { return 1; }
        }

        /// <summary>
        /// Raises DeviceLost with the given type. Reset calls this before storing the new size, so
        /// handlers see the old size.
        /// </summary>
        public virtual void TryDeviceLost(DeviceResetType resetType)
        {
            DeviceBeforeResetEventHandler lost = DeviceLost;
            if (lost != null)
            {
                lost(resetType);
            }
        }

        /// <summary>
        /// Raises DeviceReset with false on every call. Reset calls this after storing the new
        /// size, so handlers see the new values.
        /// </summary>
        public virtual void TryDeviceReset()
        {
            DeviceAfterResetEventHandler reset = DeviceReset;
            if (reset != null)
            {
                reset(false);
            }
        }

        /// <summary>
        /// OnAddScene and OnRemoveScene keep no record of scenes in this class.
        /// </summary>
        public virtual void OnAddScene(uint id, IntPtr handle)
        {
        }

        public virtual void OnRemoveScene(uint id)
        {
        }

        /// <summary>
        /// The pointer that gates Destroy; it reads null once Destroy has run.
        /// </summary>
        public unsafe void* Native
        {
            get { return this.m_ptNative; }
        }

        public DeviceInfo DeviceInfo
        {
            get { return this.m_info; }
        }

        /// <summary>
        /// Always A8R8G8B8 here.
        /// </summary>
        public virtual Format ColorFormat
        {
            get { return Format.A8R8G8B8; }
        }

        public int Width
        {
            get { return this.m_width; }
        }

        public int Height
        {
            get { return this.m_height; }
        }

        public int Quality
        {
            get { return this.m_quality; }
        }

        /// <summary>
        /// Marks a thick line batch as pending. roundCap, clip and clipByVolume are not stored, so
        /// SetThickLineRoundCap is the only method here that changes m_thickLineCap.
        /// </summary>
        public virtual void BeginThickLine(bool roundCap, bool clip, bool clipByVolume)
        {
            this.m_thickLinePending = true;
        }

        /// <summary>
        /// Passing true stores 1 and returns whether the cap was already round; for example, after
        /// an earlier true, SetThickLineRoundCap(false) returns true and stores 0.
        /// </summary>
        public virtual bool SetThickLineRoundCap(bool roundCap)
        {
            bool previous = this.m_thickLineCap != 0;
            this.m_thickLineCap = roundCap ? 1 : 0;
            return previous;
        }

        public virtual void SetThickLineWeight(double weight)
        {
        }

        /// <summary>
        /// The thick line and point drawing overloads below draw nothing and leave the pending flag
        /// as it is.
        /// </summary>
        public virtual void DrawThickLine(FaceVertex v0, FaceVertex v1, double weight, GdiColor color)
        {
        }

        public virtual void DrawThickLine(Vector3 p0, Vector3 p1, double weight, GdiColor color)
        {
        }

        public virtual void DrawThickLine(Point3D p0, Point3D p1, double weight, GdiColor color)
        {
        }

        public virtual void DrawThickLine(Point3D p0, Point3D p1, GdiColor color)
        {
        }

        public virtual void DrawThickPolyLine(Vector2[] points, GdiColor color)
        {
        }

        public virtual void DrawThickPolyLine(Vector3[] points, GdiColor color)
        {
        }

        public virtual void DrawThickPolyLine(Vector3[] points, double weight, GdiColor color)
        {
        }

        public virtual void DrawThickPolyLine(IList<Point3D> points, double weight, GdiColor color)
        {
        }

        public virtual void DrawThickPolyLine(Vector3[] points, double weight, int step, GdiColor color1, GdiColor color2)
        {
        }

        public virtual void DrawThickPolyLine(Point3D[] points, double weight, GdiColor color)
        {
        }

        public virtual void DrawThickLines(Point3D[] points, double weight, GdiColor color, int start, int count)
        {
        }

        public virtual void DrawThickLines(Vector3[] points, double weight, GdiColor color, int start, int count)
        {
        }

        public virtual void DrawThickPoint(Point3D point, double weight, GdiColor color)
        {
        }

        public virtual void DrawThickPoints(Vector3[] points, double weight, GdiColor color)
        {
        }

        public virtual void DrawThickPoints(Point3D[] points, double weight, GdiColor color)
        {
        }

        /// <summary>
        /// True between BeginThickLine and the next EndThickLine or FlushThickLine.
        /// </summary>
        public virtual bool IsThickLinePending
        {
            get { return this.m_thickLinePending; }
        }

        /// <summary>
        /// Goes through the virtual EndThickLine, so an override of EndThickLine also runs on every
        /// flush.
        /// </summary>
        public virtual void FlushThickLine()
        {
            this.EndThickLine();
        }

        /// <summary>
        /// Clears the pending flag; calling it without a matching BeginThickLine is harmless.
        /// </summary>
        public virtual void EndThickLine()
        {
            this.m_thickLinePending = false;
        }

        /// <summary>
        /// BeginRenderText and EndRenderText keep no state, so nothing checks that they are called
        /// in pairs.
        /// </summary>
        public virtual void BeginRenderText()
        {
        }

        public virtual void EndRenderText()
        {
        }

        public virtual void SetAmbientOcclusion2(Vector4 param, Vector4 scale, Vector4[] kernel)
        {
        }

        /// <summary>
        /// Writes no file in this class.
        /// </summary>
        public virtual void SaveSurfaceImage(Surface target, string file)
        {
        }

        /// <summary>
        /// Calls CleanUp whether disposing is true or false, so the work done is the same for both
        /// values.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
            {
                this.CleanUp();
            }
            else
            {
                this.CleanUp();
            }
        }

        /// <summary>
        /// After cleanup, GC.SuppressFinalize stops the runtime from calling a finalizer for this
        /// object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Wraps the raw pointer in an IntPtr and adds it under a lock on the set itself. A pointer
        /// already present leaves the set unchanged, since a HashSet ignores duplicates.
        /// </summary>
        internal unsafe void Add(HashSet<IntPtr> set, void* key)
        {
            lock (set)
            {
                IntPtr item = new IntPtr(key);
                set.Add(item);
            }
        }

        /// <summary>
        /// Takes the same lock as Add, so the two can run on different threads against one set.
        /// Removing a pointer that is not in the set does nothing.
        /// </summary>
        internal unsafe void Remove(HashSet<IntPtr> set, void* key)
        {
            lock (set)
            {
                IntPtr item = new IntPtr(key);
                set.Remove(item);
            }
        }

    }
}
