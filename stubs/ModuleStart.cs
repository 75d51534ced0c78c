// Stand-in for the C++ runtime's module start that Module1's load and unload code was written
// against: the members and types it reads, and a module initializer that runs the load whenever
// DxWrapper.dll is loaded.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using CrtImplementationDetails;

namespace System.Runtime.CompilerServices
{
	/// <summary>
	/// The compiler's module initializer marker, which net48 does not declare.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method, Inherited = false)]
	internal sealed class ModuleInitializerAttribute : Attribute { }
}

internal enum __scrt_native_startup_state
{
	uninitialized,
	initializing,
	initialized
}

internal partial class Module1
{
	/// <summary>The per-process start-up has run.</summary>
	internal static bool s_perProcessInitialized;

	/// <summary>The native initializers have run.</summary>
	internal static bool s_nativeInitialized;

	/// <summary>The native runtime was started by this module, so its unload ends it.</summary>
	internal static bool s_nativeStartedHere;

	/// <summary>The load has completed.</summary>
	internal static bool s_initialized;

	/// <summary>How many loads use the module; the unload that brings it to zero ends the native part.</summary>
	internal static int s_userCount;

	/// <summary>uint.MaxValue: no DllMain call is under way.</summary>
	internal static uint __scrt_native_dllmain_reason = uint.MaxValue;

	internal static __scrt_native_startup_state __scrt_current_native_startup_state;

	/// <summary>
	/// The process exit list: begin and end, both encoded, and its capacity. Like the app domain's
	/// list, it is held as a plain pointer to function pointers.
	/// </summary>
	internal unsafe static void* __onexitbegin_m;

	internal unsafe static void* __onexitend_m;

	internal static ulong __exit_list_size_m;

	/// <summary>
	/// The module's constructor: the fields start at their initial values, then the load runs on
	/// one LanguageSupport whose message slot lives only for the load.
	/// </summary>
	[ModuleInitializer]
	internal unsafe static void InitializeModule()
	{
		ResetLoadCompleted();
		ResetUnloadStarted();
		ResetStartupFlag();
		ResetFirstProgress();
		ResetSecondProgress();
		ResetThirdProgress();
		ResetFourthProgress();
		LanguageSupport support = default(LanguageSupport);
		ConstructLanguageSupport(&support);
		try
		{
			InitializeLanguageSupport(&support);
		}
		finally
		{
			DestructLanguageSupport(&support);
		}
	}

	/// <summary>The module has per-process start-up work: the process exit list.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasPerProcessStartup()
	{
		return true;
	}

	/// <summary>A managed module has no native initializers.</summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasNativeInitializers()
	{
		return false;
	}

	/// <summary>Runs the default domain's callback; the default domain is the only one here.</summary>
	internal unsafe static void RunDefaultDomainCallback()
	{
		DefaultDomainCallback(null);
	}

	internal unsafe static void RunUninitializeNative()
	{
		UninitializeNative(null);
	}

	/// <summary>
	/// The load, in four stages. Each stage first sets the message a failure reports, then its
	/// progress goes Started and, once its work is done, Finished.
	/// </summary>
	internal unsafe static void RunLoadStages(LanguageSupport* support)
	{
		SetHandleMessage((HandleSlot*)support, "The C++ module failed to load during default appdomain initialization.\n");
		s_firstProgress = Progress.Started;
		s_startupFlag = AppDomain.CurrentDomain.IsDefaultAppDomain();
		if (s_startupFlag)
		{
			InitializeDefaultAppDomain(support);
		}
		s_firstProgress = Progress.Finished;

		// Native initialization has nothing to run: HasNativeInitializers() is false.
		SetHandleMessage((HandleSlot*)support, "The C++ module failed to load during native initialization.\n");
		s_secondProgress = Progress.Started;
		s_secondProgress = Progress.Finished;

		SetHandleMessage((HandleSlot*)support, "The C++ module failed to load during process initialization.\n");
		s_thirdProgress = Progress.Started;
		if (NeedsNativeInitialization())
		{
			_initatexit_m();
			s_perProcessInitialized = true;
		}
		s_thirdProgress = Progress.Finished;

		SetHandleMessage((HandleSlot*)support, "The C++ module failed to load during appdomain initialization.\n");
		s_fourthProgress = Progress.Started;
		_initatexit_app_domain();
		s_fourthProgress = Progress.Finished;

		s_loadCompleted = 1;
		s_initialized = true;
		RegisterUnloadEvents(support);
	}

