/*
 * Compresses the web resource files listed in fileListView, writing each result over the original
 * file. StartCompression disables the controls and runs DealData on a new thread. DealData picks a
 * method by file extension: the YUI compressor for JS and CSS, the native Compress export of
 * coimg.dll for JPG and PNG, and removal of <%-- --%> comments for page files. It then shows sizes
 * and status in the row's sub-items through Invoke. FormatSize builds every size text, and
 * SetControlsEnabled(true) gives control back when the run ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Yahoo.Yui.Compressor;

namespace cores
{
	public partial class frmMain : Form
	{
		public static frmMain gfrmMainDlg;
		private string RootFolder;
		private int HteapR3p8o;
		private List<FileInfo> PendingFiles;
		private NativeCombo ComboHost;
		private Dictionary<int, Rectangle> IconBounds;
		private IntPtr listHandle;
		private bool initialized;
		private int sortColumn;

		/// <summary>
		/// Used to run ShowMessage on the UI thread through Invoke at the end of DealData.
		/// </summary>
		public delegate void MessageCallback(string message);

		/// <summary>
		/// Matches the native Compress export: it takes a file path and returns an int, and
		/// DealData treats a negative return as failure.
		/// </summary>
		public delegate int CompressDelegate(string path);

		[DllImport("kernel32.dll")]
		private static extern IntPtr LoadLibrary(string path);

		[DllImport("kernel32.dll")]
		private static extern IntPtr GetProcAddress(IntPtr module, string name);

		[DllImport("kernel32.dll")]
		private static extern bool FreeLibrary(IntPtr module);

		[DllImport("user32.dll")]
		private static extern bool GetComboBoxInfo(IntPtr comboHandle, out ComboBoxInfo info);

		/// <summary>
		/// Windows' COMBOBOXINFO: Size is the structure's size, List the drop-down list's window.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct ComboBoxInfo
		{
			public int Size;
			public Rect Item;
			public Rect Button;
			public int ButtonState;
			public IntPtr Combo;
			public IntPtr Edit;
			public IntPtr List;
		}

		/// <summary>
		/// Win32 RECT layout: four ints in left, top, right, bottom order, kept sequential so the
		/// native structure lines up.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct Rect
		{
			public int Left, Top, Right, Bottom;
		}

		/// <summary>
		/// The collections are created before InitializeComponent, and the SelectedIndexChanged
		/// handler is attached after it, once the designer has created DirectoryBox.
		/// </summary>
		public frmMain()
		{
			RootFolder = "";
			PendingFiles = new List<FileInfo>();
			ComboHost = new NativeCombo();
			IconBounds = new Dictionary<int, Rectangle>();
			InitializeComponent();
			// The check stays off as before; DealData's worker thread hands each read and update
			// of a control to the UI thread through Invoke.
			CheckForIllegalCrossThreadCalls = false;
			DirectoryBox.SelectedIndexChanged += InitializeListHandle;
		}

		/// <summary>
		/// Works on the absolute value and picks the unit at the 1024, 1024² and 1024³ thresholds,
		/// then adds the sign in front. Values under 1024 print unrounded with the byte unit;
		/// larger values print up to two decimals, e.g. 1536 gives "1.5 KB" and -2048 gives "-2
		/// KB".
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string FormatSize(long size)
		{
			string result = "";
			double value = size * (size < 0L ? -1.0 : 1.0);
			if (value < 1024.0)
			{
				result = result + value + " 字节";
			}
			else if (value < 1048576.0)
			{
				value /= 1024.0;
				result = result + value.ToString("0.##") + " KB";
			}
			else if (value < 1073741824.0)
			{
				value = value / 1024.0 / 1024.0;
				result = result + value.ToString("0.##") + " MB";
			}
			else
			{
				value = value / 1024.0 / 1024.0 / 1024.0;
				result = result + value.ToString("0.##") + " G";
			}
			if (size < 0)
			{
				result = "-" + result;
			}
			return result;
		}

		/// <summary>
		/// The flag is passed as the encoder's Quality parameter, which GDI+ reads as 0 to 100 for
		/// JPEG.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool CompressJPEG(Image iSource, string outPath, int flag)
		{
			bool result;
			EncoderParameters encoderParameters = new EncoderParameters();
			long[] value = new long[1] { flag };
			EncoderParameter encoderParameter = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, value);
			encoderParameters.Param[0] = encoderParameter;
			try
			{
				ImageCodecInfo[] imageDecoders = ImageCodecInfo.GetImageDecoders();
				ImageCodecInfo encoder = null;
				for (int index = 0; index < imageDecoders.Length; index++)
				{
					// Takes the first codec whose description is "JPEG". If none is found or saving fails, the
					// method returns false.
					if (imageDecoders[index].FormatDescription == "JPEG")
					{
						encoder = imageDecoders[index];
						break;
					}
				}
				iSource.Save(outPath, encoder, encoderParameters);
				result = true;
			}
			catch
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Shows a modal information box with OK only; DealData reaches it through Invoke.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowMessage(string message)
		{
			MessageBox.Show(message, "兰陵资源压缩工具", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Runs on the worker thread. Each Invoke blocks until the UI thread has run the delegate,
		/// so locals assigned inside one, such as fileInfo and item, are set once the call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void DealData()
		{
			// Running totals over supported files only; they feed the summary in the status bar.
			long totalBefore = 0L;
			long totalAfter = 0L;
			try
			{
				// Each row's file is joined from the root and the row's own text, so a sorted list
				// still pairs every row with its file; PendingFiles only keeps the rows' count.
				if (fileListView.Items.Count == 0)
				{
					// An empty list just re-enables the controls, with no summary text or message
					// box.
					Invoke((MethodInvoker)delegate { SetControlsEnabled(true); });
					return;
				}
				Invoke((MethodInvoker)delegate
				{
					progressBar.Visible = true;
					// The maximum is kept at 1 or more so the progress range stays valid for a
					// single file.
					progressBar.Maximum = ((PendingFiles.Count <= 1) ? 1 : PendingFiles.Count);
					progressBar.Minimum = 0;
					progressBar.Value = 0;
				});
				int errorCount = 0;
				for (int index = 0; index < PendingFiles.Count; index++)
				{
					try
					{
						long resultSize = 0L;
						FileInfo fileInfo = null;
						ListViewItem item = null;
						Invoke((MethodInvoker)delegate
						{
							fileInfo = new FileInfo(DirectoryBox.Text + "\\" + fileListView.Items[index].SubItems[0].Text);
							StatusLabel.Text = "共有 " + PendingFiles.Count.ToString() + " 个文件！正处理第 " + (index + 1).ToString() + " 个文件...   " + fileListView.Items[index].SubItems[0].Text;
						});
						FileInfo target = new FileInfo(fileInfo.FullName);
						if (!Directory.Exists(target.DirectoryName))
						{
							Directory.CreateDirectory(target.DirectoryName);
						}
						Invoke((MethodInvoker)delegate
						{
							item = fileListView.Items[index];
							item.SubItems[5].Text = "正在处理...";
							// FileInfo.Length throws if the file is gone; Invoke rethrows that
							// exception here, so the row's catch marks the row.
							item.SubItems[1].Text = FormatSize(target.Length);
						});
						Encoding encoding = Encoding.GetEncoding("UTF-8");
						long originalSize = target.Length;
						bool supported = true;
						string outputPath = "";
						// Every file is read as UTF-8 text before the extension check, images
						// included; a read failure sends the row to its catch.
						string content = File.ReadAllText(fileInfo.FullName, encoding);
						// Lowercased so that, for example, ".JS" and ".Css" still match.
						string extension = fileInfo.Extension.ToLower();
						// The compressed script replaces the original file; the row's sizes are
						// read back from disk after the branch.
						if (extension == ".js")
						{
							JavaScriptCompressor javaScriptCompressor = new JavaScriptCompressor();
							javaScriptCompressor.CompressionType = CompressionType.Standard;
							javaScriptCompressor.Encoding = encoding;
							javaScriptCompressor.DisableOptimizations = false;
							javaScriptCompressor.ThreadCulture = CultureInfo.InvariantCulture;
							content = javaScriptCompressor.Compress(content);
							File.WriteAllText(fileInfo.FullName, content, encoding);
							outputPath = fileInfo.FullName;
						}
						else if (extension == ".css")
						{
							CssCompressor cssCompressor = new CssCompressor();
							cssCompressor.CompressionType = CompressionType.Standard;
							cssCompressor.RemoveComments = true;
							content = cssCompressor.Compress(content);
							resultSize = content.Length;
							File.WriteAllText(fileInfo.FullName, content, encoding);
							outputPath = fileInfo.FullName;
						}
						else if (extension == ".jpg")
						{
							try
							{
								// The native library is loaded and freed once per image; a missing
								// library or entry point, or a negative size from Compress, is
								// passed on to the row's catch, which marks the row as an error.
								IntPtr library = LoadLibrary(Application.StartupPath + "\\coimg.dll");
								IntPtr address = GetProcAddress(library, "Compress");
								CompressDelegate compress = (CompressDelegate)Marshal.GetDelegateForFunctionPointer(address, typeof(CompressDelegate));
								resultSize = compress(fileInfo.FullName);
								if (library != IntPtr.Zero)
								{
									FreeLibrary(library);
								}
								// The library is freed before the return value is checked, so a
								// failing image does not leave it loaded.
								if (resultSize < 0)
								{
									throw new Exception("图片压缩失败！");
								}
							}
							catch (Exception)
							{
								throw;
							}
							outputPath = fileInfo.FullName;
						}
						else if (extension == ".png")
						{
							try
							{
								IntPtr library = LoadLibrary(Application.StartupPath + "\\coimg.dll");
								IntPtr address = GetProcAddress(library, "Compress");
								CompressDelegate compress = (CompressDelegate)Marshal.GetDelegateForFunctionPointer(address, typeof(CompressDelegate));
								resultSize = compress(fileInfo.FullName);
								if (library != IntPtr.Zero)
								{
									FreeLibrary(library);
								}
								if (resultSize < 0)
								{
									throw new Exception("图片压缩失败！");
								}
							}
							catch (Exception)
							{
								throw;
							}
							outputPath = fileInfo.FullName;
						}
						else if (extension == ".html" || extension == ".htm" || extension == ".asp" || extension == ".aspx" || extension == ".php" || extension == ".jsp" || extension == ".asmx" || extension == ".ascx")
						{
							Match match = Regex.Match(content, "<%--[\\s\\S]*?--%>");
							if (match.Success)
							{
								string contents = Regex.Replace(content, "<%--[\\s\\S]*?--%>", "");
								File.WriteAllText(fileInfo.FullName, contents, encoding);
							}
							outputPath = fileInfo.FullName;
						}
						else
						{
							// The file is left unchanged and the row is shown in red as an
							// unsupported type.
							supported = false;
						}
						if (supported)
						{
							FileInfo outputInfo = new FileInfo(outputPath);
							long compressedSize;
							// The size after compression is always taken from the file on disk,
							// whatever a branch set earlier.
							resultSize = compressedSize = outputInfo.Length;
							totalBefore += originalSize;
							totalAfter += compressedSize;
							float ratio;
							// The percentage saved, e.g. 2000 bytes down to 1500 gives 500 / 2000
							// × 100 = 25, shown as "25.00%"; an empty original shows 0.
							if (originalSize > 0L)
							{
								ratio = ((float)originalSize - (float)compressedSize) / originalSize * 100f;
							}
							else
							{
								ratio = 0f;
							}
							Invoke((MethodInvoker)delegate
							{
								item.ForeColor = Color.Green;
								item.SubItems[5].Text = "成功完成";
								item.SubItems[2].Text = FormatSize(resultSize);
								// A file that grew shows a negative saving, which FormatSize
								// prints with a minus sign.
								item.SubItems[3].Text = FormatSize(originalSize - compressedSize);
								item.SubItems[4].Text = ratio.ToString("#0.00") + "%";
							});
						}
						else
						{
							Invoke((MethodInvoker)delegate
							{
								item.ForeColor = Color.Red;
								item.SubItems[2].Text = "0 字节";
								item.SubItems[3].Text = "0 字节";
								item.SubItems[4].Text = "0.00%";
								item.SubItems[5].Text = "不支持类型";
							});
						}
					}
					catch (Exception ex)
					{
						Invoke((MethodInvoker)delegate
						{
							ListViewItem failedItem = fileListView.Items[index];
							failedItem.ForeColor = Color.Red;
							failedItem.SubItems[2].Text = "0 字节";
							failedItem.SubItems[3].Text = "0 字节";
							failedItem.SubItems[4].Text = "0.00%";
							failedItem.SubItems[5].Text = "错误:" + ex.Message + ex.StackTrace;
						});
						errorCount++;
					}
					// Scrolls so the next row to be processed is visible, or keeps the last row in
					// view, and advances the progress bar for failed rows too.
					Invoke((MethodInvoker)delegate
					{
						if (index != PendingFiles.Count - 1)
						{
							fileListView.EnsureVisible(index + 1);
						}
						else
						{
							fileListView.EnsureVisible(index);
						}
						progressBar.Value = progressBar.Value + 1;
					});
				}
			}
			catch (Exception)
			{
			}
			Invoke((MethodInvoker)delegate
			{
				StatusLabel.Text = "压缩成功完成！ 压缩前共 " + FormatSize(totalBefore) + " 压缩后共 " + FormatSize(totalAfter) + "  总共压缩了 " + FormatSize(totalBefore - totalAfter);
				SetControlsEnabled(true);
			});
			// The message box is shown on the UI thread, and the worker waits here until it is
			// closed.
			Invoke(new MessageCallback(ShowMessage), new object[1] { "资源压缩完成！" });
		}

		/// <summary>
		/// Called with false before the worker starts and with true when it ends, so the list and
		/// directory cannot change while DealData indexes the rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SetControlsEnabled(bool enabled)
		{
			CompressSelectedMenuItem.Enabled = enabled;
			BrowseButton.Enabled = enabled;
			RunButton.Enabled = enabled;
			OpenInNotepadMenuItem.Enabled = enabled;
			ShowInExplorerMenuItem.Enabled = enabled;
			RefreshListMenuItem.Enabled = enabled;
			fileListView.Enabled = enabled;
			DirectoryBox.Enabled = enabled;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StartCompression(object sender, EventArgs e)
		{
			SetControlsEnabled(false);
			// A new Thread is a foreground thread by default, so the process stays alive until the
			// run finishes.
			new Thread(DealData).Start();
		}

		/// <summary>
		/// The first column gets half the width less 20 pixels, and the other five get a tenth
		/// each; a width of 800 gives 380 and then 80 for each.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ResizeColumns()
		{
			int width = fileListView.Width;
			fileListView.Columns[0].Width = (int)(width * 0.5 - 20.0);
			fileListView.Columns[1].Width = (int)(width * 0.1);
			fileListView.Columns[2].Width = (int)(width * 0.1);
			fileListView.Columns[3].Width = (int)(width * 0.1);
			fileListView.Columns[4].Width = (int)(width * 0.1);
			fileListView.Columns[5].Width = (int)(width * 0.1);
		}
	}
}
