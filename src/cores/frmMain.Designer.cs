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
        void DrawComboItem(object a, DrawItemEventArgs b) {
            string text;
            Rectangle pointIcon;
            Rectangle rect;
            Pen pen;
            SolidBrush brush;

            if ((b.State & DrawItemState.Selected) != 0)
            {
                LinearGradientBrush gr = new LinearGradientBrush(b.Bounds, Color.FromArgb(255, 251, 237), Color.FromArgb(255, 236, 181), LinearGradientMode.Vertical);
                rect = new Rectangle(0, b.Bounds.Y, b.Bounds.Width, b.Bounds.Height - 2);
                b.Graphics.FillRectangle(gr, rect);
                pen = new Pen(Color.FromArgb(229, 195, 101));
                b.Graphics.DrawRectangle(pen, rect);
                gr.Dispose();
                pen.Dispose();
            }
            else
            {
                brush = new SolidBrush(Color.FromArgb(255, 255, 255));
                b.Graphics.FillRectangle(brush, b.Bounds);
                brush.Dispose();
            }

            if (b.Index < 0)
            {
                return;
            }

            var ii = (ComBoItem)DirectoryBox.Items[b.Index];
            Image img = ii.Img;
            pointIcon = new Rectangle(b.Bounds.Width - 32, b.Bounds.Y, 32, 32);

            RowBounds[b.Index] = pointIcon;

            if (img != null && (b.State & DrawItemState.Selected) != 0)
            {
                b.Graphics.DrawImage(img, pointIcon);
            }

            Rectangle textRect = new Rectangle(10, pointIcon.Y, b.Bounds.Width - pointIcon.Width, b.Bounds.Height + 2);
            text = DirectoryBox.Items[b.Index].ToString();
            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            Font font = new Font("Microsoft Yahei", 12.0f);
            b.Graphics.DrawString(text, font, Brushes.Black, textRect, format);
            font.Dispose();
            format.Dispose();
        }

        void IgnoreMouse(object a, MouseEventArgs b) {
        }

        void SelectItemAtMouse(object a, MouseEventArgs b) {
            if (this.DirectoryBox.Items.Count <= 0)
            {
                return;
            }
            foreach (var i in this.RowBounds)
            {
                Rectangle pointRect = i.Value;
                if (pointRect.Contains(b.Location))
                {
                    string text = this.DirectoryBox.Items[i.Key].ToString();
                    AddDirectoryToHistory(text);
                    LoadPublishedDirectories();
                    this.DirectoryBox.DroppedDown = false;
                    return;
                }
            }
        }

        void InitializeHook(object a, EventArgs b) {
            if (initialized == false)
            {
                ComboHost.MouseDown += new MouseEventHandler(SelectItemAtMouse);
                ComboHost.AssignHandle(editHandle);
                initialized = true;
            }
        }

        void OpenSelectedFile(object a, EventArgs b) {
            System.IO.FileInfo fileInfo;
            string STATIC_PREFIX;
            if (this.fileListView.SelectedItems.Count > 0)
            {
                STATIC_PREFIX = this.DirectoryBox.Text + "\\" + this.fileListView.SelectedItems[0].SubItems[0].Text.ToString();

                fileInfo = new FileInfo(STATIC_PREFIX);
                if (fileInfo.Extension.ToLower() == ".css" || fileInfo.Extension.ToLower() == ".js")
                {
                    Process.Start("notepad.exe", "\"" + STATIC_PREFIX + "\"");
                    return;
                }

                Process.Start(STATIC_PREFIX);
            }
        }

        void HandleColumnClick(object a, ColumnClickEventArgs b) {
            if (b.Column != selectedIndex)
            {
                selectedIndex = b.Column;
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
            this.fileListView.ListViewItemSorter = new ListViewItemComparer(b.Column,
                                                              this.fileListView.Sorting);
        }

        void ShowInExplorer(object a, EventArgs b) {
            if (this.fileListView.SelectedItems.Count > 0)
            {
                int index = this.fileListView.SelectedItems[0].Index;
                string text = this.fileListView.Items[index].SubItems[0].Text.ToString();
                if (text.Substring(0, 1) == "\\")
                {
                    text = text.Substring(1, text.Length - 1);
                }
                string text2 = this.DirectoryBox.Text.ToString();
                if (text2.Substring(text2.Length - 1, 1) == "\\")
                {
                    text2 = text2.Substring(0, text2.Length - 1);
                }
                string path = string.Format("{0}\\{1}", text2, text);
                Process process = new Process();
                ProcessStartInfo info2 = new ProcessStartInfo("Explorer.exe");
                info2.Arguments = "/e,/select,\"" + path + "\"";
                process.StartInfo = info2;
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
        private ToolStripMenuItem AddFilesMenuItem;
        private ToolStripMenuItem E6FitmrI1;
        private ToolStripMenuItem OptionsMenuItem;
        private ToolStripMenuItem AboutMenuItem;
        private ToolStripMenuItem CblaRk8pgv;
        private ToolStripMenuItem MoveDownMenuItem;
        private ToolStripMenuItem ClearListMenuItem;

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
            this.ClearListMenuItem = new ToolStripMenuItem();
            this.AddFilesMenuItem = new ToolStripMenuItem();
            this.E6FitmrI1 = new ToolStripMenuItem();
            this.OptionsMenuItem = new ToolStripMenuItem();
            this.CblaRk8pgv = new ToolStripMenuItem();
            this.MoveDownMenuItem = new ToolStripMenuItem();
            this.AboutMenuItem = new ToolStripMenuItem();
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
            this.DirectoryBox.SelectedIndexChanged += new EventHandler(OnProcessClick);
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
                this.ClearListMenuItem, this.AddFilesMenuItem, this.E6FitmrI1, this.OptionsMenuItem,
                this.CblaRk8pgv, this.MoveDownMenuItem, this.AboutMenuItem });
            this.fileListMenu.Opening += new System.ComponentModel.CancelEventHandler(OnContextMenuOpening);
            this.ClearListMenuItem.Text = "打开文件";
            this.ClearListMenuItem.Click += new EventHandler(OpenSelectedFile);
            this.AddFilesMenuItem.Text = "压缩选中文件";
            this.AddFilesMenuItem.Click += new EventHandler(CompressFiles);
            this.E6FitmrI1.Text = "用记事本打开";
            this.E6FitmrI1.Click += new EventHandler(OpenSelectedFile2);
            this.OptionsMenuItem.Text = "打开所在文件夹";
            this.OptionsMenuItem.Click += new EventHandler(ShowInExplorer);
            this.CblaRk8pgv.Text = "从列表中移除";
            this.CblaRk8pgv.Click += new EventHandler(OnRemoveClick);
            this.MoveDownMenuItem.Text = "删除文件";
            this.MoveDownMenuItem.Click += new EventHandler(DeleteSelectedFile);
            this.AboutMenuItem.Text = "刷新列表";
            this.AboutMenuItem.Click += new EventHandler(ShowAboutDialog);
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
            this.Resize += new EventHandler(OnRefreshClick);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.fileListMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
