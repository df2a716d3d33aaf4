/*
 * Drives the real frmMain end to end through FormHarness and checks the visible results. Each test
 * writes sample files under the harness root, shows the form, lists the root through the folder
 * history, and then presses Run or a context-menu item. It then checks the rewritten file
 * contents, the row columns and colours, the status line, the progress bar and the closing message
 * box. Private controls and methods are reached by name through the harness's reflection helpers.
 * A harness that is not shown, or is shown without Choose, leaves the list empty.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace cores.Tests
{
    public class CompressTests
    {
        /// <summary>
        /// A four-line function that the compressor rewrites to the single line "function
        /// add(n,t){return n+t}", so a test can tell a compressed file from an untouched one.
        /// </summary>
        private const string Script = "function add(first, second) {\n    var total = first + second;\n    return total;\n}\n";

        /// <summary>Presses Run and waits for DealData's closing message.</summary>
        private static void CompressAll(FormHarness h)
        {
            h.Field<ToolStripButton>("RunButton").PerformClick();
            // Pump gives up after its default 20 seconds and returns false, so a batch that never
            // finishes fails this assert rather than hanging. The message itself is caught by the
            // harness timer that closes message boxes.
            Assert.True(h.Pump(() => h.Messages.Contains("资源压缩完成！")));
        }

        [Fact]
        public void CompressAllRewritesEachSupportedFileAndMarksTheRest()
        {
            using (FormHarness h = new FormHarness())
            {
                string js = h.Write("a.js", Script);
                string css = h.Write("css/b.css", "body {\n    color : red ;\n    /* comment */\n}\n");
                string page = h.Write("c.aspx", "<%-- note --%><p>hi</p><%--\nmore\n--%>");
                string text = h.Write("d.txt", "plain text");
                h.Start();
                h.Choose(h.Root);
                // Both flags start true and are combined with &= on every status change. Any
                // change made while Run is enabled clears runWhileBusy, and any change made off
                // the UI thread clears onUiThread.
                bool runWhileBusy = true, onUiThread = true;
                int ui = Thread.CurrentThread.ManagedThreadId;
                h.Field<Label>("StatusLabel").TextChanged += delegate
                {
                    runWhileBusy &= h.Field<ToolStripButton>("RunButton").Enabled;
                    onUiThread &= Thread.CurrentThread.ManagedThreadId == ui;
                };

                CompressAll(h);

                // False proves at least one status change happened while Run was disabled. If no
                // change happened at all, the flag would still be true.
                Assert.False(runWhileBusy);
                Assert.True(onUiThread);
                Assert.True(h.Field<ToolStripButton>("RunButton").Enabled);
                Assert.Equal("function add(n,t){return n+t}", File.ReadAllText(js));
                Assert.Equal("body{color:#f00}", File.ReadAllText(css));
                Assert.Equal("<p>hi</p>", File.ReadAllText(page));
                Assert.Equal("plain text", File.ReadAllText(text));
                foreach (string name in new[] { "a.js", "b.css", "c.aspx" })
                {
                    Assert.Equal("成功完成", h.Row(name).SubItems[5].Text);
                    Assert.Equal(Color.Green, h.Row(name).ForeColor);
                }
                // Columns from index 2 are compressed size, bytes saved, ratio and status. The
                // original size in column 1 is not checked for the unsupported file.
                Assert.Equal(new[] { "0 字节", "0 字节", "0.00%", "不支持类型" }, h.Row("d.txt").SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(2).Select(s => s.Text));
                Assert.Equal(Color.Red, h.Row("d.txt").ForeColor);
                // Integer arithmetic, so anything short of Maximum fails. For example, a Value of
                // 3 against a Maximum of 4 gives 75.
                Assert.Equal(100, h.Field<ProgressBar>("progressBar").Value * 100 / h.Field<ProgressBar>("progressBar").Maximum);
            }
        }

        [Fact]
        public void ScriptThatDoesNotParseFailsItsRowAndTheBatchGoesOnWithRatioAndTotals()
        {
            using (FormHarness h = new FormHarness())
            {
                h.Write("bad.js", "function ( {");
                string css = h.Write("good.css", "p  {  margin : 0 ;  }  ");
                h.Start();
                h.Choose(h.Root);

                CompressAll(h);

                Assert.StartsWith("错误:", h.Row("bad.js").SubItems[5].Text);
                Assert.Equal(Color.Red, h.Row("bad.js").ForeColor);
                // The failed script is left exactly as written.
                Assert.Equal("function ( {", File.ReadAllText(Path.Combine(h.Root, "bad.js")));
                Assert.Equal("p{margin:0}", File.ReadAllText(css));
                ListViewItem good = h.Row("good.css");
                // Column 1 onward: the 23-byte source, 14 bytes after, 23 - 14 = 9 saved, and 9 /
                // 23 = 0.3913, shown as "39.13%".
                Assert.Equal(new[] { "23 字节", "14 字节", "9 字节", "39.13%", "成功完成" }, good.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(s => s.Text));
                // The totals count only good.css. The 12 bytes of bad.js are not in them, and the
                // double space before the last clause is part of the expected text.
                Assert.Equal("压缩成功完成！ 压缩前共 23 字节 压缩后共 14 字节  总共压缩了 9 字节", h.Status);
            }
        }

        [Fact]
        public void AfterASortAndARemoveCompressAllWorksOnTheRowsFiles()
        {
            using (FormHarness h = new FormHarness())
            {
                string js = h.Write("a.js", Script);
                h.Write("c.txt", "plain text");
                string css = h.Write("sub/b.css", "p  {  margin : 0 ;  }  ");
                h.Start();
                h.Choose(h.Root);
                // Clicking column 0 twice leaves the rows in descending order of their full path
                // text: …/sub/b.css, …/c.txt, …/a.js. Sorting by file name alone would put c.txt
                // first.
                FormHarness.Raise(h.List, "OnColumnClick", new ColumnClickEventArgs(0));
                FormHarness.Raise(h.List, "OnColumnClick", new ColumnClickEventArgs(0));
                Assert.Equal(new[] { "b.css", "c.txt", "a.js" }, h.Rows(0).Select(Path.GetFileName));
                h.Row("a.js").Selected = true;
                // Removes a.js from the list only, so the following Run must work from the
                // remaining rows' own paths and leave a.js untouched.
                h.Field<ToolStripMenuItem>("RemoveFromListMenuItem").PerformClick();

                CompressAll(h);

                Assert.Equal(Script, File.ReadAllText(js));
                Assert.Equal("p{margin:0}", File.ReadAllText(css));
                Assert.Equal(new[] { "23 字节", "14 字节", "9 字节", "39.13%", "成功完成" }, h.Row("b.css").SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(s => s.Text));
                Assert.Equal("不支持类型", h.Row("c.txt").SubItems[5].Text);
            }
        }

        [Fact]
        public void CompressSelectedFileKeepsItsEncoding()
        {
            using (FormHarness h = new FormHarness())
            {
                string js = Path.Combine(h.Root, "wide.js");
                // Encoding.Unicode writes UTF-16 little-endian with the byte-order mark FF FE. The
                // asserts below check that both survive compression.
                File.WriteAllText(js, Script, Encoding.Unicode);
                string other = h.Write("other.js", Script);
                h.Start();
                h.Choose(h.Root);
                h.Row("wide.js").Selected = true;

                h.Field<ToolStripMenuItem>("CompressSelectedMenuItem").PerformClick();

                byte[] bytes = File.ReadAllBytes(js);
                Assert.Equal(new byte[] { 0xFF, 0xFE }, bytes.Take(2));
                Assert.Equal("function add(n,t){return n+t}", Encoding.Unicode.GetString(bytes, 2, bytes.Length - 2));
                Assert.Equal("成功完成", h.Row("wide.js").SubItems[5].Text);
                // Only the selected row is compressed, and unlike Run the status carries no
                // totals.
                Assert.Equal(Script, File.ReadAllText(other));
                Assert.Equal("压缩成功完成！ ", h.Status);
            }
        }

        [Fact]
        public void FormatSizeGivesUnitsAndSign()
        {
            using (FormHarness h = new FormHarness())
            {
                h.Start();
                // 512 stays in bytes, 1536 / 1024 gives "1.5 KB", the minus sign of -2048 is kept,
                // and gigabytes use the unit "G".
                Assert.Equal("512 字节", h.Call("FormatSize", 512L));
                Assert.Equal("1.5 KB", h.Call("FormatSize", 1536L));
                Assert.Equal("-2 KB", h.Call("FormatSize", -2048L));
                Assert.Equal("3 MB", h.Call("FormatSize", 3L * 1024 * 1024));
                Assert.Equal("5 G", h.Call("FormatSize", 5L * 1024 * 1024 * 1024));
            }
        }

        [Fact]
        public void CompressJpegSavesAJpegAndSaysSo()
        {
            using (FormHarness h = new FormHarness())
            {
                string path = Path.Combine(h.Root, "out.jpg");
                // Quality 60 on a blank 40×30 bitmap. The saved file's RawFormat must read back as
                // JPEG.
                Assert.True(frmMain.CompressJPEG(new Bitmap(40, 30), path, 60));
                Assert.Equal(ImageFormat.Jpeg, Image.FromFile(path).RawFormat);
            }
        }
    }
}
