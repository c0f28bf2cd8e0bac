// Stand-in for MFC and user32 over Windows Forms. Dialog templates and strings come from Program.rc
// beside the program; a Form (DialogWindow) is built per dialog, its handle stored at offset 32 of the
// dialog object. Button clicks (WM_COMMAND), timers (WM_TIMER) and system-menu items (WM_SYSCOMMAND,
// shown as the dialog's context menu) are dispatched through the object's message map (vtable [0],
// then its base maps). Vtable slots: [0] GetMessageMap, [1] DoDataExchange, [2] OnInitDialog;
// applications [0] InitInstance.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ATL;

internal partial class Module1
{
	private const uint WM_COMMAND = 0x111u;

	private const uint WM_SYSCOMMAND = 0x112u;

	private const uint WM_TIMER = 0x113u;

	private const int IDOK = 1;

	private const int IDCANCEL = 2;

	private const uint MF_SEPARATOR = 0x800u;

	// Dialog units to pixels.
	private const float DialogUnitScale = 1.75f;

	internal static unsafe CWinApp* currentWinApp;

	private static unsafe AFX_MSGMAP* dialogMessageMap;

	private static readonly List<Icon> iconTable = new List<Icon>();

	private static readonly List<ContextMenuStrip> menuTable = new List<ContextMenuStrip>();

	/// <summary>A dialog's window: the dialog object it dispatches to, its end code, timers and controls.</summary>
	internal sealed class DialogWindow : Form
	{
		public IntPtr Dialog;

		public int Result = IDCANCEL;

		public readonly List<Control> Items = new List<Control>();

		public readonly Dictionary<uint, Timer> Timers = new Dictionary<uint, Timer>();

		public readonly Dictionary<Control, IntPtr> ItemWindows = new Dictionary<Control, IntPtr>();

		// The window's timers die with it: when it closes, and when a modeless one is destroyed.
		private void KillTimers()
		{
			foreach (Timer timer in Timers.Values)
			{
				timer.Dispose();
			}
			Timers.Clear();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			KillTimers();
			base.OnFormClosed(e);
		}

		protected override void Dispose(bool disposing)
		{
			KillTimers();
			base.Dispose(disposing);
		}
	}

	private static string ResourceScript()
	{
		return File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Program.rc"));
	}

	/// <summary>Splits one resource-script line into quoted strings, words, numbers, commas and bars.</summary>
	private static List<string> ResourceTokens(string line)
	{
		return Regex.Matches(line, "\"(?:[^\"]|\"\")*\"|[^\\s,|\"]+|[,|]").Cast<Match>().Select(m => m.Value).ToList();
	}

	private static string ResourceText(string token)
	{
		return token.Substring(1, token.Length - 2).Replace("\"\"", "\"");
	}