	/// <summary>
	/// Keeps the lock object through a GCHandle whose IntPtr s_lockHandle holds.
	/// </summary>
	internal unsafe static void SetLockHandleTarget(object value)
	{
		if (s_lockHandle == null)
		{
			s_lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
		}
		else
		{
			GCHandle handle = GCHandle.FromIntPtr(new IntPtr(s_lockHandle));
			handle.Target = value;
		}
	}

	internal static object GetLockObject()
	{
		ValueType handle = GetLockHandle();
		return handle == null ? null : ((GCHandle)handle).Target;
	}

	internal unsafe static void FreeLockHandle()
	{
		ValueType handle = GetLockHandle();
		if (handle != null)
		{
			((GCHandle)handle).Free();
			s_lockHandle = null;
		}
	}

	internal unsafe static void _exit_callback()
	{
		RunExitList(ref __onexitbegin_m, ref __onexitend_m, ref __exit_list_size_m);
	}

	internal unsafe static void _app_exit_callback()
	{
		RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain, ref __exit_list_size_app_domain);
	}

	/// <summary>
	/// Runs what an exit list holds, last first, under the lock, then frees the list and releases
	/// the lock reference that its set-up took. A list that was never set up is left alone.
	/// </summary>
	private unsafe static void RunExitList(ref void* begin, ref void* end, ref ulong size)
	{
		if (begin == null)
		{
			return;
		}
		bool locked = TryEnterLock();
		try
		{
			void** first = (void**)DecodePointer(begin);
			void** last = (void**)DecodePointer(end);
			while (--last >= first)
			{
				delegate*<void> function = (delegate*<void>)DecodePointer(*last);
				if (function != null)
				{
					function();
				}
			}
			Marshal.FreeHGlobal(new IntPtr(first));
			begin = null;
			end = null;
			size = 0uL;
		}
		finally
		{
			if (locked)
			{
				TryExitLock();
			}
		}
		ReleaseLock();
	}
}

namespace CrtImplementationDetails
{
	internal enum Progress
	{
		NotStarted,
		Started,
		Finished
	}

	/// <summary>
	/// One 64-bit slot that holds a GCHandle.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct HandleSlot
	{
#pragma warning disable 169
		private long m_handle;
#pragma warning restore 169
	}

	/// <summary>
	/// The load's state; its first field is the slot of the message a failure reports.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	internal struct LanguageSupport
	{
#pragma warning disable 169
		private HandleSlot m_message;
#pragma warning restore 169
	}

	public class ModuleLoadException : Exception
	{
		public ModuleLoadException(string message) : base(message) { }

		public ModuleLoadException(string message, Exception innerException) : base(message, innerException) { }
	}

	/// <summary>
	/// A load failure whose clean-up failed too: the inner exception is the load's, the nested one
	/// the clean-up's.
	/// </summary>
	public class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		public readonly Exception NestedException;

		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException) : base(message, innerException)
		{
			NestedException = nestedException;
		}
	}

	/// <summary>
	/// Runs the handlers added to it, last first, when the module unloads: when its app domain
	/// unloads or the process exits, whichever comes first.
	/// </summary>
	internal class ModuleUninitializer
	{
		internal static readonly ModuleUninitializer _ModuleUninitializer = new ModuleUninitializer();

		internal readonly Stack<EventHandler> m_handlers = new Stack<EventHandler>();

		private ModuleUninitializer()
		{
			AppDomain.CurrentDomain.DomainUnload += SingletonDomainUnload;
			AppDomain.CurrentDomain.ProcessExit += SingletonDomainUnload;
		}

		internal void AddHandler(EventHandler handler)
		{
			lock (m_handlers)
			{
				m_handlers.Push(handler);
			}
		}

		private void SingletonDomainUnload(object sender, EventArgs e)
		{
			lock (m_handlers)
			{
				while (m_handlers.Count > 0)
				{
					m_handlers.Pop()(sender, e);
				}
			}
		}
	}

	/// <summary>
	/// Names this module: only its Module is read.
	/// </summary>
	internal class ThisModule { }
}
