/*
 * Thin static wrappers for the form. Each one casts its loosely typed object arguments to a
 * concrete WinForms, GDI+, file or settings type, then makes exactly one call or property access
 * on it. The NoInlining attribute keeps every wrapper a real call instead of being merged into its
 * caller. A wrong argument type throws InvalidCastException, and a null target throws
 * NullReferenceException at the member access. Settings.Default is one shared instance, so the
 * getters and setters all act on the same settings object and only reach storage through
 * SaveSettings. The nested NativeCombo listens to a native window's messages and raises a managed
 * MouseDown event for left clicks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using cores.Properties;

namespace cores
{
	public partial class frmMain : Form
	{
		/// <summary>
		/// Control.Invoke runs the delegate on the thread that owns the control's handle and blocks
		/// until it finishes. It returns the delegate's own return value, and args must be an
		/// object array or null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object InvokeOnControl(object control, object method, object args)
		{
			return ((Control)control).Invoke((Delegate)method, (object[])args);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetItemEnabled(object item, bool enabled)
		{
			((ToolStripItem)item).Enabled = enabled;
		}

		/// <summary>
		/// Calling Start a second time on the same Thread throws ThreadStateException, so each
		/// Thread object can be passed here only once.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StartThread(object thread)
		{
			((Thread)thread).Start();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetControlWidth(object control)
		{
			return ((Control)control).Width;
		}

		/// <summary>
		/// The index is zero-based, and a value outside the column collection throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetColumnHeader(object columns, int index)
		{
			return ((ListView.ColumnHeaderCollection)columns)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ShowPopupForm(object form)
		{
			PopupForm.ShowPopup((Form)form);
		}

		/// <summary>
		/// Returns the shared settings singleton, which the Get and Set settings wrappers below
		/// expect as their settings argument.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSettings()
		{
			return Settings.Default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool GetIsSaved(object settings)
		{
			return ((Settings)settings).IsSaved;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Point GetWindowLocation(object settings)
		{
			return ((Settings)settings).WindowLocation;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormLocation(object form, Point location)
		{
			((Form)form).Location = location;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Size GetWindowSize(object settings)
		{
			return ((Settings)settings).WindowSize;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormSize(object form, Size size)
		{
			((Form)form).Size = size;
		}

		/// <summary>
		/// The window state is stored as an int, and SetFormWindowState takes a FormWindowState, so
		/// the caller does the cast between them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSavedWindowState(object settings)
		{
			return ((Settings)settings).WindowState;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFormWindowState(object form, FormWindowState state)
		{
			((Form)form).WindowState = state;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetColumnTextAlign(object column, HorizontalAlignment alignment)
		{
			((ColumnHeader)column).TextAlign = alignment;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetPubDir(object settings)
		{
			return ((Settings)settings).PubDir;
		}

		/// <summary>
		/// On .NET Framework, Encoding.Default is the system ANSI code page rather than UTF-8, so
		/// text read with it can differ from text read with the UTF-8 wrapper below.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDefaultEncoding()
		{
			return Encoding.Default;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUtf8Encoding()
		{
			return Encoding.UTF8;
		}

		/// <summary>
		/// The pattern uses the file system's wildcard rules, such as "*.txt", and only the
		/// top-level directory is searched. Subfolders come from GetSubDirectories.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDirectoryFiles(object directory, object pattern)
		{
			return ((DirectoryInfo)directory).GetFiles((string)pattern);
		}

		/// <summary>
		/// Behaves exactly like StartThread, with the same one-start-per-Thread rule.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void StartWorkerThread(object thread)
		{
			((Thread)thread).Start();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSubDirectories(object directory)
		{
			return ((DirectoryInfo)directory).GetDirectories();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetControlText(object control)
		{
			return ((Control)control).Text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearFileList(object files)
		{
			((List<FileInfo>)files).Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearListViewItems(object items)
		{
			((ListView.ListViewItemCollection)items).Clear();
		}

		/// <summary>
		/// A null argument casts to a null string and returns true, just like an empty string.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool IsNullOrEmptyText(object text)
		{
			return string.IsNullOrEmpty((string)text);
		}

		/// <summary>
		/// Returns false, without throwing, for null, empty or malformed paths and for paths the
		/// caller cannot access.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool DirectoryExists(object path)
		{
			return Directory.Exists((string)path);
		}

		/// <summary>
		/// Stops the list view from repainting until EndListViewUpdate is called, so each call here
		/// needs a matching end call or the control stays frozen.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void BeginListViewUpdate(object listView)
		{
			((ListView)listView).BeginUpdate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReplaceText(object text, object oldValue, object newValue)
		{
			return ((string)text).Replace((string)oldValue, (string)newValue);
		}

		/// <summary>
		/// Returns the new subitem. Subitems are appended after the item's first column, so the
		/// order of calls decides which column each text lands in.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddSubItemText(object subItems, object text)
		{
			return ((ListViewItem.ListViewSubItemCollection)subItems).Add((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object AddListViewItem(object items, object item)
		{
			return ((ListView.ListViewItemCollection)items).Add((ListViewItem)item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void EndListViewUpdate(object listView)
		{
			((ListView)listView).EndUpdate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetComboBoxItems(object comboBox)
		{
			return ((ComboBox)comboBox).Items;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearComboBoxItems(object items)
		{
			((ComboBox.ObjectCollection)items).Clear();
		}

		/// <summary>
		/// Encoding.Unicode is UTF-16 little-endian.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUnicodeEncoding()
		{
			return Encoding.Unicode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCloseImage()
		{
			return Resources.close;
		}

		/// <summary>
		/// Returns the zero-based index where the item was placed. On a sorted combo box that can
		/// be earlier than the end.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int AddComboBoxItem(object items, object item)
		{
			return ((ComboBox.ObjectCollection)items).Add(item);
		}

		/// <summary>
		/// Returns null once the reader has reached the end, which is how a read loop knows to
		/// stop.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadTextLine(object reader)
		{
			return ((TextReader)reader).ReadLine();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetComboBoxItemCount(object items)
		{
			return ((ComboBox.ObjectCollection)items).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReader(object reader)
		{
			((TextReader)reader).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseStream(object stream)
		{
			((Stream)stream).Close();
		}

		/// <summary>
		/// Reads the whole file into memory with encoding detection. A null path throws
		/// ArgumentNullException, and a missing file throws FileNotFoundException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ReadAllLinesFromFile(object path)
		{
			return File.ReadAllLines((string)path);
		}

		/// <summary>
		/// Later strings shift down by one, so a loop that removes several entries by index must
		/// work from the highest index down.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveStringAt(object list, int index)
		{
			((List<string>)list).RemoveAt(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetStringListCount(object list)
		{
			return ((List<string>)list).Count;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToStringArray(object list)
		{
			return ((List<string>)list).ToArray();
		}

		/// <summary>
		/// Replaces any existing file with the lines in the given encoding, each line followed by a
		/// newline.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteAllLinesToFile(object path, object lines, object encoding)
		{
			File.WriteAllLines((string)path, (string[])lines, (Encoding)encoding);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteTextLine(object writer, object text)
		{
			((TextWriter)writer).WriteLine((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseWriter(object writer)
		{
			((TextWriter)writer).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetShowNewFolderButton(object dialog, bool show)
		{
			((FolderBrowserDialog)dialog).ShowNewFolderButton = show;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetFolderDescription(object dialog, object description)
		{
			((FolderBrowserDialog)dialog).Description = (string)description;
		}

		/// <summary>
		/// Accepts any CommonDialog, not only a folder browser, and blocks until the user closes
		/// it. Read the selected path only after this returns DialogResult.OK.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DialogResult ShowFolderDialog(object dialog)
		{
			return ((CommonDialog)dialog).ShowDialog();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedFolderPath(object dialog)
		{
			return ((FolderBrowserDialog)dialog).SelectedPath;
		}

		/// <summary>
		/// Finds the first item whose text starts with the given text, ignoring case, and returns
		/// -1 if none matches. Passing -1 on to SetSelectedIndex clears the selection.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int FindComboBoxString(object comboBox, object text)
		{
			return ((ComboBox)comboBox).FindString((string)text);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSelectedIndex(object listControl, int index)
		{
			((ListControl)listControl).SelectedIndex = index;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedItems(object listView)
		{
			return ((ListView)listView).SelectedItems;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetSelectedItemCount(object selectedItems)
		{
			return ((ListView.SelectedListViewItemCollection)selectedItems).Count;
		}

		/// <summary>
		/// Indexes into the selected-items collection, not the full list. Use GetListViewItemIndex
		/// to get the item's position in the whole list.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetSelectedItemAt(object selectedItems, int index)
		{
			return ((ListView.SelectedListViewItemCollection)selectedItems)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetListViewItemIndex(object item)
		{
			return ((ListViewItem)item).Index;
		}

		/// <summary>
		/// Removes an entry from the FileInfo list by index. Keeping that list aligned with the
		/// list view rows depends on the caller removing at the same index in both.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveFileAt(object files, int index)
		{
			((List<FileInfo>)files).RemoveAt(index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveListViewItem(object items, object item)
		{
			((ListView.ListViewItemCollection)items).Remove((ListViewItem)item);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDragData(object e)
		{
			return ((DragEventArgs)e).Data;
		}

		/// <summary>
		/// Lets a drag handler check for a format such as DataFormats.FileDrop before choosing the
		/// drag effect.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasDataFormat(object data, object format)
		{
			return ((IDataObject)data).GetDataPresent((string)format);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDragEffect(object e, DragDropEffects effect)
		{
			((DragEventArgs)e).Effect = effect;
		}

		/// <summary>
		/// When autoConvert is true, the data object may convert stored data to the requested
		/// format. The result is null when the format is not available.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDataByFormat(object data, object format, bool autoConvert)
		{
			return ((IDataObject)data).GetData((string)format, autoConvert);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DrawItemState GetDrawItemState(object e)
		{
			return ((DrawItemEventArgs)e).State;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Rectangle GetDrawItemBounds(object e)
		{
			return ((DrawItemEventArgs)e).Bounds;
		}

		/// <summary>
		/// The alpha is always 255. Any component outside 0 to 255 throws ArgumentException, so
		/// (30, 144, 255) works but (256, 0, 0) does not.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Color ColorFromRgb(int red, int green, int blue)
		{
			return Color.FromArgb(red, green, blue);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetDrawGraphics(object e)
		{
			return ((DrawItemEventArgs)e).Graphics;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void FillRectangleWithBrush(object graphics, object brush, Rectangle rect)
		{
			((Graphics)graphics).FillRectangle((Brush)brush, rect);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawRectangleWithPen(object graphics, object pen, Rectangle rect)
		{
			((Graphics)graphics).DrawRectangle((Pen)pen, rect);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetDrawItemIndex(object e)
		{
			return ((DrawItemEventArgs)e).Index;
		}

		/// <summary>
		/// Returns the raw stored object. GetComBoItemImage then casts it to ComBoItem, which fails
		/// for items of any other type.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetComboBoxItemAt(object items, int index)
		{
			return ((ComboBox.ObjectCollection)items)[index];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetComBoItemImage(object item)
		{
			return ((ComBoItem)item).Img;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawImageInBounds(object graphics, object image, Rectangle rect)
		{
			((Graphics)graphics).DrawImage((Image)image, rect);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetStringLineAlignment(object format, StringAlignment alignment)
		{
			((StringFormat)format).LineAlignment = alignment;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBlackBrush()
		{
			return Brushes.Black;
		}

		/// <summary>
		/// Relies on the implicit Rectangle to RectangleF conversion. For example, Rectangle(2, 3,
		/// 40, 16) becomes RectangleF(2f, 3f, 40f, 16f).
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RectangleF ToRectangleF(Rectangle rect)
		{
			return rect;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DrawStringInRect(object graphics, object text, object font, object brush, RectangleF rect, object format)
		{
			((Graphics)graphics).DrawString((string)text, (Font)font, (Brush)brush, rect, (StringFormat)format);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Point GetMouseLocation(object e)
		{
			return ((MouseEventArgs)e).Location;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetComboDroppedDown(object comboBox, bool droppedDown)
		{
			((ComboBox)comboBox).DroppedDown = droppedDown;
		}

		/// <summary>
		/// The handler fires only once the NativeCombo is attached to a window with
		/// AssignWindowHandle, because only then does its WndProc receive messages.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddMouseDownHandler(object nativeCombo, object handler)
		{
			((NativeCombo)nativeCombo).MouseDown += (MouseEventHandler)handler;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AssignWindowHandle(object window, IntPtr handle)
		{
			((NativeWindow)window).AssignHandle(handle);
		}

		/// <summary>
		/// Process.Start can return null when no new process is started, for example when an
		/// existing process handles a document.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StartProcessWithArgs(object fileName, object arguments)
		{
			return Process.Start((string)fileName, (string)arguments);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object StartProcess(object fileName)
		{
			return Process.Start((string)fileName);
		}

		/// <summary>
		/// Returns the zero-based column index. The caller compares it with the current sort state
		/// to choose the next sort order.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetClickedColumn(object e)
		{
			return ((ColumnClickEventArgs)e).Column;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListViewSorting(object listView, SortOrder order)
		{
			((ListView)listView).Sorting = order;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static SortOrder GetListViewSorting(object listView)
		{
			return ((ListView)listView).Sorting;
		}

		/// <summary>
		/// Sort uses ListViewItemSorter when one is set, and otherwise compares item text according
		/// to the Sorting property.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SortListView(object listView)
		{
			((ListView)listView).Sort();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetListViewItemSorter(object listView, object sorter)
		{
			((ListView)listView).ListViewItemSorter = (IComparer)sorter;
		}

		/// <summary>
		/// Throws ArgumentOutOfRangeException when startIndex plus length goes past the string. For
		/// example, "abc" with (1, 3) throws.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object SubstringOf(object text, int startIndex, int length)
		{
			return ((string)text).Substring(startIndex, length);
		}

		/// <summary>
		/// The format text must use placeholders {0} and {1}. A placeholder of {2} or higher throws
		/// FormatException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object FormatText(object format, object arg0, object arg1)
		{
			return string.Format((string)format, arg0, arg1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProcessArguments(object startInfo, object arguments)
		{
			((ProcessStartInfo)startInfo).Arguments = (string)arguments;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetProcessStartInfo(object process, object startInfo)
		{
			((Process)process).StartInfo = (ProcessStartInfo)startInfo;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool StartProcessInstance(object process)
		{
			return ((Process)process).Start();
		}

		/// <summary>
		/// Releases the Process object's resources without ending the running program.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseProcess(object process)
		{
			((Process)process).Close();
		}

		/// <summary>
		/// Does not throw when the file is already missing, but does throw when the directory is
		/// missing or the file is in use.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void DeleteFile(object path)
		{
			File.Delete((string)path);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static FormWindowState GetFormWindowState(object form)
		{
			return ((Form)form).WindowState;
		}

		/// <summary>
		/// Each settings setter changes only the in-memory value. Nothing is stored until
		/// SaveSettings runs, so save after setting every value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetSavedWindowState(object settings, int value)
		{
			((Settings)settings).WindowState = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Point GetFormLocation(object form)
		{
			return ((Form)form).Location;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWindowLocation(object settings, Point value)
		{
			((Settings)settings).WindowLocation = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Size GetFormSize(object form)
		{
			return ((Form)form).Size;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetWindowSize(object settings, Size value)
		{
			((Settings)settings).WindowSize = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetIsSaved(object settings, bool value)
		{
			((Settings)settings).IsSaved = value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPubDir(object settings, object value)
		{
			((Settings)settings).PubDir = (string)value;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SaveSettings(object settings)
		{
			((SettingsBase)settings).Save();
		}

		/// <summary>
		/// Returns the unmanaged size of the structure, as native calls that take a size field
		/// expect. A non-blittable or non-layout type throws ArgumentException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetMarshalSize(object structure)
		{
			return Marshal.SizeOf(structure);
		}

		/// <summary>
		/// Reading Handle creates the native window if it does not exist yet, so calling this early
		/// forces handle creation.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static IntPtr GetControlHandle(object control)
		{
			return ((Control)control).Handle;
		}

        public partial class NativeCombo : NativeWindow
        {
            /// <summary>
            /// Holds the subscribers added through the MouseDown event below. It is null while
            /// nobody is subscribed.
            /// </summary>
            private MouseEventHandler mouseDownHandler;

            /// <summary>
            /// A custom event with explicit add and remove accessors, so WndProc can test and call
            /// the backing delegate directly.
            /// </summary>
            public event MouseEventHandler MouseDown
            {
                add { mouseDownHandler += value; }
                remove { mouseDownHandler -= value; }
            }

            /// <summary>
            /// Only left-button-down messages with at least one subscriber are turned into events.
            /// Every message, including those, still goes on to the native window procedure.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                // WM_LBUTTONDOWN carries the point as x in the low word and y in the high word.
                if (m.Msg == 0x0201 && mouseDownHandler != null)
                {
                    // The cast keeps the low 32 bits of LParam, which hold both coordinates on
                    // 32-bit and 64-bit processes.
                    int point = (int)m.LParam.ToInt64();
                    // The short casts keep the sign, so clicks left of or above the window come
                    // through as negative. For example, an LParam of 0x00140032 gives x = 50 and y
                    // = 20, with one click and zero wheel delta.
                    mouseDownHandler(this, new MouseEventArgs(MouseButtons.Left, 1, (short)(point & 0xFFFF), (short)(point >> 16), 0));
                }
                // The event is raised before the base call, so subscribers see the click before
                // the native control processes it.
                base.WndProc(ref m);
            }
        }
    }
}