	/// <summary>Builds the form of dialog template id, with its controls in template order.</summary>
	private static unsafe DialogWindow BuildDialogWindow(CDialog* t, uint id)
	{
		string[] lines = ResourceScript().Split('\n').Select(l => l.Trim()).ToArray();
		int start = Array.FindIndex(lines, l => Regex.IsMatch(l, "^" + id + "\\s+DIALOGEX\\b"));
		if (start < 0)
		{
			return null;
		}
		DialogWindow form = new DialogWindow
		{
			Dialog = (IntPtr)t,
			FormBorderStyle = FormBorderStyle.FixedDialog,
			MaximizeBox = false,
			MinimizeBox = false,
			StartPosition = FormStartPosition.CenterScreen,
			ShowInTaskbar = false
		};
		List<string> header = ResourceTokens(lines[start]).Where(s => s != ",").ToList();
		form.ClientSize = new Size((int)(int.Parse(header[4]) * DialogUnitScale), (int)(int.Parse(header[5]) * DialogUnitScale));
		int i = start + 1;
		for (; lines[i] != "BEGIN"; i++)
		{
			if (lines[i].StartsWith("CAPTION"))
			{
				form.Text = ResourceText(ResourceTokens(lines[i])[1]);
			}
		}
		for (i++; lines[i] != "END"; i++)
		{
			List<string> tokens = ResourceTokens(lines[i]);
			if (tokens.Count == 0)
			{
				continue;
			}
			// Arguments between commas; a style keeps its words and bars.
			List<string> args = new List<string> { "" };
			foreach (string token in tokens.Skip(1))
			{
				if (token == ",")
				{
					args.Add("");
				}
				else
				{
					args[args.Count - 1] = (args[args.Count - 1] + " " + token).Trim();
				}
			}
			string kind = tokens[0];
			string text = "";
			if (kind != "COMBOBOX")
			{
				text = ResourceText(args[0]);
				args.RemoveAt(0);
			}
			string className = kind;
			string style = "";
			if (kind == "CONTROL")
			{
				className = ResourceText(args[1]);
				style = args[2];
				args.RemoveRange(1, 2);
			}
			else if (args.Count > 5)
			{
				style = args[5];
			}
			Control control;
			switch (className)
			{
			case "PUSHBUTTON":
			case "DEFPUSHBUTTON":
			{
				Button button = new Button();
				int buttonId = int.Parse(args[0]);
				button.Click += delegate
				{
					WndDispatch((CWnd*)form.Dialog, WM_COMMAND, (uint)buttonId, 0);
				};
				if (kind == "DEFPUSHBUTTON")
				{
					form.AcceptButton = button;
				}
				control = button;
				break;
			}
			case "GROUPBOX":
				control = new GroupBox();
				break;
			case "COMBOBOX":
				control = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
				break;
			case "Button":
				control = new RadioButton { AutoCheck = true };
				break;
			case "Static":
				control = new Panel { BorderStyle = BorderStyle.FixedSingle };
				break;
			default:
				control = new Label();
				break;
			}
			control.Text = text;
			control.Name = args[0];
			control.Tag = style;
			control.SetBounds((int)(int.Parse(args[1]) * DialogUnitScale), (int)(int.Parse(args[2]) * DialogUnitScale), (int)(int.Parse(args[3]) * DialogUnitScale), (int)(int.Parse(args[4]) * DialogUnitScale));
			form.Controls.Add(control);
			form.Items.Add(control);
		}
		// A group box is drawn behind the controls it frames.
		foreach (GroupBox box in form.Items.OfType<GroupBox>())
		{
			box.SendToBack();
		}
		*(HWND__**)((byte*)t + 32) = (HWND__*)form.Handle;
		return form;
	}

	/// <summary>The control behind a window handle, read by its low 32 bits as Windows does.</summary>
	private static unsafe Control WindowControl(HWND__* hwnd)
	{
		return hwnd == null ? null : Control.FromHandle((IntPtr)(int)(long)hwnd);
	}

	private static unsafe DialogWindow DialogWindowOf(CWnd* t)
	{
		return WindowControl(*(HWND__**)((byte*)t + 32)) as DialogWindow;
	}

	/// <summary>Looks the message up in the window's message map, then its base maps, and calls it.</summary>
	internal static unsafe bool WndDispatch(CWnd* t, uint message, uint id, int lParam)
	{
		AFX_MSGMAP* map = ((delegate*<CWnd*, AFX_MSGMAP*>)(*(void***)t)[0])(t);
		while (map != null)
		{
			for (AFX_MSGMAP_ENTRY* entry = map->lpEntries; entry->pfn != null; entry++)
			{
				if (entry->nMessage != message || (message == WM_COMMAND && (entry->nCode != 0 || id < entry->nID || id > entry->nLastID)))
				{
					continue;
				}
				switch (message)
				{
				case WM_COMMAND:
					((delegate*<CWnd*, void>)entry->pfn)(t);
					break;
				case WM_TIMER:
					((delegate*<CWnd*, uint, void>)entry->pfn)(t, id);
					break;
				case WM_SYSCOMMAND:
					((delegate*<CWnd*, uint, int, void>)entry->pfn)(t, id, lParam);
					break;
				}
				return true;
			}
			map = map->pfnGetBaseMap == null ? null : ((delegate*<AFX_MSGMAP*>)map->pfnGetBaseMap)();
		}
		return false;
	}

	/// <summary>
	/// The name is ignored, unlike MFC, which keeps it as the application's name.
	/// </summary>
	public static unsafe CWinApp* ConstructWinApp(CWinApp* t, char* lpszAppName)
	{
		currentWinApp = t;
		return t;
	}

	public static unsafe void DestroyWinApp(CWinApp* t)
	{
		if (currentWinApp == t)
		{
			currentWinApp = null;
		}
	}

