/*
 * A borderless base form that draws its own frame: a dark 35-pixel title band with the caption, a
 * dark 15-pixel bottom band, grey side lines and a window region with stepped corners. Three
 * picture-box buttons sit at the top right, with a content panel between the bands. OnLoad runs
 * InitialImag before AdjustPos, because the images set the button sizes that AdjustPos lays out
 * from the right edge; OnSizeChanged repeats that layout on every resize. A left press on the form
 * arms a flag, and the next mouse move releases capture and sends a message to the window handle.
 * StartAnimate fades the form out and closes it, and FormClosing stops that timer.
 */
#region using

using log4net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using DorlaTo.Common.Res;
using DorlaTo.Common.WindowsSdk;

#endregion

namespace DorlaTo.Common.Controls
{
    /// <summary>
    /// Derived forms put their controls into ContentWindow, while the frame, the buttons and the
    /// region stay managed here.
    /// </summary>
    public class FrmBaseMinMax : Form
    {
        /// <summary>
        /// Set by a left press while the form is not maximized. It is cleared by the first
        /// following mouse move or by the left release, so one press leads to at most one message
        /// from OnMouseMove.
        /// </summary>
        private bool isMouseDown = false;
        protected System.Windows.Forms.PictureBox pbxClose;
        protected System.Windows.Forms.PictureBox pspliter;
        protected System.Windows.Forms.PictureBox pbxMin;
        protected System.Windows.Forms.PictureBox pbxRestore;
        ILog _logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public FrmBaseMinMax()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The panel between the bands. AdjustPos keeps it at (1,35) and sizes it Width-2 by
        /// Height-50, so content never overlaps the title band, the bottom band or the side lines.
        /// </summary>
        public Control ContentWindow
        {
            get { return panelMain; }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The designer also runs OnLoad. Skipping this block there keeps resource images,
            // layout and the Disposed hookup out of design time.
            if (!DesignMode)
            {
                InitialImag();
                AdjustPos();
                this.Disposed += new EventHandler(FrmBaseMinMax_Disposed);
            }
        }

        void FrmBaseMinMax_Disposed(object sender, EventArgs e)
        {
            // Frees the icon handle that InitialImag took off the logo bitmap.
            WinApi.DestroyIcon(Icon.Handle);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            try
            {
                // A negative size ends the paint after base painting but before the region is
                // replaced.
                if (this.Width < 0 || this.Height < 0) return;

                e.Graphics.InterpolationMode = InterpolationMode.Low;

                GraphicsPath formGp = CreatePath(Width, Height);
                // The window region is rebuilt on every paint, so the rounded outline follows any
                // resize without extra code. The path and the region it replaces are freed.
                Region oldRegion = Region;
                Region = new Region(formGp);
                formGp.Dispose();
                if (oldRegion != null) oldRegion.Dispose();

                // Starts at -1 and is Width+2 wide, so it overruns each edge of the title area.
                // With a height of 35 it covers y from -1 to 33, where the side lines begin.
                Rectangle backTop = new Rectangle(-1, -1, Width + 2, 35);
                using (Brush backBrush = new LinearGradientBrush(backTop, Color.FromArgb(51, 51, 51),
                    Color.FromArgb(51, 51, 51), 90f))
                {
                    e.Graphics.FillRectangle(backBrush, backTop);
                }

                // Has the same sideways overrun. On a 600-high form it spans y 585 to 599, which
                // is where the side lines end.
                Rectangle backBottom = new Rectangle(-1, Height - 15, Width + 2, 15);
                using (Brush backBrush = new LinearGradientBrush(backBottom, Color.FromArgb(51, 51, 51),
                    Color.FromArgb(51, 51, 51), 90f))
                {
                    e.Graphics.FillRectangle(backBrush, backBottom);
                }

                // The side borders are drawn only between the two bands, at x 0 and x Width-1, the
                // outermost columns that the region keeps along the straight edges.
                using (Pen pen = new Pen(Color.FromArgb(173, 173, 173), 1))
                {
                    e.Graphics.DrawLine(pen, 0, 33, 0, Height - 15);
                    e.Graphics.DrawLine(pen, Width - 1, 33, Width - 1, Height - 15);
                }

                using (Font font = new Font("宋体", 16, FontStyle.Bold, GraphicsUnit.Pixel))
                using (Brush textbrush = new SolidBrush(Color.FromArgb(255, 255, 255)))
                {
                    // The caption is drawn in white 16-pixel bold type at (20,7), inside the
                    // 35-pixel title band.
                    e.Graphics.DrawString(Text, font, textbrush, new PointF(20, 7));
                }
            }
            catch (Exception ex)
            {
                // Any drawing failure is logged and swallowed, so the paint cycle does not end
                // with an exception.
                _logger.ErrorFormat("{0}-{1}", ex.Message, ex.StackTrace);
            }
        }

