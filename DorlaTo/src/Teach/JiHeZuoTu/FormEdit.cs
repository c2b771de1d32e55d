/*
 * Hosts a JhztWrpper window in edit mode inside ContentWindow. The window is opened from
 * Config.FileName on Load and destroyed on FormClosing, and its handle is kept in hwndJhzt for
 * both the screenshot and the destroy call. Each of the close, restore and minimize buttons first
 * saves a PNG thumbnail and posts WM_MAKE_THUMBNAIL to Config.NotifyWindow, then changes the
 * window. The thumbnail path is Config.ThumbnailName, or a dated path under the startup folder
 * when that is empty.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using DorlaTo.Common.CharHelper;
using DorlaTo.Common.Controls;
using DorlaTo.Common.WindowsSdk;
using DorlaTo.Teach.JiHeZuoTu.Utility;
using DorlaTo.Common.FileHelper;

namespace DorlaTo.Teach.JiHeZuoTu
{
    public partial class FormEdit : FrmBaseMinMax
    {
        /// <summary>
        /// The logger is named after the declaring type, FormEdit, because the method is resolved
        /// inside this static field initializer.
        /// </summary>
        private static ILog _logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        // 通知主窗口已生成缩略图的消息
        private const uint WM_MAKE_THUMBNAIL = 1124;

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public FormEdit()
        {
            InitializeComponent();
            this.Text = Config.Title;
            // The form starts maximized, so the first restore click switches it to Normal.
            WindowState = FormWindowState.Maximized;
            this.BringToFront();
        }

        #endregion

        private void FormEdit_Load(object sender, EventArgs e)
        {
            string strFileName = Config.FileName;
            if (string.IsNullOrEmpty(strFileName))
            {
                _logger.ErrorFormat("几何作图文件名为空");
                // Returning here leaves hwndJhzt at IntPtr.Zero, and that value is what the later
                // screenshot and Jhzt_destroy calls receive.
                return;
            }

            this.Text = Config.Title;
            // The JhztWrpper window is placed at 0,0 and given ContentWindow's size as it is at
            // Load time; the returned handle is stored for every later call.
            hwndJhzt = JhztWrpper.Jhzt_load(ContentWindow.Handle,
                                            Config.FileName,
                                            string.Empty,
                                            0, 0,
                                            ContentWindow.Width,
                                            ContentWindow.Height,
                                            ConstDefine.JHZT_MODE_EDIT);
        }

        private IntPtr hwndJhzt = IntPtr.Zero; // JhztWrpper所创建的窗口句柄

        private void pbxClose_Click(object sender, EventArgs e)
        {
            // The thumbnail is made before Close because Close raises FormClosing, and that
            // handler calls Jhzt_destroy on the same handle the capture may use.
            MakeThumbnailFile();
            Close();
        }

        private void pbxRestore_Click(object sender, EventArgs e)
        {
            MakeThumbnailFile();
            WindowState = WindowState == FormWindowState.Maximized ?
                          FormWindowState.Normal : FormWindowState.Maximized;
        }

        private void pbxMin_Click(object sender, EventArgs e)
        {
            // The capture runs before the state change, so the window is grabbed while it is still
            // shown at its current size.
            MakeThumbnailFile();
            WindowState = FormWindowState.Minimized;
        }

        private void FormEdit_FormClosing(object sender, FormClosingEventArgs e)
        {
            JhztWrpper.Jhzt_destroy(hwndJhzt);
        }

        #region 保存缩略图

        /// <summary>
        /// 生成缩略图文件
        /// </summary>
        /// <returns>缩略图文件路径</returns>
        private string MakeThumbnailFile()
        {
            // If GetThumbnailFileName throws, the empty string is returned; if the capture or the
            // post throws, the computed path is still returned.
            string thumbnailName = string.Empty;
            try
            {
                // 生成缩略图文件
                thumbnailName = GetThumbnailFileName();

                // In normal mode the JhztWrpper window itself is captured; in any other mode the
                // hosting ContentWindow is captured instead.
                if(Config.ThumbnailMode == Config.THUNMBNAIL_MODE_NORMAL)
                    ScreenshotHelper.TakeScreenshotOfWindow(thumbnailName, hwndJhzt);
                else
                {
                    ScreenshotHelper.TakeScreenshotOfWindow(thumbnailName, this.ContentWindow.Handle);
                }
                
                // 通知主窗口
                WinApi.PostMessage(Config.NotifyWindow,
                                   WM_MAKE_THUMBNAIL,
                                   IntPtr.Zero, IntPtr.Zero);
                _logger.FatalFormat("几何作图 - PostMessage : 0x{0:x} 0x{1:x}",
                               Config.NotifyWindow,
                               WM_MAKE_THUMBNAIL);
            }
            catch (Exception ex)
            {
                // Every exception is logged and swallowed, so the close, restore and minimize
                // buttons still act when the thumbnail cannot be made.
                _logger.FatalFormat("几何作图 - MakeThumbnailFile 失败: {0}",
                                ex.Message);
            }

            return thumbnailName;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        /// <summary>
        /// 获得应用程序指定制定缩略图文件名
        /// </summary>
        /// <returns></returns>
        private string GetThumbnailFileName()
        {
            string thumbnailName = Config.ThumbnailName;

            // 如果没有指定缩略图文件路径，那么使用固定方式产生路径
            if (string.IsNullOrEmpty(thumbnailName))
            {
                _logger.ErrorFormat("thumbnailName为空");

                thumbnailName = GetTempThumbnailFileName();
            }

            return thumbnailName;
        }

        /// <summary>
        /// 临时存储缩略图文件路径
        /// </summary>
        private string GetTempThumbnailFileName()
        {
            // This gives startup\thumbnail\yyyy\yyyy-MM\yyyy-MM-dd\yyyy-MM-dd-HH-mm-ss-ffff.png,
            // with ten-thousandths of a second in the name; the folders and the file name each
            // read DateTime.Now separately.
            string path = Path.Combine(Application.StartupPath,
                          @"thumbnail\" + GetTimeDirs() + @"\" +
                          string.Format("{0:yyyy-MM-dd-HH-mm-ss-ffff}", DateTime.Now) +
                          ".png");

            string dirs = Path.GetDirectoryName(path);
            // The folder chain is created here so the screenshot can be saved into it directly.
            FileHelper.CreateDirectoy(dirs);

            return path;
        }

        private string GetTimeDirs()
        {
            // There are three nested folder levels for year, month and day, each repeating the
            // higher parts in its name.
            string tempPath = DateTime.Now.ToString("yyyy");
            tempPath += "\\" + DateTime.Now.ToString("yyyy-MM");
            tempPath += "\\" + DateTime.Now.ToString("yyyy-MM-dd");

            return tempPath;
        }

        #endregion
    }
}
