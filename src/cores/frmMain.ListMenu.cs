/*
 * Handlers for the file list's context menu and for form closing. The main handler compresses the
 * first selected file in place: JavaScript and CSS go through the YUI compressor, JPG and PNG
 * through the Compress export of coimg.dll, and page files have their server comments removed. It
 * then fills that row's size, saving, ratio and status columns. Other handlers open or delete the
 * file, set which menu items are enabled, reload the list, save window settings, read the combo
 * box's list handle and show the free-version limit message. Every file path is built as
 * DirectoryBox.Text, a backslash, and the row's first column.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.IO; // Input file
using System.Text.RegularExpressions;
using System.Globalization;
using Yahoo.Yui.Compressor;


namespace cores
{
    public partial class frmMain : Form
    {
        private void CompressFiles(object sender, EventArgs e)
        {
            if (fileListView.SelectedItems.Count > 0)
            {
                // Controls stay disabled until the end of the method, which runs after the
                // try/catch, so they are re-enabled whether the file succeeds, is unsupported, or
                // fails.
                SetControlsEnabled(false);
                bool supported = true;
                // Only the first selected row is processed, even when several are selected.
                int index = fileListView.SelectedItems[0].Index;
                ListViewItem item = fileListView.Items[index];
                try
                {
                    string path = DirectoryBox.Text + "\\" + item.SubItems[0].Text;
                    item.SubItems[5].Text = "正在处理...";
                    long compressedSize = 0L;
                    FileInfo file = new FileInfo(path);
                    StatusLabel.Text = "共有 1 个文件！正处理第 1 个文件...   " + fileListView.Items[fileListView.SelectedItems[0].Index].SubItems[0].Text;
                    FileInfo target = new FileInfo(file.FullName);
                    if (!Directory.Exists(target.DirectoryName))
                    {
                        Directory.CreateDirectory(target.DirectoryName);
                    }
                    // The detected encoding, with UTF-8 given as the fallback argument, is used
                    // both to read the file and to write it back, so the rewritten file keeps its
                    // encoding.
                    Encoding encoding = (Encoding)GetTextFileEncoding(file.FullName, Encoding.GetEncoding("UTF-8"));
                    // The size is read before any branch overwrites the file, so it is the size
                    // before compression and is the base for the ratio.
                    long originalSize = target.Length;
                    long newSize = 0L;
                    string content = File.ReadAllText(file.FullName, encoding);
                    string extension = Path.GetExtension(file.FullName).ToLower();
                    // The extension was lower-cased, so ".JS" and ".js" both take this branch.
                    if (extension == ".js")
                    {
                        JavaScriptCompressor jsCompressor = new JavaScriptCompressor();
                        jsCompressor.CompressionType = CompressionType.Standard;
                        jsCompressor.Encoding = encoding;
                        jsCompressor.DisableOptimizations = false;
                        jsCompressor.ThreadCulture = CultureInfo.InvariantCulture;
                        content = jsCompressor.Compress(content);
                        // The minified text replaces the original file in place; no backup copy is
                        // written.
                        File.WriteAllText(file.FullName, content, encoding);
                    }
                    else if (extension == ".css")
                    {
                        CssCompressor cssCompressor = new CssCompressor();
                        cssCompressor.CompressionType = CompressionType.Standard;
                        cssCompressor.RemoveComments = true;
                        content = cssCompressor.Compress(content);
                        compressedSize = content.Length;
                        File.WriteAllText(file.FullName, content, encoding);
                    }
                    else if (extension == ".jpg")
                    {
                        try
                        {
                            // The native library is loaded for each image and freed after the
                            // call. A missing library or entry point, or a negative size from
                            // Compress, is passed on to the outer catch, which marks the item as
                            // an error.
                            IntPtr hModule = LoadLibrary(Application.StartupPath + "\\coimg.dll");
                            // The native Compress export takes the file path and works on the file
                            // on disk. Its return value is checked only for being negative; the
                            // reported size is later taken from the file itself.
                            IntPtr procAddress = GetProcAddress(hModule, "Compress");
                            CompressDelegate compress = (CompressDelegate)Marshal.GetDelegateForFunctionPointer(procAddress, typeof(CompressDelegate));
                            compressedSize = compress(file.FullName);
                            if (hModule != IntPtr.Zero)
                            {
                                FreeLibrary(hModule);
                            }
                            hModule = IntPtr.Zero;
                            if (compressedSize < 0)
                            {
                                throw new Exception("图片压缩失败！");
                            }
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                    else if (extension == ".png")
                    {
                        try
                        {
                            IntPtr hModule = LoadLibrary(Application.StartupPath + "\\coimg.dll");
                            IntPtr procAddress = GetProcAddress(hModule, "Compress");
                            CompressDelegate compress = (CompressDelegate)Marshal.GetDelegateForFunctionPointer(procAddress, typeof(CompressDelegate));
                            compressedSize = compress(file.FullName);
                            if (hModule != IntPtr.Zero)
                            {
                                FreeLibrary(hModule);
                            }
                            hModule = IntPtr.Zero;
                            if (compressedSize < 0)
                            {
                                throw new Exception("图片压缩失败！");
                            }
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                    else if (extension == ".html" || extension == ".htm" || extension == ".asp" || extension == ".aspx" || extension == ".php" || extension == ".jsp" || extension == ".asmx" || extension == ".ascx")
                    {
                        // The lazy [\s\S]*? lets a comment span several lines and stops at the
                        // first closing --%>, so two separate comments are not merged into one
                        // match.
                        Match match = Regex.Match(content, "<%--[\\s\\S]*?--%>");
                        // The file is rewritten only when at least one comment is found. Otherwise
                        // it stays unchanged, and the row later shows 0 saved and 0.00%.
                        if (match.Success)
                        {
                            string stripped = Regex.Replace(content, "<%--[\\s\\S]*?--%>", "");
                            File.WriteAllText(file.FullName, stripped, encoding);
                        }
                    }
                    else
                    {
                        // Unsupported files are left untouched. They are still counted as handled,
                        // and their row is marked red instead of raising an error.
                        supported = false;
                    }

                    if (supported)
                    {
                        // A new FileInfo reads the length after the write, because the earlier
                        // FileInfo may still hold the old size.
                        FileInfo result = new FileInfo(file.FullName);
                        compressedSize = newSize = result.Length;
                        float ratio = 0f;
                        // An empty original file would divide by zero, so its ratio is forced to
                        // 0. Example: 2000 bytes shrunk to 1500 gives (2000-1500)/2000*100 = 25,
                        // shown as "25.00%". A file that grew gives a negative ratio.
                        if (originalSize > 0L)
                        {
                            ratio = ((float)originalSize - (float)newSize) / originalSize * 100f;
                        }
                        else
                        {
                            ratio = 0f;
                        }
                        item.ForeColor = Color.Green;
                        item.SubItems[2].Text = FormatSize(compressedSize);
                        // This column shows the bytes saved: originalSize minus newSize, 500 in
                        // the example above.
                        item.SubItems[3].Text = FormatSize(originalSize - newSize);
                        item.SubItems[4].Text = ratio.ToString("#0.00") + "%";
                        item.SubItems[5].Text = "成功完成";
                    }
                    else
                    {
                        item.ForeColor = Color.Red;
                        item.SubItems[2].Text = "0 字节";
                        item.SubItems[3].Text = "0 字节";
                        item.SubItems[4].Text = "0.00%";
                        item.SubItems[5].Text = "不支持类型";
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, including a failed image call rethrown by the inner blocks,
                    // resets the row to zero values and puts the exception message in the status
                    // column.
                    item.ForeColor = Color.Red;
                    item.SubItems[2].Text = "0 字节";
                    item.SubItems[3].Text = "0 字节";
                    item.SubItems[4].Text = "0.00%";
                    item.SubItems[5].Text = "错误:" + ex.Message;
                }
                StatusLabel.Text = "压缩成功完成！ ";
                SetControlsEnabled(true);
            }
        }

        private void OpenInNotepad(object sender, EventArgs e)
        {
            if (fileListView.SelectedItems.Count > 0)
            {
                int index = fileListView.SelectedItems[0].Index;
                string path = DirectoryBox.Text + "\\" + fileListView.Items[index].SubItems[0].Text;

                // Notepad receives the full path as its argument string.
                Process.Start("notepad.exe", path);
            }
        }

        private void OnContextMenuOpening(object sender, CancelEventArgs e)
        {
            // All seven menu items are enabled or disabled together, depending only on whether a
            // row is selected when the menu opens.
            if (fileListView.SelectedItems.Count > 0)
            {
                RefreshListMenuItem.Enabled = true;
                CompressSelectedMenuItem.Enabled = true;
                RemoveFromListMenuItem.Enabled = true;
                OpenInNotepadMenuItem.Enabled = true;
                ShowInExplorerMenuItem.Enabled = true;
                DeleteFileMenuItem.Enabled = true;
                OpenFileMenuItem.Enabled = true;
            }
            else
            {
                RefreshListMenuItem.Enabled = false;
                CompressSelectedMenuItem.Enabled = false;
                RemoveFromListMenuItem.Enabled = false;
                OpenInNotepadMenuItem.Enabled = false;
                ShowInExplorerMenuItem.Enabled = false;
                DeleteFileMenuItem.Enabled = false;
                OpenFileMenuItem.Enabled = false;
            }
        }

        private void OnRefreshListClick(object sender, EventArgs e)
        {
            // The list is reloaded by calling the directory-change handler directly with a null
            // sender and null arguments.
            OnDirectoryChanged(null, null);
        }

        private void DeleteSelectedFile(object sender, EventArgs e)
        {
            if (fileListView.SelectedItems.Count <= 0)
            {
                StatusLabel.Text = "请选择列表中某一行再删除！ 小技巧：可拖放文件夹到列表或者下拉框来指定文件目录。";
                return;
            }
            int index = fileListView.SelectedItems[0].Index;
            string path = DirectoryBox.Text + "\\" + fileListView.Items[index].SubItems[0].Text;
            // The file is deleted before the list is touched. If File.Delete throws, the rest of
            // the method does not run, so the row and PendingFiles stay as they were.
            File.Delete(path);
            // PendingFiles keeps the rows' count. It must be trimmed at the selected index before
            // the row is removed, because removing the row first would change SelectedItems[0].
            PendingFiles.RemoveAt(fileListView.SelectedItems[0].Index);
            fileListView.Items.Remove(fileListView.SelectedItems[0]);
            StatusLabel.Text = "删除文件成功！文件路径：" + path;
        }

        private void SaveSettingsOnClose(object sender, FormClosingEventArgs e)
        {
            // The window state is stored as its integer value.
            Properties.Settings.Default.WindowState = (int)WindowState;
            Properties.Settings.Default.PubDir = DirectoryBox.Text;
            // Position and size are stored only in the normal state, so a maximized or minimized
            // window does not overwrite the restore bounds. The window state and the folder are
            // always saved.
            if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.WindowLocation = this.Location;
                Properties.Settings.Default.WindowSize = this.Size;
                // IsSaved is set only together with the saved position and size.
                Properties.Settings.Default.IsSaved = true;
            }
            Properties.Settings.Default.Save();
        }

        private void InitializeListHandle(object sender, EventArgs e)
        {
            ComboBoxInfo info = new ComboBoxInfo();
            // The Win32 COMBOBOXINFO call requires the structure's size field to be filled in
            // before the call, so this must come before GetComboBoxInfo.
            info.Size = Marshal.SizeOf(info);
            GetComboBoxInfo(this.DirectoryBox.Handle, out info); // 重要代码段
            // The handle reported in info.List is kept in listHandle, and initialized is reset to
            // false.
            listHandle = info.List;
            initialized = false;
        }

        private void ShowFreeLimitMessage()
        {
            const string fail_info = "免费版限制15个文件限制！联系客服索要VIP正式版。";
            // Invoke runs ShowMessage on the form's UI thread, so this method can be called from a
            // worker thread. Invoke waits until the message call returns.
            this.Invoke(new MessageCallback(ShowMessage), new object[] { fail_info });
        }
    }
}
