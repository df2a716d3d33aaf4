/*
 * Wraps single Windows Forms, file, image, regex, string and YUI compressor operations in static
 * methods. Most take their arguments as object and cast them to the concrete type before the call,
 * so a wrong type throws InvalidCastException at the cast rather than at compile time. The methods
 * keep no state of their own. The only ordering rules come from the wrapped APIs, such as setting
 * a progress bar's range before its value, or creating a folder before writing into it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Yahoo.Yui.Compressor;
using System.Drawing.Imaging;

namespace cores
{
	public partial class frmMain : Form
	{
		
		internal static void SetAllowDrop(object control, bool value)
		{
			((Control)control).AllowDrop = value;
		}
		
		internal static object GetListViewColumns(object listView)
		{
			return ((ListView)listView).Columns;
		}
		
		/// <summary>
		/// The headers argument must be a ColumnHeader array, not a list; AddRange appends after
		/// any existing columns.
		/// </summary>
		internal static void AddColumnHeaders(object columns, object headers)
		{
			((ListView.ColumnHeaderCollection)columns).AddRange((ColumnHeader[])headers);
		}
		
		internal static void SetControlContextMenu(object control, object menu)
		{
			((Control)control).ContextMenuStrip = (ContextMenuStrip)menu;
		}
		
		internal static void SetFullRowSelect(object listView, bool value)
		{
			((ListView)listView).FullRowSelect = value;
		}
		
		internal static void SetGridLinesVisible(object listView, bool value)
		{
			((ListView)listView).GridLines = value;
		}
		
		internal static void SetHideSelection(object listView, bool value)
		{
			((ListView)listView).HideSelection = value;
		}
		
		internal static void SetMultiSelect(object listView, bool value)
		{
			((ListView)listView).MultiSelect = value;
		}
		
		internal static void SetShowGroups(object listView, bool value)
		{
			((ListView)listView).ShowGroups = value;
		}
		
		internal static void SetShowItemToolTips(object listView, bool value)
		{
			((ListView)listView).ShowItemToolTips = value;
		}
		
		internal static void SetUseCompatibleStateImages(object listView, bool value)
		{
			((ListView)listView).UseCompatibleStateImageBehavior = value;
		}
		
		/// <summary>
		/// Column headers are only drawn when the view is View.Details, so columns added through
		/// AddColumnHeaders stay hidden in other views.
		/// </summary>
		internal static void SetListViewMode(object listView, View view)
		{
			((ListView)listView).View = view;
		}
		
		/// <summary>
		/// Each call adds another subscription, so attaching the same handler twice makes it run
		/// twice per click.
		/// </summary>
		internal static void AttachColumnClickHandler(object listView, object handler)
		{
			((ListView)listView).ColumnClick += (ColumnClickEventHandler)handler;
		}
		
		internal static void AttachDragDropHandler(object control, object handler)
		{
			((Control)control).DragDrop += (DragEventHandler)handler;
		}
		
		internal static void AttachDragEnterHandler(object control, object handler)
		{
			((Control)control).DragEnter += (DragEventHandler)handler;
		}
		
		internal static void AttachDoubleClickHandler(object control, object handler)
		{
			((Control)control).DoubleClick += (EventHandler)handler;
		}
		
		internal static void SetColumnHeaderText(object header, object text)
		{
			((ColumnHeader)header).Text = (string)text;
		}
		
		internal static void SetColumnHeaderWidth(object header, int width)
		{
			((ColumnHeader)header).Width = width;
		}
		
		internal static object GetToolStripItems(object toolStrip)
		{
			return ((ToolStrip)toolStrip).Items;
		}
		
		internal static void AddToolStripItems(object items, object newItems)
		{
			((ToolStripItemCollection)items).AddRange((ToolStripItem[])newItems);
		}
		
		/// <summary>
		/// The handler receives a CancelEventArgs; setting Cancel to true stops the drop-down from
		/// opening.
		/// </summary>
		internal static void AttachDropDownOpeningHandler(object dropDown, object handler)
		{
			((ToolStripDropDown)dropDown).Opening += (System.ComponentModel.CancelEventHandler)handler;
		}
		
		internal static void SetToolStripItemName(object item, object name)
		{
			((ToolStripItem)item).Name = (string)name;
		}
		
		internal static void SetToolStripItemSize(object item, Size size)
		{
			((ToolStripItem)item).Size = size;
		}
		
		internal static void SetToolStripItemText(object item, object text)
		{
			((ToolStripItem)item).Text = (string)text;
		}
		
		internal static void AttachToolStripItemClickHandler(object item, object handler)
		{
			((ToolStripItem)item).Click += (EventHandler)handler;
		}
		
		internal static void SetLabelBorderStyle(object label, BorderStyle style)
		{
			((Label)label).BorderStyle = style;
		}
		
		internal static void SetControlDock(object control, DockStyle dock)
		{
			((Control)control).Dock = dock;
		}
		
		/// <summary>
		/// DrawItem is raised only for owner-drawn modes, so a handler attached through
		/// AttachComboBoxDrawItemHandler does nothing while the mode is DrawMode.Normal.
		/// </summary>
		internal static void SetComboBoxDrawMode(object comboBox, DrawMode mode)
		{
			((ComboBox)comboBox).DrawMode = mode;
		}
		
		internal static void SetComboBoxDropDownStyle(object comboBox, ComboBoxStyle style)
		{
			((ComboBox)comboBox).DropDownStyle = style;
		}
		
		internal static void SetControlFont(object control, object font)
		{
			((Control)control).Font = (Font)font;
		}
		
		internal static void SetFormattingEnabled(object listControl, bool value)
		{
			((ListControl)listControl).FormattingEnabled = value;
		}
		
		internal static void AttachComboBoxDrawItemHandler(object comboBox, object handler)
		{
			((ComboBox)comboBox).DrawItem += (DrawItemEventHandler)handler;
		}
		
		internal static void AttachComboBoxDropDownHandler(object comboBox, object handler)
		{
			((ComboBox)comboBox).DropDown += (EventHandler)handler;
		}
		
		internal static void AttachSelectedIndexChangedHandler(object comboBox, object handler)
		{
			((ComboBox)comboBox).SelectedIndexChanged += (EventHandler)handler;
		}
		
		internal static void AttachMouseDownHandler(object control, object handler)
		{
			((Control)control).MouseDown += (MouseEventHandler)handler;
		}
		
		internal static void SetAutoScaleDimensions(object container, SizeF dimensions)
		{
			((ContainerControl)container).AutoScaleDimensions = dimensions;
		}
		
		internal static void SetAutoScaleMode(object container, AutoScaleMode mode)
		{
			((ContainerControl)container).AutoScaleMode = mode;
		}
		
		/// <summary>
		/// ClientSize excludes the border and title bar, so the outer form ends up larger than this
		/// size.
		/// </summary>
		internal static void SetFormClientSize(object form, Size size)
		{
			((Form)form).ClientSize = size;
		}
		
		internal static object GetControlCollection(object control)
		{
			return ((Control)control).Controls;
		}
		
		/// <summary>
		/// Adding a control that already has a parent moves it to this collection.
		/// </summary>
		internal static void AddControl(object controls, object control)
		{
			((Control.ControlCollection)controls).Add((Control)control);
		}
		
		internal static object GetResourceObject(object resources, object name)
		{
			// ResourceManager.GetObject returns null when no resource has this name, so a missing
			// icon reaches SetFormIcon as null.
			return ((System.Resources.ResourceManager)resources).GetObject((string)name);
		}
		
		internal static void SetFormIcon(object form, object icon)
		{
			((Form)form).Icon = (Icon)icon;
		}
		
		internal static void SetFormMargin(object form, Padding margin)
		{
			((Form)form).Margin = margin;
		}
		
		internal static void SetControlMinimumSize(object control, Size size)
		{
			((Control)control).MinimumSize = size;
		}
		
		internal static void SetControlName(object control, object name)
		{
			((Control)control).Name = (string)name;
		}
		
		internal static void SetFormStartPosition(object form, FormStartPosition position)
		{
			((Form)form).StartPosition = position;
		}
		
		/// <summary>
		/// The handler can set FormClosingEventArgs.Cancel to keep the form open.
		/// </summary>
		internal static void AttachFormClosingHandler(object form, object handler)
		{
			((Form)form).FormClosing += (FormClosingEventHandler)handler;
		}
		
		internal static void AttachFormLoadHandler(object form, object handler)
		{
			((Form)form).Load += (EventHandler)handler;
		}
		
		internal static void AttachResizeHandler(object control, object handler)
		{
			((Control)control).Resize += (EventHandler)handler;
		}
		
		internal static void ResumeControlLayout(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}
		
		/// <summary>
		/// This has the same body as ResumeControlLayout, so both names behave identically.
		/// </summary>
		internal static void ResumeControlLayoutDeferred(object control, bool performLayout)
		{
			((Control)control).ResumeLayout(performLayout);
		}
		
		internal static void SetCrossThreadCallCheck(bool value)
		{
			// This is a process-wide static switch, so it affects every control on every thread,
			// not only this form.
			Control.CheckForIllegalCrossThreadCalls = value;
		}
		
		/// <summary>
		/// HandleCreated can fire more than once if a control's window handle is recreated.
		/// </summary>
		internal static void AttachHandleCreatedHandler(object control, object handler)
		{
			((Control)control).HandleCreated += (EventHandler)handler;
		}
		
		internal static object ConcatThreeStrings(object first, object second, object third)
		{
			// Null casts to a null string and concatenates as empty, so ("a", null, "c") yields
			// "ac".
			return (string)first + (string)second + (string)third;
		}
		
		internal static object ConcatTwoStrings(object first, object second)
		{
			return (string)first + (string)second;
		}
		
		internal static object GetJpegImageFormat()
		{
			return ImageFormat.Jpeg;
		}
		
		internal static object GetEncoderParameterArray(object parameters)
		{
			// Param is the array inside the EncoderParameters instance, so assigning into its
			// slots changes the parameters later passed to SaveImageWithCodec.
			return ((EncoderParameters)parameters).Param;
		}
		
		internal static object GetImageDecoderInfos()
		{
			// Returns every installed decoder; comparing each GetImageCodecDescription result with
			// a wanted description lets a caller pick one codec.
			return ImageCodecInfo.GetImageDecoders();
		}
		
		internal static object GetImageCodecDescription(object codec)
		{
			return ((ImageCodecInfo)codec).FormatDescription;
		}
		
		internal static bool StringsEqual(object first, object second)
		{
			// Equals is called on the first value, so a null first argument throws
			// NullReferenceException; AreStringsEqual uses == and returns false or true for nulls
			// instead.
			return ((string)first).Equals((string)second);
		}
		
		internal static void SaveImageWithCodec(object image, object path, object codec, object parameters)
		{
			((Image)image).Save((string)path, (ImageCodecInfo)codec, (EncoderParameters)parameters);
		}
		
		internal static DialogResult ShowMessageDialog(object text, object caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			// The returned DialogResult tells which button the user pressed, for example Yes or No
			// when buttons is YesNo.
			return MessageBox.Show((string)text, (string)caption, buttons, icon);
		}
		
		internal static object GetListViewItems(object listView)
		{
			return ((ListView)listView).Items;
		}
		
		internal static int GetListViewItemCount(object items)
		{
			// Valid indexes for GetListViewItemByIndex run from 0 to this count minus one.
			return ((ListView.ListViewItemCollection)items).Count;
		}
		
		/// <summary>
		/// PerformStep advances Value by this amount.
		/// </summary>
		internal static void SetProgressBarStep(object progressBar, int step)
		{
			((ProgressBar)progressBar).Step = step;
		}
		
		internal static int GetFileInfoCount(object files)
		{
			// The list must be List<FileInfo> exactly; another collection type fails the cast.
			return ((List<FileInfo>)files).Count;
		}
		
		/// <summary>
		/// Maximum must be set before a Value above the old maximum, otherwise SetProgressBarValue
		/// throws.
		/// </summary>
		internal static void SetProgressBarMaximum(object progressBar, int maximum)
		{
			((ProgressBar)progressBar).Maximum = maximum;
		}
		
		internal static void SetProgressBarMinimum(object progressBar, int minimum)
		{
			((ProgressBar)progressBar).Minimum = minimum;
		}
		
		/// <summary>
		/// The value must lie between Minimum and Maximum inclusive; with Minimum 0 and Maximum 10,
		/// a value of 11 throws ArgumentOutOfRangeException.
		/// </summary>
		internal static void SetProgressBarValue(object progressBar, int value)
		{
			((ProgressBar)progressBar).Value = value;
		}
		
		internal static object GetListViewItemByIndex(object items, int index)
		{
			// An index outside 0 to Count minus one throws ArgumentOutOfRangeException.
			return ((ListView.ListViewItemCollection)items)[index];
		}
		
		internal static object GetListViewSubItems(object item)
		{
			return ((ListViewItem)item).SubItems;
		}
		
		internal static object GetListViewSubItemAt(object subItems, int index)
		{
			// Index 0 is the item's own text; the later columns start at index 1.
			return ((ListViewItem.ListViewSubItemCollection)subItems)[index];
		}
		
		internal static object GetListViewSubItemText(object subItem)
		{
			return ((ListViewItem.ListViewSubItem)subItem).Text;
		}
		
		internal static object ConcatStringArray(object parts)
		{
			return string.Concat((string[])parts);
		}
		
		internal static object GetFileSystemFullName(object entry)
		{
			return ((FileSystemInfo)entry).FullName;
		}
		
		internal static object GetFileDirectory(object file)
		{
			// Returns a DirectoryInfo that FileSystemEntryExists and CreateDirectory can test and
			// create before a file is written there.
			return ((FileInfo)file).Directory;
		}
		
		internal static bool FileSystemEntryExists(object entry)
		{
			return ((FileSystemInfo)entry).Exists;
		}
		
		internal static void CreateDirectory(object directory)
		{
			((DirectoryInfo)directory).Create();
		}
		
		internal static void SetListViewSubItemText(object subItem, object text)
		{
			((ListViewItem.ListViewSubItem)subItem).Text = (string)text;
		}
		
		internal static long GetFileLength(object file)
		{
			// Length is in bytes and throws FileNotFoundException if the file does not exist.
			return ((FileInfo)file).Length;
		}
		
		internal static object GetEncodingByName(object name)
		{
			// An unknown encoding name throws ArgumentException.
			return System.Text.Encoding.GetEncoding((string)name);
		}
		
		internal static object GetTextFileEncoding(object path, object defaultEncoding)
		{
			return TxtFileEncoder.GetEncoding((string)path, (System.Text.Encoding)defaultEncoding);
		}
		
		internal static object ReadFileText(object path, object encoding)
		{
			// Reads the whole file into memory in one call, decoding with the given encoding.
			return File.ReadAllText((string)path, (System.Text.Encoding)encoding);
		}
		
		internal static object GetFileExtension(object entry)
		{
			// The extension keeps its leading dot and original case, so "site.JS" gives ".JS",
			// which ToLowerString turns into ".js".
			return ((FileSystemInfo)entry).Extension;
		}
		
		internal static object TrimString(object text)
		{
			// Trim removes leading and trailing white space only.
			return ((string)text).Trim();
		}
		
		internal static object ToLowerString(object text)
		{
			// ToLower uses the current culture, so the result can depend on the user's locale
			// settings.
			return ((string)text).ToLower();
		}
		
		internal static bool AreStringsEqual(object first, object second)
		{
			return (string)first == (string)second;
		}
		
		internal static void SetCompressionType(object compressor, CompressionType type)
		{
			((Compressor)compressor).CompressionType = type;
		}
		
		internal static void SetJavaScriptEncoding(object compressor, object encoding)
		{
			((JavaScriptCompressor)compressor).Encoding = (System.Text.Encoding)encoding;
		}
		
		internal static void SetJavaScriptIgnoreEval(object compressor, bool value)
		{
			((JavaScriptCompressor)compressor).IgnoreEval = value;
		}
		
		internal static object GetCurrentCulture()
		{
			return System.Globalization.CultureInfo.CurrentCulture;
		}
		
		internal static void SetJavaScriptThreadCulture(object compressor, object culture)
		{
			((JavaScriptCompressor)compressor).ThreadCulture = (System.Globalization.CultureInfo)culture;
		}
		
		internal static object CompressText(object compressor, object source)
		{
			// Compress is declared on the Compressor base, so this works for both
			// JavaScriptCompressor and CssCompressor instances once their options are set.
			return ((Compressor)compressor).Compress((string)source);
		}
		
		internal static void WriteFileText(object path, object contents, object encoding)
		{
			// WriteAllText overwrites an existing file and throws DirectoryNotFoundException if
			// the folder is missing, which is why a folder is created first.
			File.WriteAllText((string)path, (string)contents, (System.Text.Encoding)encoding);
		}
		
		internal static void SetCssRemoveComments(object compressor, bool value)
		{
			((CssCompressor)compressor).RemoveComments = value;
		}
		
		internal static int GetStringLength(object text)
		{
			// Length counts UTF-16 characters, not bytes, so it can differ from GetFileLength; "é"
			// is one character but two bytes in UTF-8.
			return ((string)text).Length;
		}
		
		internal static object GetStartupPath()
		{
			// StartupPath is the folder of the running executable.
			return Application.StartupPath;
		}
		
		internal static object GetNativeDelegate(IntPtr pointer, Type delegateType)
		{
			// The pointer must address a native function whose signature matches delegateType;
			// IntPtr.Zero makes GetDelegateForFunctionPointer throw, so AreHandlesDifferent can
			// check it first.
			return Marshal.GetDelegateForFunctionPointer(pointer, delegateType);
		}
		
		internal static int InvokeNativeStringDelegate(object callback, object text)
		{
			// The callback must be a CompressDelegate, such as one returned by GetNativeDelegate
			// for that type.
			return ((CompressDelegate)callback).Invoke((string)text);
		}
		
		internal static bool AreHandlesDifferent(IntPtr first, IntPtr second)
		{
			return first != second;
		}
		
		internal static object MatchRegex(object input, object pattern)
		{
			// Regex.Match returns a Match object even when nothing matches, so callers test
			// IsGroupSuccess instead of checking for null.
			return Regex.Match((string)input, (string)pattern);
		}
		
		internal static bool IsGroupSuccess(object group)
		{
			// Match derives from Group, so this accepts both a whole match and one of its capture
			// groups.
			return ((Group)group).Success;
		}
		
		internal static object ReplaceRegex(object input, object pattern, object replacement)
		{
			// Replaces every match, not only the first, and the replacement may refer to groups
			// such as $1.
			return Regex.Replace((string)input, (string)pattern, (string)replacement);
		}
		
		internal static Color GetBlueColor()
		{
			return Color.Blue;
		}
		
		internal static void SetListViewItemForeColor(object item, Color color)
		{
			((ListViewItem)item).ForeColor = color;
		}
		
		internal static Color GetRedColor()
		{
			return Color.Red;
		}
		
		internal static object GetExceptionMessage(object exception)
		{
			// Message gives the error text, while GetExceptionSource gives the name of the object
			// or assembly that raised the error, which may be null.
			return ((Exception)exception).Message;
		}
		
		internal static object GetExceptionSource(object exception)
		{
			return ((Exception)exception).Source;
		}
		
		/// <summary>
		/// Scrolls the list so the item at this index is shown; the index must be valid for the
		/// item collection.
		/// </summary>
		internal static void EnsureListViewItemVisible(object listView, int index)
		{
			((ListView)listView).EnsureVisible(index);
		}
		
		internal static int GetProgressBarValue(object progressBar)
		{
			return ((ProgressBar)progressBar).Value;
		}
	}
}