        //创建窗体轮廓
        private static GraphicsPath CreatePath(int width, int height)
        {
            // Lists 36 corner points clockwise, starting on the left edge. Each corner is a
            // staircase over 5 pixels; the top-left corner, for example, runs (0,5) (1,5) (1,3)
            // (2,3) (2,2) (3,2) (3,1) (5,1) (5,0). On an 800 by 600 form the top edge runs from
            // (5,0) to (795,0).
            List<Point> points = new List<Point>();

            points.Add(new Point(0, 5));
            points.Add(new Point(1, 5));
            points.Add(new Point(1, 3));
            points.Add(new Point(2, 3));
            points.Add(new Point(2, 2));
            points.Add(new Point(3, 2));
            points.Add(new Point(3, 1));
            points.Add(new Point(5, 1));
            points.Add(new Point(5, 0));

            points.Add(new Point(width - 5, 0));
            points.Add(new Point(width - 5, 1));
            points.Add(new Point(width - 3, 1));
            points.Add(new Point(width - 3, 2));
            points.Add(new Point(width - 2, 2));
            points.Add(new Point(width - 2, 3));
            points.Add(new Point(width - 1, 3));
            points.Add(new Point(width - 1, 5));
            points.Add(new Point(width, 5));

            points.Add(new Point(width, height - 5));
            points.Add(new Point(width - 1, height - 5));
            points.Add(new Point(width - 1, height - 3));
            points.Add(new Point(width - 2, height - 3));
            points.Add(new Point(width - 2, height - 2));
            points.Add(new Point(width - 3, height - 2));
            points.Add(new Point(width - 3, height - 1));
            points.Add(new Point(width - 5, height - 1));
            points.Add(new Point(width - 5, height));

            points.Add(new Point(5, height));
            points.Add(new Point(5, height - 1));
            points.Add(new Point(3, height - 1));
            points.Add(new Point(3, height - 2));
            points.Add(new Point(2, height - 2));
            points.Add(new Point(2, height - 3));
            points.Add(new Point(1, height - 3));
            points.Add(new Point(1, height - 5));
            points.Add(new Point(0, height - 5));

            GraphicsPath formGp = new GraphicsPath();

            // The caller owns the returned path; OnPaint disposes it after building the region.
            formGp.AddPolygon(points.ToArray());
            return formGp;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Capture is released before the message is sent to the form's own handle. The flag is
            // then cleared, so holding the button and moving further sends nothing more.
            if (isMouseDown)
            {
                WinApi.ReleaseCapture();
                WinApi.SendMessage(Handle, 274, 0xF012, 0);
                this.isMouseDown = false;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A maximized form never arms the flag, so pressing and then moving over it sends no
            // message.
            if (this.WindowState == FormWindowState.Maximized) return;

            if (e.Button == MouseButtons.Left)
            {
                this.isMouseDown = true;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A release with no move in between disarms the flag, so a later move with the button
            // up does nothing.
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = false;
            }
        }

        #region  根据所需高度 读取文字大小

        private Size MeasureText(Graphics g, string str, Font f)
        {
            // Measures with NoPadding and an empty proposed size, which gives the bare text extent
            // for the given Graphics.
            return TextRenderer.MeasureText(g, str, f, new Size(0, 0), TextFormatFlags.NoPadding);
        }

        #endregion

        #region 标题栏图标

        private void SetImag(PictureBox pbx, Bitmap bmp)
        {
            // The box takes the bitmap's size before showing it, which is why AdjustPos has to run
            // after InitialImag.
            pbx.Size = bmp.Size;
            pbx.Image = bmp;
        }

        private void InitialImag()
        {
            SetImag(pbxClose, ImageResource.teach_jhzt_maxMinClose_close_up);
            SetImag(pbxRestore, ImageResource.teach_jhzt_maxMinClose_restore_up);
            SetImag(pbxMin, ImageResource.teach_jhzt_maxMinClose_min_up);
            pspliter.Image = ImageResource.massageBigDlg_line;
            // The icon is built from a handle taken off the logo bitmap each time this method
            // runs; the handle is destroyed when the form is disposed.
            Icon = System.Drawing.Icon.FromHandle(ImageResource.core_setup_logo.GetHicon());
        }

        /// <summary>
        /// These handlers only swap the down, over and up pictures; they take no window action.
        /// </summary>
        private void pbxClose_MouseDown(object sender, MouseEventArgs e)
        {
            pbxClose.Image = ImageResource.teach_jhzt_maxMinClose_close_down;
        }

        private void pbxClose_MouseEnter(object sender, EventArgs e)
        {
            pbxClose.Image = ImageResource.teach_jhzt_maxMinClose_close_over;
        }

        private void pbxClose_MouseLeave(object sender, EventArgs e)
        {
            pbxClose.Image = ImageResource.teach_jhzt_maxMinClose_close_up;
        }


        private void pbxRestore_MouseDown(object sender, MouseEventArgs e)
        {
            // While the form is maximized the middle button shows the restore picture, and
            // otherwise the maximize picture. The state is read at each event, so the picture
            // catches up with the window state on the next mouse event.
            if (this.WindowState == FormWindowState.Maximized)
                pbxRestore.Image = ImageResource.teach_jhzt_maxMinClose_restore_down;
            else
                pbxRestore.Image = ImageResource.teach_jhzt_maxMinClose_max_down;
        }

        private void pbxRestore_MouseEnter(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
                pbxRestore.Image = ImageResource.teach_jhzt_maxMinClose_restore_over;
            else
                pbxRestore.Image = ImageResource.teach_jhzt_maxMinClose_max_over;
        }

        private void pbxRestore_MouseLeave(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Maximized)
                pbxRestore.Image = ImageResource.teach_jhzt_maxMinClose_restore_up;
            else
                pbxRestore.Image = ImageResource.teach_jhzt_maxMinClose_max_up;
        }

