// Stand-in for the C++/CLI runtime of a mixed-mode module: the module set-up (InitializeModule), the
// per-process and per-app-domain exit lists, the lock handle, the pointer encoding and the process start
// (_wWinMainCRTStartup), which runs the current CWinApp's InitInstance.
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using CrtImplementationDetails;

internal partial class Module1
{
	// uint.MaxValue: no loader-lock reason recorded.
	internal static uint __native_dllmain_reason = uint.MaxValue;

	internal static uint __native_vcclrit_reason = uint.MaxValue;

	internal static __enative_startup_state __native_startup_state;

	internal static bool perProcessInitialized;

	internal static bool nativeStarted;

	internal static bool nativeCleanupNeeded;

	internal static int moduleRefCount;

	internal static uint __exit_list_size;

	internal static unsafe void* __onexitbegin_m;

	internal static unsafe void* __onexitend_m;

	// Per-process cookie for _encode_pointer / _decode_pointer.
	private static readonly nuint pointerCookie = (nuint)new Random().Next(1, int.MaxValue);

	/// <summary>
	/// This stub runs only the first vtable slot of the current CWinApp, when one is set, and
	/// always returns 0. The CRT start-up it imitates also runs the C++ initialisers, calls
	/// wWinMain and exits with that result.
	/// </summary>
	public static unsafe uint _wWinMainCRTStartup()
	{
		CWinApp* app = currentWinApp;
		if (app != null)
		{
			((delegate*<CWinApp*, int>)(*(void***)app)[0])(app);
		}
		return 0u;
	}

	public static void ThrowModuleLoadException(string message, Exception innerException)
	{
		// This stub throws a plain Exception, whereas the C++/CLI runtime throws its
		// ModuleLoadException with the same message and inner exception.
		throw new Exception(message, innerException);
	}

	public static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new AggregateException(new[] { innerException, nestedException }.Where(e => e != null));
	}

	public static void RegisterModuleUninitializer(EventHandler handler)
	{
		AppDomain.CurrentDomain.DomainUnload += handler;
		// Mono raises only ProcessExit for the default domain; DomainUnload guards against a second run.
		AppDomain.CurrentDomain.ProcessExit += handler;
	}

	public static void _cexit()
	{
		// This stub only flushes the console streams, whereas the CRT's _cexit also runs the
		// registered exit functions and terminators.
		Console.Out.Flush();
		Console.Error.Flush();
	}

	public static unsafe void* _encode_pointer(void* pointer)
	{
		return (void*)((nuint)pointer ^ pointerCookie);
	}

	public static unsafe void* _decode_pointer(void* pointer)
	{
		return (void*)((nuint)pointer ^ pointerCookie);
	}

	internal static bool IsDefaultAppDomain()
	{
		return AppDomain.CurrentDomain.IsDefaultAppDomain();
	}

	internal static void InitializePerProcess()
	{
		if (NeedsPerProcessInitialization())
		{
			perProcessState = Progress.State.Started;
			_initatexit_m();
			perProcessInitialized = true;
			perProcessState = Progress.State.Finished;
		}
	}

	/// <summary>The module set-up run by LanguageSupportInitialize, each step announcing itself first.</summary>
	internal static unsafe void InitializeModule(LanguageSupport* t)
	{
		SetHandleMessage((gcroot*)t, "The C++ module failed to load during vtable initialization.\n");
		vtablesState = Progress.State.Started;
		vtablesState = Progress.State.Finished;
		InitializeDefaultAppDomain(t);
		SetHandleMessage((gcroot*)t, "The C++ module failed to load during native initialization.\n");
		if (__native_startup_state == __enative_startup_state.__uninitialized && IsNativeStartupPermitted())
		{
			nativeState = Progress.State.Started;
			__native_startup_state = __enative_startup_state.__initialized;
			nativeInitFlag = true;
			nativeStarted = true;
			nativeCleanupNeeded = true;
			nativeState = Progress.State.Finished;
		}
		SetHandleMessage((gcroot*)t, "The C++ module failed to load during appdomain initialization.\n");
		perAppDomainState = Progress.State.Started;
		_initatexit_app_domain();
		foreach (int token in appDomainInitializers)
		{
			((delegate*<void>)ResolveFunctionPointer((delegate*<void*>)token))();
		}
		perAppDomainInitialized = 1;
		perAppDomainState = Progress.State.Finished;
		RegisterDomainUnload(t);
	}

	internal static void UninitializeModule()
	{
		unsafe
		{
			NativeExitCallback(null);
		}
		ResetPerAppDomainInitialized();
		ResetUninitialized();
		ResetNativeInitFlag();
		ResetPerProcessState();
		ResetNativeState();
		ResetPerAppDomainState();
		ResetVtablesState();
	}

	internal static object GetLockObject()
	{
		ValueType handle = GetLockHandle();
		return handle == null ? null : ((GCHandle)handle).Target;
	}

	internal static unsafe void CreateLockHandle(object o)
	{
		lockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(o)).ToPointer();
	}

	internal static unsafe void FreeLockHandle()
	{
		GCHandle.FromIntPtr(new IntPtr(lockHandle)).Free();
		lockHandle = null;
	}

	/// <summary>Appends an encoded function pointer to the app-domain exit list.</summary>
	internal static unsafe void _atexit_m_appdomain(void* function)
	{
		bool locked = EnterLock();
		try
		{
			void** end = (void**)_decode_pointer(__onexitend_app_domain);
			*end = _encode_pointer(function);
			__onexitend_app_domain = _encode_pointer(end + 1);
		}
		finally
		{
			if (locked)
			{
				ExitLock();
			}
		}
	}

	internal static unsafe void _app_exit_callback()
	{
		RunExitList(ref __onexitbegin_app_domain, ref __onexitend_app_domain, ref __exit_list_size_app_domain);
	}

	internal static unsafe void _exit_callback()
	{
		RunExitList(ref __onexitbegin_m, ref __onexitend_m, ref __exit_list_size);
	}

	/// <summary>Calls a list's entries last first, frees it and drops its lock reference.</summary>
	private static unsafe void RunExitList(ref void* begin, ref void* end, ref uint size)
	{
		if (begin == null)
		{
			return;
		}
		void** first = (void**)_decode_pointer(begin);
		for (void** entry = (void**)_decode_pointer(end); entry > first;)
		{
			entry--;
			((delegate*<void>)_decode_pointer(*entry))();
		}
		Marshal.FreeHGlobal((IntPtr)first);
		begin = null;
		end = null;
		size = 0u;
		ReleaseLockReference();
	}
}
