/*
 * Runs the jobs that leave the process: image compression through the library that UseCoimg makes
 * reachable, opening files in programs replaced by FakeProgram, and removing a history folder by a
 * click on its row. After each compression the list rows are read back, with sizes checked against
 * the form's own FormatSize and failures against the error column. Tests that start a program wait
 * through Opened for the file FakeProgram returned to fill, then compare its text with the
 * expected path once Normal has put both in one form.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace cores.Tests
{
    /// <summary>The jobs that go through Windows' libraries and programs (stubs/ under Mono).</summary>
    public class NativeTests
    {
        /// <summary>A smooth picture saved at full quality, which the image library can shrink.</summary>
        private static string MakeImage(FormHarness h, string name, ImageFormat format)
        {
            // The picture is written straight into the harness root, so choosing the root lists
            // it.
            string path = Path.Combine(h.Root, name);
            using (Bitmap bitmap = new Bitmap(400, 300))
            using (Graphics g = Graphics.FromImage(bitmap))
            using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, 400, 300), Color.Navy, Color.Orange, 30f))
            {
                g.FillRectangle(brush, 0, 0, 400, 300);
                g.DrawString("cores", new Font(FontFamily.GenericSansSerif, 40), Brushes.White, 50, 100);
                EncoderParameters quality = new EncoderParameters(1);
                quality.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                // The encoder is picked by matching its FormatID to the format's Guid; First
                // throws if the system has no encoder for that format.
                bitmap.Save(path, ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == format.Guid), quality);
            }
            return path;
        }

        private static string Opened(FormHarness h, string args)
        {
            // Pump keeps the form's messages moving until the file exists with some content or the
            // limit of 10000 passes; a false result fails the test here.
            Assert.True(h.Pump(() => File.Exists(args) && new FileInfo(args).Length > 0, 10000));
            return File.ReadAllText(args);
        }

        private static string Normal(string path)
        {
            // Turning backslashes into '/' before GetFullPath lets a Windows-style path read back
            // from the file equal the path Write returned where the separator is '/'.
            return Path.GetFullPath(path.Replace('\\', '/'));
        }

        [Fact]
        public void CompressAllShrinksJpegAndPngThroughTheImageLibrary()
        {
            using (FormHarness h = new FormHarness())
            {
                // UseCoimg makes the image library reachable; without it, compression ends as an
                // error row, as the failure test shows.
                h.UseCoimg();
                string jpg = MakeImage(h, "a.jpg", ImageFormat.Jpeg);
                string png = MakeImage(h, "b.png", ImageFormat.Png);
                long jpgBefore = new FileInfo(jpg).Length, pngBefore = new FileInfo(png).Length;
                h.Start();
                h.Choose(h.Root);

                h.Field<ToolStripButton>("RunButton").PerformClick();
                // The run reports its end with a message, so the test pumps until that text is
                // among the collected messages.
                Assert.True(h.Pump(() => h.Messages.Contains("资源压缩完成！")));

                Assert.True(new FileInfo(jpg).Length < jpgBefore);
                Assert.True(new FileInfo(png).Length < pngBefore);
                // Column 2 shows the size after compression, formatted by the form's own
                // FormatSize so the test does not fix the format.
                Assert.Equal(h.Call("FormatSize", new FileInfo(jpg).Length), h.Row("a.jpg").SubItems[2].Text);
                Assert.Equal(h.Call("FormatSize", new FileInfo(png).Length), h.Row("b.png").SubItems[2].Text);
                // The shrunk PNG is still read back as a PNG.
                Assert.Equal(ImageFormat.Png, Image.FromFile(png).RawFormat);
            }
        }

        [Fact]
        public void CompressSelectedShrinksThatImageOnly()
        {
            using (FormHarness h = new FormHarness())
            {
                h.UseCoimg();
                string jpg = MakeImage(h, "a.jpg", ImageFormat.Jpeg);
                string other = MakeImage(h, "b.jpg", ImageFormat.Jpeg);
                long before = new FileInfo(jpg).Length;
                h.Start();
                h.Choose(h.Root);
                h.Row("a.jpg").Selected = true;

                h.Field<ToolStripMenuItem>("CompressSelectedMenuItem").PerformClick();

                Assert.True(new FileInfo(jpg).Length < before);
                // The unselected image keeps its exact byte count.
                Assert.Equal(before, new FileInfo(other).Length);
                Assert.Equal(h.Call("FormatSize", new FileInfo(jpg).Length), h.Row("a.jpg").SubItems[2].Text);
            }
        }

        [Fact]
        public void ImageTheLibraryFailsOnOrCannotReachIsAnErrorRow()
        {
            using (FormHarness h = new FormHarness())
            {
                // Text saved under a .jpg name gives the library a file it cannot read as an
                // image.
                h.Write("broken.jpg", "not an image");
                MakeImage(h, "b.png", ImageFormat.Png);
                h.Start();
                h.Choose(h.Root);
                h.Row("b.png").Selected = true;

                // This runs before UseCoimg, so the library cannot be reached and column 5 carries
                // an error beginning with the error prefix.
                h.Field<ToolStripMenuItem>("CompressSelectedMenuItem").PerformClick();

                Assert.StartsWith("错误:", h.Row("b.png").SubItems[5].Text);
                h.UseCoimg();
                h.Row("broken.jpg").Selected = true;
                h.Field<ToolStripMenuItem>("CompressSelectedMenuItem").PerformClick();

                // Once reachable, the library fails on the broken file; the row gets that error
                // text and is painted red.
                Assert.Equal("错误:图片压缩失败！", h.Row("broken.jpg").SubItems[5].Text);
                Assert.Equal(Color.Red, h.Row("broken.jpg").ForeColor);
            }
        }

        [Fact]
        public void DoubleClickOpensAScriptInNotepad()
        {
            using (FormHarness h = new FormHarness())
            {
                string args = h.FakeProgram("notepad.exe");
                string js = h.Write("sub/a.js", "");
                h.Start();
                h.Choose(h.Root);
                h.Row("a.js").Selected = true;

                // Double-clicking with a script row selected starts notepad with the file's full
                // path.
                FormHarness.Raise(h.List, "OnDoubleClick", EventArgs.Empty);

                Assert.Equal(js, Normal(Opened(h, args)));
            }
        }

        [Fact]
        public void OpenInNotepadStartsNotepadWithTheFile()
        {
            using (FormHarness h = new FormHarness())
            {
                string args = h.FakeProgram("notepad.exe");
                string page = h.Write("a.html", "");
                h.Start();
                h.Choose(h.Root);
                h.Row("a.html").Selected = true;

                h.Field<ToolStripMenuItem>("OpenInNotepadMenuItem").PerformClick();

                Assert.Equal(page, Normal(Opened(h, args)));
            }
        }

        [Fact]
        public void ShowInExplorerSelectsTheFile()
        {
            using (FormHarness h = new FormHarness())
            {
                string args = h.FakeProgram("Explorer.exe");
                string css = h.Write("css/a.css", "");
                h.Start();
                h.Choose(h.Root);
                h.Row("a.css").Selected = true;

                h.Field<ToolStripMenuItem>("ShowInExplorerMenuItem").PerformClick();

                string opened = Opened(h, args);
                // /e,/select, is Explorer's switch to open a window with the given item selected;
                // the path after it must be the file's full path.
                Assert.StartsWith("/e,/select,", opened);
                Assert.Equal(css, Normal(opened.Substring("/e,/select,".Length)));
            }
        }

        [Fact]
        public void ClickOnARowsCloseImageRemovesThatFolderFromTheHistory()
        {
            using (FormHarness h = new FormHarness())
            {
                string first = Path.Combine(h.Root, "first"), second = Path.Combine(h.Root, "second");
                h.Start();
                // History is written after Start, so LoadPublishedDirectories must be called to
                // read it into the box.
                h.WriteHistory(first, second);
                h.Call("LoadPublishedDirectories");
                // The drop-down and a draw for each row, 32 high and 300 wide, come before the
                // click so that it lands on drawn rows.
                FormHarness.Raise(h.Folders, "OnDropDown", EventArgs.Empty);
                using (Graphics g = h.Folders.CreateGraphics())
                {
                    for (int i = 0; i < 2; i++)
                    {
                        FormHarness.Raise(h.Folders, "OnDrawItem", new DrawItemEventArgs(g, h.Folders.Font, new Rectangle(0, 32 * i, 300, 32), i, DrawItemState.Selected));
                    }
                }

                object host = h.Field<object>("ComboHost");
                // 0x0201 is the left-button-down message; lParam holds y in the high word and x in
                // the low one, so (32 + 10) << 16 | 280 is y 42, x 280: inside the second row (32
                // to 64), near its right end at 300.
                object[] click = { Message.Create(IntPtr.Zero, 0x0201, IntPtr.Zero, (IntPtr)((32 + 10) << 16 | 280)) };
                // WndProc is protected, so it is reached by reflection on whatever type ComboHost
                // holds.
                host.GetType().GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(host, click);

                // Only the second folder goes, from both the history file and the box.
                Assert.Equal(new[] { first }, File.ReadAllLines(FormHarness.PubDirFile, Encoding.Unicode));
                Assert.Equal(new[] { first }, h.Folders.Items.Cast<object>().Select(i => i.ToString()));
            }
        }
    }
}
