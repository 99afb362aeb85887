/*
 * Holds process-wide shared values: a fixed binary file name, a settable startup directory and two
 * shared string collections.
 */
using System.Collections.Generic;

namespace ZalviRa
{
    public static class Common
    {
        public const string BINARY_FILE_NAME = "ZalviRa.bin";

        public static string StartupDirectory;
        public static readonly List<string> ArchiveOfPhones = new List<string>();
        public static readonly Dictionary<string, string> ArchiveOfTemplates = new Dictionary<string, string>();
    }
}
