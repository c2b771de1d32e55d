/*
 * Shows the file named in Config in preview mode. On Load it asks JhztWrpper to create the engine
 * window as a child filling the client area and keeps the returned handle. If enabled, it overlays
 * a PreviewControl that drives that handle, and it destroys the engine window when the form begins
 * closing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorlaTo.Teach.JiHeZuoTu.Utility;

namespace DorlaTo.Teach.JiHeZuoTu
{
    /// <summary>
    /// 预览窗口: the file in preview mode, with the page and view buttons over the engine's window.
    /// </summary>
    public class FormPreview : Form
    {
        private IntPtr hwndJhzt = IntPtr.Zero; // JhztWrpper所创建的窗口句柄

        public FormPreview()
        {
            this.Text = Config.Title;
            this.ClientSize = new Size(800, 600);
            this.Load += new EventHandler(this.FormPreview_Load);
            this.FormClosing += new FormClosingEventHandler(this.FormPreview_FormClosing);
        }

        private void FormPreview_Load(object sender, EventArgs e)
        {
            // This runs in Load because the form's Handle serves as the parent of the engine
            // window. The size is read once, at load time.
            hwndJhzt = JhztWrpper.Jhzt_load(Handle,
                                            Config.FileName,
                                            string.Empty,
                                            0, 0,
                                            ClientSize.Width,
                                            ClientSize.Height,
                                            ConstDefine.JHZT_MODE_PREVIEW);

            // Added after the engine's window, so the buttons lie over it.
            if (Config.Enable_Jhzt_preview_4Control)
            {
                PreviewControl previewControl = new PreviewControl();
                // The control is centred on the bottom edge. On the 800x600 client, a 200x40
                // control would sit at (300, 560).
                previewControl.Location = new Point((ClientSize.Width - previewControl.Width) / 2,
                                                    ClientSize.Height - previewControl.Height);
                // The handle is set before TurnPageBtnEnable, which sets the page button images
                // for the engine's current page.
                previewControl.HwndJhzt = hwndJhzt;
                Controls.Add(previewControl);
                previewControl.BringToFront();
                previewControl.TurnPageBtnEnable();
            }
        }

        private void FormPreview_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This is called with whatever Jhzt_load returned, including IntPtr.Zero when loading
            // is switched off.
            JhztWrpper.Jhzt_destroy(hwndJhzt);
        }
    }
}
