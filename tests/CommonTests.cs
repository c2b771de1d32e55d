/*
 * Exercises the shared controls on real, shown forms. It covers the FrmBaseMinMax title bar
 * layout, paint region, button images and fade-out, the image ImageButton chooses, and the outline
 * ImageButtonDesigner draws. Mouse input is simulated by invoking the protected On* methods
 * through Raise. Pump spins the message loop so pending layout, paint and timer messages are
 * handled before each assert. JiHeZuoTuTests reuses both helpers.
 */
using System;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DorlaTo.Common.Controls;
using DorlaTo.Common.Controls.CustomButton;
using DorlaTo.Common.Res;
using Xunit;

namespace Tests
{
    public class CommonTests
    {
        /// <summary>Raises a control's protected event method, as the message loop would.</summary>
        internal static void Raise(Control control, string method, EventArgs e)
        {
            // The method is looked up on Control, but invoking it still dispatches virtually, so
            // overrides such as ImageButton's run. The name must be an instance method taking one
            // argument.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        internal static void Pump()
        {
            // This takes about 200 ms in total: twenty DoEvents passes with 10 ms sleeps between
            // them, giving timers and deferred repaints time to fire.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private static void AssertLayout(FrmBaseMinMax form)
        {
            // The buttons sit 23 pixels apart, leftward from Width - 12. At Width 640, close is at
            // x 605, restore at 582 and minimise at 559, and the content window is (1, 35, 638,
            // 430).
            int right = form.Width - 12;
            Assert.Equal(new Point(right - 23, 1), form.Controls["pbxClose"].Location);
            Assert.Equal(new Point(right - 46, 1), form.Controls["pbxRestore"].Location);
            Assert.Equal(new Point(right - 69, 1), form.Controls["pbxMin"].Location);
            Assert.Equal(new Rectangle(1, 35, form.Width - 2, form.Height - 50), form.ContentWindow.Bounds);
        }

        [Fact]
        public void FrameLaysOutTitleBarAndContentAndSwapsButtonImages()
        {
            using (FrmBaseMinMax form = new FrmBaseMinMax())
            {
                form.Show();
                Pump();
                AssertLayout(form);
                int resized = 0, sizeChanged = 0;
                form.Resize += (sender, e) => resized++;
                form.SizeChanged += (sender, e) => sizeChanged++;
                form.Size = new Size(640, 480);
                Pump();
                AssertLayout(form);
                // Setting Size must raise both Resize and SizeChanged.
                Assert.True(resized > 0 && sizeChanged > 0);

                // Each paint replaces the region and frees the one before.
                Region painted = form.Region;
                // Refresh paints synchronously, so a new Region exists as soon as it returns.
                form.Refresh();
                Pump();
                Assert.NotSame(painted, form.Region);
                // The replaced region has been disposed, so using it throws ArgumentException. The
                // new region leaves out both corner pixels but keeps a point five pixels in from
                // the corner.
                Assert.Throws<ArgumentException>(() => painted.IsVisible(5, 5));
                Assert.False(form.Region.IsVisible(0, 0));
                Assert.False(form.Region.IsVisible(form.Width - 1, form.Height - 1));
                Assert.True(form.Region.IsVisible(5, 5));

                Control close = form.Controls["pbxClose"];
                // The close PictureBox shows its up image, then over on enter and down on a left
                // press. It returns to up on leave even while still pressed, whereas ImageButton
                // stays pushed until mouse up.
                Assert.Same(ImageResource.teach_jhzt_maxMinClose_close_up, ((PictureBox)close).Image);
                Raise(close, "OnMouseEnter", EventArgs.Empty);
                Assert.Same(ImageResource.teach_jhzt_maxMinClose_close_over, ((PictureBox)close).Image);
                Raise(close, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.Same(ImageResource.teach_jhzt_maxMinClose_close_down, ((PictureBox)close).Image);
                Raise(close, "OnMouseLeave", EventArgs.Empty);
                Assert.Same(ImageResource.teach_jhzt_maxMinClose_close_up, ((PictureBox)close).Image);

                // Not maximised, the restore button shows the maximise images.
                PictureBox restore = (PictureBox)form.Controls["pbxRestore"];
                Raise(restore, "OnMouseEnter", EventArgs.Empty);
                Assert.Same(ImageResource.teach_jhzt_maxMinClose_max_over, restore.Image);
                Raise(restore, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.Same(ImageResource.teach_jhzt_maxMinClose_max_down, restore.Image);
            }
        }

        [Fact]
        public void StartAnimateFadesThenCloses()
        {
            // There is no using block because the fade ends by disposing the form itself.
            FrmBaseMinMax form = new FrmBaseMinMax();
            form.Show();
            Pump();
            form.StartAnimate();
            // StartAnimate returns at once and leaves the form alive.
            Assert.False(form.IsDisposed);

            double lowest = 1;
            Stopwatch watch = Stopwatch.StartNew();
            // The loop waits up to 10 seconds for the disposal, recording the lowest opacity seen,
            // which must reach 0.5 or below.
            while (!form.IsDisposed && watch.ElapsedMilliseconds < 10000)
            {
                lowest = Math.Min(lowest, form.Opacity);
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
            Assert.True(form.IsDisposed);
            Assert.InRange(lowest, 0, 0.5);
        }

        [Fact]
        public void ImageButtonDrawsHoverWhileOverAndPushedWhilePressedOrSelected()
        {
            // A transparent BackColor is accepted only because ImageButton's constructor sets
            // SupportsTransparentBackColor.
            using (ImageButton button = new ImageButton { Size = new Size(30, 30), BackColor = Color.Transparent })
            {
                button.NormalImage = ImageResource.teach_jhzt_perspective_up;
                button.HoverImage = ImageResource.teach_jhzt_maxMinClose_close_over;
                button.PushedImage = ImageResource.teach_jhzt_perspective_selected;
                // This compares the centre of the rendered button with pixel (0, 0) of each source
                // image. The check tells states apart only while those pixels differ between the
                // three images.
                Func<Color> drawn = () =>
                {
                    using (Bitmap bmp = new Bitmap(30, 30))
                    {
                        button.DrawToBitmap(bmp, new Rectangle(0, 0, 30, 30));
                        return bmp.GetPixel(15, 15);
                    }
                };

                Assert.Equal(ImageResource.teach_jhzt_perspective_up.GetPixel(0, 0), drawn());
                Raise(button, "OnMouseEnter", EventArgs.Empty);
                Assert.Equal(ImageResource.teach_jhzt_maxMinClose_close_over.GetPixel(0, 0), drawn());
                Raise(button, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.Equal(ImageResource.teach_jhzt_perspective_selected.GetPixel(0, 0), drawn());
                // Releasing the button and then leaving it brings back NormalImage.
                Raise(button, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Raise(button, "OnMouseLeave", EventArgs.Empty);
                Assert.Equal(ImageResource.teach_jhzt_perspective_up.GetPixel(0, 0), drawn());
                // Selection alone, with the mouse neither over nor down, shows PushedImage.
                button.IsSelected = true;
                Assert.Equal(ImageResource.teach_jhzt_perspective_selected.GetPixel(0, 0), drawn());
            }
        }

        [Fact]
        public void DesignerOutlinesOnlyAnImageButtonWithoutImage()
        {
            // A design surface rooted at a UserControl makes the host create ImageButtonDesigner
            // from the class's Designer attribute.
            using (DesignSurface surface = new DesignSurface(typeof(UserControl)))
            {
                IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
                ImageButton button = (ImageButton)host.CreateComponent(typeof(ImageButton));
                button.Size = new Size(30, 30);
                ImageButtonDesigner designer = Assert.IsType<ImageButtonDesigner>(host.GetDesigner(button));

                using (Bitmap outlined = Adornments(designer))
                {
                    // With no image set, the designer draws a gray border, seen at corners (0, 0)
                    // and (29, 29), and leaves the middle white.
                    Assert.Equal(Color.Gray.ToArgb(), outlined.GetPixel(0, 0).ToArgb());
                    Assert.Equal(Color.Gray.ToArgb(), outlined.GetPixel(29, 29).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), outlined.GetPixel(15, 15).ToArgb());
                }

                // Once NormalImage is set, the designer draws nothing over the white.
                button.NormalImage = ImageResource.teach_jhzt_perspective_up;
                using (Bitmap plain = Adornments(designer))
                {
                    Assert.Equal(Color.White.ToArgb(), plain.GetPixel(0, 0).ToArgb());
                }
            }
        }

        /// <summary>What the designer paints over a white 30x30 control.</summary>
        private static Bitmap Adornments(ImageButtonDesigner designer)
        {
            Bitmap bmp = new Bitmap(30, 30);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // OnPaintAdornments is protected on ControlDesigner, and invoking it dispatches to
                // the ImageButtonDesigner override.
                typeof(System.Windows.Forms.Design.ControlDesigner)
                    .GetMethod("OnPaintAdornments", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(designer, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 30, 30)) });
            }
            return bmp;
        }
    }
}