        private void pbxMin_MouseDown(object sender, MouseEventArgs e)
        {
            pbxMin.Image = ImageResource.teach_jhzt_maxMinClose_min_down;
        }

        private void pbxMin_MouseEnter(object sender, EventArgs e)
        {
            pbxMin.Image = ImageResource.teach_jhzt_maxMinClose_min_over;
        }

        private void pbxMin_MouseLeave(object sender, EventArgs e)
        {
            pbxMin.Image = ImageResource.teach_jhzt_maxMinClose_min_up;
        }
        #endregion

        #region 调整位置

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            AdjustPos();
        }

        protected void AdjustPos()
        {
            // Buttons are stacked right to left, starting 12 pixels in from the right edge at y 1.
            // With 23-pixel bitmaps on an 800-wide form, close lands at x 765, restore at 742 and
            // minimize at 719. The 14-wide splitter lands at 705 and keeps its own y.
            int dx = 12;
            int posY = 1;
            pbxClose.Location = new Point(this.Width - dx - pbxClose.Width, posY);
            pbxRestore.Location = new Point(this.Width - dx - pbxClose.Width - pbxRestore.Width, posY);
            pbxMin.Location = new Point(this.Width - dx - pbxClose.Width - pbxRestore.Width - pbxMin.Width, posY);
            pspliter.Location = new Point(this.Width - dx - pbxClose.Width - pbxRestore.Width - pbxMin.Width - pspliter.Width, pspliter.Location.Y);

            // The panel fills the space between the 35-pixel top band and the 15-pixel bottom
            // band, inset one pixel on each side for the border lines. On an 800 by 600 form it is
            // 798 by 550.
            panelMain.Location = new Point(1, 35);
            panelMain.Size = new Size(this.Width - 2, this.Height - 35 - 15);
        }

        #endregion

