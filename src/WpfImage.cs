/*
 * Shows a Direct3D 9Ex surface inside WPF through a D3DImage, and passes WPF mouse, keyboard and
 * focus events to an interop object as Windows Forms event arguments in device pixels. The
 * Direct3D objects, window and message filter list are static and shared by all instances, while
 * each instance owns its image, surface, container and cursor cache. Repaints run in one of two
 * modes: with paint-on-request, Invalidate and Refresh queue dispatcher callbacks and count them
 * so a burst renders once; otherwise the per-frame CompositionTarget.Rendering handler renders
 * whenever any request is pending. Dispose tears down in a fixed order that ends with
 * ReleaseUnmanaged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;

public unsafe partial class WpfImage : IDisposable
{
    private static string m_appName = "Melmedex Discovery";

    /// <summary>
    /// Raised by AddMessageFilter and RemoveMessageFilter only when the list really changes.
    /// Nothing in this class clears it.
    /// </summary>
    public static bool m_updateMessageFilters;

    /// <summary>
    /// Static and shared by all instances. It must exist before AddMessageFilter or
    /// RemoveMessageFilter is called.
    /// </summary>
    public unsafe static List<IMessageFilter> m_messageFiltersList;

    public unsafe static IMessageFilter[] m_messageFilters;

    /// <summary>
    /// Counts every Rendering callback taken while not disposed. Compared with the next counter, it
    /// shows how many frames did real work.
    /// </summary>
    public int CompositionTargetRenderingCount;

    /// <summary>
    /// Counts only the Rendering callbacks that found a pending request and called Render.
    /// </summary>
    public int CompositionTargetRenderingRenderCount;

    internal static int m_ref;

    internal ushort m_atom;

    internal HINSTANCE__* m_moduleHandle;

    internal static HWND__* m_hWnd;

    internal static IDirect3D9Ex* m_d3d;

    /// <summary>
    /// Shared by every instance and exposed as an IntPtr by Device, which is zero while the pointer
    /// is null.
    /// </summary>
    internal static IDirect3DDevice9Ex* m_device;

    internal static bool m_deleteD3D;

    /// <summary>
    /// An instance removes itself from this static set on dispose only when m_remove is set.
    /// </summary>
    internal static HashSet<WpfImage> m_images;

    internal FrameworkElement m_host;

    internal Grid m_container;

    internal System.Windows.Forms.Cursor m_cursor;

    /// <summary>
    /// Caches each converted Forms cursor, keyed by cursor instance, so FormsCursor builds the WPF
    /// cursor only once per cursor.
    /// </summary>
    internal Dictionary<System.Windows.Forms.Cursor, System.Windows.Input.Cursor> m_cursors;

    /// <summary>
    /// When non-zero, DisposeManaged must remove the hook, detach this window and dispose
    /// m_hwndSource.
    /// </summary>
    internal IntPtr m_topParent;

    internal HwndSource m_hwndSource;

    internal HwndSourceHook m_hwndSourceHook;

    internal SpaceClaim.WpfInterop m_interop;

    internal D3DImage m_image;

    /// <summary>
    /// Size in device pixels, set by Resize and used for the dirty rectangle in TryUnlock.
    /// </summary>
    internal int m_width;

    internal int m_height;

    internal bool m_resize;

    internal bool m_disposed;

    internal bool m_remove;

    /// <summary>
    /// Device-to-DIP scale read from TransformToDevice, for example 1.5 at 144 DPI. It keeps its
    /// previous value when no HwndTarget is found.
    /// </summary>
    internal double m_scaleX;

    internal double m_scaleY;

    internal Action m_refreshRender;

    internal Action m_invalidateRender;

    internal Action m_enterMouse;

    /// <summary>
    /// Dispatcher priority used when Invalidate queues m_invalidateRender.
    /// </summary>
    internal DispatcherPriority m_invalidatePriority;

    internal RefreshPriority m_refreshPriority;

    /// <summary>
    /// True means Invalidate and Refresh schedule renders themselves. False means OnRendering is
    /// subscribed and renders on the next frame.
    /// </summary>
    internal bool m_paintOnRequest;

    internal EventHandler m_compositionTargetRendering;

    /// <summary>
    /// Pending Refresh requests. Each dispatched RefreshRender decrements it, and only the call
    /// that reaches zero renders.
    /// </summary>
    internal int m_refreshCnt;

    /// <summary>
    /// Pending Invalidate requests, counted the same way as m_refreshCnt but consumed by
    /// InvalidateRender.
    /// </summary>
    internal int m_invalidateCnt;

    /// <summary>
    /// Stored by OnMouseDown so that OnMouseUp can choose between a click and a double click.
    /// </summary>
    internal int m_clickCount;

    internal bool m_mouseIn;

    internal bool m_allowDrop;

    internal void* m_sharedHandle;

    internal IDirect3DTexture9* m_texture;

    internal IDirect3DSurface9* m_surface;

    internal bool m_deleteSurface;

    [return: MarshalAs(UnmanagedType.U1)]
    private bool GetCanvasSize(int* width, int* height)
    {
        // Converts the container size from DIPs to device pixels, rounding to nearest. For
        // example, ActualWidth 300.4 at scale 1.25 gives 375.5 + 0.5 = 376. Returns false with a
        // 0×0 size when the container is not in a presentation source.
        PresentationSource presentationSource = PresentationSource.FromVisual(m_container);
        if (presentationSource != null)
        {
            HwndTarget hwndTarget = presentationSource.CompositionTarget as HwndTarget;
            if (hwndTarget != null)
            {
                m_scaleX = hwndTarget.TransformToDevice.M11;
                m_scaleY = hwndTarget.TransformToDevice.M22;
            }
            *width = (int)(m_container.ActualWidth * m_scaleX + 0.5);
            // Negative results are clamped to 0 so callers never get a negative size.
            if (*width < 0)
            {
                *width = 0;
            }
            *height = (int)(m_container.ActualHeight * m_scaleY + 0.5);
            if (*height < 0)
            {
                *height = 0;
            }
            return true;
        }
        *width = 0;
        *height = 0;
        return false;
    }

    public static void AddMessageFilter(IMessageFilter filter)
    {
        // Duplicates are ignored, so adding the same filter twice leaves one entry and does not
        // raise the flag again.
        if (!m_messageFiltersList.Contains(filter))
        {
            m_messageFiltersList.Add(filter);
            m_updateMessageFilters = true;
        }
    }

    /// <summary>
    /// The flag is raised only when Remove found the filter.
    /// </summary>
    public static void RemoveMessageFilter(IMessageFilter filter)
    {
        if (m_messageFiltersList.Remove(filter))
        {
            m_updateMessageFilters = true;
        }
    }

    private void DisposeManaged()
    {
        // m_disposed makes repeated calls do nothing. OnRendering checks the same flag, so no
        // frame renders after teardown starts.
        if (!m_disposed)
        {
            m_disposed = true;
            // The handler is subscribed only while paint-on-request is off (see
            // SetPaintOnRequest), so it is removed only in that case.
            if (!m_paintOnRequest)
            {
                CompositionTarget.Rendering -= m_compositionTargetRendering;
            }
            if (m_remove)
            {
                m_images.Remove(this);
            }
            // Once the interop and image are null, input handlers stop forwarding, and Invalidate,
            // Refresh, Invoke and BeginInvoke do nothing.
            m_interop = null;
            D3DImage image = m_image;
            if (image != null)
            {
                IDisposable disposable = image as IDisposable;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                m_image = null;
            }
            // The hook, the detach call and the HwndSource all belong to a set top parent, so they
            // are undone together and the handle is then zeroed.
            if (m_topParent != IntPtr.Zero)
            {
                m_hwndSource.RemoveHook(m_hwndSourceHook);
                SpaceClaim.ThreeDConnexion.Detach(m_topParent);
                IDisposable disposable = m_hwndSource;
                if (disposable != null)
                {
                    disposable.Dispose();
                }
                m_topParent = IntPtr.Zero;
            }
            // Runs last, after all managed users of the surface are gone.
            ReleaseUnmanaged();
        }
    }

    public unsafe IntPtr Device
    {
        get
        {
            IntPtr result = new IntPtr(m_device);
            return result;
        }
    }

    public unsafe IntPtr SharedTexture
    {
        get
        {
            IntPtr result = new IntPtr(m_texture);
            return result;
        }
    }

    public unsafe IntPtr SharedHandle
    {
        get
        {
            IntPtr result = new IntPtr(m_sharedHandle);
            return result;
        }
    }

    public int Width => m_width;

    public int Height => m_height;

    public float DpiScale => (float)m_scaleX;

    public bool MouseIn
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get => m_mouseIn;
    }

    public bool AllowDrop
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            // Checks that the container's AllowDrop has not drifted from the cached value.
            bool condition = m_container == null || m_container.AllowDrop == m_allowDrop;
            SpaceClaim.Debug.Assert(condition, "AllowDrop");
            return m_allowDrop;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            // Stored even when no container exists, so the getter still reports what was set.
            m_allowDrop = value;
            Grid container = m_container;
            if (container != null)
            {
                container.AllowDrop = value;
            }
        }
    }

    public RefreshPriority RefreshPriority
    {
        get
        {
            return m_refreshPriority;
        }
        set
        {
            m_refreshPriority = value;
        }
    }

    public SpaceClaim.WpfInterop WpfInterop
    {
        get
        {
            return m_interop;
        }
        set
        {
            m_interop = value;
            // If the pointer is already inside when an interop is attached, m_enterMouse runs
            // synchronously at Input priority so the new interop learns the pointer position. This
            // requires m_image to be non-null.
            if (value != null && m_mouseIn)
            {
                m_image.Dispatcher.Invoke(m_enterMouse, DispatcherPriority.Input);
            }
        }
    }

    public System.Windows.Forms.Cursor FormsCursor
    {
        get
        {
            return m_cursor;
        }
        set
        {
            m_cursor = value;
            System.Windows.Input.Cursor cursor;
            // A null cursor throws here, because Dictionary rejects null keys.
            if (!m_cursors.TryGetValue(value, out cursor))
            {
                cursor = CursorInteropHelper.Create(new SafeCursorHandle(value.Handle));
                m_cursors.Add(value, cursor);
            }
            m_container.Cursor = cursor;
        }
    }

    public bool Capture
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return m_container.IsMouseCaptured;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            if (value)
            {
                m_container.CaptureMouse();
            }
            else
            {
                m_container.ReleaseMouseCapture();
            }
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool Focus()
    {
        // Focus goes to the host, not the container, which matches the comparison in IsFocused.
        return m_host.Focus();
    }

    public bool IsFocused
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return Keyboard.FocusedElement == m_host;
        }
    }

    public IntPtr GetTopParent()
    {
        return m_topParent;
    }

    public ImageSource Source => m_image;

    /// <summary>
    /// Converts screen to container DIPs, then to device pixels, truncating. A point that lands at
    /// (100, 50) DIPs at scale 1.5 returns (150, 75).
    /// </summary>
    public System.Drawing.Point PointToClient(System.Drawing.Point point)
    {
        System.Windows.Point windowPoint = new System.Windows.Point(point.X, point.Y);
        windowPoint = m_container.PointFromScreen(windowPoint);
        windowPoint = PresentationSource.FromVisual(m_container).CompositionTarget.TransformToDevice.Transform(windowPoint);
        return new System.Drawing.Point((int)windowPoint.X, (int)windowPoint.Y);
    }

    /// <summary>
    /// Does the inverse of PointToClient in reverse order: first device pixels to DIPs, then
    /// container to screen.
    /// </summary>
    public System.Drawing.Point PointToScreen(System.Drawing.Point point)
    {
        System.Windows.Point windowPoint = new System.Windows.Point(point.X, point.Y);
        windowPoint = PresentationSource.FromVisual(m_container).CompositionTarget.TransformFromDevice.Transform(windowPoint);
        windowPoint = m_container.PointToScreen(windowPoint);
        return new System.Drawing.Point((int)windowPoint.X, (int)windowPoint.Y);
    }

    /// <summary>
    /// Maps both corners on their own and takes width and height as their difference. Because each
    /// value is truncated, the result can differ by a pixel from the scaled size.
    /// </summary>
    public Rectangle RectangleToScreen(Rectangle rect)
    {
        System.Windows.Point topLeft = new System.Windows.Point(rect.Left, rect.Top);
        System.Windows.Point bottomRight = new System.Windows.Point(rect.Right, rect.Bottom);
        Matrix transformFromDevice = PresentationSource.FromVisual(m_container).CompositionTarget.TransformFromDevice;
        topLeft = transformFromDevice.Transform(topLeft);
        topLeft = m_container.PointToScreen(topLeft);
        bottomRight = transformFromDevice.Transform(bottomRight);
        bottomRight = m_container.PointToScreen(bottomRight);
        return new Rectangle((int)topLeft.X, (int)topLeft.Y, (int)(bottomRight.X - topLeft.X), (int)(bottomRight.Y - topLeft.Y));
    }

    /// <summary>
    /// Must be paired with TryUnlock. The back buffer is set again on every lock, and the software
    /// fallback lets the D3DImage keep showing content when the hardware path is unavailable.
    /// </summary>
    public unsafe void TryLock()
    {
        m_image.Lock();
        IntPtr backBuffer = new IntPtr(m_surface);
        m_image.SetBackBuffer(D3DResourceType.IDirect3DSurface9, backBuffer, enableSoftwareFallback: true);
    }

    public void TryUnlock()
    {
        // The whole surface is marked dirty, so WPF presents the full current size.
        Int32Rect dirtyRect = new Int32Rect(0, 0, m_width, m_height);
        m_image.AddDirtyRect(dirtyRect);
        m_image.Unlock();
    }

    /// <summary>
    /// Combines the WPF button states into flags. For example, left and right pressed together give
    /// Left | Right. X buttons are never reported.
    /// </summary>
    public static MouseButtons GetMouseButtons()
    {
        MouseButtons buttons = (System.Windows.Input.Mouse.LeftButton == MouseButtonState.Pressed) ? MouseButtons.Left : MouseButtons.None;
        if (System.Windows.Input.Mouse.RightButton == MouseButtonState.Pressed)
        {
            buttons |= MouseButtons.Right;
        }
        if (System.Windows.Input.Mouse.MiddleButton == MouseButtonState.Pressed)
        {
            buttons |= MouseButtons.Middle;
        }
        return buttons;
    }

    /// <summary>
    /// Makes up an enter followed by a move at the current pointer position, in device pixels, with
    /// zero clicks and zero wheel delta. m_interop must be set.
    /// </summary>
    public void EnterMouse()
    {
        System.Windows.Point position = Mouse.GetPosition(m_container);
        position = PresentationSource.FromVisual(m_container).CompositionTarget.TransformToDevice.Transform(position);
        System.Windows.Forms.MouseEventArgs mouseEventArgs = new System.Windows.Forms.MouseEventArgs(GetMouseButtons(), 0, (int)position.X, (int)position.Y, 0);
        m_interop.OnMouseEnter(mouseEventArgs);
        m_interop.OnMouseMove(mouseEventArgs);
    }

    public unsafe void Invalidate()
    {
        D3DImage image = m_image;
        if (image != null)
        {
            // The count rises even when paint-on-request is off, because OnRendering then uses it
            // to decide whether to render.
            m_invalidateCnt++;
            if (m_paintOnRequest)
            {
                // Queued asynchronously, so it returns at once. With three quick calls the count
                // goes to 3, and only the last callback renders.
                image.Dispatcher.InvokeAsync(m_invalidateRender, m_invalidatePriority);
            }
        }
    }

    public unsafe void Refresh()
    {
        D3DImage image = m_image;
        if (image != null)
        {
            m_refreshCnt++;
            if (m_paintOnRequest)
            {
                RefreshPriority refreshPriority = m_refreshPriority;
                // NoInvoke renders on the calling thread without going through the dispatcher.
                if (refreshPriority == RefreshPriority.NoInvoke)
                {
                    RefreshRender();
                }
                else
                {
                    // The RefreshPriority value is cast straight to a DispatcherPriority. Invoke
                    // blocks the caller until the render callback has run.
                    image.Dispatcher.Invoke(m_refreshRender, (DispatcherPriority)refreshPriority);
                }
            }
        }
    }

    public void Invoke(RefreshPriority priority, Action action)
    {
        D3DImage image = m_image;
        if (image != null)
        {
            // Runs synchronously on the image's dispatcher. Nothing runs once the image has been
            // released.
            image.Dispatcher.Invoke((DispatcherPriority)priority, action);
        }
    }

    public void BeginInvoke(RefreshPriority priority, Action action)
    {
        D3DImage image = m_image;
        if (image != null)
        {
            // Same as Invoke but queued, so it returns at once.
            image.Dispatcher.BeginInvoke((DispatcherPriority)priority, action);
        }
    }

    public bool PaintOnRequest => m_paintOnRequest;

    /// <summary>
    /// Returns the previous mode so a caller can restore it. The Rendering handler is added or
    /// removed only on a real change, so it is never subscribed twice.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public bool SetPaintOnRequest([MarshalAs(UnmanagedType.U1)] bool paintOnRequest)
    {
        bool previous = m_paintOnRequest;
        if (previous != paintOnRequest)
        {
            m_paintOnRequest = paintOnRequest;
            if (paintOnRequest)
            {
                CompositionTarget.Rendering -= m_compositionTargetRendering;
            }
            else
            {
                CompositionTarget.Rendering += m_compositionTargetRendering;
            }
        }
        return previous;
    }

    internal unsafe void Resize(int width, int height)
    {
        // An unchanged size does nothing. A new size marks the surface for rebuilding and renders
        // at once.
        if (m_width != width || m_height != height)
        {
            m_width = width;
            m_height = height;
            m_deleteSurface = true;
            m_resize = true;
            Render();
        }
    }

    internal void RefreshRender()
    {
        // If OnRendering has already reset the count to zero, the callback skips the render.
        if (m_refreshCnt > 0)
        {
            m_refreshCnt--;
            if (m_refreshCnt == 0)
            {
                Render();
            }
        }
    }

    /// <summary>
    /// Mirrors RefreshRender for the invalidate count. With three queued calls, the count goes
    /// 3→2→1→0 and only the final call renders.
    /// </summary>
    internal void InvalidateRender()
    {
        if (m_invalidateCnt > 0)
        {
            m_invalidateCnt--;
            if (m_invalidateCnt == 0)
            {
                Render();
            }
        }
    }

    internal unsafe void OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
    {
        // Set even without an interop, so the WpfInterop setter can replay the enter later.
        m_mouseIn = true;
        if (m_interop != null)
        {
            System.Windows.Point position = e.GetPosition(m_container);
            position = PresentationSource.FromVisual(m_container).CompositionTarget.TransformToDevice.Transform(position);
            System.Windows.Forms.MouseEventArgs mouseEventArgs = new System.Windows.Forms.MouseEventArgs(Module1.ToFormsMouseButtons(e), 0, (int)position.X, (int)position.Y, 0);
            m_interop.OnMouseEnter(mouseEventArgs);
        }
    }

    internal unsafe void OnMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
    {
        if (m_interop != null)
        {
            System.Windows.Point position = e.GetPosition(m_container);
            position = PresentationSource.FromVisual(m_container).CompositionTarget.TransformToDevice.Transform(position);
            System.Windows.Forms.MouseEventArgs mouseEventArgs = new System.Windows.Forms.MouseEventArgs(Module1.ToFormsMouseButtons(e), 0, (int)position.X, (int)position.Y, 0);
            m_interop.OnMouseMove(mouseEventArgs);
        }
    }

    internal unsafe void OnMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        if (m_interop != null)
        {
            // A click focuses the host, so that keyboard events follow the pointer.
            m_host.Focus();
            System.Windows.Point position = e.GetPosition(m_container);
            position = PresentationSource.FromVisual(m_container).CompositionTarget.TransformToDevice.Transform(position);
            System.Windows.Forms.MouseEventArgs mouseEventArgs = new System.Windows.Forms.MouseEventArgs(Module1.ToFormsMouseButtons(e), 0, (int)position.X, (int)position.Y, 0);
            // A ClickCount of 2 makes the next mouse up a double click. Counts of 1 or 3 give a
            // plain click.
            m_clickCount = e.ClickCount;
            m_interop.OnMouseDown(mouseEventArgs);
        }
    }

    internal unsafe void OnMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        if (m_interop != null)
        {
            System.Windows.Point position = e.GetPosition(m_container);
            position = PresentationSource.FromVisual(m_container).CompositionTarget.TransformToDevice.Transform(position);
            System.Windows.Forms.MouseEventArgs mouseEventArgs = new System.Windows.Forms.MouseEventArgs(Module1.ToFormsMouseButtons(e), 0, (int)position.X, (int)position.Y, 0);
            // The click or double click is sent before the mouse up event.
            if (m_clickCount == 2)
            {
                m_interop.OnMouseDoubleClick(mouseEventArgs);
            }
            else
            {
                m_interop.OnMouseClick(mouseEventArgs);
            }
            m_interop.OnMouseUp(mouseEventArgs);
        }
    }

    internal unsafe void OnMouseWheel(object sender, MouseWheelEventArgs e)
    {
        if (m_interop != null)
        {
            System.Windows.Point position = e.GetPosition(m_container);
            position = PresentationSource.FromVisual(m_container).CompositionTarget.TransformToDevice.Transform(position);
            // Only wheel events carry a delta. The other handlers pass 0.
            System.Windows.Forms.MouseEventArgs mouseEventArgs = new System.Windows.Forms.MouseEventArgs(Module1.ToFormsMouseButtons(e), 0, (int)position.X, (int)position.Y, e.Delta);
            m_interop.OnMouseWheel(mouseEventArgs);
        }
    }

    internal void OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
    {
        // Cleared before the interop check, so MouseIn stays accurate without an interop.
        m_mouseIn = false;
        if (m_interop != null)
        {
            m_interop.OnMouseLeave(System.EventArgs.Empty);
        }
    }

    internal void OnPreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
    {
        if (m_interop != null)
        {
            // Alt arrives as SystemKey and goes to the Alt-specific handler. The event is marked
            // handled only when the interop returns true, so WPF otherwise keeps routing it.
            if (e.SystemKey == System.Windows.Input.Key.LeftAlt || e.SystemKey == System.Windows.Input.Key.RightAlt)
            {
                if (m_interop.OnPreviewAltKeyDown(Module1.ToFormsSystemKeyEventArgs(e)))
                {
                    e.Handled = true;
                }
            }
            else if (m_interop.OnPreviewKeyDown(Module1.ToFormsKeyEventArgs(e)))
            {
                e.Handled = true;
            }
        }
    }

    internal void OnPreviewKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
    {
        if (m_interop != null)
        {
            if (e.SystemKey == System.Windows.Input.Key.LeftAlt || e.SystemKey == System.Windows.Input.Key.RightAlt)
            {
                if (m_interop.OnPreviewAltKeyUp(Module1.ToFormsSystemKeyEventArgs(e)))
                {
                    e.Handled = true;
                }
            }
            else if (m_interop.OnPreviewKeyUp(Module1.ToFormsKeyEventArgs(e)))
            {
                e.Handled = true;
            }
        }
    }

    /// <summary>
    /// Unlike the preview handlers, this marks every key up as handled whenever an interop exists.
    /// </summary>
    internal void OnKeyUp(object sender, System.Windows.Input.KeyEventArgs e)
    {
        if (m_interop != null)
        {
            if (e.SystemKey == System.Windows.Input.Key.LeftAlt || e.SystemKey == System.Windows.Input.Key.RightAlt)
            {
                m_interop.OnAltKeyUp(Module1.ToFormsSystemKeyEventArgs(e));
            }
            else
            {
                m_interop.OnKeyUp(Module1.ToFormsKeyEventArgs(e));
            }
            e.Handled = true;
        }
    }

    internal void OnTextInput(object sender, TextCompositionEventArgs e)
    {
    }

    internal void OnLostMouseCapture(object sender, System.Windows.Input.MouseEventArgs e)
    {
    }

    /// <summary>
    /// Tells the interop about focus changes with empty arguments.
    /// </summary>
    internal void OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
        if (m_interop != null)
        {
            m_interop.OnGotFocus(System.EventArgs.Empty);
        }
    }

    internal void OnLostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
    {
        if (m_interop != null)
        {
            m_interop.OnLostFocus(System.EventArgs.Empty);
        }
    }

    /// <summary>
    /// Detaches on unload, but the hook and source remain until dispose.
    /// </summary>
    internal void OnUnloaded(object sender, RoutedEventArgs e)
    {
        if (m_topParent != IntPtr.Zero)
        {
            SpaceClaim.ThreeDConnexion.Detach(m_topParent);
        }
    }

    /// <summary>
    /// Renders at most once per frame, whatever the number of pending requests. Zeroing both
    /// counters makes any already queued RefreshRender or InvalidateRender calls skip their render.
    /// </summary>
    internal void OnRendering(object sender, System.EventArgs e)
    {
        if (!m_disposed)
        {
            CompositionTargetRenderingCount++;
            if (m_invalidateCnt != 0 || m_refreshCnt != 0)
            {
                CompositionTargetRenderingRenderCount++;
                m_invalidateCnt = 0;
                m_refreshCnt = 0;
                Render();
            }
        }
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // The managed path ends in ReleaseUnmanaged itself, so the finalizer path calls only
        // ReleaseUnmanaged.
        if (disposing)
        {
            DisposeManaged();
            return;
        }
        ReleaseUnmanaged();
    }

    public void Dispose()
    {
        Dispose(true);
        // Dispose(true) has already released the unmanaged resources, so finalization is skipped.
        System.GC.SuppressFinalize(this);
    }
}
