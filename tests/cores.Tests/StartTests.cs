/*
 * Checks that a fresh start restores what the settings and the history file hold: the window
 * placement, the folder history in the box, and the last folder with its files listed. It also
 * checks that the startup popup opens and paints dark along its top edge.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using Xunit;

namespace cores.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartRestoresPlacementHistoryAndFolderAndListsIt()
        {
            using (FormHarness h = new FormHarness())
            {
                string site = Path.Combine(h.Root, "site");
                h.Write("site/a.js", "var a = 1;");
                h.Write("site/css/b.css", "b { color: red; }");
                h.WriteHistory(h.Root, site);
                // Settings are saved and reloaded before Start, so the form reads them as it would
                // after an earlier run.
                FormHarness.Settings["IsSaved"] = true;
                FormHarness.Settings["PubDir"] = site;
                FormHarness.Settings["WindowLocation"] = new Point(40, 30);
                FormHarness.Settings["WindowSize"] = new Size(700, 450);
                FormHarness.Settings.Save();
                FormHarness.Settings.Reload();

                frmMain form = h.Start();

                Assert.Equal("兰陵资源压缩优化工具1.0 免费版", form.Text);
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f is PopupForm);
                using (PopupForm alone = new PopupForm(null))
                using (Bitmap bitmap = new Bitmap(alone.Width, alone.Height))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    FormHarness.Raise(alone, "OnPaint", new PaintEventArgs(g, alone.ClientRectangle));
                    // A popup painted into a bitmap on its own is sampled in the middle, 4 pixels
                    // down, where brightness must be below 0.5.
                    Assert.True(bitmap.GetPixel(alone.Width / 2, 4).GetBrightness() < 0.5f);
                }
                Assert.Equal(new Point(40, 30), form.Location);
                Assert.Equal(new Size(700, 450), form.Size);
                Assert.Equal(new[] { h.Root, site }, h.Folders.Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal(site, h.Folders.Text);
                Assert.Equal(new[] { "\\a.js", "\\css\\b.css" }.Select(p => p.Replace('\\', Path.DirectorySeparatorChar)), h.List.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
            }
        }
    }
}
