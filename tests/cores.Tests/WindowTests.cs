/*
 * Resizes and moves the form, then closes and restarts it to show that placement and the chosen
 * folder carry over through the settings.
 */
using System.Drawing;
using System.IO;
using Xunit;

namespace cores.Tests
{
    public class WindowTests
    {
        [Fact]
        public void ColumnsFollowTheWidthAndClosingSavesWhatTheNextStartRestores()
        {
            using (FormHarness h = new FormHarness())
            {
                h.Write("a.js", "");
                frmMain form = h.Start();
                h.Choose(h.Root);

                form.Size = new Size(900, 500);
                // At 900 wide, column 0 takes half the list width less 20 and column 5 a tenth,
                // each cut to an int.
                Assert.Equal((int)(h.List.Width * 0.5 - 20), h.List.Columns[0].Width);
                Assert.Equal((int)(h.List.Width * 0.1), h.List.Columns[5].Width);

                form.Location = new Point(70, 20);
                form.Close();
                // Reload reads back what closing saved, before the second Start.
                FormHarness.Settings.Reload();
                h.Start();

                Assert.Equal(new Point(70, 20), h.Form.Location);
                Assert.Equal(new Size(900, 500), h.Form.Size);
                Assert.Equal(h.Root, h.Folders.Text);
                Assert.Equal(new[] { Path.DirectorySeparatorChar + "a.js" }, h.Rows(0));
            }
        }
    }
}