	public static unsafe CDialog* ConstructDialog(CDialog* t, uint nIDTemplate, CWnd* pParentWnd)
	{
		*(void**)t = null;
		*(HWND__**)((byte*)t + 32) = null;
		*(uint*)((byte*)t + 40) = nIDTemplate;
		*(CWnd**)((byte*)t + 48) = pParentWnd;
		return t;
	}

	public static unsafe void DestroyDialog(CDialog* t)
	{
		DialogWindow form = DialogWindowOf((CWnd*)t);
		if (form != null)
		{
			foreach (IntPtr item in form.ItemWindows.Values)
			{
				Marshal.FreeHGlobal(item);
			}
			form.ItemWindows.Clear();
			form.Dispose();
		}
		*(HWND__**)((byte*)t + 32) = null;
	}

	public static unsafe int DialogDoModal(CDialog* t)
	{
		CWnd* parent = *(CWnd**)((byte*)t + 48);
		if (parent != null)
		{
			DisableDialogWindow(parent);
		}
		DialogWindow form = BuildDialogWindow(t, *(uint*)((byte*)t + 40));
		int result = -1;
		if (form != null)
		{
			((delegate*<CDialog*, int>)(*(void***)t)[2])(t);
			form.ShowDialog();
			result = form.Result;
		}
		if (parent != null)
		{
			EnableDialogWindow(parent);
		}
		return result;
	}

	/// <summary>
	/// A template given by name is cast to a number here, whereas MFC looks it up by name unless it
	/// is a resource id.
	/// </summary>
	public static unsafe int DialogCreate(CDialog* t, char* lpszTemplateName, CWnd* pParentWnd)
	{
		*(CWnd**)((byte*)t + 48) = pParentWnd;
		DialogWindow form = BuildDialogWindow(t, (uint)lpszTemplateName);
		if (form == null)
		{
			return 0;
		}
		((delegate*<CDialog*, int>)(*(void***)t)[2])(t);
		form.Show();
		return 1;
	}

	public static unsafe int DialogOnInitDialog(CDialog* t)
	{
		WndUpdateData((CWnd*)t, 0);
		return 1;
	}

	private static unsafe void EndDialog(CDialog* t, int result)
	{
		DialogWindow form = DialogWindowOf((CWnd*)t);
		if (form != null)
		{
			form.Result = result;
			form.Close();
		}
	}

	public static unsafe void DialogOnOk(CDialog* t)
	{
		WndUpdateData((CWnd*)t, 1);
		EndDialog(t, IDOK);
	}

	public static unsafe void DialogOnCancel(CDialog* t)
	{
		EndDialog(t, IDCANCEL);
	}

	public static unsafe AFX_MSGMAP* GetDialogMessageMap()
	{
		if (dialogMessageMap == null)
		{
			AFX_MSGMAP_ENTRY* entries = (AFX_MSGMAP_ENTRY*)Marshal.AllocHGlobal(3 * sizeof(AFX_MSGMAP_ENTRY));
			entries[0] = new AFX_MSGMAP_ENTRY { nMessage = WM_COMMAND, nID = IDOK, nLastID = IDOK, pfn = (void*)(delegate*<CDialog*, void>)&DialogOnOk };
			entries[1] = new AFX_MSGMAP_ENTRY { nMessage = WM_COMMAND, nID = IDCANCEL, nLastID = IDCANCEL, pfn = (void*)(delegate*<CDialog*, void>)&DialogOnCancel };
			entries[2] = default(AFX_MSGMAP_ENTRY);
			AFX_MSGMAP* map = (AFX_MSGMAP*)Marshal.AllocHGlobal(sizeof(AFX_MSGMAP));
			map->pfnGetBaseMap = null;
			map->lpEntries = entries;
			dialogMessageMap = map;
		}
		return dialogMessageMap;
	}

	/// <summary>
	/// Always gives 1, whereas MFC's UpdateData returns 0 when a data exchange or validation
	/// routine fails.
	/// </summary>
	public static unsafe int WndUpdateData(CWnd* t, int bSaveAndValidate)
	{
		CDataExchange dataExchange;
		*(int*)&dataExchange = bSaveAndValidate;
		*(CWnd**)((byte*)&dataExchange + 8) = t;
		((delegate*<CWnd*, CDataExchange*, void>)(*(void***)t)[1])(t, &dataExchange);
		return 1;
	}

