// Stand-in for the GDI+ flat API over System.Drawing (libgdiplus under Mono): GpImage*, GpBitmap* and
// GpGraphics* are GCHandles of the .NET objects; statuses are GDI+'s. Also CreateProcessW from kernel32,
// which starts the first word of the command line (found on PATH) without waiting.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Gdiplus;
using BitmapData = Gdiplus.BitmapData;

internal partial class Module1
{
	private static unsafe void* GdiplusHandle(object target)
	{
		return GCHandle.ToIntPtr(GCHandle.Alloc(target)).ToPointer();
	}

	private static unsafe T GdiplusObject<T>(void* handle) where T : class
	{
		return handle == null ? null : GCHandle.FromIntPtr((IntPtr)handle).Target as T;
	}

	public static unsafe Status GdipCreateBitmapFromFile(char* filename, GpBitmap** bitmap)
	{
		string path = new string(filename);
		if (!File.Exists(path))
		{
			return Status.FileNotFound;
		}
		try
		{
			*bitmap = (GpBitmap*)GdiplusHandle(new Bitmap(path));
			return Status.Ok;
		}
		catch (Exception)
		{
			return Status.UnknownImageFormat;
		}
	}

	public static unsafe Status GdipGetImageWidth(GpImage* image, uint* width)
	{
		Image picture = GdiplusObject<Image>(image);
		if (picture == null)
		{
			return Status.InvalidParameter;
		}
		*width = (uint)picture.Width;
		return Status.Ok;
	}

	public static unsafe Status GdipGetImageHeight(GpImage* image, uint* height)
	{
		Image picture = GdiplusObject<Image>(image);
		if (picture == null)
		{
			return Status.InvalidParameter;
		}
		*height = (uint)picture.Height;
		return Status.Ok;
	}

	/// <summary>Locks the rectangle in the asked format; Reserved keeps the .NET lock for the unlock.</summary>
	public static unsafe Status GdipBitmapLockBits(GpBitmap* bitmap, Rect* rect, uint flags, int format, BitmapData* lockedBitmapData)
	{
		Bitmap picture = GdiplusObject<Bitmap>(bitmap);
		if (picture == null)
		{
			return Status.InvalidParameter;
		}
		Rectangle area = rect == null ? new Rectangle(0, 0, picture.Width, picture.Height) : new Rectangle(rect->X, rect->Y, rect->Width, rect->Height);
		// An unsupported format or area throws here, whereas the GDI+ flat API returns an error
		// status instead.
		System.Drawing.Imaging.BitmapData locked = picture.LockBits(area, (ImageLockMode)flags, (PixelFormat)format);
		lockedBitmapData->Width = (uint)locked.Width;
		lockedBitmapData->Height = (uint)locked.Height;
		lockedBitmapData->Stride = locked.Stride;
		lockedBitmapData->PixelFormat = format;
		lockedBitmapData->Scan0 = locked.Scan0.ToPointer();
		lockedBitmapData->Reserved = (nuint)GdiplusHandle(locked);
		return Status.Ok;
	}

	public static unsafe Status GdipBitmapUnlockBits(GpBitmap* bitmap, BitmapData* lockedBitmapData)
	{
		Bitmap picture = GdiplusObject<Bitmap>(bitmap);
		if (picture == null || lockedBitmapData->Reserved == 0)
		{
			return Status.InvalidParameter;
		}
		GCHandle locked = GCHandle.FromIntPtr((IntPtr)(void*)lockedBitmapData->Reserved);
		picture.UnlockBits((System.Drawing.Imaging.BitmapData)locked.Target);
		locked.Free();
		lockedBitmapData->Reserved = 0;
		return Status.Ok;
	}

	/// <summary>
	/// A bitmap of the caller's pixels. libgdiplus draws a 24 bpp bitmap over outside memory as fully
	/// transparent, so the rows are copied into a bitmap of its own.
	/// </summary>
	public static unsafe Status GdipCreateBitmapFromScan0(int width, int height, int stride, int format, byte* scan0, GpBitmap** bitmap)
	{
		Bitmap picture;
		try
		{
			picture = new Bitmap(width, height, (PixelFormat)format);
		}
		catch (ArgumentException)
		{
			return Status.InvalidParameter;
		}
		System.Drawing.Imaging.BitmapData locked = picture.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, (PixelFormat)format);
		// A null scan0, which GDI+ accepts by allocating its own pixels, is read here as an
		// address.
		for (int riga = 0; riga < height; riga++)
		{
			Buffer.MemoryCopy(scan0 + riga * stride, (byte*)locked.Scan0 + riga * locked.Stride, locked.Stride, Math.Min(stride, locked.Stride));
		}
		picture.UnlockBits(locked);
		*bitmap = (GpBitmap*)GdiplusHandle(picture);
		return Status.Ok;
	}

	public static unsafe Status GdipCreateFromHWND(HWND__* hwnd, GpGraphics** graphics)
	{
		Control control = WindowControl(hwnd);
		if (control == null)
		{
			return Status.InvalidParameter;
		}
		*graphics = (GpGraphics*)GdiplusHandle(control.CreateGraphics());
		return Status.Ok;
	}

	public static unsafe Status GdipDrawImageRectI(GpGraphics* graphics, GpImage* image, int x, int y, int width, int height)
	{
		Graphics canvas = GdiplusObject<Graphics>(graphics);
		Image picture = GdiplusObject<Image>(image);
		if (canvas == null || picture == null)
		{
			return Status.InvalidParameter;
		}
		canvas.DrawImage(picture, x, y, width, height);
		return Status.Ok;
	}

	private static unsafe Status GdiplusDispose(void* handle)
	{
		if (handle == null)
		{
			return Status.InvalidParameter;
		}
		GCHandle target = GCHandle.FromIntPtr((IntPtr)handle);
		((IDisposable)target.Target).Dispose();
		target.Free();
		return Status.Ok;
	}

	public static unsafe Status GdipDeleteGraphics(GpGraphics* graphics)
	{
		return GdiplusDispose(graphics);
	}

	public static unsafe Status GdipDisposeImage(GpImage* image)
	{
		return GdiplusDispose(image);
	}

	public static unsafe void* GdipAlloc(uint size)
	{
		return Marshal.AllocHGlobal((IntPtr)size).ToPointer();
	}

	public static unsafe void GdipFree(void* ptr)
	{
		Marshal.FreeHGlobal((IntPtr)ptr);
	}

	/// <summary>
	/// Every argument except the command line is ignored, and lpProcessInformation is never
	/// written. Real CreateProcessW fills that structure with the new process's and thread's
	/// handles and ids.
	/// </summary>
	public static unsafe int CreateProcessW(char* lpApplicationName, char* lpCommandLine, _SECURITY_ATTRIBUTES* lpProcessAttributes, _SECURITY_ATTRIBUTES* lpThreadAttributes, int bInheritHandles, uint dwCreationFlags, void* lpEnvironment, char* lpCurrentDirectory, _STARTUPINFOW* lpStartupInfo, _PROCESS_INFORMATION* lpProcessInformation)
	{
		string[] words = new string(lpCommandLine).Trim().Split(new[] { ' ' }, 2);
		try
		{
			Process.Start(new ProcessStartInfo(words[0], words.Length > 1 ? words[1] : "") { UseShellExecute = false })?.Dispose();
			return 1;
		}
		catch (Exception)
		{
			return 0;
		}
	}
}
