/*
 * A strip of four image buttons that drives a JhztWrpper window through HwndJhzt: previous page,
 * next page, perspective view and orthographic views. Every click passes the handle to JhztWrpper,
 * so the owner must assign HwndJhzt before the buttons are used. After each page turn,
 * TurnPageBtnEnable asks whether pages remain and swaps the page buttons' images to match.
 */
using System;
using System.Windows.Forms;
using DorlaTo.Common.Res;
using DorlaTo.Common.Controls.CustomButton;

namespace DorlaTo.Teach.JiHeZuoTu
{
    public partial class PreviewControl : UserControl
    {
        public PreviewControl()
        {
            InitializeComponent();
            InitImage();
            this.BringToFront();
        }

        private void InitImage()
        {
            // Hover images equal the normal ones, so only pressing changes a button's look; the
            // two view buttons use a selected image for their pushed state.
            this.BackgroundImage = ImageResource.teach_jhzt_preview_background;
            imgBtnPreviousPage.NormalImage = ImageResource.teach_jhzt_prepage_button_up;
            imgBtnNextPage.NormalImage = ImageResource.teach_jhzt_nextpage_button_up;
            imgBtnPerspective.NormalImage = ImageResource.teach_jhzt_perspective_up;
            imgBtnOrthographic.NormalImage = ImageResource.teach_jhzt_orthographic_up;
            imgBtnPreviousPage.HoverImage = ImageResource.teach_jhzt_prepage_button_up;
            imgBtnNextPage.HoverImage = ImageResource.teach_jhzt_nextpage_button_up;
            imgBtnPerspective.HoverImage = ImageResource.teach_jhzt_perspective_up;
            imgBtnOrthographic.HoverImage = ImageResource.teach_jhzt_orthographic_up;
            imgBtnPreviousPage.PushedImage = ImageResource.teach_jhzt_prepage_button_down;
            imgBtnNextPage.PushedImage = ImageResource.teach_jhzt_nextpage_button_down;
            imgBtnPerspective.PushedImage = ImageResource.teach_jhzt_perspective_selected;
            imgBtnOrthographic.PushedImage = ImageResource.teach_jhzt_orthographic_selected;
        }

        IntPtr hwndJhzt; // JhztWrpper所创建的窗口句柄

        public IntPtr HwndJhzt
        {
            get { return hwndJhzt; }
            set { hwndJhzt = value; }
        }

        /// <summary>
        /// Only the images change: a page button shows its up image when a page exists in that
        /// direction and its down image otherwise, and its Enabled state is never touched.
        /// </summary>
        public void TurnPageBtnEnable()
        {
            bool bHasPreviousPage = JhztWrpper.Jhzt_hasPreviousPage(HwndJhzt);
            // The chained assignment sets HoverImage and NormalImage to the same image, so
            // hovering does not undo the unavailable look.
            imgBtnPreviousPage.HoverImage = imgBtnPreviousPage.NormalImage = bHasPreviousPage ? ImageResource.teach_jhzt_prepage_button_up : ImageResource.teach_jhzt_prepage_button_down;

            bool bHasNextPage = JhztWrpper.Jhzt_hasNextPage(HwndJhzt);
            imgBtnNextPage.HoverImage = imgBtnNextPage.NormalImage = bHasNextPage ? ImageResource.teach_jhzt_nextpage_button_up : ImageResource.teach_jhzt_nextpage_button_down;
        }

        private void imgBtnPreviousPage_Click(object sender, EventArgs e)
        {
            JhztWrpper.Jhzt_previousPage(HwndJhzt);
            // The state is refreshed after the turn so that both buttons describe the new page.
            TurnPageBtnEnable();
        }

        private void imgBtnNextPage_Click(object sender, EventArgs e)
        {
            JhztWrpper.Jhzt_nextPage(HwndJhzt);
            TurnPageBtnEnable();
        }

        private void imgBtnPerspective_Click(object sender, EventArgs e)
        {
            JhztWrpper.Jhzt_perspective(HwndJhzt);
        }

        private void imgBtnOrthographic_Click(object sender, EventArgs e)
        {
            JhztWrpper.Jhzt_orthographicViews(HwndJhzt);
        }
    }
}
