/*
 * Connects WPF input and window messages to Windows Forms-style types and native window
 * procedures, and runs the module's load and unload lifecycle. WPF mouse and key events become
 * Forms MouseButtons and KeyEventArgs, with modifier flags read from the live keyboard state
 * rather than from the event. Hooked window messages go either to the 3D mouse handler or to a
 * cached array of IMessageFilter objects. Loading counts a user and keeps a per-stage failure
 * message in a GCHandle slot, so a failed stage is reported by name. DomainUnload runs the exit
 * callbacks once and tears down native state when the last user leaves. A reference-counted lock
 * object, reached through a GCHandle, is set up by the exit-list initializers.
 */
using DxWrapper;
using CrtImplementationDetails;
using SpaceClaim;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Input;
using Debug = SpaceClaim.Debug;
using Keys = System.Windows.Forms.Keys;
using MouseButtons = System.Windows.Forms.MouseButtons;

internal partial class Module1
{
	/// <summary>
	/// Set to 1 by the first DomainUnload that passes its guard, through Interlocked.Exchange, so
	/// the unload work runs at most once until ResetUnloadStarted clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static int s_unloadStarted;

	[FixedAddressValueType]
	internal static Progress s_firstProgress;

	[FixedAddressValueType]
	internal static Progress s_secondProgress;

	/// <summary>
	/// DomainUnload does nothing while this is 0; ResetLoadCompleted puts it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int s_loadCompleted;

	[FixedAddressValueType]
	internal static bool s_startupFlag;

	[FixedAddressValueType]
	internal static Progress s_thirdProgress;

	[FixedAddressValueType]
	internal static Progress s_fourthProgress;

	// The exit list's entries are function pointers, but the field is a plain pointer: Mono
	// cannot lay out a field whose type is a pointer to a function pointer.
	[FixedAddressValueType]
	internal unsafe static void* __onexitend_app_domain;

	/// <summary>
	/// Holds the raw GCHandle value of the shared lock object, or null when no handle is stored;
	/// GetLockHandle turns it back into a GCHandle.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* s_lockHandle;

	/// <summary>
	/// Counts AddLockReference calls not yet matched by ReleaseLockReference; it is reset to 0 only
	/// when a new lock object is created.
	/// </summary>
	[FixedAddressValueType]
	internal static int s_lockRefCount;

	/// <summary>
	/// Capacity of the app-domain exit list in entries: the 256 bytes allocated in
	/// _initatexit_app_domain hold 32 eight-byte pointers.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Stored in the form returned by EncodePointer, so it must go through DecodePointer before it
	/// is dereferenced.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* __onexitbegin_app_domain;

	/// <summary>
	/// Reverses EncodePointer; used with the encoded begin and end pointers of the exit lists.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	public static extern unsafe void* DecodePointer([In] void* _Ptr);

	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public static extern unsafe void* EncodePointer([In] void* _Ptr);