	/// <summary>
	/// Does nothing in this stub. In MFC, CWnd::Default passes the current message to the default
	/// window procedure, so system-menu commands such as Move or Close would take effect.
	/// </summary>
	public static unsafe int WndDefault(CWnd* t)
	{
		return 0;
	}

	private static Control DialogItem(DialogWindow form, int id)
	{
		return form?.Items.FirstOrDefault(c => c.Name == id.ToString());
	}

	/// <summary>Radio group from id up to the next WS_GROUP control: the checked index, -1 if none.</summary>
	public static unsafe void DDX_Radio(CDataExchange* pDX, int nIDC, int* value)
	{
		DialogWindow form = DialogWindowOf(*(CWnd**)((byte*)pDX + 8));
		Control first = DialogItem(form, nIDC);
		if (first == null)
		{
			return;
		}
		int start = form.Items.IndexOf(first);
		List<RadioButton> group = form.Items.Skip(start).TakeWhile((c, n) => n == 0 || !((string)c.Tag).Contains("WS_GROUP")).OfType<RadioButton>().ToList();
		if (*(int*)pDX != 0)
		{
			*value = group.FindIndex(r => r.Checked);
			return;
		}
		for (int n = 0; n < group.Count; n++)
		{
			group[n].Checked = n == *value;
		}
	}

	public static unsafe void DDX_CBString(CDataExchange* pDX, int nIDC, CStringT* value)
	{
		Control combo = DialogItem(DialogWindowOf(*(CWnd**)((byte*)pDX + 8)), nIDC);
		if (combo == null)
		{
			return;
		}
		if (*(int*)pDX != 0)
		{
			SetString(value, combo.Text);
		}
		else
		{
			combo.Text = new string(GetStringChars((CSimpleStringT*)value));
		}
	}

	public static unsafe CWnd* GetDlgItem(CWnd* t, int nID)
	{
		DialogWindow form = DialogWindowOf(t);
		Control control = DialogItem(form, nID);
		if (control == null)
		{
			return null;
		}
		if (!form.ItemWindows.TryGetValue(control, out IntPtr item))
		{
			item = Marshal.AllocHGlobal(sizeof(CWnd));
			for (int i = 0; i < sizeof(CWnd); i++)
			{
				((byte*)item)[i] = 0;
			}
			*(HWND__**)((byte*)item + 32) = (HWND__*)control.Handle;
			form.ItemWindows[control] = item;
		}
		return (CWnd*)item;
	}

	public static unsafe int EnableItem(CWnd* t, int bEnable)
	{
		return EnableWindow(*(HWND__**)((byte*)t + 32), bEnable);
	}

	public static unsafe int ShowItem(CWnd* t, int nCmdShow)
	{
		Control control = WindowControl(*(HWND__**)((byte*)t + 32));
		bool wasVisible = control.Visible;
		control.Visible = nCmdShow != 0;
		return wasVisible ? 1 : 0;
	}

	public static unsafe int EnableWindow(HWND__* hWnd, int bEnable)
	{
		Control control = WindowControl(hWnd);
		bool wasDisabled = !control.Enabled;
		control.Enabled = bEnable != 0;
		return wasDisabled ? 1 : 0;
	}

	/// <summary>A Forms timer per window and id; 0 ms acts as 10 ms.</summary>
	public static unsafe uint SetTimer(HWND__* hWnd, uint nIDEvent, uint uElapse, void* lpTimerFunc)
	{
		// lpTimerFunc is ignored, so ticks always arrive as WM_TIMER through the message map.
		// Windows instead calls that function when one is given.
		DialogWindow form = WindowControl(hWnd) as DialogWindow;
		if (form == null)
		{
			return 0u;
		}
		if (!form.Timers.TryGetValue(nIDEvent, out Timer timer))
		{
			timer = new Timer();
			timer.Tick += delegate
			{
				WndDispatch((CWnd*)form.Dialog, WM_TIMER, nIDEvent, 0);
			};
			form.Timers[nIDEvent] = timer;
		}
		timer.Interval = uElapse == 0 ? 10 : (int)uElapse;
		timer.Start();
		return nIDEvent;
	}

