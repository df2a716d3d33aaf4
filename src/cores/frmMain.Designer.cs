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
            }
            else
            {
                brush = new SolidBrush(Color.FromArgb(255, 255, 255));
                b.Graphics.FillRectangle(brush, b.Bounds);
            }

            if (b.Index < 0)
            {
                return;
            }

            var ii = (ComBoItem)DirectoryBox.Items[b.Index];
            Image img = ii.icon;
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
            b.Graphics.DrawString(text, new Font("Microsoft Yahei", 12.0f), Brushes.Black, textRect, format);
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
    }
}
