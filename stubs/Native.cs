// Stand-ins for the Win32 and Direct3D 9 types that the library's native calls name, laid out as
// their headers declare them. The handles are opaque: only pointers to them are passed. The
// Direct3D 9 interfaces carry their vtable pointer and the slots that WpfImage calls.
using System.Runtime.InteropServices;

public struct HWND__ { }
public struct HINSTANCE__ { }
public struct HMENU__ { }
public struct HKEY__ { }
public struct HDC__ { }
public struct HFONT__ { }
public struct _EXCEPTION_POINTERS { }
public struct tagRECT { }
public struct VECTOR2i { }

[StructLayout(LayoutKind.Sequential)]
public unsafe struct tagWNDCLASSW
{
	public uint style;
	public void* lpfnWndProc;
	public int cbClsExtra;
	public int cbWndExtra;
	public HINSTANCE__* hInstance;
	public void* hIcon;
	public void* hCursor;
	public void* hbrBackground;
	public char* lpszMenuName;
	public char* lpszClassName;
}

[StructLayout(LayoutKind.Sequential)]
public unsafe struct _D3DPRESENT_PARAMETERS_
{
	public uint BackBufferWidth;
	public uint BackBufferHeight;
	public int BackBufferFormat;
	public uint BackBufferCount;
	public int MultiSampleType;
	public uint MultiSampleQuality;
	public int SwapEffect;
	public HWND__* hDeviceWindow;
	public int Windowed;
	public int EnableAutoDepthStencil;
	public int AutoDepthStencilFormat;
	public uint Flags;
	public uint FullScreen_RefreshRateInHz;
	public uint PresentationInterval;
}

/// <summary>
/// Slot 2 is IUnknown's Release; slot 20 is CreateDeviceEx, after IDirect3D9's methods and
/// three of its own.
/// </summary>
public unsafe struct IDirect3D9Ex
{
	public void** lpVtbl;

	public static uint Release(IDirect3D9Ex* self)
	{
		return ((delegate* unmanaged[Stdcall]<IDirect3D9Ex*, uint>)self->lpVtbl[2])(self);
	}

	public static int CreateDeviceEx(IDirect3D9Ex* self, uint adapter, int deviceType, HWND__* focusWindow, uint behaviorFlags, _D3DPRESENT_PARAMETERS_* parameters, void* fullscreenDisplayMode, IDirect3DDevice9Ex** device)
	{
		return ((delegate* unmanaged[Stdcall]<IDirect3D9Ex*, uint, int, HWND__*, uint, _D3DPRESENT_PARAMETERS_*, void*, IDirect3DDevice9Ex**, int>)self->lpVtbl[20])(self, adapter, deviceType, focusWindow, behaviorFlags, parameters, fullscreenDisplayMode, device);
	}
}

/// <summary>
/// Slot 23 is IDirect3DDevice9's CreateTexture.
/// </summary>
public unsafe struct IDirect3DDevice9Ex
{
	public void** lpVtbl;

	public static uint Release(IDirect3DDevice9Ex* self)
	{
		return ((delegate* unmanaged[Stdcall]<IDirect3DDevice9Ex*, uint>)self->lpVtbl[2])(self);
	}

	public static int CreateTexture(IDirect3DDevice9Ex* self, uint width, uint height, uint levels, uint usage, int format, int pool, IDirect3DTexture9** texture, void** sharedHandle)
	{
		return ((delegate* unmanaged[Stdcall]<IDirect3DDevice9Ex*, uint, uint, uint, uint, int, int, IDirect3DTexture9**, void**, int>)self->lpVtbl[23])(self, width, height, levels, usage, format, pool, texture, sharedHandle);
	}
}

/// <summary>
/// Slot 18 is GetSurfaceLevel, after IDirect3DResource9's and IDirect3DBaseTexture9's methods
/// and GetLevelDesc.
/// </summary>
public unsafe struct IDirect3DTexture9
{
	public void** lpVtbl;

	public static uint Release(IDirect3DTexture9* self)
	{
		return ((delegate* unmanaged[Stdcall]<IDirect3DTexture9*, uint>)self->lpVtbl[2])(self);
	}

	public static int GetSurfaceLevel(IDirect3DTexture9* self, uint level, IDirect3DSurface9** surface)
	{
		return ((delegate* unmanaged[Stdcall]<IDirect3DTexture9*, uint, IDirect3DSurface9**, int>)self->lpVtbl[18])(self, level, surface);
	}
}

public unsafe struct IDirect3DSurface9
{
	public void** lpVtbl;

	public static uint Release(IDirect3DSurface9* self)
	{
		return ((delegate* unmanaged[Stdcall]<IDirect3DSurface9*, uint>)self->lpVtbl[2])(self);
	}
}
