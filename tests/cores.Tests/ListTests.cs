/*
 * Exercises the folder list of the main form through FormHarness: each test writes files under a
 * temporary root, starts the form, picks a folder and then checks the published-folder history
 * file, the text of the folder box and the rows of the file list. Folders and actions reach the
 * form through its private methods called by name, protected event handlers raised directly, or
 * menu items clicked in code, so no dialog or real mouse is needed. Expected rows are written as
 * backslash-led paths relative to the chosen folder and passed through Rel, so the same values
 * hold on any separator.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace cores.Tests
{
    public class ListTests
    {
        /// <summary>
        /// Rewrites backslashes to the platform's separator, so expected rows written as Windows
        /// paths also match where the separator is '/'.
        /// </summary>
        private static string Rel(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        [Fact]
        public void ChooseFolderAppendsItToTheHistoryAndListsIt()
        {
            using (FormHarness h = new FormHarness())
            {
                // Write returns the path of the new file; cutting the trailing a.js part leaves
                // the folder it sits in, without a closing separator.
                string site = h.Write("site/a.js", "var a = 1;").Replace(Rel("\\a.js"), "");
                // The history starts with the root alone, so the assertion below shows the new
                // folder is appended after it rather than put first.
                h.WriteHistory(h.Root);
                h.Start();
                // The path the folder dialog gives, through OnBrowseClick's own steps.
                h.Call("SaveDirectoryToHistory", site);
                h.Call("LoadPublishedDirectories");
                // Selecting the folder in the box is what makes the form list its files;
                // FindString looks it up among the reloaded history entries.
                h.Folders.SelectedIndex = h.Folders.FindString(site);

                Assert.Equal(new[] { h.Root, site }, File.ReadAllLines(FormHarness.PubDirFile, Encoding.Unicode));
                Assert.Equal(site, h.Folders.Text);
                // Rows(0) reads column 0 of every row, the file path relative to the chosen
                // folder.
                Assert.Equal(new[] { Rel("\\a.js") }, h.Rows(0));
            }
        }

        [Fact]
        public void DropFolderOnTheListAddsAndListsTheFirstPath()
        {
            using (FormHarness h = new FormHarness())
            {
                string site = Path.Combine(h.Root, "site");
                h.Write("site/a.css", "a { }");
                h.Start();
                // Two folders are dropped at once; only the first is expected to reach the history
                // and the box.
                DataObject files = new DataObject(DataFormats.FileDrop, new[] { site, h.Root });
                DragEventArgs enter = new DragEventArgs(files, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                // Text data with Copy already set as the effect shows the handler resets it to
                // None for anything that is not a file drop.
                DragEventArgs text = new DragEventArgs(new DataObject(DataFormats.Text, "x"), 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy);
                FormHarness.Raise(h.List, "OnDragEnter", enter);
                FormHarness.Raise(h.Folders, "OnDragEnter", text);
                FormHarness.Raise(h.List, "OnDragDrop", new DragEventArgs(files, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));

                Assert.Equal(DragDropEffects.Copy, enter.Effect);
                Assert.Equal(DragDropEffects.None, text.Effect);
                // No history was written beforehand, so the file holds the dropped folder alone.
                Assert.Equal(new[] { site }, File.ReadAllLines(FormHarness.PubDirFile, Encoding.Unicode));
                Assert.Equal(site, h.Folders.Text);
                Assert.Equal(new[] { Rel("\\a.css") }, h.Rows(0));
            }
        }

        [Fact]
        public void HistoryPickListsTheFolderAndRemovalIgnoresCase()
        {
            using (FormHarness h = new FormHarness())
            {
                // The capital letter lets the upper-cased removal below prove that matching
                // ignores case.
                string site = Path.Combine(h.Root, "Site");
                h.Write("Site/sub/a.js", "var a = 1;");
                h.Start();
                h.Choose(site);
                Assert.Equal(new[] { Rel("\\sub\\a.js") }, h.Rows(0));

                h.Call("RemoveDirectoryFromHistory", site.ToUpper());

                Assert.Empty(File.ReadAllLines(FormHarness.PubDirFile, Encoding.Unicode));
                // Once the last entry is gone, the box keeps a single item whose text is empty
                // rather than no items at all.
                Assert.Equal(new[] { "" }, h.Folders.Items.Cast<object>().Select(i => i.ToString()));
            }
        }

        [Fact]
        public void ListShowsEachFileRelativeToTheFolderWithItsSize()
        {
            using (FormHarness h = new FormHarness())
            {
                h.Write("a.js", "0123456789");
                // 1536 bytes is 1536 / 1024 = 1.5 KB, while a.js at 10 bytes stays under a
                // kilobyte and is shown in bytes.
                h.Write("img/b.png", new string('x', 1536));
                h.Start();
                h.Choose(h.Root);

                // The order in which files are listed is not fixed, so the rows are sorted before
                // comparing.
                Assert.Equal(new[] { Rel("\\a.js"), Rel("\\img\\b.png") }, h.Rows(0).OrderBy(t => t));
                Assert.Equal("10 字节", h.Row("a.js").SubItems[1].Text);
                Assert.Equal("1.5 KB", h.Row("b.png").SubItems[1].Text);
                // A folder with files turns the run button on; the missing and empty folder test
                // checks the opposite.
                Assert.True(h.Field<ToolStripButton>("RunButton").Enabled);
            }
        }

        [Fact]
        public void FreeEditionLimitWarnsOnTheSixteenthFileOnly()
        {
            using (FormHarness h = new FormHarness())
            {
                // This folder holds exactly fifteen files, the limit itself, and must list without
                // a warning.
                for (int i = 0; i < 15; i++)
                {
                    h.Write("fifteen/" + i + ".js", "");
                }
                for (int i = 0; i < 14; i++)
                {
                    h.Write("sixteen/" + i + ".js", "");
                }
                // Fourteen files at the top plus these two in subfolders make sixteen, so files in
                // subfolders count toward the limit.
                h.Write("sixteen/a/x.js", "");
                h.Write("sixteen/b/y.js", "");
                h.Start();

                h.Choose(Path.Combine(h.Root, "fifteen"));
                // The condition is never true, so the pump runs for its whole limit of 300, giving
                // a late warning time to appear before checking there is none.
                h.Pump(() => false, 300);
                Assert.Equal(15, h.List.Items.Count);
                Assert.Empty(h.Messages);

                h.Choose(Path.Combine(h.Root, "sixteen"));
                Assert.True(h.Pump(() => h.Messages.Count > 0));
                // The sixteenth file is still listed; the warning reports the limit without
                // dropping the row.
                Assert.Equal(16, h.List.Items.Count);
                Assert.Equal(new[] { "免费版限制15个文件限制！联系客服索要VIP正式版。" }, h.Messages);
            }
        }

        [Fact]
        public void MissingFolderAndFolderWithoutFilesSayWhy()
        {
            using (FormHarness h = new FormHarness())
            {
                h.Write("full/a.js", "");
                Directory.CreateDirectory(Path.Combine(h.Root, "empty"));
                h.Start();

                // A folder that does not exist sets the status text and leaves the run button off.
                h.Choose(Path.Combine(h.Root, "missing"));
                Assert.Equal("路径不存在，请重新选择！", h.Status);
                Assert.False(h.Field<ToolStripButton>("RunButton").Enabled);

                // Listing a full folder first shows that the empty folder clears earlier rows and
                // turns the button back off.
                h.Choose(Path.Combine(h.Root, "full"));
                h.Choose(Path.Combine(h.Root, "empty"));
                Assert.Equal("未找到资源文件！", h.Status);
                Assert.Empty(h.List.Items);
                Assert.False(h.Field<ToolStripButton>("RunButton").Enabled);
            }
        }

        [Fact]
        public void RemoveTakesTheRowOffTheListOnly()
        {
            using (FormHarness h = new FormHarness())
            {
                string file = h.Write("a.js", "");
                h.Write("b.js", "");
                h.Start();
                h.Choose(h.Root);
                // Rows are found by file name; the selected row is what the menu items act on.
                h.Row("a.js").Selected = true;

                h.Field<ToolStripMenuItem>("RemoveFromListMenuItem").PerformClick();

                Assert.Equal(new[] { Rel("\\b.js") }, h.Rows(0));
                // PendingFiles held both files and now holds one, so removal drops the file from
                // that list as well while the file stays on disk.
                Assert.Single(h.Field<System.Collections.Generic.List<FileInfo>>("PendingFiles"));
                Assert.True(File.Exists(file));
                Assert.Equal("从列表中删除操作成功！", h.Status);
            }
        }

        [Fact]
        public void DeleteRemovesTheFileFromDiskAndList()
        {
            using (FormHarness h = new FormHarness())
            {
                string file = h.Write("a.js", "");
                // The selected file sits in a subfolder; only it disappears from disk, and a.js at
                // the top level is left in place.
                string other = h.Write("sub/b.js", "");
                h.Start();
                h.Choose(h.Root);
                h.Row("b.js").Selected = true;

                h.Field<ToolStripMenuItem>("DeleteFileMenuItem").PerformClick();

                Assert.False(File.Exists(other));
                Assert.True(File.Exists(file));
                Assert.Equal(new[] { Rel("\\a.js") }, h.Rows(0));
            }
        }

        [Fact]
        public void ColumnClickSortsByThatColumnAndASecondClickReverses()
        {
            using (FormHarness h = new FormHarness())
            {
                // Sizes of 30, 10 and 200 bytes, written out of size order.
                h.Write("a.js", new string('a', 30));
                h.Write("b.js", new string('b', 10));
                h.Write("c.js", new string('c', 200));
                h.Start();
                h.Choose(h.Root);

                FormHarness.Raise(h.List, "OnColumnClick", new ColumnClickEventArgs(1));
                // The expected order is that of the size texts compared character by character:
                // "10" before "200" before "30".
                Assert.Equal(new[] { "10 字节", "200 字节", "30 字节" }, h.Rows(1));
                // A second click on the same column gives the reverse of that order.
                FormHarness.Raise(h.List, "OnColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal(new[] { "30 字节", "200 字节", "10 字节" }, h.Rows(1));
            }
        }

        [Fact]
        public void MenuItemsAreOnlyOnWithARowSelected()
        {
            using (FormHarness h = new FormHarness())
            {
                h.Write("a.js", "");
                h.Start();
                h.Choose(h.Root);
                ContextMenuStrip menu = h.List.ContextMenuStrip;

                // With no row selected, every menu item is disabled when the menu opens; selecting
                // a row turns them all on.
                FormHarness.Raise(menu, "OnOpening", new CancelEventArgs());
                Assert.All(menu.Items.Cast<ToolStripItem>(), i => Assert.False(i.Enabled));
                h.List.Items[0].Selected = true;
                FormHarness.Raise(menu, "OnOpening", new CancelEventArgs());
                Assert.All(menu.Items.Cast<ToolStripItem>(), i => Assert.True(i.Enabled));
            }
        }
    }
}
