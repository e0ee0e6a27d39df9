/*
 * Copies a file only when the source exists, first creating the target folder and clearing any
 * read-only flag on an existing target.
 */
using System.IO;

internal struct FileUtil
{
    internal static void CopyFileIfExists(string sourceFile, string targetFile)
    {
        if (!File.Exists(sourceFile))
        {
            return;
        }

        string targetDirectory = Path.GetDirectoryName(targetFile);

        if (!string.IsNullOrEmpty(targetDirectory))
        {
            Directory.CreateDirectory(targetDirectory);
        }

        // File.Copy with overwrite set throws on a read-only target, so the flag is cleared before
        // the copy.
        ClearReadOnly(targetFile);
        File.Copy(sourceFile, targetFile, true);
    }

    internal static void ClearReadOnly(string targetFile)
    {
        if (!File.Exists(targetFile))
        {
            return;
        }

        File.SetAttributes(targetFile, File.GetAttributes(targetFile) & ~FileAttributes.ReadOnly);
    }
}
