using System;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Sorting;

namespace cores
{
    public partial class frmMain
    {
        void DrawComboItem(object sender, DrawItemEventArgs e) {
            string text;
            Rectangle iconRect;
            Rectangle rect;
            Pen pen;
            SolidBrush brush;

            if ((e.State & DrawItemState.Selected) != 0)
            {
                LinearGradientBrush gradient = new LinearGradientBrush(e.Bounds, Color.FromArgb(255, 251, 237), Color.FromArgb(255, 236, 181), LinearGradientMode.Vertical);
                rect = new Rectangle(0, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 2);
                e.Graphics.FillRectangle(gradient, rect);
                pen = new Pen(Color.FromArgb(229, 195, 101));
                e.Graphics.DrawRectangle(pen, rect);
                gradient.Dispose();
                pen.Dispose();
            }
            else
            {
                brush = new SolidBrush(Color.White);
                e.Graphics.FillRectangle(brush, e.Bounds);
                brush.Dispose();
            }

            if (e.Index < 0)
            {
                return;
            }

            var item = (ComBoItem)DirectoryBox.Items[e.Index];
            Image img = item.Img;
            iconRect = new Rectangle(e.Bounds.Width - 32, e.Bounds.Y, 32, 32);

            IconBounds[e.Index] = iconRect;

            if (img != null && (e.State & DrawItemState.Selected) != 0)
            {
                e.Graphics.DrawImage(img, iconRect);
            }

            Rectangle textRect = new Rectangle(10, iconRect.Y, e.Bounds.Width - iconRect.Width, e.Bounds.Height + 2);
            text = DirectoryBox.Items[e.Index].ToString();
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            Font font = new Font("Microsoft Yahei", 12.0f);
            e.Graphics.DrawString(text, font, Brushes.Black, textRect, format);
            font.Dispose();
            format.Dispose();
        }

        void IgnoreMouse(object sender, MouseEventArgs e) {
        }

        void RemoveItemAtMouse(object sender, MouseEventArgs e) {
            if (this.DirectoryBox.Items.Count <= 0)
            {
                return;
            }
            foreach (var i in this.IconBounds)
            {
                Rectangle iconRect = i.Value;
                if (iconRect.Contains(e.Location))
                {
                    string text = this.DirectoryBox.Items[i.Key].ToString();
                    RemoveDirectoryFromHistory(text);
                    LoadPublishedDirectories();
                    this.DirectoryBox.DroppedDown = false;
                    return;
                }
            }
        }

        void InitializeHook(object sender, EventArgs e) {
            if (!initialized)
            {
                ComboHost.MouseDown += new MouseEventHandler(RemoveItemAtMouse);
                ComboHost.AssignHandle(listHandle);
                initialized = true;
            }
        }

        void OpenSelectedFile(object sender, EventArgs e) {
            FileInfo fileInfo;
            string path;
            if (this.fileListView.SelectedItems.Count > 0)
            {
                path = this.DirectoryBox.Text + "\\" + this.fileListView.SelectedItems[0].SubItems[0].Text;

                fileInfo = new FileInfo(path);
                if (fileInfo.Extension.ToLower() == ".css" || fileInfo.Extension.ToLower() == ".js")
                {
                    Process.Start("notepad.exe", "\"" + path + "\"");
                    return;
                }

                Process.Start(path);
            }
        }

        void HandleColumnClick(object sender, ColumnClickEventArgs e) {
            if (e.Column != sortColumn)
            {
                sortColumn = e.Column;
                this.fileListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
            }
            else
            {
                // Determine what the last sort was by checking
                // the sort order of the selected column.
                if (this.fileListView.Sorting == System.Windows.Forms.SortOrder.Ascending)
                {
                    this.fileListView.Sorting = System.Windows.Forms.SortOrder.Descending;
                }
                else
                {
                    // Last sort was a descending sort, so set the sort order to ascending.
                    this.fileListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
                }
            }

            // Call the sort method to manually sort.
            this.fileListView.Sort();
            // Set the ListViewItemSorter property to a new ListViewItemComparer
            // object.
            this.fileListView.ListViewItemSorter = new ListViewItemComparer(e.Column,
                                                              this.fileListView.Sorting);
        }

