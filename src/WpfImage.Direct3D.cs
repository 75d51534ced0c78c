using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Threading;
using Microsoft.Win32.SafeHandles;

public unsafe partial class WpfImage
{
    /// <summary>
    /// The hidden window's procedure as native code calls it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Winapi)]
    internal delegate long WindowProcedure(HWND__* hWnd, uint msg, ulong wParam, long lParam);

    /// <summary>
    /// Module1.WndProc, kept alive here while the window class holds a pointer to it.
    /// </summary>
    internal static WindowProcedure m_windowProcedure;

    static WpfImage()
    {
        m_images = new HashSet<WpfImage>();
        m_messageFiltersList = new List<System.Windows.Forms.IMessageFilter>();
        m_windowProcedure = Module1.WndProc;
    }

    /// <summary>
    /// Shows the render surface of the Direct3D 9Ex device in a D3DImage for the host element,
    /// whose Grid container takes the mouse. The first image creates the hidden window that hears
    /// display changes, and the device.
    /// </summary>
    public WpfImage(FrameworkElement host, Grid container)
    {
        m_host = host;
        m_container = container;
        m_scaleX = 1.0;
        m_scaleY = 1.0;
        // Render, not the enums' default 0: DispatcherPriority 0 is Inactive, which never runs.
        m_refreshPriority = RefreshPriority.Render;
        m_invalidatePriority = DispatcherPriority.Render;
        m_paintOnRequest = true;
        m_cursors = new Dictionary<System.Windows.Forms.Cursor, System.Windows.Input.Cursor>();
        m_refreshRender = RefreshRender;
        m_invalidateRender = InvalidateRender;
        m_enterMouse = EnterMouse;
        m_compositionTargetRendering = OnRendering;
        m_hwndSourceHook = Module1.FilterHwndMessage;
        m_image = new D3DImage();
        container.MouseEnter += OnMouseEnter;
        container.MouseMove += OnMouseMove;
        container.MouseDown += OnMouseDown;
        container.MouseUp += OnMouseUp;
        container.MouseWheel += OnMouseWheel;
        container.MouseLeave += OnMouseLeave;
        container.LostMouseCapture += OnLostMouseCapture;
        container.SizeChanged += OnSizeChanged;
        host.PreviewKeyDown += OnPreviewKeyDown;
        host.PreviewKeyUp += OnPreviewKeyUp;
        host.KeyUp += OnKeyUp;
        host.TextInput += OnTextInput;
        host.GotKeyboardFocus += OnGotKeyboardFocus;
        host.LostKeyboardFocus += OnLostKeyboardFocus;
        host.Loaded += OnLoaded;
        host.Unloaded += OnUnloaded;
        // The module handle is kept while this image counts in m_ref.
        m_moduleHandle = (HINSTANCE__*)Marshal.GetHINSTANCE(typeof(WpfImage).Module).ToPointer();
        if (Interlocked.Increment(ref m_ref) == 1)
        {
            CreateHiddenWindow();
            CreateDevice();
        }
        m_remove = m_images.Add(this);
    }

    ~WpfImage()
    {
        Dispose(false);
    }

    /// <summary>
    /// Presents the surface. After a display change the device is made again, and with it every
    /// image's surface; after a resize this image's surface is made again at the new size.
    /// </summary>
    internal void Render()
    {
        if (m_disposed)
        {
            return;
        }
        if (m_deleteD3D)
        {
            foreach (WpfImage image in m_images)
            {
                image.ReleaseSurface();
                image.m_deleteSurface = true;
            }
            ReleaseDevice();
            CreateDevice();
            m_deleteD3D = false;
        }
        if (m_deleteSurface)
        {
            ReleaseSurface();
            CreateSurface();
            m_deleteSurface = false;
        }
        m_resize = false;
        if (m_surface != null)
        {
            TryLock();
            TryUnlock();
        }
    }

    /// <summary>
    /// Releases this image's texture and surface; the last image also releases the device,
    /// Direct3D, the hidden window and its class. A second call finds nothing left to release.
    /// </summary>
    internal void ReleaseUnmanaged()
    {
        ReleaseSurface();
        if (m_moduleHandle != null)
        {
            if (Interlocked.Decrement(ref m_ref) == 0)
            {
                ReleaseDevice();
                if (m_hWnd != null)
                {
                    Module1.DestroyWindow(m_hWnd);
                    m_hWnd = null;
                }
                fixed (char* className = m_appName)
                {
                    Module1.UnregisterClassW(className, m_moduleHandle);
                }
            }
            m_moduleHandle = null;
        }
    }

