/*
 * Shows a borderless, semi-transparent popup that draws fixed text on a dark rounded panel, shows
 * a countdown label, and closes itself after the countdown or on a click. The constructor sizes
 * the form, then places it near the bottom of the owner's client area, or of the screen's working
 * area when there is no owner, and re-places it whenever the owner moves or resizes. A one-second
 * timer drives the countdown, and OnFormClosing stops it. ShowPopup is the entry point and shows
 * the form non-modally.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace cores
{
    public class PopupForm : Form
    {
        private Label lblTime;
        private Timer timer;
		private string text = "示例软件定制软件开发 \r\n网址：http://www.example-soft.example \r\nQQ: 10000000";
		private int count = 9;
		private Form owner;
		public PopupForm( Form owner)
		{
			lblTime = new Label();
                lblTime.BackColor = Color.Transparent;
                lblTime.ForeColor = Color.FromArgb(150, 160, 130);
                lblTime.TextAlign = ContentAlignment.MiddleCenter;
                lblTime.Font = new Font("微软雅黑", 14);
                lblTime.Text = count.ToString();
                lblTime.AutoSize = true;
                lblTime.Location = new Point(this.ClientSize.Width - 10, 10);
				this.owner = owner;

                this.FormBorderStyle = FormBorderStyle.None;
                this.ShowInTaskbar = false;
                this.StartPosition = FormStartPosition.Manual;
                this.Opacity = 0.9;
                this.BackColor = Color.White;
                this.TransparencyKey = Color.Black;
                this.ClientSize = new Size(310, 110);
                // ClientSize must already be set here, because the placement math uses this.Width
                // and this.Height.
                PositionNearParentMiddle();
                if (owner != null)
                {
                    EventHandler follow = (s, e) => PositionNearParentMiddle();
                    owner.LocationChanged += follow;
                    owner.SizeChanged += follow;
                    // Once closed, the popup stops following the owner.
                    this.FormClosed += (s, e) => { owner.LocationChanged -= follow; owner.SizeChanged -= follow; };
                }

                timer = new Timer();
                timer.Interval = 1000;
                // Counts down from 9: the first tick shows 9 and leaves count at 8. The tick that
                // shows 0 finds count <= 0 and closes the form, so it closes about ten seconds
                // after start.
                timer.Tick += (s, e) =>
                {
                    lblTime.Text = count.ToString();
                    if (count-- <= 0)
                    {
                        Close();
                    }
                };
                timer.Start();
				
				
				this.Controls.Add(lblTime);
				this.TopMost = true;//置于顶层
				this.Paint += new PaintEventHandler(OnPaintHandler);
				this.Click += new EventHandler(OnClickHandler);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void PositionNearParentMiddle()
		{
				if (owner != null && !owner.IsDisposed)
				{
					// Centers the popup horizontally over the owner's client area, with its bottom
					// edge 70 px above that area's bottom, then converts the point to screen
					// coordinates.
					Point parentLocation = owner.PointToScreen(new Point((owner.ClientSize.Width - this.Width) / 2, owner.ClientSize.Height - this.Height - 70));
					this.Location = parentLocation;
				}
				else
				{
					// Used when there is no owner or it has been disposed. For example, a
					// 1920-wide working area at X 0 gives x = (1920 - 310) / 2 = 805, with the
					// popup 45 px above the bottom.
					Rectangle workingArea = Screen.GetWorkingArea(this);
					int x = workingArea.X + (workingArea.Width - this.Width) / 2;
					int y = workingArea.Bottom - this.Height - 45;
					this.Location = new Point(x, y);
				}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPaintHandler(object s, PaintEventArgs e)
			{
				Graphics g;
				int radius;
				int alpha;
				GraphicsPath path;
				int fontSize;
				
				g = e.Graphics;
				g.SmoothingMode = SmoothingMode.HighQuality;
				g.PixelOffsetMode = PixelOffsetMode.HighQuality;
				// The panel is redrawn from scratch on each paint: clear, fill the rounded shape,
				// then draw the text.
				g.Clear(BackColor);
				radius = 5;
				alpha = 200;
				// Without an owner, the corners are rounder; the fill stays as dark, so the white
				// text shows on it.
				if (owner == null)
				{
					radius = 15;
					alpha = 200;
				}

				using (path = CreateRoundedRectanglePath(new Rectangle(0, 0, Width - 1, Height - 1), radius))
				using (SolidBrush brush = new SolidBrush(Color.FromArgb(alpha, 0, 0, 0)))
				{
					g.FillPath(brush, path);
				}
				fontSize = 13;

				using (Font font = new Font("微软雅黑", fontSize, FontStyle.Regular))
				using (SolidBrush textBrush = new SolidBrush(Color.White))
				{
					// The text is centered on its measured size, so line breaks inside it are
					// taken into account.
					SizeF size = g.MeasureString(text, font);
					PointF pt = new PointF((this.Width - size.Width) / 2, (this.Height - size.Height) / 2);
					g.DrawString(text, font, textBrush, pt);
				}
			}

        [MethodImpl(MethodImplOptions.NoInlining)]
        private GraphicsPath CreateRoundedRectanglePath(Rectangle rect, int radius)
		{
			GraphicsPath path;
			
			path = new GraphicsPath();
			// Shrinks the rectangle by 1 px on each side before the arcs are laid out. Each corner
			// is a 90° arc in a 2*radius square, for example 10×10 when radius is 5. The arcs run
			// clockwise from the top-left corner.
			rect.Inflate(-1, -1);
			path.AddArc(rect.X, rect.Y, radius * 2, radius * 2, 180, 90);
			path.AddArc(rect.Right - radius * 2, rect.Y, radius * 2, radius * 2, 270, 90);
			path.AddArc(rect.Right - radius * 2, rect.Bottom - radius * 2, radius * 2, radius * 2, 0, 90);
			path.AddArc(rect.X, rect.Bottom - radius * 2, radius * 2, radius * 2, 90, 90);

			// CloseFigure joins the last arc back to the first. The caller disposes the returned
			// path.
			path.CloseFigure();

			return path;
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnFormClosing(FormClosingEventArgs e)
			{
				base.OnFormClosing(e);
				if (timer != null)
				{
					// Stopping and disposing the timer here keeps further ticks from running once
					// closing begins.
					timer.Stop();
					timer.Dispose();
				}
			}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowPopup( Form ownerForm)
		{
			// No reference to the popup is kept. It closes itself through the timer or a click.
			PopupForm popup = new PopupForm(ownerForm);
			popup.Show();
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnClickHandler(object sender, EventArgs e)
			{
                Close();
			}
	}
}
