/*
 * Builds the main window's list of files to compress from a folder that is browsed to, dropped
 * onto the window or picked from the history drop-down. The folder is walked recursively into
 * PendingFiles, and each file becomes a row keyed by its path relative to that folder. Chosen
 * folders are stored one per line as UTF-16 in pubdir.txt beside the executable. Saving or
 * removing a folder rewrites that file and refills the drop-down from it. PendingFiles and the
 * ListView rows stay index-aligned, and the shared counter HteapR3p8o, reset in ProcessFiles,
 * stops CollectFiles once it reaches 15.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Text;

namespace cores
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// The saved location, size and window state are restored only when GetIsSaved reports
        /// stored settings. Columns 1 to 5 are then centred; these are the five subitems every row
        /// gets in ProcessFiles. Finally the history drop-down is filled and the saved folder text
        /// is put back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeForm(Object sender, EventArgs e)
        {
            Text = "兰陵资源压缩优化工具1.0 免费版";
            gfrmMainDlg = this;
            ShowPopupForm(this);
            if (GetIsSaved(GetSettings()))
            {
                this.Location = GetWindowLocation(GetSettings());
                this.Size = GetWindowSize(GetSettings());
                this.WindowState = (FormWindowState)GetSavedWindowState(GetSettings());
            }
            this.fileListView.Columns[1].TextAlign = HorizontalAlignment.Center;
            this.fileListView.Columns[2].TextAlign = HorizontalAlignment.Center;
            this.fileListView.Columns[3].TextAlign = HorizontalAlignment.Center;
            this.fileListView.Columns[4].TextAlign = HorizontalAlignment.Center;
            this.fileListView.Columns[5].TextAlign = HorizontalAlignment.Center;
            ResizeColumns();
            LoadPublishedDirectories();
            if (GetIsSaved(GetSettings()))
            {
                this.DirectoryBox.Text = (string)GetPubDir(GetSettings());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Encoding GetEncoding()
        {
            return Encoding.UTF8;
        }

        /// <summary>
        /// Walks depth-first, adding all of a folder's files before entering any subfolder, and
        /// each added file raises HteapR3p8o by one. The call returns as soon as the counter
        /// reaches 15, so a root holding 15 or more files never has its subfolders visited.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CollectFiles(DirectoryInfo dir)
        {
            FileInfo[] files;
            FileInfo file;
            DirectoryInfo[] subDirs;
            DirectoryInfo subDir;
            ThreadStart showLimit = null;
            files = dir.GetFiles("*.*");
            for (int i = 0; i < files.Length; i++)
            {
                file = files[i];
                PendingFiles.Add(file);
                // count holds the value before the increment, so it equals 15 only when a later
                // call adds a file after the limit was reached. For example, a root with 10 files
                // whose first subfolder holds 5 reaches 15, and a second subfolder then adds its
                // first file with count at 15. ShowFreeLimitMessage then runs on a new thread, so
                // the walk does not wait for it.
                int count = HteapR3p8o;
                HteapR3p8o++;
                if (count == 15)
                {
                    if (showLimit == null)
                    {
                        showLimit = new ThreadStart(ShowFreeLimitMessage);
                    }
                    Thread t = new Thread(showLimit);
                    t.Start();
                }
                if (HteapR3p8o >= 15)
                {
                    return;
                }
            }

            // Reached only while the counter is still below 15; each subfolder recurses with the
            // same shared counter and list.
            subDirs = dir.GetDirectories();
            if (subDirs.Length > 0)
            {
                for (int i = 0; i < subDirs.Length; i++)
                {
                    subDir = subDirs[i];
                    CollectFiles(subDir);
                }
            }
        }

        /// <summary>
        /// The counter, PendingFiles and the rows are all cleared first, so each run starts from
        /// zero instead of appending to the previous result. An empty or missing path only sets the
        /// status text and leaves RunButton as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessFiles()
        {
            ListViewItem item;
            HteapR3p8o = 0;
            RootFolder = DirectoryBox.Text;
            PendingFiles.Clear();
            fileListView.Items.Clear();
            if (RootFolder != "" && Directory.Exists(RootFolder))
            {
                CollectFiles(new DirectoryInfo(RootFolder));
                if (PendingFiles.Count != 0)
                {
                    progressBar.Value = 0;
                    StatusLabel.Text = "准备就绪！注意：压缩后的文件替换了源文件，压缩前请必须先手动备份源文件。";
                    // Repainting is held off until every row is added, then resumed by EndUpdate.
                    fileListView.BeginUpdate();
                    foreach (FileInfo file in PendingFiles)
                    {
                        // The file is shown by its path relative to the chosen root, cut out of its
                        // full name; the other handlers join it back onto the root.
                        item = new ListViewItem(file.FullName.Replace(DirectoryBox.Text, ""), 0);
                        item.SubItems.Add(FormatSize(file.Length));
                        // These four empty cells, together with the size, fill columns 1 to 5, so
                        // every row has six cells for later updates.
                        item.SubItems.Add("");
                        item.SubItems.Add("");
                        item.SubItems.Add("");
                        item.SubItems.Add("");
                        fileListView.Items.Add(item);
                    }
                    fileListView.EndUpdate();
                    RunButton.Enabled = true;
                }
                else
                {
                    RunButton.Enabled = false;
                    StatusLabel.Text = "未找到资源文件！";
                }
            }
            else
            {
                StatusLabel.Text = "路径不存在，请重新选择！";
            }
        }

        /// <summary>
        /// Each line becomes one drop-down item carrying the close image. An empty history still
        /// gets a single blank item, so the box is never without items. Lines are decoded as UTF-16
        /// to match what the save and remove methods write.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void LoadPublishedDirectories()
        {
            DirectoryBox.Items.Clear();
            // OpenOrCreate makes the history file exist on first run, which
            // RemoveDirectoryFromHistory relies on, because ReadAllLines throws if the file is
            // missing.
            FileStream stream = new FileStream(Application.StartupPath + "\\pubdir.txt", FileMode.OpenOrCreate);
            try
            {
                StreamReader str = new StreamReader(stream, Encoding.Unicode);
                string line;
                while ((line = str.ReadLine()) != null)
                {
                    DirectoryBox.Items.Add(new ComBoItem(line, (Image)GetCloseImage()));
                }
                if (DirectoryBox.Items.Count <= 0)
                {
                    DirectoryBox.Items.Add(new ComBoItem("", null));
                }
                str.Close();
                stream.Close();
            }
            finally
            {
                // The finally block releases the file even when a read throws.
                if (stream != null) stream.Dispose();
            }
        }

        /// <summary>
        /// Matching lowers both sides, so removing "C:\Res" also drops a line "c:\res".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveDirectoryFromHistory(string path)
        {
            List<string> lines = new List<string>(File.ReadAllLines(Application.StartupPath + "\\pubdir.txt"));
            for (int i = 0; i < lines.Count; i++)
            {
                if (lines[i].ToLower() == path.ToLower())
                {
                    lines.RemoveAt(i);
                    // Stepping back keeps the line that shifted into slot i from being skipped on
                    // the next pass.
                    i--;
                }
            }
            // The whole file is rewritten in the same UTF-16 encoding, and the drop-down is
            // rebuilt from it.
            File.WriteAllLines(Application.StartupPath + "\\pubdir.txt", lines.ToArray(), Encoding.Unicode);
            LoadPublishedDirectories();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveDirectoryToHistory(string path)
        {
            bool found = false;
            FileStream stream = new FileStream(Application.StartupPath + "\\pubdir.txt", FileMode.OpenOrCreate);
            try
            {
                StreamReader str = new StreamReader(stream, Encoding.Unicode);
                String s;
                while ((s = str.ReadLine()) != null)
                {
                    // This match is case-sensitive, unlike the removal in
                    // RemoveDirectoryFromHistory, so a path differing only in case is appended
                    // again.
                    if (s == path)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    StreamWriter writer = new StreamWriter(stream, Encoding.Unicode);
                    writer.WriteLine(path);
                    // Closing the writer flushes the line and also closes the shared stream, which
                    // the later Close calls then find already closed.
                    writer.Close();
                }
                str.Close();
                stream.Close();
            }
            finally
            {
                if (stream != null) stream.Dispose();
            }
            LoadPublishedDirectories();
        }

        /// <summary>
        /// FindString returns the first item whose text begins with the chosen path, or -1 when
        /// none does.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnBrowseClick(Object sender, EventArgs e)
        {
            folderBrowser.ShowNewFolderButton = true;
            folderBrowser.Description = "小技巧：可拖放文件到主窗口下拉文件夹项，可快捷添加目录 。" + System.Environment.NewLine + "特别注意：为了防止文件丢失，要选择备用或复制后的文件夹，因为压缩优化文件操作时会修改文件内容。";
            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                SaveDirectoryToHistory(folderBrowser.SelectedPath);
                LoadPublishedDirectories();
                progressBar.Value = 0;
                DirectoryBox.SelectedIndex = DirectoryBox.FindString(folderBrowser.SelectedPath);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFormResize(Object sender, EventArgs e)
        {
            ResizeColumns();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnRemoveClick(Object sender, EventArgs e)
        {
            // Only the first selected row is removed, even when several are selected.
            if (fileListView.SelectedItems.Count > 0)
            {
                // PendingFiles only keeps the rows' count, which DealData walks; the entry must be
                // removed before the row, while SelectedItems[0] still refers to it.
                PendingFiles.RemoveAt(fileListView.SelectedItems[0].Index);
                fileListView.Items.Remove(fileListView.SelectedItems[0]);
                StatusLabel.Text = "从列表中删除操作成功！";
            }
            else
            {
                StatusLabel.Text = "请选择列表中某一行再删除！ 小技巧：可拖放文件夹到列表或者下拉框来指定文件目录。";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDragEnter(Object sender, DragEventArgs e)
        {
            // Only drags carrying file-system paths are accepted, shown with the copy cursor.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDragDrop(Object sender, DragEventArgs e)
        {
            // Only the first dropped path is used. It is saved and selected the same way as in
            // OnBrowseClick.
            string[] paths = (string[])e.Data.GetData(DataFormats.FileDrop, true);
            SaveDirectoryToHistory(paths[0]);
            LoadPublishedDirectories();
            DirectoryBox.SelectedIndex = DirectoryBox.FindString(paths[0]);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDirectoryChanged(Object sender, EventArgs e)
        {
            // ProcessFiles rereads DirectoryBox.Text, so this rescans whatever folder the box now
            // shows.
            ProcessFiles();
        }
    }
}
