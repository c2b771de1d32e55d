// The art is not part of this source: each bitmap is a blank placeholder PNG at the size the
// layouts use, embedded in this library.
using System.Collections.Generic;
using System.Drawing;

namespace DorlaTo.Common.Res
{
    /// <summary>
    /// Each property returns the bitmap embedded as DorlaTo.Common.Res.&lt;property name&gt;.png.
    /// Renaming a property therefore changes which resource it loads.
    /// </summary>
    public static class ImageResource
    {
        /// <summary>
        /// The cache keeps each bitmap for the life of the process and never removes an entry.
        /// Every caller shares the same Bitmap object, so disposing it breaks every other user of
        /// that image. The tests rely on this sharing through Assert.Same.
        /// </summary>
        private static readonly Dictionary<string, Bitmap> bitmaps = new Dictionary<string, Bitmap>();

        /// <summary>
        /// Loads the embedded PNG of that name once; later calls give the same bitmap.
        /// </summary>
        private static Bitmap Get(string name)
        {
            // The dictionary serves as its own lock, so two threads asking for an uncached name
            // load it only once.
            lock (bitmaps)
            {
                Bitmap bmp;
                if (!bitmaps.TryGetValue(name, out bmp))
                {
                    // If no resource has that name, the stream is null and the Bitmap constructor
                    // throws before Add. Nothing is cached then, so the next call tries again. For
                    // example, core_setup_logo reads DorlaTo.Common.Res.core_setup_logo.png.
                    bmp = new Bitmap(typeof(ImageResource).Assembly.GetManifestResourceStream("DorlaTo.Common.Res." + name + ".png"));
                    bitmaps.Add(name, bmp);
                }
                return bmp;
            }
        }

        /// <summary>
        /// nameof keeps the key equal to the property name. The first read loads and decodes the
        /// PNG; later reads cost only a locked dictionary lookup.
        /// </summary>
        public static Bitmap core_setup_logo => Get(nameof(core_setup_logo));
        public static Bitmap massageBigDlg_line => Get(nameof(massageBigDlg_line));
        public static Bitmap teach_jhzt_maxMinClose_close_down => Get(nameof(teach_jhzt_maxMinClose_close_down));
        public static Bitmap teach_jhzt_maxMinClose_close_over => Get(nameof(teach_jhzt_maxMinClose_close_over));
        public static Bitmap teach_jhzt_maxMinClose_close_up => Get(nameof(teach_jhzt_maxMinClose_close_up));
        public static Bitmap teach_jhzt_maxMinClose_max_down => Get(nameof(teach_jhzt_maxMinClose_max_down));
        public static Bitmap teach_jhzt_maxMinClose_max_over => Get(nameof(teach_jhzt_maxMinClose_max_over));
        public static Bitmap teach_jhzt_maxMinClose_max_up => Get(nameof(teach_jhzt_maxMinClose_max_up));
        public static Bitmap teach_jhzt_maxMinClose_min_down => Get(nameof(teach_jhzt_maxMinClose_min_down));
        public static Bitmap teach_jhzt_maxMinClose_min_over => Get(nameof(teach_jhzt_maxMinClose_min_over));
        public static Bitmap teach_jhzt_maxMinClose_min_up => Get(nameof(teach_jhzt_maxMinClose_min_up));
        public static Bitmap teach_jhzt_maxMinClose_restore_down => Get(nameof(teach_jhzt_maxMinClose_restore_down));
        public static Bitmap teach_jhzt_maxMinClose_restore_over => Get(nameof(teach_jhzt_maxMinClose_restore_over));
        public static Bitmap teach_jhzt_maxMinClose_restore_up => Get(nameof(teach_jhzt_maxMinClose_restore_up));
        public static Bitmap teach_jhzt_nextpage_button_down => Get(nameof(teach_jhzt_nextpage_button_down));
        public static Bitmap teach_jhzt_nextpage_button_up => Get(nameof(teach_jhzt_nextpage_button_up));
        public static Bitmap teach_jhzt_orthographic_selected => Get(nameof(teach_jhzt_orthographic_selected));
        public static Bitmap teach_jhzt_orthographic_up => Get(nameof(teach_jhzt_orthographic_up));
        public static Bitmap teach_jhzt_perspective_selected => Get(nameof(teach_jhzt_perspective_selected));
        public static Bitmap teach_jhzt_perspective_up => Get(nameof(teach_jhzt_perspective_up));
        public static Bitmap teach_jhzt_prepage_button_down => Get(nameof(teach_jhzt_prepage_button_down));
        public static Bitmap teach_jhzt_prepage_button_up => Get(nameof(teach_jhzt_prepage_button_up));
        public static Bitmap teach_jhzt_preview_background => Get(nameof(teach_jhzt_preview_background));
    }
}
