using System.IO;

namespace DorlaTo.Common.FileHelper
{
    public static class FileHelper
    {
        /// <summary>
        /// Creates the folder and any missing parents; an existing folder is left as it is.
        /// </summary>
        public static void CreateDirectoy(string path)
        {
            Directory.CreateDirectory(path);
        }
    }
}