    internal void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        int width;
        int height;
        if (GetCanvasSize(&width, &height))
        {
            Resize(width, height);
        }
    }

    /// <summary>
    /// The first load finds the top window and hooks the message filters in through an HwndSource
    /// of this image's own, a child of it; every load attaches the 3D mouse to the top window.
    /// </summary>
    internal void OnLoaded(object sender, RoutedEventArgs e)
    {
        if (m_topParent == IntPtr.Zero)
        {
            HwndSource top = PresentationSource.FromVisual(m_host) as HwndSource;
            if (top == null)
            {
                return;
            }
            m_topParent = top.Handle;
            HwndSourceParameters parameters = new HwndSourceParameters(m_appName, 0, 0);
            parameters.ParentWindow = m_topParent;
            // WS_CHILD: the window lives inside the top window and is never shown.
            parameters.WindowStyle = 0x40000000;
            m_hwndSource = new HwndSource(parameters);
            m_hwndSource.AddHook(m_hwndSourceHook);
        }
        SpaceClaim.ThreeDConnexion.Attach(m_topParent);
    }

    private void CreateHiddenWindow()
    {
        fixed (char* className = m_appName)
        {
            tagWNDCLASSW windowClass = default(tagWNDCLASSW);
            windowClass.lpfnWndProc = Marshal.GetFunctionPointerForDelegate(m_windowProcedure).ToPointer();
            windowClass.hInstance = m_moduleHandle;
            windowClass.lpszClassName = className;
            m_atom = Module1.RegisterClassW(&windowClass);
            // A top-level window, never shown, so that it hears WM_DISPLAYCHANGE.
            m_hWnd = Module1.CreateWindowExW(0, className, className, 0, 0, 0, 0, 0, null, null, m_moduleHandle, null);
        }
    }

    private static void CreateDevice()
    {
        IDirect3D9Ex* d3d = null;
        // 32 is D3D_SDK_VERSION.
        if (Module1.Direct3DCreate9Ex(32, &d3d) < 0)
        {
            return;
        }
        m_d3d = d3d;
        // A windowed device on the hidden window with a 1 x 1 back buffer: the images draw into
        // surfaces of their own. D3DSWAPEFFECT_DISCARD, D3DPRESENT_INTERVAL_IMMEDIATE.
        _D3DPRESENT_PARAMETERS_ parameters = default(_D3DPRESENT_PARAMETERS_);
        parameters.BackBufferWidth = 1;
        parameters.BackBufferHeight = 1;
        parameters.SwapEffect = 1;
        parameters.hDeviceWindow = m_hWnd;
        parameters.Windowed = 1;
        parameters.PresentationInterval = 0x80000000;
        IDirect3DDevice9Ex* device = null;
        // D3DDEVTYPE_HAL; D3DCREATE_HARDWARE_VERTEXPROCESSING | D3DCREATE_MULTITHREADED |
        // D3DCREATE_FPU_PRESERVE.
        if (IDirect3D9Ex.CreateDeviceEx(d3d, 0, 1, m_hWnd, 0x46, &parameters, null, &device) >= 0)
        {
            m_device = device;
        }
    }

    private static void ReleaseDevice()
    {
        if (m_device != null)
        {
            IDirect3DDevice9Ex.Release(m_device);
            m_device = null;
        }
        if (m_d3d != null)
        {
            IDirect3D9Ex.Release(m_d3d);
            m_d3d = null;
        }
    }

    /// <summary>
    /// A shared render-target texture of m_width x m_height in the default pool, and its top
    /// level as the surface the D3DImage shows. Nothing is made at a zero size or without a device.
    /// </summary>
    private void CreateSurface()
    {
        if (m_device == null || m_width <= 0 || m_height <= 0)
        {
            return;
        }
        IDirect3DTexture9* texture = null;
        void* sharedHandle = null;
        if (IDirect3DDevice9Ex.CreateTexture(m_device, (uint)m_width, (uint)m_height, 1, (uint)DxWrapper.Usage.RenderTarget, (int)DxWrapper.Format.A8R8G8B8, 0, &texture, &sharedHandle) < 0)
        {
            return;
        }
        IDirect3DSurface9* surface = null;
        IDirect3DTexture9.GetSurfaceLevel(texture, 0, &surface);
        m_texture = texture;
        m_surface = surface;
        m_sharedHandle = sharedHandle;
    }

    private void ReleaseSurface()
    {
        if (m_surface != null)
        {
            IDirect3DSurface9.Release(m_surface);
            m_surface = null;
        }
        if (m_texture != null)
        {
            IDirect3DTexture9.Release(m_texture);
            m_texture = null;
        }
        m_sharedHandle = null;
    }

    /// <summary>
    /// A cursor handle that its Forms cursor owns: wrapping it releases nothing.
    /// </summary>
    private sealed class SafeCursorHandle : SafeHandleZeroOrMinusOneIsInvalid
    {
        public SafeCursorHandle(IntPtr handle) : base(false)
        {
            SetHandle(handle);
        }

        protected override bool ReleaseHandle()
        {
            return true;
        }
    }
}