	public static unsafe int KillTimer(HWND__* hWnd, uint uIDEvent)
	{
		DialogWindow form = WindowControl(hWnd) as DialogWindow;
		if (form == null || !form.Timers.TryGetValue(uIDEvent, out Timer timer))
		{
			return 0;
		}
		timer.Dispose();
		form.Timers.Remove(uIDEvent);
		return 1;
	}

	public static unsafe int GetClientRect(HWND__* hWnd, tagRECT* lpRect)
	{
		Control control = WindowControl(hWnd);
		if (control == null)
		{
			return 0;
		}
		*lpRect = new tagRECT { right = control.ClientSize.Width, bottom = control.ClientSize.Height };
		return 1;
	}

	/// <summary>The system menu, shown as the window's context menu; handle = table index + 1.</summary>
	public static unsafe HMENU__* GetSystemMenu(HWND__* hWnd, int bRevert)
	{
		// bRevert is ignored. In Windows, a nonzero value resets the system menu to its default
		// and returns null.
		Control control = WindowControl(hWnd);
		if (control == null)
		{
			return null;
		}
		if (control.ContextMenuStrip == null)
		{
			control.ContextMenuStrip = new ContextMenuStrip { Tag = control };
			menuTable.Add(control.ContextMenuStrip);
		}
		return (HMENU__*)(menuTable.IndexOf(control.ContextMenuStrip) + 1);
	}

	/// <summary>
	/// Only MF_SEPARATOR is read from uFlags; item states such as grayed or checked, which Windows
	/// applies, have no effect here.
	/// </summary>
	public static unsafe int AppendMenuW(HMENU__* hMenu, uint uFlags, uint uIDNewItem, char* lpNewItem)
	{
		ContextMenuStrip menu = menuTable[(int)(long)hMenu - 1];
		DialogWindow form = (DialogWindow)menu.Tag;
		if ((uFlags & MF_SEPARATOR) != 0)
		{
			menu.Items.Add(new ToolStripSeparator());
			return 1;
		}
		menu.Items.Add(new string(lpNewItem), null, delegate
		{
			WndDispatch((CWnd*)form.Dialog, WM_SYSCOMMAND, uIDNewItem, 0);
		});
		return 1;
	}

	/// <summary>A blank 32x32 placeholder icon; handle = table index + 1.</summary>
	public static unsafe HICON__* LoadIconW(HINSTANCE__* hInstance, char* lpIconName)
	{
		using (Bitmap blank = new Bitmap(32, 32))
		{
			iconTable.Add(Icon.FromHandle(blank.GetHicon()));
		}
		return (HICON__*)iconTable.Count;
	}

	private static unsafe void SetString(CStringT* slot, string value)
	{
		if (*(int*)slot != 0)
		{
			GCHandle.FromIntPtr((IntPtr)(*(int*)slot)).Free();
		}
		*(int*)slot = GCHandle.ToIntPtr(GCHandle.Alloc(value, GCHandleType.Pinned)).ToInt32();
	}

	public static unsafe CStringT* ConstructString(CStringT* t)
	{
		*(int*)t = 0;
		SetString(t, "");
		return t;
	}

	public static unsafe CStringT* ConstructString(CStringT* t, char* pszSrc)
	{
		*(int*)t = 0;
		SetString(t, new string(pszSrc));
		return t;
	}

	public static unsafe void DestroyString(CStringT* t)
	{
		GCHandle.FromIntPtr((IntPtr)(*(int*)t)).Free();
		*(int*)t = 0;
	}

	public static unsafe char* GetStringChars(CSimpleStringT* t)
	{
		return (char*)GCHandle.FromIntPtr((IntPtr)(*(int*)t)).AddrOfPinnedObject();
	}

	public static unsafe int LoadStringResource(CStringT* t, uint nID)
	{
		string[] lines = ResourceScript().Split('\n').Select(l => l.Trim()).ToArray();
		int start = Array.IndexOf(lines, "STRINGTABLE");
		for (int i = start + 1; start >= 0 && lines[i] != "END"; i++)
		{
			List<string> tokens = ResourceTokens(lines[i]);
			if (tokens.Count == 2 && tokens[0] == nID.ToString())
			{
				SetString(t, ResourceText(tokens[1]));
				return 1;
			}
		}
		return 0;
	}
}
