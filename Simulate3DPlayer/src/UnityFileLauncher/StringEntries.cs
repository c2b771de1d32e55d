using System;

namespace StringTable
{
    /// <summary>
    /// The launcher's strings are kept in a string table that is not part of this source, so
    /// every lookup fails.
    /// </summary>
    static class StringEntries
    {
        internal static string Get(int offset)
        {
            throw new NotSupportedException("The launcher's string table is not part of this source.");
        }
    }
}
