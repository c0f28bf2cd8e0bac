using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using CrtImplementationDetails;
using ATL;
using Gdiplus;

internal partial class Module1
{
	[FixedAddressValueType]
	internal static int uninitialized;

	[FixedAddressValueType]
	internal static Progress.State vtablesState;

	[FixedAddressValueType]
	internal static bool nativeInitFlag;

	[FixedAddressValueType]
	internal static Progress.State nativeState;

	[FixedAddressValueType]
	internal static int perAppDomainInitialized;

	[FixedAddressValueType]
	internal static Progress.State perProcessState;

	[FixedAddressValueType]
	internal static Progress.State perAppDomainState;

	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;

	// void* rather than delegate*<void>*: Mono's JIT aborts on fields of pointer-to-function-pointer type.
	[FixedAddressValueType]
	internal static unsafe void* __onexitbegin_app_domain;

	[FixedAddressValueType]
	internal static unsafe void* __onexitend_app_domain;

	[FixedAddressValueType]
	internal static unsafe void* lockHandle;

	[FixedAddressValueType]
	internal static int lockRefCount;

#if NATIVE_IMPORTS
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[STAThread]
	public static extern uint _wWinMainCRTStartup();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _getFiberPtrId();

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	public static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void __security_init_cookie();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	public static extern void Sleep(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	public static extern void ThrowModuleLoadException(string p0, Exception p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void ThrowModuleLoadException(string p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	public static extern void RaiseModuleLoadError();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	public static extern void ThrowNestedModuleLoadException(Exception p0, Exception p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void RegisterModuleUninitializer(EventHandler p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	public static extern void _cexit();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	public static extern void terminate();

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _encode_pointer(void* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	public static extern unsafe void* _decode_pointer(void* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _encoded_null();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe int AppInitApplication(CWinApp* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HINSTANCE__* AppLoadLangResourceDll(CWinApp* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void AppWinHelp(CWinApp* p0, uint p1, uint p2);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void AppHtmlHelp(CWinApp* p0, uint p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void AppWinHelpInternal(CWinApp* p0, uint p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe int AppOnDdeCommand(CWinApp* p0, char* p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void AppDoWaitCursor(CWinApp* p0, int p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AppDoMessageBox(CWinApp* p0, char* p1, uint p2, uint p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AppSaveAllModified(CWinApp* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AppLoadSysPolicies(CWinApp* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void AppAddToRecentFileList(CWinApp* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe CDocument* AppOpenDocumentFile(CWinApp* p0, char* p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AppRunAutomated(CWinApp* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe int AppRunEmbedded(CWinApp* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void AppSetCurrentHandles(CWinApp* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe void ThreadDelete(CWinThread* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CWnd* ThreadGetMainWnd(CWinThread* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ThreadProcessMessageFilter(CWinThread* p0, int p1, tagMSG* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int AppProcessWndProcException(CWinApp* p0, CException* p1, tagMSG* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe int AppExitInstance(CWinApp* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe int ThreadIsIdleMessage(CWinThread* p0, tagMSG* p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AppOnIdle(CWinApp* p0, int p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int ThreadPumpMessage(CWinThread* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int ThreadPreTranslateMessage(CWinThread* p0, tagMSG* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe int AppRun(CWinApp* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe IConnectionPoint* CmdTargetGetConnectionHook(CCmdTarget* p0, _GUID* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int CmdTargetGetExtraConnectionPoints(CCmdTarget* p0, CPtrArray* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe IUnknown* CmdTargetGetInterfaceHook(CCmdTarget* p0, void* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int CmdTargetOnCreateAggregates(CCmdTarget* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe AFX_EVENTSINKMAP* CmdTargetGetEventSinkMap(CCmdTarget* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe AFX_INTERFACEMAP* CmdTargetGetInterfaceMap(CCmdTarget* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe AFX_CONNECTIONMAP* CmdTargetGetConnectionMap(CCmdTarget* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe AFX_DISPMAP* CmdTargetGetDispatchMap(CCmdTarget* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe AFX_OLECMDMAP* CmdTargetGetCommandMap(CCmdTarget* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int CmdTargetGetTypeLib(CCmdTarget* p0, uint p1, ITypeLib** p2);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CTypeLibCache* CmdTargetGetTypeLibCache(CCmdTarget* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe uint CmdTargetGetTypeInfoCount(CCmdTarget* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int CmdTargetGetDispatchIid(CCmdTarget* p0, _GUID* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int CmdTargetIsInvokeAllowed(CCmdTarget* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void CmdTargetOnFinalRelease(CCmdTarget* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe int CmdTargetOnCmdMsg(CCmdTarget* p0, uint p1, int p2, void* p3, AFX_CMDHANDLERINFO* p4);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe CRuntimeClass* AppGetRuntimeClass(CWinApp* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DestroyString(CStringT* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DestroyDialog(CDialog* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe int DialogDoModal(CDialog* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void AppSetRegistryKey(CWinApp* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int AppInitInstance(CWinApp* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	public static extern unsafe int InitCommonControlsEx(tagINITCOMMONCONTROLSEX* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DeleteArray(void* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void delete(void* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe void DestroyWinApp(CWinApp* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CWinApp* ConstructWinApp(CWinApp* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	public static extern unsafe AFX_MSGMAP* GetWinAppMessageMap();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void AppOnHelp(CWinApp* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[return: MarshalAs(UnmanagedType.U1)]
	public static extern unsafe bool IsStringEmpty(CSimpleStringT* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CStringT* ConstructString(CStringT* p0, sbyte* p1, IAtlStringMgr* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe IAtlStringMgr* GetStringManager(CStringT* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe int CheckImplicitLoad(CStringT* p0, char* p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DialogOnOk(CDialog* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DialogOnCancel(CDialog* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe void DialogOnSetFont(CDialog* p0, CFont* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int DialogCreateIndirect(CDialog* p0, DLGTEMPLATE* p1, CWnd* p2, void* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int DialogCreateIndirect(CDialog* p0, void* p1, CWnd* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int DialogCreate(CDialog* p0, char* p1, CWnd* p2);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe _AFX_OCC_DIALOG_INFO* DialogGetOccDialogInfo(CDialog* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int DialogSetOccDialogInfo(CDialog* p0, _AFX_OCC_DIALOG_INFO* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndCreateControlSite(CWnd* p0, COleControlContainer* p1, COleControlSite** p2, uint p3, _GUID* p4);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndCreateControlContainer(CWnd* p0, COleControlContainer** p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WndIsFrameWnd(CWnd* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DialogCheckAutoCenter(CDialog* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe int WndOnChildNotify(CWnd* p0, uint p1, uint p2, int p3, int* p4);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void WndPostNcDestroy(CWnd* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndDefWindowProc(CWnd* p0, uint p1, uint p2, int p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe int WndOnWndMsg(CWnd* p0, uint p1, uint p2, int p3, int* p4);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndWindowProc(CWnd* p0, uint p1, uint p2, int p3);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe int WndOnAmbientProperty(CWnd* p0, COleControlSite* p1, int p2, tagVARIANT* p3);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int DialogPreTranslateMessage(CDialog* p0, tagMSG* p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int EnableWindow(HWND__* p0, int p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WndOnNotify(CWnd* p0, uint p1, int p2, int* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndOnCommand(CWnd* p0, uint p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WndReflectNotify(CWnd* p0, uint p1, int p2, int* p3);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndSetProxy(CWnd* p0, IAccessibleProxy* p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WndPutAccValue(CWnd* p0, tagVARIANT p1, char* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WndPutAccName(CWnd* p0, tagVARIANT p1, char* p2);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndAccDoDefaultAction(CWnd* p0, tagVARIANT p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndAccHitTest(CWnd* p0, int p1, int p2, tagVARIANT* p3);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WndAccNavigate(CWnd* p0, int p1, tagVARIANT p2, tagVARIANT* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndAccLocation(CWnd* p0, int* p1, int* p2, int* p3, int* p4, tagVARIANT p5);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WndAccSelect(CWnd* p0, int p1, tagVARIANT p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndGetAccDefaultAction(CWnd* p0, tagVARIANT p1, char** p2);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndGetAccSelection(CWnd* p0, tagVARIANT* p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WndGetAccFocus(CWnd* p0, tagVARIANT* p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndGetAccKeyboardShortcut(CWnd* p0, tagVARIANT p1, char** p2);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WndGetAccHelpTopic(CWnd* p0, char** p1, tagVARIANT p2, int* p3);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WndGetAccHelp(CWnd* p0, tagVARIANT p1, char** p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndGetAccState(CWnd* p0, tagVARIANT p1, tagVARIANT* p2);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WndGetAccRole(CWnd* p0, tagVARIANT p1, tagVARIANT* p2);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndGetAccDescription(CWnd* p0, tagVARIANT p1, char** p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WndGetAccValue(CWnd* p0, tagVARIANT p1, char** p2);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndGetAccName(CWnd* p0, tagVARIANT p1, char** p2);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WndGetAccChild(CWnd* p0, tagVARIANT p1, IDispatch** p2);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndGetAccChildCount(CWnd* p0, int* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndGetAccParent(CWnd* p0, IDispatch** p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WndEnsureStdObj(CWnd* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void WndEndModalLoop(CWnd* p0, int p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WndContinueModal(CWnd* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void WndWinHelp(CWnd* p0, uint p1, uint p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void WndHtmlHelp(CWnd* p0, uint p1, uint p2);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void WndWinHelpInternal(CWnd* p0, uint p1, uint p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe CScrollBar* WndGetScrollBarCtrl(CWnd* p0, int p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndOnToolHitTest(CWnd* p0, CPoint p1, tagTOOLINFOW* p2);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WndSetMenu(CWnd* p0, CMenu* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe CMenu* WndGetMenu(CWnd* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void WndCalcWindowRect(CWnd* p0, tagRECT* p1, uint p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe int WndPreCreateWindow(CWnd* p0, tagCREATESTRUCTW* p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WndDestroyWindow(CWnd* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndCreateEx(CWnd* p0, uint p1, char* p2, char* p3, uint p4, int p5, int p6, int p7, int p8, HWND__* p9, HMENU__* p10, void* p11);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe int WndCreateEx(CWnd* p0, uint p1, char* p2, char* p3, uint p4, tagRECT* p5, CWnd* p6, uint p7, void* p8);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe int WndCreate(CWnd* p0, char* p1, char* p2, uint p3, tagRECT* p4, CWnd* p5, uint p6, CCreateContext* p7);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void WndPreSubclassWindow(CWnd* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe AFX_INTERFACEMAP* WndGetInterfaceMap(CWnd* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe void WndOnFinalRelease(CWnd* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int DialogOnCmdMsg(CDialog* p0, uint p1, int p2, void* p3, AFX_CMDHANDLERINFO* p4);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CRuntimeClass* DialogGetRuntimeClass(CDialog* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DialogOnClose(CDialog* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void GdiplusShutdown(uint p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int KillTimer(HWND__* p0, uint p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DialogOnDestroy(CDialog* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int DrawIcon(HDC__* p0, int p1, int p2, HICON__* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int GetClientRect(HWND__* p0, tagRECT* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern int GetSystemMetrics(int p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DestroyPaintDC(CPaintDC* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe CPaintDC* ConstructPaintDC(CPaintDC* p0, CWnd* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	public static extern unsafe int IsIconic(HWND__* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe int WndDefault(CWnd* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int WndUpdateData(CWnd* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CStringT* AssignString(CStringT* p0, sbyte* p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe CWnd* GetDlgItem(CWnd* p0, int p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int EnableItem(CWnd* p0, int p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe Status GdiplusStartup(uint* p0, GdiplusStartupInput* p1, GdiplusStartupOutput* p2);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int ShowItem(CWnd* p0, int p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int SendMessageW(HWND__* p0, uint p1, uint p2, int p3);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe char* GetStringChars(CSimpleStringT* p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	public static extern unsafe int AppendMenuW(HMENU__* p0, uint p1, uint p2, char* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CStringT* ConstructString(CStringT* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CMenu* MenuFromHandle(HMENU__* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HMENU__* GetSystemMenu(HWND__* p0, int p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int DialogOnInitDialog(CDialog* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DDX_CBString(CDataExchange* p0, int p1, CStringT* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DDX_Radio(CDataExchange* p0, int p1, int* p2);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe AFX_MODULE_STATE* AfxGetModuleState();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe HICON__* LoadIconW(HINSTANCE__* p0, char* p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HINSTANCE__* AfxFindResourceHandle(char* p0, char* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	public static extern unsafe int LoadStringResource(CStringT* p0, uint p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CStringT* ConstructString(CStringT* p0, char* p1);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe AFX_MSGMAP* GetDialogMessageMap();

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CDialog* ConstructDialog(CDialog* p0, uint p1, CWnd* p2);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	public static extern unsafe int mbstowcs_s(uint* p0, char* p1, uint p2, sbyte* p3, uint p4);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int strcat_s(sbyte* p0, uint p1, sbyte* p2);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int CreateProcessW(char* p0, char* p1, _SECURITY_ATTRIBUTES* p2, _SECURITY_ATTRIBUTES* p3, int p4, uint p5, void* p6, char* p7, _STARTUPINFOW* p8, _PROCESS_INFORMATION* p9);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe char* _wcsdup(char* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe void DestroyClientDC(CClientDC* p0);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.ThisCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe CClientDC* ConstructClientDC(CClientDC* p0, CWnd* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe Status GdipBitmapUnlockBits(GpBitmap* p0, BitmapData* p1);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	public static extern unsafe Status GdipBitmapLockBits(GpBitmap* p0, Rect* p1, uint p2, int p3, BitmapData* p4);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	public static extern unsafe Status GdipCreateBitmapFromScan0(int p0, int p1, int p2, int p3, byte* p4, GpBitmap** p5);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe Status GdipCreateBitmapFromFile(char* p0, GpBitmap** p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe Status GdipGetImageHeight(GpImage* p0, uint* p1);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe Status GdipGetImageWidth(GpImage* p0, uint* p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe Status GdipCloneImage(GpImage* p0, GpImage** p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	public static extern unsafe Status GdipDrawImageRectI(GpGraphics* p0, GpImage* p1, int p2, int p3, int p4, int p5);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	public static extern unsafe Status GdipDeleteGraphics(GpGraphics* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe Status GdipCreateFromHWND(HWND__* p0, GpGraphics** p1);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe Status GdipDisposeImage(GpImage* p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	public static extern unsafe void* @new(uint p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* GdipAlloc(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.StdCall, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void GdipFree(void* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);

	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern void exit(int p0);

	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	public static extern unsafe sbyte* fgets(sbyte* p0, int p1, _iobuf* p2);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	[SuppressUnmanagedCodeSecurity]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	public static extern unsafe int strcpy_s(sbyte* p0, uint p1, sbyte* p2);

	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	public static extern unsafe int fclose(_iobuf* p0);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint fread(void* p0, uint p1, uint p2, _iobuf* p3);

	[DllImport("", SetLastError = true, CallingConvention = CallingConvention.Cdecl, EntryPoint = "")]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int fopen_s(_iobuf** p0, sbyte* p1, sbyte* p2);
#endif

	/// <summary>
	/// Returns false only when a loader-lock reason has been recorded, it is 0 or 1, and no vcclrit
	/// reason has been recorded. Every other combination allows native start-up to go ahead.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeStartupPermitted()
	{
		// uint.MaxValue means no reason was recorded, and then start-up is always permitted.
		if (__native_dllmain_reason == uint.MaxValue)
		{
			return true;
		}
		if (__native_vcclrit_reason != uint.MaxValue)
		{
			return true;
		}
		return __native_dllmain_reason != 1u && __native_dllmain_reason != 0u;
	}

	/// <summary>
	/// Does nothing useful itself. The call keeps a managed method in place as a callback target,
	/// and it always returns 0.
	/// </summary>
	internal unsafe static int KeepAliveCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsPerProcessInitialization()
	{
		// Per-process set-up is needed the first time, or when native start-up is still
		// uninitialized and the flags checked here are unset.
		return (IsDefaultAppDomain() && !perProcessInitialized) || (IsNativeStartupPermitted() && !nativeStarted && __native_startup_state == __enative_startup_state.__uninitialized);
	}

	internal static void ResetPerAppDomainInitialized()
	{
		perAppDomainInitialized = 0;
	}

	internal static void ResetUninitialized()
	{
		uninitialized = 0;
	}

	internal static void ResetNativeInitFlag()
	{
		nativeInitFlag = false;
	}

	internal static void ResetPerProcessState()
	{
		perProcessState = Progress.State.NotInProgress;
	}

	internal static void ResetNativeState()
	{
		nativeState = Progress.State.NotInProgress;
	}

	internal static void ResetPerAppDomainState()
	{
		perAppDomainState = Progress.State.NotInProgress;
	}

	internal static void ResetVtablesState()
	{
		vtablesState = Progress.State.NotInProgress;
	}

	internal unsafe static void InitializeDefaultAppDomain(LanguageSupport* t)
	{
		SetHandleMessage((gcroot*)t, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		InitializePerProcess();
	}

	[DebuggerStepThrough]
	internal unsafe static void RegisterDomainUnload(LanguageSupport* t)
	{
		SetHandleMessage((gcroot*)t, "The C++ module failed to load during registration for the unload events.\n");
		RegisterModuleUninitializer(new EventHandler(DomainUnload));
	}

	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs the native exit callback, then clears the start-up flags. When nativeCleanupNeeded is set,
	/// it also calls _cexit and resets the native state to uninitialized, so a later load starts from
	/// scratch.
	/// </summary>
	internal unsafe static int NativeExitCallback(void* cookie)
	{
		_exit_callback();
		perProcessInitialized = false;
		if (nativeCleanupNeeded)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			nativeCleanupNeeded = false;
		}
		nativeStarted = false;
		return 0;
	}

	/// <summary>
	/// Handler registered for domain unload. The atomic exchange on uninitialized makes the body
	/// run at most once per domain, even if it is raised more than once. The callback UninitializeModule
	/// runs only when the decremented counter moduleRefCount reaches zero.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		if (perAppDomainInitialized != 0 && Interlocked.Exchange(ref uninitialized, 1) == 0)
		{
			bool isLast = Interlocked.Decrement(ref moduleRefCount) == 0;
			_app_exit_callback();
			if (isLast)
			{
				UninitializeModule();
			}
		}
	}

	/// <summary>
	/// Undoes the count taken in LanguageSupportInitialize after a failed load. Any exception
	/// raised during cleanup is wrapped together with the original one, so neither is lost.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void LanguageSupportCleanup(LanguageSupport* t, Exception innerException)
	{
		try
		{
			bool isLast = Interlocked.Decrement(ref moduleRefCount) == 0;
			RunAppExitCallback();
			if (isLast)
			{
				UninitializeModule();
			}
		}
		catch (Exception value)
		{
			ThrowNestedModuleLoadException(innerException, value);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	/// <summary>
	/// The counter moduleRefCount is raised inside an empty try with the work in its finally block. Under
	/// constrained execution this keeps the increment and the setting of the flag from being split
	/// by an asynchronous exception. Cleanup then runs only if the count was actually taken.
	/// </summary>
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void LanguageSupportInitialize(LanguageSupport* t)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// This message is kept in the handle so that it can be reported if InitializeModule throws.
			SetHandleMessage((gcroot*)t, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref moduleRefCount);
				flag = true;
			}
			InitializeModule(t);
		}
		catch (Exception value)
		{
			if (flag)
			{
				LanguageSupportCleanup(t, value);
			}
			ThrowModuleLoadException(GetHandleMessage((gcroot*)t), value);
		}
		catch
		{
			if (flag)
			{
				LanguageSupportCleanup(t, null);
			}
			ThrowModuleLoadException(GetHandleMessage((gcroot*)t), null);
		}
	}

	internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* t)
	{
		AllocateMessageHandle((gcroot*)t);
		return t;
	}

	internal unsafe static void DestructLanguageSupport(LanguageSupport* t)
	{
		FreeMessageHandle((gcroot*)t);
	}

	/// <summary>
	/// Stores a GC handle as a 32-bit int at the start of t. This is valid only where pointers are
	/// 32 bits wide. The handle must be released with FreeMessageHandle.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static gcroot* AllocateMessageHandle(gcroot* t)
	{
		IntPtr handle = (IntPtr)GCHandle.Alloc(null);
		*(int*)t = handle.ToInt32();
		return t;
	}

	/// <summary>
	/// Frees the handle and clears the slot to 0. Calling this twice on the same slot reads the
	/// cleared value as a handle.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void FreeMessageHandle(gcroot* t)
	{
		nint result = new IntPtr(*(int*)t);
		GCHandle gCHandle = (GCHandle)result;
		gCHandle.Free();
		*(int*)t = 0;
	}

	/// <summary>
	/// Replaces the target of the stored handle. The slot must already have been set by
	/// AllocateMessageHandle.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static gcroot* SetHandleMessage(gcroot* t, string message)
	{
		nint result = new IntPtr(*(int*)t);
		GCHandle gCHandle = (GCHandle)result;
		gCHandle.Target = message;
		return t;
	}

	internal unsafe static string GetHandleMessage(gcroot* t)
	{
		nint result = new IntPtr(*(int*)t);
		GCHandle gCHandle = (GCHandle)result;
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Returns null until lockHandle has been set. Otherwise it returns the boxed GCHandle.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static ValueType GetLockHandle()
	{
		if (lockHandle != null)
		{
			nint result = new IntPtr(lockHandle);
			return (ValueType)GCHandle.FromIntPtr(result);
		}
		return null;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockInitialized()
	{
		return GetLockObject() != null;
	}

	/// <summary>
	/// Creates the lock object on the first reference and starts the count from 0. lockHandle is
	/// cleared before CreateLockHandle stores the new object.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static void AddLockReference()
	{
		if (!IsLockInitialized())
		{
			object lockObject = new object();
			lockHandle = null;
			CreateLockHandle(lockObject);
			lockRefCount = 0;
		}
		lockRefCount++;
	}

	/// <summary>
	/// Enter and exit do nothing and return false while no lock exists, so calls must be paired
	/// only when they return true.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnterLock()
	{
		bool result = false;
		if (IsLockInitialized())
		{
			Monitor.Enter(GetLockObject());
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ExitLock()
	{
		bool result = false;
		if (IsLockInitialized())
		{
			Monitor.Exit(GetLockObject());
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		AddLockReference();
		return IsLockInitialized();
	}

	/// <summary>
	/// When the count falls to zero, FreeLockHandle releases the lock. Releasing more references than were
	/// added drives the count below zero, and FreeLockHandle is then never called.
	/// </summary>
	[DebuggerStepThrough]
	internal static void ReleaseLockReference()
	{
		lockRefCount--;
		if (lockRefCount == 0)
		{
			FreeLockHandle();
		}
	}

	/// <summary>
	/// Reserves 128 bytes for the exit list. That is 32 slots of 4-byte pointers, which matches the
	/// size of 32 set here. The begin and end pointers start equal because the list is empty. The
	/// list is stored in encoded form and must be decoded before use.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		if (InitializeLock())
		{
			IntPtr memory = Marshal.AllocHGlobal(128);
			__onexitbegin_m = _encode_pointer(memory.ToPointer());
			__onexitend_m = __onexitbegin_m;
			__exit_list_size = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same set-up for the per-domain list. This version returns 1 even if the lock could not be
	/// initialized.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		if (InitializeLock())
		{
			IntPtr memory = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = _encode_pointer(memory.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// The token passed in is a metadata method token, not a real address. It is resolved against
	/// this module.
	/// </summary>
	[DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		IntPtr intPtr = GetThisModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer();
		return (delegate*<void*>)intPtr.ToPointer();
	}

	internal unsafe static void DestroyGrainbowApp(CGrainbowApp* t)
	{
		DestroyWinApp((CWinApp*)t);
	}

	internal unsafe static void ObjectDump(CObject* t, CDumpContext* dc)
	{
	}

	internal unsafe static void ObjectAssertValid(CObject* t)
	{
	}

	internal unsafe static void ObjectSerialize(CObject* t, CArchive* ar)
	{
	}

	/// <summary>
	/// Writes numero as exactly 10 ASCII decimal digits with leading zeros, for example 1234
	/// becomes "0000001234". No terminator is written, so the caller must supply at least 10 bytes
	/// and end the string itself.
	/// </summary>
	internal unsafe static void Conversione_Numero_Stringa(uint numero, sbyte* stringa)
	{
		uint num = 1000000000u;
		uint num2 = numero / 1000000000u;
		// The leading digit is the billions digit. Values from 1,000,000,000 to 4,294,967,295 give
		// 1 to 4 here, so the test always passes for a uint.
		if (num2 <= 9u)
		{
			*stringa = (sbyte)((byte)num2 + 48);
		}
		byte b = 1;
		do
		{
			uint divisore = num / 10u;
			// Takes the remainder below the current power of ten, then divides by the next power
			// down. For 1234 at the thousands step: 1234 % 10000 / 1000 = 1.
			num2 = numero % num / divisore;
			num = divisore;
			if (num2 <= 9u)
			{
				stringa[b] = (sbyte)((byte)num2 + 48);
			}
			b++;
		}
		while (b <= 9u);
	}

	/// <summary>
	/// Splits a packed 3-byte-per-pixel buffer into three planes, one per byte position. The byte
	/// order is taken as stored, so which planes hold red and blue depends on the layout of the
	/// source buffer. The three destinations need rows × columns bytes each. If either dimension is
	/// zero, nothing is written.
	/// </summary>
	internal unsafe static void Estrazione_Matrici_Red_Green_Blue_8bpp(byte* matrice_rgb_24bpp_originale, byte* matrice_red_8bpp, byte* matrice_green_8bpp, byte* matrice_blue_8bpp, uint righe_della_immagine, uint colonne_della_immagine)
	{
		uint num = righe_della_immagine * colonne_della_immagine;
		if (0u >= num)
		{
			return;
		}
		byte* ptr2 = matrice_rgb_24bpp_originale + 2;
		uint num2 = 0u;
		do
		{
			matrice_red_8bpp[num2] = ptr2[-2];
			matrice_green_8bpp[num2] = ptr2[-1];
			matrice_blue_8bpp[num2] = ptr2[0];
			ptr2 += 3;
			num2++;
		}
		while (num2 < num);
	}

	/// <summary>
	/// Averages the three planes into a grey value and writes it to all three bytes of each output
	/// pixel, giving a 24 bpp grey image. For example, (200 + 100 + 50) / 3 = 116. The sum is done
	/// in int, so its maximum of 765 cannot wrap. Integer division drops the fraction.
	/// </summary>
	internal unsafe static void Conversione_Matrici_RGB_8bpp_Grayscale_24bpp(byte* matrice_rgb_8bpp_red, byte* matrice_rgb_8bpp_green, byte* matrice_rgb_8bpp_blue, byte* matrice_grayscale_24bpp, uint righe_delle_matrici, uint colonne_delle_matrici)
	{
		uint num = righe_delle_matrici * colonne_delle_matrici;
		if (0u >= num)
		{
			return;
		}
		byte* ptr = matrice_grayscale_24bpp;
		uint num2 = 0u;
		do
		{
			byte b = (byte)((matrice_rgb_8bpp_blue[num2] + matrice_rgb_8bpp_red[num2] + matrice_rgb_8bpp_green[num2]) / 3);
			*ptr = b;
			ptr += 1;
			*ptr = b;
			ptr += 1;
			*ptr = b;
			ptr += 1;
			num2++;
		}
		while (num2 < num);
	}

	/// <summary>
	/// Inverts the colours of a filled disc in a 24 bpp buffer by replacing each channel value v
	/// with 255 − v. A disc that would cross the image border is skipped entirely, with no partial
	/// drawing. Applying the call twice with the same arguments restores the original pixels.
	/// </summary>
	internal unsafe static void Incastonatura_Cerchio_Negativo(byte* matrice_RGB_24bpp_del_supporto, uint righe_della_matrice, uint colonne_della_matrice, double riga_del_centro, double colonna_del_centro, double raggio)
	{
		// Holds the last row filled. Starting at the maximum value lets the first row always be
		// filled. Checking it stops a row from being inverted twice, which would undo the
		// inversion.
		uint num = uint.MaxValue;
		// Number of angle steps over a full turn: truncated radius × 36. Radius 5 gives 180 steps
		// of 2π/180 rad. A radius below about 0.028 truncates to 0 steps, so the step becomes
		// infinite.
		uint num2 = (uint)(raggio * 36.0);
		double num3 = 6.283185307 / (double)num2;
		if (riga_del_centro - raggio < 0.0 || riga_del_centro + raggio > (double)(righe_della_matrice - 1) || colonna_del_centro - raggio < 0.0 || colonna_del_centro + raggio > (double)(colonne_della_matrice - 1))
		{
			return;
		}
		// Only half the turn, from 0 to π, is walked. Each step fills a whole horizontal chord
		// between the mirrored columns, which covers both halves of the disc.
		uint num4 = num2 >> 1;
		uint num5 = 0u;
		double num6;
		uint num7;
		double value;
		do
		{
			num6 = (double)num5 * num3;
			// Row of the chord, rounded to the nearest integer by adding 0.5 and taking the floor.
			num7 = (uint)Math.Floor(riga_del_centro - Math.Cos(num6) * raggio + 0.5);
			double num8 = Math.Sin(num6) * raggio;
			value = num8 + colonna_del_centro + 0.5;
			if (num7 != num)
			{
				num = num7;
				uint num9 = (uint)Math.Floor(colonna_del_centro - num8 + 0.5);
				uint num10 = (uint)Math.Floor(value);
				// The left end never exceeds the right end except through rounding at the top and
				// bottom points, where the chord is skipped.
				if (num9 <= num10)
				{
					// The pointer starts on the middle byte of the pixel at the left end, so the
					// offsets −1, 0 and +1 reach all three channels.
					byte* ptr = matrice_RGB_24bpp_del_supporto + (num7 * colonne_della_matrice + num9) * 3 + 1;
					uint num11 = num10 - num9 + 1;
					do
					{
						ptr[-1] = (byte)(255 - ptr[-1]);
						*ptr = (byte)(255 - *ptr);
						ptr[1] = (byte)(255 - ptr[1]);
						ptr += 3;
						num11--;
					}
					while (num11 > 0);
				}
			}
			num5++;
		}
		while (num5 <= num4);
	}

	/// <summary>
	/// Single-point version of the circular sampler. It writes the bilinear grey value at
	/// (riga_del_punto, colonna_del_punto). Pixels at row + 1 and column + 1 are read, so the point
	/// must lie at least one pixel inside the right and bottom edges.
	/// </summary>
	internal unsafe static void Elaborazione_Segnatura_Puntuale(byte* matrice_grayscale_8bpp_di_supporto, uint righe_della_matrice, uint colonne_della_matrice, double riga_del_punto, double colonna_del_punto, double* puntatore_di_destinazione_segnatura)
	{
		uint num = (uint)Math.Floor(riga_del_punto);
		uint num2 = (uint)Math.Floor(colonna_del_punto);
		uint num3 = num + 1;
		uint num4 = num2 + 1;
		double num5 = colonna_del_punto - (double)num2;
		double num6 = riga_del_punto - (double)num;
		int num7 = (int)(num3 * colonne_della_matrice);
		double num8 = (double)num3 - riga_del_punto;
		double num9 = (double)num4 - colonna_del_punto;
		int num10 = (int)(num * colonne_della_matrice);
		*puntatore_di_destinazione_segnatura = (uint)matrice_grayscale_8bpp_di_supporto[num10 + (int)num2] * (num9 * num8) + (uint)matrice_grayscale_8bpp_di_supporto[num7 + (int)num4] * (num6 * num5) + (uint)matrice_grayscale_8bpp_di_supporto[num10 + (int)num4] * (num8 * num5) + (uint)matrice_grayscale_8bpp_di_supporto[num7 + (int)num2] * (num9 * num6);
	}

	/// <summary>
	/// Samples the grayscale image around a circle by bilinear interpolation and writes one value
	/// per sample. The count is truncated radius × 20, so radius 10 gives 200 samples. The count is
	/// written out even when it is zero, in which case nothing else is written. The destination
	/// must hold that many doubles. The whole circle plus one pixel right and below must lie inside
	/// the image, because nothing here checks bounds.
	/// </summary>
	internal unsafe static void Elaborazione_Segnatura_Circolare(byte* matrice_grayscale_8bpp_di_supporto, uint righe_della_matrice, uint colonne_della_matrice, double riga_del_centro_area, double colonna_del_centro_area, double raggio_della_area, double* vettore_di_destinazione_segnatura, uint* lunghezza_del_vettore_di_destinazione)
	{
		uint num = (uint)(raggio_della_area * 20.0);
		// Angle between neighbouring samples. With 200 samples it is 2π/200.
		double num2 = 6.283185307 / (double)num;
		*lunghezza_del_vettore_di_destinazione = num;
		uint num3 = 0u;
		if (0u >= num)
		{
			return;
		}
		do
		{
			double num4 = (double)num3 * num2;
			// Sample 0 is straight above the centre, at row minus the radius. Successive samples
			// then move towards decreasing columns. Signatures compared by shift must use this
			// same start and direction.
			double num5 = riga_del_centro_area - Math.Cos(num4) * raggio_della_area;
			double num6 = colonna_del_centro_area - Math.Sin(num4) * raggio_della_area;
			// These truncations assume non-negative coordinates. A point left of or above the
			// image has no valid pixel index.
			uint num7 = (uint)Math.Floor(num5);
			uint num8 = (uint)Math.Floor(num6);
			uint num9 = num7 + 1;
			uint num10 = num8 + 1;
			double num11 = num6 - (double)num8;
			double num12 = num5 - (double)num7;
			int num13 = (int)(num9 * colonne_della_matrice);
			double num14 = (double)num10 - num6;
			double num15 = (double)num9 - num5;
			int num16 = (int)(num7 * colonne_della_matrice);
			// Bilinear blend of the four neighbouring pixels. The four weights sum to 1. For the
			// point (4.25, 7.5), the top-left pixel (4, 7) gets weight 0.75 × 0.5 = 0.375.
			vettore_di_destinazione_segnatura[num3] = (uint)matrice_grayscale_8bpp_di_supporto[num13 + (int)num10] * (num12 * num11) + (uint)matrice_grayscale_8bpp_di_supporto[num16 + (int)num8] * (num15 * num14) + (uint)matrice_grayscale_8bpp_di_supporto[num16 + (int)num10] * (num15 * num11) + (uint)matrice_grayscale_8bpp_di_supporto[num13 + (int)num8] * (num14 * num12);
			num3++;
		}
		while (num3 < num);
	}

	/// <summary>
	/// Tests whether the database signature matches some circular shift of the current-image
	/// signature. Each shift, spostamento, is an offset into the current signature. A shift is
	/// accepted only if every sample differs by no more than precisione_cromatica_della_ricerca.
	/// Among the accepted shifts, the one with the smallest sum of absolute differences wins.
	/// Returns 1 and writes the angle of that shift in degrees, or returns 0 and leaves the angle
	/// untouched. Both signatures must hold at least dimensione_delle_segnature samples.
	/// </summary>
	internal unsafe static int Esistenza_Rotazione_Segnatura_Congruente(double* segnatura_current_image, double* segnatura_database_image, uint dimensione_delle_segnature, double* puntatore_angolo_congruente)
	{
		uint spostamento_migliore = 0u;
		// Angle step per sample. With 200 samples it is 2π/200, about 0.0314 rad or 1.8 degrees.
		double passo_angolare = 6.283185307 / dimensione_delle_segnature;
		// Starting best sum, larger than any sum that can pass the tolerance test, so the first
		// shift that passes always replaces it.
		double somma_migliore = 4.294967295E+09;
		uint result = 0u;
		uint spostamento = 0u;
		// An empty signature has no shift to test and reports no match.
		if (0u >= dimensione_delle_segnature)
		{
			return 0;
		}
		// The tolerance is truncated to a whole number before the comparison, so fractional
		// tolerances behave like their integer part.
		double tolleranza = (uint)precisione_cromatica_della_ricerca;
		while (true)
		{
			double somma = 0.0;
			uint indice = 0u;
			while (true)
			{
				// The modulo wraps the index around the ring. With 200 samples, shift 150 and
				// index 60, the current sample read is (60 + 150) % 200 = 10.
				double differenza = Math.Abs(segnatura_database_image[indice] - segnatura_current_image[(indice + spostamento) % dimensione_delle_segnature]);
				// One sample outside the tolerance rejects the whole shift at once, so the
				// remaining samples are never summed.
				if (differenza > tolleranza)
				{
					break;
				}
				somma = differenza + somma;
				indice++;
				// Only a shift whose samples all passed reaches this point. The strict less-than
				// keeps the lowest shift when two sums are equal.
				if (indice >= dimensione_delle_segnature)
				{
					result = 1u;
					if (somma < somma_migliore)
					{
						somma_migliore = somma;
						spostamento_migliore = spostamento;
					}
					break;
				}
			}
			spostamento++;
			if (spostamento >= dimensione_delle_segnature)
			{
				break;
			}
		}
		if (result != 0)
		{
			*puntatore_angolo_congruente = spostamento_migliore * passo_angolare * 180.0 / 3.1415926535;
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Writes into the destination an image rotated by angolo_di_rotazione (in radians) about the
	/// given centre and shifted by the given row and column offsets. Each destination pixel maps
	/// back to a source position, which is read with bilinear interpolation and rounded to the
	/// nearest integer. Positions outside the source become 0 (black). Both buffers are rows ×
	/// columns bytes and must not overlap. At least two rows and two columns are required, because
	/// the loop bounds are count − 1 as unsigned values and each value blends a 2 × 2 block.
	/// </summary>
	internal unsafe static void Rototraslazione_Matrice_Grayscale_8bpp(byte* matrice_grayscale_da_rototraslare, byte* matrice_grayscale_rototraslata, uint righe_delle_matrici, uint colonne_delle_matrici, double traslazione_in_righe, double traslazione_in_colonne, double riga_del_centro_di_rotazione, double colonna_del_centro_di_rotazione, double angolo_di_rotazione)
	{
		uint ultima_riga = righe_delle_matrici - 1;
		// The rotation uses the negated angle because it maps destination pixels back to their
		// source positions.
		double angolo_inverso = -angolo_di_rotazione;
		double coseno = Math.Cos(angolo_inverso);
		double seno = Math.Sin(angolo_inverso);
		byte* ptr = matrice_grayscale_rototraslata;
		uint riga = 0u;
		do
		{
			uint colonna = 0u;
			uint ultima_colonna = colonne_delle_matrici - 1;
			double distanza_in_righe = riga - riga_del_centro_di_rotazione;
			double coseno_per_distanza_in_righe = coseno * distanza_in_righe;
			double seno_per_distanza_in_righe = seno * distanza_in_righe;
			do
			{
				double distanza_in_colonne = colonna - colonna_del_centro_di_rotazione;
				double riga_sorgente = coseno_per_distanza_in_righe - seno * distanza_in_colonne + riga_del_centro_di_rotazione - traslazione_in_righe;
				double colonna_sorgente = coseno * distanza_in_colonne + seno_per_distanza_in_righe + colonna_del_centro_di_rotazione - traslazione_in_colonne;
				if (riga_sorgente < 0.0 || riga_sorgente > righe_delle_matrici - 1 || colonna_sorgente < 0.0 || colonna_sorgente > colonne_delle_matrici - 1)
				{
					ptr[colonna] = 0;
				}
				else
				{
					// A position exactly on the last row or column blends from the block that ends
					// there, with all its weight on that edge, so no +1 neighbour lies past it.
					uint riga_in_alto = Math.Min((uint)Math.Floor(riga_sorgente), righe_delle_matrici - 2);
					uint colonna_a_sinistra = Math.Min((uint)Math.Floor(colonna_sorgente), colonne_delle_matrici - 2);
					uint riga_in_basso = riga_in_alto + 1;
					uint colonna_a_destra = colonna_a_sinistra + 1;
					double peso_destra = colonna_sorgente - colonna_a_sinistra;
					double peso_basso = riga_sorgente - riga_in_alto;
					int inizio_riga_in_basso = (int)(riga_in_basso * colonne_delle_matrici);
					double peso_sinistra = colonna_a_destra - colonna_sorgente;
					double peso_alto = riga_in_basso - riga_sorgente;
					int inizio_riga_in_alto = (int)(riga_in_alto * colonne_delle_matrici);
					// Adding 0.5 and taking the floor rounds the value. The mask keeps the result
					// within one byte.
					ptr[colonna] = (byte)((uint)Math.Floor(matrice_grayscale_da_rototraslare[inizio_riga_in_alto + (int)colonna_a_sinistra] * (peso_alto * peso_sinistra) + matrice_grayscale_da_rototraslare[inizio_riga_in_basso + (int)colonna_a_destra] * (peso_basso * peso_destra) + matrice_grayscale_da_rototraslare[inizio_riga_in_alto + (int)colonna_a_destra] * (peso_alto * peso_destra) + matrice_grayscale_da_rototraslare[inizio_riga_in_basso + (int)colonna_a_sinistra] * (peso_sinistra * peso_basso) + 0.5) & 0xFFu);
				}
				colonna++;
			}
			while (colonna <= ultima_colonna);
			riga++;
			ptr += colonne_delle_matrici;
		}
		while (riga <= ultima_riga);
	}

	internal unsafe static void FreeGdiplusMemory(void* in_pVoid)
	{
		GdipFree(in_pVoid);
	}

	internal unsafe static void DestroyAboutDlg(CAboutDlg* t)
	{
		DestroyDialog((CDialog*)t);
	}

	internal unsafe static void AboutDlgDoDataExchange(CAboutDlg* t, CDataExchange* pDX)
	{
	}

	/// <summary>
	/// Binds the radio group and three combo-box strings to fields at fixed byte offsets in the
	/// dialog object. These offsets must stay in step with the layout of CGrainbowDlg.
	/// </summary>
	internal unsafe static void GrainbowDlgDoDataExchange(CGrainbowDlg* t, CDataExchange* pDX)
	{
		DDX_Radio(pDX, 1009, (int*)((byte*)t + 120));
		DDX_CBString(pDX, 1016, (CStringT*)((byte*)t + 124));
		DDX_CBString(pDX, 1015, (CStringT*)((byte*)t + 128));
		DDX_CBString(pDX, 1017, (CStringT*)((byte*)t + 132));
	}

	internal unsafe static AFX_MSGMAP* GetGrainbowDlgMessageMap(CGrainbowDlg* t)
	{
		return GetGrainbowDlgThisMessageMap();
	}

	internal unsafe static HICON__* GetGrainbowDlgIcon(CGrainbowDlg* t)
	{
		return *(HICON__**)((byte*)t + 116);
	}

	/// <summary>
	/// Each timer tick processes one step. The branch depends on immagine_corrente_inesistente:
	/// when it is 0, the stored current image is processed, and otherwise a capture is taken first.
	/// Either way, the image counts as loaded afterwards.
	/// </summary>
	internal unsafe static void GrainbowDlgOnTimer(CGrainbowDlg* t, uint nIDEvent)
	{
		if (immagine_corrente_inesistente == 0)
		{
			Scansione_Elaborazione_Visualizzazione((CWnd*)t);
		}
		else
		{
			Scansione_Cattura_Elaborazione_Visualizzazione((CWnd*)t);
		}
		immagine_corrente_caricata = 1u;
		WndDefault((CWnd*)t);
	}

	/// <summary>
	/// Restores the stopped state: the controls are re-enabled and the two buttons swap visibility.
	/// The search flags are cleared and modifica_parametri_ricerca is set. Timer 1 is restarted at
	/// 100 ms.
	/// </summary>
	internal unsafe static void GrainbowDlgOnStop(CGrainbowDlg* t)
	{
		ShowItem(GetDlgItem((CWnd*)t, 1002), 1);
		ShowItem(GetDlgItem((CWnd*)t, 1001), 0);
		EnableItem(GetDlgItem((CWnd*)t, 1017), 1);
		EnableItem(GetDlgItem((CWnd*)t, 1016), 1);
		EnableItem(GetDlgItem((CWnd*)t, 1015), 1);
		EnableItem(GetDlgItem((CWnd*)t, 1009), 1);
		EnableItem(GetDlgItem((CWnd*)t, 1010), 1);
		EnableItem(GetDlgItem((CWnd*)t, 1011), 1);
		EnableItem(GetDlgItem((CWnd*)t, 1012), 1);
		EnableItem(GetDlgItem((CWnd*)t, 1005), 1);
		EnableItem(GetDlgItem((CWnd*)t, 1006), 1);
		EnableItem(GetDlgItem((CWnd*)t, 1004), 1);
		EnableItem(GetDlgItem((CWnd*)t, 1003), 1);
		EnableItem(GetDlgItem((CWnd*)t, 1007), 1);
		EnableItem(GetDlgItem((CWnd*)t, 1008), 1);
		// The window handle is read at offset 32 of the object. The timer is killed before it is
		// set again, so only one timer with id 1 is ever running.
		KillTimer(*(HWND__**)((byte*)t + 32), 1u);
		fine_del_database = 0u;
		corrispondenza_strutturale = 0u;
		corrispondenza_puntuale = 0u;
		modifica_parametri_ricerca = 1u;
		SetTimer(*(HWND__**)((byte*)t + 32), 1u, 100u, null);
	}

	/// <summary>
	/// The current-image signatures and their average, and then the database image, are prepared
	/// before the controls are locked and the timer starts. Ticks therefore never see data that is
	/// only partly built.
	/// </summary>
	internal unsafe static void GrainbowDlgOnStart(CGrainbowDlg* t)
	{
		Filtrazione_Conversione_Grayscale_8bpp_Segnature_Current_Image();
		Istogramma_Media_Delle_Segnature_Area_Current_Image();
		Filtrazione_Conversione_Grayscale_8bpp_Database_Image();
		ShowItem(GetDlgItem((CWnd*)t, 1001), 1);
		ShowItem(GetDlgItem((CWnd*)t, 1002), 0);
		EnableItem(GetDlgItem((CWnd*)t, 1017), 0);
		EnableItem(GetDlgItem((CWnd*)t, 1016), 0);
		EnableItem(GetDlgItem((CWnd*)t, 1015), 0);
		EnableItem(GetDlgItem((CWnd*)t, 1009), 0);
		EnableItem(GetDlgItem((CWnd*)t, 1010), 0);
		EnableItem(GetDlgItem((CWnd*)t, 1011), 0);
		EnableItem(GetDlgItem((CWnd*)t, 1012), 0);
		EnableItem(GetDlgItem((CWnd*)t, 1005), 0);
		EnableItem(GetDlgItem((CWnd*)t, 1006), 0);
		EnableItem(GetDlgItem((CWnd*)t, 1004), 0);
		EnableItem(GetDlgItem((CWnd*)t, 1003), 0);
		EnableItem(GetDlgItem((CWnd*)t, 1007), 0);
		EnableItem(GetDlgItem((CWnd*)t, 1008), 0);
		KillTimer(*(HWND__**)((byte*)t + 32), 1u);
		// Starts the database counter two below uint.MaxValue. The counter is advanced elsewhere,
		// so its starting value depends on how many increments come before the first use.
		progressivo_immagine_database = uint.MaxValue - 1;
		modifica_parametri_ricerca = 0u;
		// Sets the tick period from the processing rate: 4 images per second gives 250 ms. A rate
		// of 0 divides by zero, and rates above 1000 give 0 ms.
		SetTimer(*(HWND__**)((byte*)t + 32), 1u, 1000u / immagini_elaborate_per_secondo, null);
	}

	internal unsafe static int DialogCreate(CDialog* t, uint nIDTemplate, CWnd* pParentWnd)
	{
		// Passes the template id as an integer resource name, keeping only its low 16 bits. An id
		// of 0x10065 therefore becomes 0x65.
		return DialogCreate(t, (char*)(nIDTemplate & 0xFFFFu), pParentWnd);
	}

	internal unsafe static void EnableDialogWindow(CWnd* t)
	{
		EnableWindow(*(HWND__**)((byte*)t + 32), 1);
	}

	internal unsafe static void DisableDialogWindow(CWnd* t)
	{
		EnableWindow(*(HWND__**)((byte*)t + 32), 0);
	}
}
