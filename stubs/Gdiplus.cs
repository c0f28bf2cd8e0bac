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

	public static unsafe Status GdipCreateBitmapFromFile(char* p0, GpBitmap** p1)
	{
		string path = new string(p0);
		if (!File.Exists(path))
		{
			return Status.FileNotFound;
		}
		try
		{
			*p1 = (GpBitmap*)GdiplusHandle(new Bitmap(path));
			return Status.Ok;
		}
		catch (Exception)
		{
			return Status.UnknownImageFormat;
		}
	}

	public static unsafe Status GdipGetImageWidth(GpImage* p0, uint* p1)
	{
		Image image = GdiplusObject<Image>(p0);
		if (image == null)
		{
			return Status.InvalidParameter;
		}
		*p1 = (uint)image.Width;
		return Status.Ok;
	}

	public static unsafe Status GdipGetImageHeight(GpImage* p0, uint* p1)
	{
		Image image = GdiplusObject<Image>(p0);
		if (image == null)
		{
			return Status.InvalidParameter;
		}
		*p1 = (uint)image.Height;
		return Status.Ok;
	}

	/// <summary>Locks the rectangle in the asked format; Reserved keeps the .NET lock for the unlock.</summary>
	public static unsafe Status GdipBitmapLockBits(GpBitmap* p0, Rect* p1, uint p2, int p3, BitmapData* p4)
	{
		Bitmap bitmap = GdiplusObject<Bitmap>(p0);
		if (bitmap == null)
		{
			return Status.InvalidParameter;
		}
		Rectangle area = p1 == null ? new Rectangle(0, 0, bitmap.Width, bitmap.Height) : new Rectangle(p1->X, p1->Y, p1->Width, p1->Height);
		System.Drawing.Imaging.BitmapData locked = bitmap.LockBits(area, (ImageLockMode)p2, (PixelFormat)p3);
		p4->Width = (uint)locked.Width;
		p4->Height = (uint)locked.Height;
		p4->Stride = locked.Stride;
		p4->PixelFormat = p3;
		p4->Scan0 = locked.Scan0.ToPointer();
		p4->Reserved = (nuint)GdiplusHandle(locked);
		return Status.Ok;
	}

	public static unsafe Status GdipBitmapUnlockBits(GpBitmap* p0, BitmapData* p1)
	{
		Bitmap bitmap = GdiplusObject<Bitmap>(p0);
		if (bitmap == null || p1->Reserved == 0)
		{
			return Status.InvalidParameter;
		}
		GCHandle locked = GCHandle.FromIntPtr((IntPtr)(void*)p1->Reserved);
		bitmap.UnlockBits((System.Drawing.Imaging.BitmapData)locked.Target);
		locked.Free();
		p1->Reserved = 0;
		return Status.Ok;
	}

	/// <summary>
	/// A bitmap of the caller's pixels. libgdiplus draws a 24 bpp bitmap over outside memory as fully
	/// transparent, so the rows are copied into a bitmap of its own.
	/// </summary>
	public static unsafe Status GdipCreateBitmapFromScan0(int p0, int p1, int p2, int p3, byte* p4, GpBitmap** p5)
	{
		Bitmap bitmap;
		try
		{
			bitmap = new Bitmap(p0, p1, (PixelFormat)p3);
		}
		catch (ArgumentException)
		{
			return Status.InvalidParameter;
		}
		System.Drawing.Imaging.BitmapData locked = bitmap.LockBits(new Rectangle(0, 0, p0, p1), ImageLockMode.WriteOnly, (PixelFormat)p3);
		for (int riga = 0; riga < p1; riga++)
		{
			Buffer.MemoryCopy(p4 + riga * p2, (byte*)locked.Scan0 + riga * locked.Stride, locked.Stride, Math.Min(p2, locked.Stride));
		}
		bitmap.UnlockBits(locked);
		*p5 = (GpBitmap*)GdiplusHandle(bitmap);
		return Status.Ok;
	}

	public static unsafe Status GdipCreateFromHWND(HWND__* p0, GpGraphics** p1)
	{
		Control control = WindowControl(p0);
		if (control == null)
		{
			return Status.InvalidParameter;
		}
		*p1 = (GpGraphics*)GdiplusHandle(control.CreateGraphics());
		return Status.Ok;
	}

	public static unsafe Status GdipDrawImageRectI(GpGraphics* p0, GpImage* p1, int p2, int p3, int p4, int p5)
	{
		Graphics graphics = GdiplusObject<Graphics>(p0);
		Image image = GdiplusObject<Image>(p1);
		if (graphics == null || image == null)
		{
			return Status.InvalidParameter;
		}
		graphics.DrawImage(image, p2, p3, p4, p5);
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

	public static unsafe Status GdipDeleteGraphics(GpGraphics* p0)
	{
		return GdiplusDispose(p0);
	}

	public static unsafe Status GdipDisposeImage(GpImage* p0)
	{
		return GdiplusDispose(p0);
	}

	public static unsafe void* GdipAlloc(uint p0)
	{
		return Marshal.AllocHGlobal((IntPtr)p0).ToPointer();
	}

	public static unsafe void GdipFree(void* p0)
	{
		Marshal.FreeHGlobal((IntPtr)p0);
	}

	public static unsafe int CreateProcessW(char* p0, char* p1, _SECURITY_ATTRIBUTES* p2, _SECURITY_ATTRIBUTES* p3, int p4, uint p5, void* p6, char* p7, _STARTUPINFOW* p8, _PROCESS_INFORMATION* p9)
	{
		string[] words = new string(p1).Trim().Split(new[] { ' ' }, 2);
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
