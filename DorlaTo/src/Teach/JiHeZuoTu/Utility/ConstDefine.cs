/*
 * Mode numbers handed to Jhzt_load; the Mode setting in app.config uses the same values.
 */
namespace DorlaTo.Teach.JiHeZuoTu.Utility
{
    public static class ConstDefine
    {
        /// <summary>编辑模式: FormEdit</summary>
        public const int JHZT_MODE_EDIT = 0;

        /// <summary>预览模式: FormPreview</summary>
        public const int JHZT_MODE_PREVIEW = 1;
    }
}