        /// <summary>
        /// Sets fixed starting positions; AdjustPos replaces the button positions and panel
        /// geometry on load and on each resize. TransparencyKey is black, so black pixels of the
        /// form show through, and that includes the splitter's black background.
        /// </summary>
        private void InitializeComponent()
        {
            this.pspliter = new System.Windows.Forms.PictureBox();
            this.pbxClose = new System.Windows.Forms.PictureBox();
            this.pbxMin = new System.Windows.Forms.PictureBox();
            this.pbxRestore = new System.Windows.Forms.PictureBox();
            this.panelMain = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pspliter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxRestore)).BeginInit();
            this.SuspendLayout();
            // 
            // pspliter
            // 
            this.pspliter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pspliter.BackColor = System.Drawing.Color.Black;
            this.pspliter.Location = new System.Drawing.Point(314, -1);
            this.pspliter.Name = "pspliter";
            this.pspliter.Size = new System.Drawing.Size(14, 30);
            this.pspliter.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pspliter.TabIndex = 2;
            this.pspliter.TabStop = false;
            this.pspliter.Visible = false;
            // 
            // pbxClose
            // 
            this.pbxClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxClose.BackColor = System.Drawing.Color.Transparent;
            this.pbxClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbxClose.Location = new System.Drawing.Point(765, 5);
            this.pbxClose.Name = "pbxClose";
            this.pbxClose.Size = new System.Drawing.Size(23, 23);
            this.pbxClose.TabIndex = 1;
            this.pbxClose.TabStop = false;
            this.pbxClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbxClose_MouseDown);
            this.pbxClose.MouseEnter += new System.EventHandler(this.pbxClose_MouseEnter);
            this.pbxClose.MouseLeave += new System.EventHandler(this.pbxClose_MouseLeave);
            // 
            // pbxMin
            // 
            this.pbxMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxMin.BackColor = System.Drawing.Color.Transparent;
            this.pbxMin.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbxMin.Location = new System.Drawing.Point(707, 5);
            this.pbxMin.Name = "pbxMin";
            this.pbxMin.Size = new System.Drawing.Size(23, 23);
            this.pbxMin.TabIndex = 5;
            this.pbxMin.TabStop = false;
            this.pbxMin.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbxMin_MouseDown);
            this.pbxMin.MouseEnter += new System.EventHandler(this.pbxMin_MouseEnter);
            this.pbxMin.MouseLeave += new System.EventHandler(this.pbxMin_MouseLeave);
            // 
            // pbxRestore
            // 
            this.pbxRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pbxRestore.BackColor = System.Drawing.Color.Transparent;
            this.pbxRestore.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbxRestore.Location = new System.Drawing.Point(736, 5);
            this.pbxRestore.Name = "pbxRestore";
            this.pbxRestore.Size = new System.Drawing.Size(23, 23);
            this.pbxRestore.TabIndex = 6;
            this.pbxRestore.TabStop = false;
            this.pbxRestore.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbxRestore_MouseDown);
            this.pbxRestore.MouseEnter += new System.EventHandler(this.pbxRestore_MouseEnter);
            this.pbxRestore.MouseLeave += new System.EventHandler(this.pbxRestore_MouseLeave);
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panelMain.Location = new System.Drawing.Point(0, 42);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(200, 558);
            this.panelMain.TabIndex = 7;
            // 
            // FrmBaseMinMax
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.pbxRestore);
            this.Controls.Add(this.pbxMin);
            this.Controls.Add(this.pspliter);
            this.Controls.Add(this.pbxClose);
            this.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmBaseMinMax";
            this.Text = "FrmBaseMinMax";
            this.TransparencyKey = System.Drawing.Color.Black;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBaseMinMax_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pspliter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbxRestore)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Runs whether or not OnLoad ran. The icon handle is released separately, by the Disposed
        /// handler hooked in OnLoad.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public const int CS_DropSHADOW = 0x20000;
        public const int GCL_STYLE = (-26);

        # region 变量

        private System.Windows.Forms.Panel panelMain;

        #endregion

        # region 渐变

        /// <summary>
        /// Created by StartAnimate and null until then, which is why FrmBaseMinMax_FormClosing
        /// checks it.
        /// </summary>
        private System.Windows.Forms.Timer m_clock;

        #endregion

        #region  调整按钮位置和无边框模式下的resize

        public void SetCloseVisible(bool visible)
        {
            this.pbxClose.Visible = visible;
        }

        #endregion

        #region 窗体淡出效果

        /// <summary>
        /// 启动渐变动画
        /// </summary>
        public void StartAnimate()
        {
            // Animate lowers the opacity on each tick and closes the form once it reaches zero.
            m_clock = new System.Windows.Forms.Timer { Interval = 20 };
            m_clock.Tick += Animate;
            m_clock.Start();
        }

        /// <summary>
        /// 渐变动画
        /// </summary>
        void Animate(object sender, EventArgs e)
        {
            // Each 20 ms tick lowers the opacity by 0.02. A fully opaque form therefore takes
            // about 50 ticks, roughly one second, before the else branch stops the timer and
            // closes the form.
            if (Opacity > 0)
            {
                Opacity -= 0.02;
            }
            else
            {
                m_clock.Stop();
                Close();
            }
        }

        #endregion

        /// <summary>
        /// Stops the fade timer once closing begins, whether the close came from Animate or from
        /// elsewhere.
        /// </summary>
        private void FrmBaseMinMax_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (m_clock != null)
            {
                m_clock.Stop();
            }
        }

        private void pctIco_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Shows the hand cursor over the icon; pctIco_MouseLeave restores the default cursor.
        /// </summary>
        private void pctIco_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
        }
    }
}
