// Stand-in for the native type declarations of MFC, Win32, ATL, GDI+ and the C++/CLI runtime that
// Module1 reaches: fixed-size structs in the decompiled style, read and written through byte offsets.
// Layout used here: offset 0 the vtable (void**), offset 32 the HWND; CDialog keeps its template id at
// 40 and its parent CWnd* at 48; CDataExchange keeps m_bSaveAndValidate at 0 and its window at 8.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct CObject { }

[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct CDumpContext { }

[StructLayout(LayoutKind.Sequential, Size = 88)]
[NativeCppClass]
internal struct CArchive { }

[StructLayout(LayoutKind.Sequential, Size = 84)]
[NativeCppClass]
internal struct CWnd { }

[StructLayout(LayoutKind.Sequential, Size = 116)]
[NativeCppClass]
internal struct CDialog { }

[StructLayout(LayoutKind.Sequential, Size = 200)]
[NativeCppClass]
internal struct CWinApp { }

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct CDataExchange { }

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct HWND__ { }

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct HICON__ { }

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct HMENU__ { }

[StructLayout(LayoutKind.Sequential, Size = 1)]
[NativeCppClass]
internal struct HINSTANCE__ { }

[StructLayout(LayoutKind.Sequential, Size = 104)]
[NativeCppClass]
internal struct _STARTUPINFOW { }

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct _PROCESS_INFORMATION { }

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct _SECURITY_ATTRIBUTES { }

internal struct tagRECT
{
	public int left;
	public int top;
	public int right;
	public int bottom;
}

/// <summary>One message-map row: message, notification code, id range, signature and handler.</summary>
internal unsafe struct AFX_MSGMAP_ENTRY
{
	public uint nMessage;
	public uint nCode;
	public uint nID;
	public uint nLastID;
	public nuint nSig;
	public void* pfn;
}

/// <summary>A message map: the function giving the base map (or null) and the rows, ended by a null pfn.</summary>
internal unsafe struct AFX_MSGMAP
{
	public void* pfnGetBaseMap;
	public AFX_MSGMAP_ENTRY* lpEntries;
}

internal enum __enative_startup_state
{
	__uninitialized,
	__initializing,
	__initialized
}

namespace ATL
{
	/// <summary>A CString slot: 4 bytes holding a pinned GCHandle of a .NET string.</summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct CSimpleStringT { }

	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct CStringT { }
}

namespace Gdiplus
{
	internal enum Status
	{
		Ok = 0,
		InvalidParameter = 2,
		FileNotFound = 10,
		UnknownImageFormat = 13
	}

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[NativeCppClass]
	internal struct GpImage { }

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[NativeCppClass]
	internal struct GpBitmap { }

	[StructLayout(LayoutKind.Sequential, Size = 1)]
	[NativeCppClass]
	internal struct GpGraphics { }

	internal struct Rect
	{
		public int X;
		public int Y;
		public int Width;
		public int Height;
	}

	internal unsafe struct BitmapData
	{
		public uint Width;
		public uint Height;
		public int Stride;
		public int PixelFormat;
		public void* Scan0;
		public nuint Reserved;
	}
}

namespace CrtImplementationDetails
{
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct LanguageSupport { }

	/// <summary>The message-handle slot at offset 0 of LanguageSupport.</summary>
	[StructLayout(LayoutKind.Sequential, Size = 4)]
	[NativeCppClass]
	internal struct gcroot { }

	internal class Progress
	{
		internal enum State
		{
			NotInProgress,
			Started,
			Finished
		}
	}

	internal class ThisModule { }
}
