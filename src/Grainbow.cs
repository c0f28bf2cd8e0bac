/*
 * Sets up the application object and its main and About dialogs as raw structures in unmanaged
 * memory. Each object's first pointer aims at a table of function pointers that Vtable builds once
 * per type. appDomainInitializers lists InitializeTheApp, which constructs theApp and registers
 * its teardown, and Main hands control to the C runtime start-up. The application's one slot runs
 * the main dialog modally. That dialog adds an About item to its system menu and routes that item,
 * timer ticks and the Start and Stop buttons through its own message map, which falls back to the
 * plain dialog map.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using CrtImplementationDetails;
using ATL;

[StructLayout(LayoutKind.Sequential, Size = 200)]
[NativeCppClass]
internal struct CGrainbowApp { }

/// <summary>CDialog, then 116 m_hIcon, 120 the radio index, 124 / 128 / 132 the strings of combos
/// 1016 / 1015 / 1017.</summary>
[StructLayout(LayoutKind.Sequential, Size = 136)]
[NativeCppClass]
internal struct CGrainbowDlg { }

[StructLayout(LayoutKind.Sequential, Size = 116)]
[NativeCppClass]
internal struct CAboutDlg { }

internal partial class Module1
{
	// The application object, at a fixed address outside the managed heap.
	internal static unsafe CGrainbowApp* theApp = (CGrainbowApp*)Marshal.AllocHGlobal(sizeof(CGrainbowApp));

	// The module's app-domain initialisers, as method tokens resolved by the start-up.
	internal static readonly int[] appDomainInitializers = { new Action(InitializeTheApp).Method.MetadataToken };

	/// <summary>
	/// Built when the first application is constructed and shared by every later one; its only slot
	/// is GrainbowAppInitInstance.
	/// </summary>
	private static unsafe void** grainbowAppVtable;

	/// <summary>
	/// Shared by every main dialog in the slot order that DialogDoModal and WndUpdateData index:
	/// [0] message map, [1] data exchange, [2] OnInitDialog.
	/// </summary>
	private static unsafe void** grainbowDlgVtable;

	/// <summary>
	/// The same three slots for the About dialog, with the plain dialog's OnInitDialog in slot 2.
	/// </summary>
	private static unsafe void** aboutDlgVtable;

	/// <summary>
	/// Built on first use by GetGrainbowDlgThisMessageMap and kept for the life of the process.
	/// </summary>
	private static unsafe AFX_MSGMAP* grainbowDlgMessageMap;

	[STAThread]
	internal static unsafe int Main()
	{
		LanguageSupport languageSupport;
		ConstructLanguageSupport(&languageSupport);
		// The finally destroys the language support even when initialisation or the start-up
		// throws.
		try
		{
			LanguageSupportInitialize(&languageSupport);
			// The start-up's result becomes the process exit code.
			return (int)_wWinMainCRTStartup();
		}
		finally
		{
			DestructLanguageSupport(&languageSupport);
		}
	}

	/// <summary>Constructs theApp and registers its destructor on the app-domain exit list.</summary>
	internal static unsafe void InitializeTheApp()
	{
		// Registration comes after construction, so the exit list only ever holds a built object.
		ConstructGrainbowApp(theApp);
		_atexit_m_appdomain((void*)(delegate*<void>)&DestroyTheApp);
	}

	internal static unsafe void DestroyTheApp()
	{
		DestroyGrainbowApp(theApp);
	}

	/// <summary>
	/// Copies the slot pointers into one unmanaged array that is never freed, because every object
	/// of the type points at it. Three slots take 3 × 8 = 24 bytes on 64 bits.
	/// </summary>
	private static unsafe void** Vtable(params IntPtr[] slots)
	{
		void** vtable = (void**)Marshal.AllocHGlobal(slots.Length * sizeof(void*));
		for (int i = 0; i < slots.Length; i++)
		{
			vtable[i] = (void*)slots[i];
		}
		return vtable;
	}

	internal static unsafe CGrainbowApp* ConstructGrainbowApp(CGrainbowApp* t)
	{
		// The base runs first and the vtable pointer at offset 0 is written after it, so the base
		// cannot leave its own value there.
		ConstructWinApp((CWinApp*)t, null);
		if (grainbowAppVtable == null)
		{
			grainbowAppVtable = Vtable((IntPtr)(delegate*<CGrainbowApp*, int>)&GrainbowAppInitInstance);
		}
		*(void***)t = grainbowAppVtable;
		return t;
	}

	/// <summary>Runs the main dialog modally; returning 0 ends the application.</summary>
	internal static unsafe int GrainbowAppInitInstance(CGrainbowApp* t)
	{
		// The dialog lives on the stack only for the modal run and is destroyed before returning,
		// which releases its three strings.
		CGrainbowDlg dlg;
		ConstructGrainbowDlg(&dlg, null);
		DialogDoModal((CDialog*)&dlg);
		DestroyGrainbowDlg(&dlg);
		return 0;
	}

	internal static unsafe CGrainbowDlg* ConstructGrainbowDlg(CGrainbowDlg* t, CWnd* pParent)
	{
		// Template 102. ConstructDialog writes null to the first pointer, so the vtable must be
		// stored after this call.
		ConstructDialog((CDialog*)t, 102u, pParent);
		if (grainbowDlgVtable == null)
		{
			grainbowDlgVtable = Vtable((IntPtr)(delegate*<CGrainbowDlg*, AFX_MSGMAP*>)&GetGrainbowDlgMessageMap, (IntPtr)(delegate*<CGrainbowDlg*, CDataExchange*, void>)&GrainbowDlgDoDataExchange, (IntPtr)(delegate*<CGrainbowDlg*, int>)&GrainbowDlgOnInitDialog);
		}
		*(void***)t = grainbowDlgVtable;
		// The icon first: on 64 bits its handle overlaps the radio index, which keeps its low 32 bits.
		*(HICON__**)((byte*)t + 116) = LoadIconW(null, (char*)128);
		*(int*)((byte*)t + 120) = 3;
		// The literals are pinned so the string constructors can read them. Images per second
		// (124) start at 4, and both the tolerance (128) and the radius (132) start at 10.
		fixed (char* quattro = "4", dieci = "10")
		{
			ConstructString((CStringT*)((byte*)t + 124), quattro);
			ConstructString((CStringT*)((byte*)t + 128), dieci);
			ConstructString((CStringT*)((byte*)t + 132), dieci);
		}
		return t;
	}

	internal static unsafe void DestroyGrainbowDlg(CGrainbowDlg* t)
	{
		// The strings are released in reverse construction order, then the base dialog, which also
		// disposes its window.
		DestroyString((CStringT*)((byte*)t + 132));
		DestroyString((CStringT*)((byte*)t + 128));
		DestroyString((CStringT*)((byte*)t + 124));
		DestroyDialog((CDialog*)t);
	}

	internal static unsafe CAboutDlg* ConstructAboutDlg(CAboutDlg* t)
	{
		ConstructDialog((CDialog*)t, 100u, null);
		if (aboutDlgVtable == null)
		{
			aboutDlgVtable = Vtable((IntPtr)(delegate*<CAboutDlg*, AFX_MSGMAP*>)&GetAboutDlgMessageMap, (IntPtr)(delegate*<CAboutDlg*, CDataExchange*, void>)&AboutDlgDoDataExchange, (IntPtr)(delegate*<CDialog*, int>)&DialogOnInitDialog);
		}
		*(void***)t = aboutDlgVtable;
		return t;
	}

	internal static unsafe AFX_MSGMAP* GetAboutDlgMessageMap(CAboutDlg* t)
	{
		// The About dialog has no entries of its own, so it uses the plain dialog map, which
		// handles only OK and Cancel.
		return GetDialogMessageMap();
	}

	/// <summary>Adds the About item (string 101) to the system menu after a separator, then starts stopped.</summary>
	internal static unsafe int GrainbowDlgOnInitDialog(CGrainbowDlg* t)
	{
		// The base runs data exchange with save 0, pushing the radio index and combo strings into
		// the controls before the menu is touched.
		DialogOnInitDialog((CDialog*)t);
		// The window handle is read from offset 32; with no window, GetSystemMenu gives null and
		// the menu step is skipped.
		HMENU__* pSysMenu = GetSystemMenu(*(HWND__**)((byte*)t + 32), 0);
		if (pSysMenu != null)
		{
			CStringT strAboutMenu;
			ConstructString(&strAboutMenu);
			LoadStringResource(&strAboutMenu, 101u);
			AppendMenuW(pSysMenu, MF_SEPARATOR, 0u, null);
			// Item id 0x10 is the value GrainbowDlgOnSysCommand tests for.
			AppendMenuW(pSysMenu, 0u, 0x10u, GetStringChars((CSimpleStringT*)&strAboutMenu));
			DestroyString(&strAboutMenu);
		}
		// The Stop handler runs so the dialog opens as it would after a Stop click.
		GrainbowDlgOnStop(t);
		return 1;
	}

	internal static unsafe void GrainbowDlgOnSysCommand(CGrainbowDlg* t, uint nID, int lParam)
	{
		// The low four bits are masked off. For example, 0x10 and 0x13 both open About, while 0x20
		// goes to WndDefault.
		if ((nID & 0xFFF0) == 0x10)
		{
			CAboutDlg dlgAbout;
			ConstructAboutDlg(&dlgAbout);
			DialogDoModal((CDialog*)&dlgAbout);
			DestroyAboutDlg(&dlgAbout);
		}
		else
		{
			WndDefault((CWnd*)t);
		}
	}

	/// <summary>
	/// nID and nLastID are equal, so the entry matches a single id; fields left unset stay zero,
	/// which gives nCode 0.
	/// </summary>
	private static unsafe AFX_MSGMAP_ENTRY MessageEntry(uint nMessage, uint nID, void* pfn)
	{
		return new AFX_MSGMAP_ENTRY { nMessage = nMessage, nID = nID, nLastID = nID, pfn = pfn };
	}

	/// <summary>The main dialog's message map, built once; its base is the dialog's map.</summary>
	internal static unsafe AFX_MSGMAP* GetGrainbowDlgThisMessageMap()
	{
		if (grainbowDlgMessageMap == null)
		{
			// Five entries plus a zeroed terminator, because WndDispatch stops at the first entry
			// whose pfn is null.
			AFX_MSGMAP_ENTRY* entries = (AFX_MSGMAP_ENTRY*)Marshal.AllocHGlobal(6 * sizeof(AFX_MSGMAP_ENTRY));
			entries[0] = MessageEntry(WM_SYSCOMMAND, 0u, (void*)(delegate*<CGrainbowDlg*, uint, int, void>)&GrainbowDlgOnSysCommand);
			entries[1] = MessageEntry(0x37u, 0u, (void*)(delegate*<CGrainbowDlg*, HICON__*>)&GetGrainbowDlgIcon);
			entries[2] = MessageEntry(WM_TIMER, 0u, (void*)(delegate*<CGrainbowDlg*, uint, void>)&GrainbowDlgOnTimer);
			entries[3] = MessageEntry(WM_COMMAND, 1002u, (void*)(delegate*<CGrainbowDlg*, void>)&GrainbowDlgOnStart);
			entries[4] = MessageEntry(WM_COMMAND, 1001u, (void*)(delegate*<CGrainbowDlg*, void>)&GrainbowDlgOnStop);
			entries[5] = default(AFX_MSGMAP_ENTRY);
			AFX_MSGMAP* map = (AFX_MSGMAP*)Marshal.AllocHGlobal(sizeof(AFX_MSGMAP));
			// Messages with no match here continue in the plain dialog map, so OK and Cancel still
			// close the dialog.
			map->pfnGetBaseMap = (void*)(delegate*<AFX_MSGMAP*>)&GetDialogMessageMap;
			map->lpEntries = entries;
			grainbowDlgMessageMap = map;
		}
		return grainbowDlgMessageMap;
	}
}