        void ShowInExplorer(object sender, EventArgs e) {
            if (this.fileListView.SelectedItems.Count > 0)
            {
                int index = this.fileListView.SelectedItems[0].Index;
                string text = this.fileListView.Items[index].SubItems[0].Text;
                if (text.Substring(0, 1) == "\\")
                {
                    text = text.Substring(1, text.Length - 1);
                }
                string folder = this.DirectoryBox.Text;
                if (folder.Substring(folder.Length - 1, 1) == "\\")
                {
                    folder = folder.Substring(0, folder.Length - 1);
                }
                string path = string.Format("{0}\\{1}", folder, text);
                Process process = new Process();
                ProcessStartInfo startInfo = new ProcessStartInfo("Explorer.exe");
                startInfo.Arguments = "/e,/select,\"" + path + "\"";
                process.StartInfo = startInfo;
                try
                {
                    process.Start();
                }
                finally {
                    process.Close();
                }
            }
        }

        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip;
        private ToolStripButton BrowseButton;
        private ToolStripButton RunButton;
        private ComboBox DirectoryBox;
        private ListView fileListView;
        private ProgressBar progressBar;
        private Label StatusLabel;
        private FolderBrowserDialog folderBrowser;
        private ContextMenuStrip fileListMenu;
        private ToolStripMenuItem CompressSelectedMenuItem;
        private ToolStripMenuItem OpenInNotepadMenuItem;
        private ToolStripMenuItem ShowInExplorerMenuItem;
        private ToolStripMenuItem RefreshListMenuItem;
        private ToolStripMenuItem RemoveFromListMenuItem;
        private ToolStripMenuItem DeleteFileMenuItem;
        private ToolStripMenuItem OpenFileMenuItem;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip = new ToolStrip();
            this.BrowseButton = new ToolStripButton();
            this.RunButton = new ToolStripButton();
            this.DirectoryBox = new ComboBox();
            this.fileListView = new ListView();
            this.progressBar = new ProgressBar();
            this.StatusLabel = new Label();
            this.folderBrowser = new FolderBrowserDialog();
            this.fileListMenu = new ContextMenuStrip(this.components);
            this.OpenFileMenuItem = new ToolStripMenuItem();
            this.CompressSelectedMenuItem = new ToolStripMenuItem();
            this.OpenInNotepadMenuItem = new ToolStripMenuItem();
            this.ShowInExplorerMenuItem = new ToolStripMenuItem();
            this.RemoveFromListMenuItem = new ToolStripMenuItem();
            this.DeleteFileMenuItem = new ToolStripMenuItem();
            this.RefreshListMenuItem = new ToolStripMenuItem();
            this.toolStrip.SuspendLayout();
            this.fileListMenu.SuspendLayout();
            this.SuspendLayout();
            //
            // toolStrip
            //
            this.toolStrip.Dock = DockStyle.Top;
            this.toolStrip.Items.AddRange(new ToolStripItem[] { this.BrowseButton, this.RunButton });
            this.BrowseButton.Name = "BrowseButton";
            this.BrowseButton.Text = "选择文件夹";
            this.BrowseButton.Click += new EventHandler(OnBrowseClick);
            this.RunButton.Name = "RunButton";
            this.RunButton.Text = "开始压缩";
            this.RunButton.Enabled = false;
            this.RunButton.Click += new EventHandler(StartCompression);
            //
            // DirectoryBox
            //
            this.DirectoryBox.Dock = DockStyle.Top;
            this.DirectoryBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DirectoryBox.DrawMode = DrawMode.OwnerDrawFixed;
            this.DirectoryBox.ItemHeight = 32;
            this.DirectoryBox.FormattingEnabled = true;
            this.DirectoryBox.AllowDrop = true;
            this.DirectoryBox.Name = "DirectoryBox";
            this.DirectoryBox.SelectedIndexChanged += new EventHandler(OnDirectoryChanged);
            this.DirectoryBox.DrawItem += new DrawItemEventHandler(DrawComboItem);
            this.DirectoryBox.DropDown += new EventHandler(InitializeHook);
            this.DirectoryBox.MouseDown += new MouseEventHandler(IgnoreMouse);
            this.DirectoryBox.DragEnter += new DragEventHandler(OnDragEnter);
            this.DirectoryBox.DragDrop += new DragEventHandler(OnDragDrop);
            //
            // fileListView
            //
            this.fileListView.Columns.AddRange(new ColumnHeader[] {
                new ColumnHeader { Text = "文件", Width = 380 },
                new ColumnHeader { Text = "原始大小", Width = 80 },
                new ColumnHeader { Text = "压缩后大小", Width = 80 },
                new ColumnHeader { Text = "节省", Width = 80 },
                new ColumnHeader { Text = "压缩率", Width = 80 },
                new ColumnHeader { Text = "状态", Width = 80 } });
            this.fileListView.ContextMenuStrip = this.fileListMenu;
            this.fileListView.Dock = DockStyle.Fill;
            this.fileListView.View = View.Details;
            this.fileListView.FullRowSelect = true;
            this.fileListView.GridLines = true;
            this.fileListView.HideSelection = false;
            this.fileListView.MultiSelect = false;
            this.fileListView.AllowDrop = true;
            this.fileListView.Name = "fileListView";
            this.fileListView.ColumnClick += new ColumnClickEventHandler(HandleColumnClick);
            this.fileListView.DoubleClick += new EventHandler(OpenSelectedFile);
            this.fileListView.DragEnter += new DragEventHandler(OnDragEnter);
            this.fileListView.DragDrop += new DragEventHandler(OnDragDrop);
            //
            // fileListMenu
            //
            this.fileListMenu.Items.AddRange(new ToolStripItem[] {
                this.OpenFileMenuItem, this.CompressSelectedMenuItem, this.OpenInNotepadMenuItem, this.ShowInExplorerMenuItem,
                this.RemoveFromListMenuItem, this.DeleteFileMenuItem, this.RefreshListMenuItem });
            this.fileListMenu.Opening += new System.ComponentModel.CancelEventHandler(OnContextMenuOpening);
            this.OpenFileMenuItem.Text = "打开文件";
            this.OpenFileMenuItem.Click += new EventHandler(OpenSelectedFile);
            this.CompressSelectedMenuItem.Text = "压缩选中文件";
            this.CompressSelectedMenuItem.Click += new EventHandler(CompressFiles);
            this.OpenInNotepadMenuItem.Text = "用记事本打开";
            this.OpenInNotepadMenuItem.Click += new EventHandler(OpenInNotepad);
            this.ShowInExplorerMenuItem.Text = "打开所在文件夹";
            this.ShowInExplorerMenuItem.Click += new EventHandler(ShowInExplorer);
            this.RemoveFromListMenuItem.Text = "从列表中移除";
            this.RemoveFromListMenuItem.Click += new EventHandler(OnRemoveClick);
            this.DeleteFileMenuItem.Text = "删除文件";
            this.DeleteFileMenuItem.Click += new EventHandler(DeleteSelectedFile);
            this.RefreshListMenuItem.Text = "刷新列表";
            this.RefreshListMenuItem.Click += new EventHandler(OnRefreshListClick);
            //
            // progressBar, StatusLabel
            //
            this.progressBar.Dock = DockStyle.Bottom;
            this.progressBar.Name = "progressBar";
            this.StatusLabel.Dock = DockStyle.Bottom;
            this.StatusLabel.BorderStyle = BorderStyle.FixedSingle;
            this.StatusLabel.Height = 24;
            this.StatusLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.StatusLabel.Name = "StatusLabel";
            //
            // frmMain
            //
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 500);
            this.Controls.Add(this.fileListView);
            this.Controls.Add(this.DirectoryBox);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.StatusLabel);
            this.Controls.Add(this.toolStrip);
            this.Name = "frmMain";
            this.Load += new EventHandler(InitializeForm);
            this.FormClosing += new FormClosingEventHandler(SaveSettingsOnClose);
            this.Resize += new EventHandler(OnFormResize);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.fileListMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