	[DllImport("USER32.dll", EntryPoint = "DefWindowProcW", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe long DefWindowProcW(HWND__* hWnd, uint msg, ulong wParam, long lParam);

	[DllImport("USER32.dll", EntryPoint = "ToUnicode", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ToUnicode(uint virtualKey, uint scanCode, byte* keyState, char* buffer, int bufferSize, uint flags);

	[DllImport("USER32.dll", EntryPoint = "MapVirtualKeyW", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint MapVirtualKeyW(uint code, uint mapType);

	[DllImport("USER32.dll", EntryPoint = "GetKeyboardState", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int GetKeyboardState(byte* keyState);

	/// <summary>
	/// Returns an HRESULT and writes the created interface pointer through the second argument.
	/// </summary>
	[DllImport("d3d9.dll", EntryPoint = "Direct3DCreate9Ex", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int Direct3DCreate9Ex(uint sdkVersion, IDirect3D9Ex** direct3D);

	[DllImport("USER32.dll", EntryPoint = "UnregisterClassW", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int UnregisterClassW(char* className, HINSTANCE__* instance);

	[DllImport("USER32.dll", EntryPoint = "DestroyWindow", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DestroyWindow(HWND__* hWnd);

	[DllImport("KERNEL32.dll", EntryPoint = "GetLastError", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetLastError();

	[DllImport("USER32.dll", EntryPoint = "CreateWindowExW", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HWND__* CreateWindowExW(uint exStyle, char* className, char* windowName, uint style, int x, int y, int width, int height, HWND__* parent, HMENU__* menu, HINSTANCE__* instance, void* param);

	/// <summary>
	/// The returned atom is zero when registration fails; SetLastError lets the caller read the
	/// cause afterwards.
	/// </summary>
	[DllImport("USER32.dll", EntryPoint = "RegisterClassW", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe ushort RegisterClassW(tagWNDCLASSW* windowClass);

	[DllImport("ucrtbase.dll", EntryPoint = "free", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void free(void* memory);

	[DllImport("ucrtbase.dll", EntryPoint = "malloc", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* malloc(ulong size);

	[DllImport("ADVAPI32.dll", EntryPoint = "RegCloseKey", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegCloseKey(HKEY__* key);

	[DllImport("KERNEL32.dll", EntryPoint = "ProcessIdToSessionId", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ProcessIdToSessionId(uint processId, uint* sessionId);

	[DllImport("KERNEL32.dll", EntryPoint = "GetCurrentProcessId", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern uint GetCurrentProcessId();

	[DllImport("ADVAPI32.dll", EntryPoint = "RegQueryValueExW", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegQueryValueExW(HKEY__* key, char* valueName, uint* reserved, uint* type, byte* data, uint* dataSize);

	[DllImport("ADVAPI32.dll", EntryPoint = "RegOpenKeyExW", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int RegOpenKeyExW(HKEY__* key, char* subKey, uint options, uint desiredAccess, HKEY__** result);

	[DllImport("USER32.dll", EntryPoint = "GetSystemMetrics", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern int GetSystemMetrics(int index);

	[DllImport("USER32.dll", EntryPoint = "ReleaseDC", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ReleaseDC(HWND__* hWnd, HDC__* hdc);

	[DllImport("GDI32.dll", EntryPoint = "ExtTextOutW", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int ExtTextOutW(HDC__* hdc, int x, int y, uint options, tagRECT* rect, char* text, uint count, int* dx);

	[DllImport("GDI32.dll", EntryPoint = "SetTextColor", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint SetTextColor(HDC__* hdc, uint color);

	[DllImport("GDI32.dll", EntryPoint = "SelectObject", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* SelectObject(HDC__* hdc, void* obj);

	[DllImport("GDI32.dll", EntryPoint = "SetBkColor", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe uint SetBkColor(HDC__* hdc, uint color);

	[DllImport("USER32.dll", EntryPoint = "GetDC", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HDC__* GetDC(HWND__* hWnd);

	[DllImport("GDI32.dll", EntryPoint = "DeleteObject", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int DeleteObject(void* obj);

	[DllImport("GDI32.dll", EntryPoint = "CreateFontW", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe HFONT__* CreateFontW(int height, int width, int escapement, int orientation, int weight, uint italic, uint underline, uint strikeOut, uint charSet, uint outPrecision, uint clipPrecision, uint quality, uint pitchAndFamily, char* faceName);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe void* _getFiberPtrId();

	[DllImport("ucrtbase.dll", EntryPoint = "_cexit", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[DllImport("KERNEL32.dll", EntryPoint = "Sleep", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint milliseconds);

	[DllImport("ucrtbase.dll", EntryPoint = "abort", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void abort();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_wait(uint timeout);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_notify();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_unlock();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_lock();

	[DllImport("VCRUNTIME140.dll", EntryPoint = "__FrameUnwindFilter", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* exceptionPointers);

	/// <summary>
	/// Reports every button that is currently down, not only the one that caused the event; for
	/// example, left and middle held together give Left | Middle. X buttons are not mapped and
	/// contribute nothing.
	/// </summary>
	internal static MouseButtons ToFormsMouseButtons(MouseEventArgs e)
	{
		MouseButtons buttons = e.LeftButton == MouseButtonState.Pressed ? MouseButtons.Left : MouseButtons.None;
		if (e.RightButton == MouseButtonState.Pressed)
		{
			buttons |= MouseButtons.Right;
		}
		if (e.MiddleButton == MouseButtonState.Pressed)
		{
			buttons |= MouseButtons.Middle;
		}
		return buttons;
	}

	/// <summary>
	/// Maps only the button that changed, so the result has at most one flag; an X button gives
	/// None.
	/// </summary>
	internal static MouseButtons ToFormsMouseButtons(MouseButtonEventArgs e)
	{
		MouseButtons buttons = e.ChangedButton == MouseButton.Left ? MouseButtons.Left : MouseButtons.None;
		if (e.ChangedButton == MouseButton.Right)
		{
			buttons |= MouseButtons.Right;
		}
		if (e.ChangedButton == MouseButton.Middle)
		{
			buttons |= MouseButtons.Middle;
		}
		return buttons;
	}

	/// <summary>
	/// Expects an event whose Key is Key.System, which the assert checks. Only Alt as the system
	/// key maps to Keys.Menu. Any other system key is reported through Debug.UnexpectedCase and
	/// leaves the key part as None, but the modifiers are still added. For example, Alt pressed
	/// while Shift is held gives Menu | Shift | Alt, because Alt is itself down during its key
	/// event.
	/// </summary>
	internal static System.Windows.Forms.KeyEventArgs ToFormsSystemKeyEventArgs(System.Windows.Input.KeyEventArgs e)
	{
		Keys keyData = Keys.None;
		bool isSystemKey = e.Key == System.Windows.Input.Key.System;
		Debug.Assert(isSystemKey, string.Format("Key: {0}", e.Key));
		if (e.SystemKey == System.Windows.Input.Key.LeftAlt || e.SystemKey == System.Windows.Input.Key.RightAlt)
		{
			keyData = Keys.Menu;
		}
		else
		{
			Debug.UnexpectedCase(string.Format("SystemKey: {0}", e.SystemKey));
		}
		// Modifier flags come from the keyboard state at the moment of the call, not from the
		// event arguments.
		if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightShift))
		{
			keyData |= Keys.Shift;
		}
		if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl))
		{
			keyData |= Keys.Control;
		}
		if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftAlt) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightAlt))
		{
			keyData |= Keys.Alt;
		}
		return new System.Windows.Forms.KeyEventArgs(keyData);
	}

	/// <summary>
	/// Modifier keys on their own become the Forms virtual-key values ControlKey, ShiftKey or Menu.
	/// These are checked on Key first and then on SystemKey, because WPF reports keys pressed with
	/// Alt as Key.System and puts the real key in SystemKey. Every other key goes through
	/// KeyInterop. For example, Ctrl+S gives Keys.S | Keys.Control, and pressing LeftCtrl alone
	/// gives ControlKey | Control.
	/// </summary>
	internal static System.Windows.Forms.KeyEventArgs ToFormsKeyEventArgs(System.Windows.Input.KeyEventArgs e)
	{
		Keys keyData;
		if (e.Key == System.Windows.Input.Key.LeftCtrl || e.Key == System.Windows.Input.Key.RightCtrl)
		{
			keyData = Keys.ControlKey;
		}
		else if (e.Key == System.Windows.Input.Key.LeftShift || e.Key == System.Windows.Input.Key.RightShift)
		{
			keyData = Keys.ShiftKey;
		}
		else if (e.Key == System.Windows.Input.Key.LeftAlt || e.Key == System.Windows.Input.Key.RightAlt)
		{
			keyData = Keys.Menu;
		}
		else if (e.SystemKey == System.Windows.Input.Key.LeftCtrl || e.SystemKey == System.Windows.Input.Key.RightCtrl)
		{
			keyData = Keys.ControlKey;
		}
		else if (e.SystemKey == System.Windows.Input.Key.LeftShift || e.SystemKey == System.Windows.Input.Key.RightShift)
		{
			keyData = Keys.ShiftKey;
		}
		else if (e.SystemKey == System.Windows.Input.Key.LeftAlt || e.SystemKey == System.Windows.Input.Key.RightAlt)
		{
			keyData = Keys.Menu;
		}
		else if (e.Key == System.Windows.Input.Key.System)
		{
			keyData = (Keys)System.Windows.Input.KeyInterop.VirtualKeyFromKey(e.SystemKey);
		}
		else
		{
			keyData = (Keys)System.Windows.Input.KeyInterop.VirtualKeyFromKey(e.Key);
		}
		if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftShift) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightShift))
		{
			keyData |= Keys.Shift;
		}
		if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl))
		{
			keyData |= Keys.Control;
		}
		if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftAlt) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightAlt))
		{
			keyData |= Keys.Alt;
		}
		return new System.Windows.Forms.KeyEventArgs(keyData);
	}

	/// <summary>
	/// Has the shape of a WPF HwndSource hook. It returns the value chosen for the message and sets
	/// handled only when a handler claims the message; otherwise it returns zero and leaves handled
	/// unchanged.
	/// </summary>
	internal static nint FilterHwndMessage(nint hwnd, int msg, nint wParam, nint lParam, ref bool handled)
	{
		nint result = IntPtr.Zero;
		if (msg == ThreeDConnexion.WM_3DMOUSE)
		{
			// A 3D mouse message counts as handled only when ProcessEvent returns a nonzero
			// result; a zero result lets the message continue to other handlers.
			result = ThreeDConnexion.ProcessEvent(hwnd, wParam, lParam);
			if (result != IntPtr.Zero)
			{
				handled = true;
			}
		}
		else
		{
			System.Windows.Forms.Message message = System.Windows.Forms.Message.Create(hwnd, msg, wParam, lParam);
			// The filter list is copied into an array only when m_updateMessageFilters has been
			// raised. Each message therefore loops over a stable snapshot, and an empty list
			// becomes null so the loop is skipped.
			if (WpfImage.m_updateMessageFilters)
			{
				if (WpfImage.m_messageFiltersList.Count > 0)
				{
					WpfImage.m_messageFilters = WpfImage.m_messageFiltersList.ToArray();
				}
				else
				{
					WpfImage.m_messageFilters = null;
				}
				WpfImage.m_updateMessageFilters = false;
			}
			if (WpfImage.m_messageFilters != null)
			{
				System.Windows.Forms.IMessageFilter[] filters = WpfImage.m_messageFilters;
				// Filters run in list order and the first one that returns true stops the loop;
				// its possibly modified Result is what the hook returns.
				for (int i = 0; i < filters.Length; i++)
				{
					if (filters[i].PreFilterMessage(ref message))
					{
						handled = true;
						result = message.Result;
						break;
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Every message still reaches DefWindowProcW. Message 126 additionally sets m_deleteD3D and
	/// invalidates each registered WpfImage before the default handling.
	/// </summary>
	internal unsafe static long WndProc(HWND__* hWnd, uint uMsg, ulong wParam, long lParam)
	{
		if (uMsg == 126)
		{
			WpfImage.m_deleteD3D = true;
			foreach (WpfImage item in WpfImage.m_images)
			{
				item.Invalidate();
			}
		}
		return DefWindowProcW(hWnd, uMsg, wParam, lParam);
	}

	/// <summary>
	/// Returns the same pointer it receives, unchanged.
	/// </summary>
	internal unsafe static VECTOR2i* PassThroughVector(VECTOR2i* vector)
	{
		return vector;
	}

	/// <summary>
	/// True when p_second lies outside the closed band p_first ± p_diff. With p_first 10 and p_diff
	/// 2, a p_second of 12 or 8 gives false, while 12.5 gives true. If any argument is NaN, both
	/// comparisons are false and the result is false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool DiffersBeyond(double p_first, double p_second, double p_diff)
	{
		return p_second > p_first + p_diff || p_second < p_first - p_diff;
	}

	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		// Carries both the exception that made loading fail and the one raised while cleaning up
		// after it; the nested one may be null.
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		return __scrt_native_dllmain_reason > 1;
	}

	[SecuritySafeCritical]
	internal unsafe static int DefaultDomainCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsNativeInitialization()
	{
		return (HasPerProcessStartup() && !s_perProcessInitialized) || (HasNativeInitializers() && !s_nativeInitialized && __scrt_current_native_startup_state == 0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetInitializedFlag()
	{
		return s_initialized;
	}

	/// <summary>
	/// The Reset methods below each put one static back to its default value, so a later load
	/// starts from a clean state.
	/// </summary>
	internal static void ResetLoadCompleted()
	{
		s_loadCompleted = 0;
	}

	internal static void ResetUnloadStarted()
	{
		s_unloadStarted = 0;
	}

	internal static void ResetStartupFlag()
	{
		s_startupFlag = false;
	}

	internal static void ResetThirdProgress()
	{
		s_thirdProgress = default(Progress);
	}

	internal static void ResetFirstProgress()
	{
		s_firstProgress = default(Progress);
	}

	internal static void ResetFourthProgress()
	{
		s_fourthProgress = default(Progress);
	}

	internal static void ResetSecondProgress()
	{
		s_secondProgress = default(Progress);
	}

	[SecuritySafeCritical]
	internal unsafe static void InitializeDefaultAppDomain(LanguageSupport* support)
	{
		SetHandleMessage((HandleSlot*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		RunDefaultDomainCallback();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void RegisterUnloadEvents(LanguageSupport* support)
	{
		SetHandleMessage((HandleSlot*)support, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(DomainUnload);
	}

	[SecurityCritical]
	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Clears the native startup flags. _cexit runs and the startup state is reset only when the
	/// flag s_nativeStartedHere says the native runtime was started here.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int UninitializeNative(void* cookie)
	{
		_exit_callback();
		s_perProcessInitialized = false;
		if (s_nativeStartedHere)
		{
			_cexit();
			__scrt_current_native_startup_state = default(__scrt_native_startup_state);
			s_nativeStartedHere = false;
		}
		s_nativeInitialized = false;
		return 0;
	}

	[PrePrepareMethod]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void DomainUnload(object sender, EventArgs e)
	{
		if (s_loadCompleted != 0 && System.Threading.Interlocked.Exchange(ref s_unloadStarted, 1) == 0)
		{
			bool isLastUser = System.Threading.Interlocked.Decrement(ref s_userCount) == 0;
			RunAppExitCallback();
			if (isLastUser)
			{
				RunUninitializeNative();
			}
		}
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void CleanupAfterFailure(LanguageSupport* support, Exception innerException)
	{
		try
		{
			bool isLastUser = System.Threading.Interlocked.Decrement(ref s_userCount) == 0;
			RunAppExitCallback();
			if (isLastUser)
			{
				RunUninitializeNative();
			}
		}
		catch (Exception nestedException)
		{
			ThrowNestedModuleLoadException(innerException, nestedException);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	[SecurityCritical]
	internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* support)
	{
		AllocHandle((HandleSlot*)support);
		return support;
	}

	[SecurityCritical]
	internal unsafe static void DestructLanguageSupport(LanguageSupport* support)
	{
		FreeHandle((HandleSlot*)support);
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void InitializeLanguageSupport(LanguageSupport* support)
	{
		// Tracks whether this call added to s_userCount, so cleanup after a failure decrements
		// only a count that was actually taken.
		bool isCounted = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleMessage((HandleSlot*)support, "The C++ module failed to load.\n");
			// The increment sits in the finally block of an empty constrained try, which a thread
			// abort cannot interrupt. The count and isCounted are therefore set together or not at
			// all.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				System.Threading.Interlocked.Increment(ref s_userCount);
				isCounted = true;
			}
			RunLoadStages(support);
		}
		catch (Exception innerException)
		{
			// The module-load exception uses the message left by the last stage that ran, so a
			// maintainer adding a stage should set its own message before any step that can throw.
			if (isCounted)
			{
				CleanupAfterFailure(support, innerException);
			}
			ThrowModuleLoadException(GetHandleMessage((HandleSlot*)support), innerException);
		}
		catch
		{
			if (isCounted)
			{
				CleanupAfterFailure(support, null);
			}
			ThrowModuleLoadException(GetHandleMessage((HandleSlot*)support), null);
		}
	}

	[SecuritySafeCritical]
	internal unsafe static string GetHandleMessage(HandleSlot* handleSlot)
	{
		// Reads the slot as a 64-bit value and converts it back to a GCHandle; the slot must have
		// been filled by AllocHandle and not yet freed.
		long value = *(long*)handleSlot;
		IntPtr pointer = new IntPtr(value);
		GCHandle handle = (GCHandle)(pointer);
		return (string)handle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static HandleSlot* SetHandleMessage(HandleSlot* handleSlot, string message)
	{
		// Replaces the handle's target in place, so the GCHandle value in the slot stays the same
		// and earlier readers of the slot still see the current message.
		long value = *(long*)handleSlot;
		IntPtr pointer = new IntPtr(value);
		GCHandle handle = (GCHandle)(pointer);
		handle.Target = message;
		return handleSlot;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(HandleSlot* handleSlot)
	{
		long value = *(long*)handleSlot;
		IntPtr pointer = new IntPtr(value);
		GCHandle handle = (GCHandle)(pointer);
		handle.Free();
		*(long*)handleSlot = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static HandleSlot* AllocHandle(HandleSlot* handleSlot)
	{
		// The handle starts with no target; SetHandleMessage fills it later. The slot must hold at
		// least 8 bytes for the stored value.
		IntPtr pointer = (IntPtr)GCHandle.Alloc(null);
		*(long*)handleSlot = (long)pointer;
		return handleSlot;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static ValueType GetLockHandle()
	{
		// Returns the boxed GCHandle, or null when no lock handle has been stored.
		if (s_lockHandle != null)
		{
			long value = (long)s_lockHandle;
			IntPtr pointer = new IntPtr(value);
			return (ValueType)GCHandle.FromIntPtr(pointer);
		}
		return null;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void SetLockObject(object value)
	{
		// Clears the stored handle before SetLockHandleTarget is given the new object.
		s_lockHandle = null;
		SetLockHandleTarget(value);
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	[SecurityCritical]
	internal static bool HasLock()
	{
		return GetLockObject() != null;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void AddLockReference()
	{
		// The first reference creates a fresh lock object and resets the count, so after this call
		// the count is 1.
		if (!HasLock())
		{
			SetLockObject(new object());
			s_lockRefCount = 0;
		}
		s_lockRefCount++;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseLockReference()
	{
		// When the last reference is released, the lock object is discarded through
		// FreeLockHandle, so the next AddLockReference creates a new one.
		s_lockRefCount--;
		if (s_lockRefCount == 0)
		{
			FreeLockHandle();
		}
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EnterLock()
	{
		// Monitor.Enter and Monitor.Exit must be paired on the same thread and the same object, so
		// the lock object must not be replaced between EnterLock and ExitLock.
		System.Threading.Monitor.Enter(GetLockObject());
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ExitLock()
	{
		System.Threading.Monitor.Exit(GetLockObject());
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		// Enters only when a lock object exists and returns whether it did; callers should pair a
		// true result with TryExitLock.
		bool result = false;
		if (HasLock())
		{
			EnterLock();
			result = true;
		}
		return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (HasLock())
		{
			ExitLock();
			result = true;
		}
		return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		// Adds a reference first and then reports whether a lock object exists afterwards; each
		// successful call should be matched by ReleaseLock.
		AddLockReference();
		return HasLock();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseLock()
	{
		ReleaseLockReference();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		// Returns 1 only when the lock could be set up; if it cannot, the list is left as it was
		// and 0 is returned.
		int result = 0;
		if (InitializeLock())
		{
			// 256 bytes give room for 32 eight-byte entries, which matches __exit_list_size_m.
			// Begin and end start at the same encoded pointer, which marks the list as empty.
			IntPtr memory = Marshal.AllocHGlobal(256);
			__onexitbegin_m = EncodePointer(memory.ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size_m = 32uL;
			result = 1;
		}
		return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		// Unlike _initatexit_m, this returns 1 even when the lock could not be set up and the list
		// was not allocated.
		if (InitializeLock())
		{
			IntPtr memory = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = EncodePointer(memory.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		// Uses the module that contains the ThisModule type, which is the one that resolves method
		// tokens in ResolveFunctionPointer.
		return typeof(ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		// The argument's value is used as a metadata method token of this module, and the result
		// is the native entry point of the method it names.
		IntPtr functionPointer = GetThisModuleHandle().ResolveMethodHandle((int)(nint)methodToken).GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
