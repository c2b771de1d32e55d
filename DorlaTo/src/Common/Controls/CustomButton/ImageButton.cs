/*
 * Draws a control entirely from images supplied by the caller, choosing one on each paint from
 * three flags. The mouse enter and leave overrides set hover, mouse down and up set down, and the
 * caller sets isSelected. Every image setter and every mouse override calls Invalidate, so the
 * next paint picks the image again through CurrentImage. The overrides change the flags before
 * calling the base method, so click and mouse subscribers already see the new state.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DorlaTo.Common.Controls.CustomButton
{
    /// <summary>
    /// A button drawn from images: NormalImage, HoverImage while the mouse is over it, and
    /// PushedImage while it is pressed or selected.
    /// </summary>
    [Designer(typeof(ImageButtonDesigner))]
    public class ImageButton : Control
    {
        private Image normalImage;
        private Image hoverImage;
        private Image pushedImage;
        private bool isSelected;
        private bool hover;
        private bool down;

        public ImageButton()
        {
            // UserPaint with AllPaintingInWmPaint and double buffering puts all drawing in OnPaint
            // without flicker. SupportsTransparentBackColor is what lets BackColor be
            // Color.Transparent; without it, setting that colour throws.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Image NormalImage
        {
            get { return normalImage; }
            set { normalImage = value; Invalidate(); }
        }

        public Image HoverImage
        {
            get { return hoverImage; }
            set { hoverImage = value; Invalidate(); }
        }

        public Image PushedImage
        {
            get { return pushedImage; }
            set { pushedImage = value; Invalidate(); }
        }

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; Invalidate(); }
        }

        /// <summary>The image drawn now.</summary>
        protected Image CurrentImage
        {
            // Pressed or selected wins over hover, and hover wins over normal. A null image for
            // the chosen state draws nothing; it does not fall back to another image.
            get { return down || isSelected ? pushedImage : hover ? hoverImage : normalImage; }
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            hover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            // down is left alone here, so a left press dragged off the button keeps the pushed
            // image until mouse up.
            hover = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // A right or middle press sets down to false, so only the left button shows the pushed
            // image.
            down = e.Button == MouseButtons.Left;
            Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            down = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (CurrentImage != null)
            {
                // The image is stretched over the whole client area, whatever its own size.
                e.Graphics.DrawImage(CurrentImage, ClientRectangle);
            }
        }
    }
}
