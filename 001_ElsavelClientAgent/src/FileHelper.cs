/*
 * Extracts zip archives into a directory while refusing entries whose paths resolve outside it,
 * and grants an identity full-control allow rules on a single file or on a folder's files. Folders
 * can be handled recursively through their subfolders.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.IO.Compression;

namespace Elsavel.Client.Agent
{
    internal static class FileHelper
    {
        public static void Unzip(string zipFileName, string outputDirectory)
        {
            using (ZipArchive reader = ZipFile.OpenRead(zipFileName))
            {
                Directory.CreateDirectory(outputDirectory);

                string baseDirectory = Path.GetFullPath(outputDirectory);
                // The trailing separator stops a sibling such as "C:\outx" from passing the prefix
                // check against "C:\out".
                if (!baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
                    baseDirectory += Path.DirectorySeparatorChar;

                foreach (ZipArchiveEntry entry in reader.Entries)
                {
                    // GetFullPath collapses ".." segments, so an entry named "../a.txt" resolves
                    // above the output directory and is rejected below.
                    string destinationPath = Path.GetFullPath(Path.Combine(outputDirectory, entry.FullName));

                    // Throws at the first escaping entry; entries extracted before it stay on
                    // disk.
                    if (!destinationPath.StartsWith(baseDirectory, StringComparison.OrdinalIgnoreCase))
                        throw new IOException(string.Format("Archive entry '{0}' resolves to a location outside the output directory.", entry.FullName));

                    // An entry path ending in a separator has an empty file name and is treated as
                    // a directory entry.
                    if (Path.GetFileName(destinationPath).Length == 0)
                        Directory.CreateDirectory(destinationPath);
                    else
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(destinationPath)); 
                        // Existing files at the destination are overwritten.
                        entry.ExtractToFile(destinationPath, true);
                    }
                }
            }
        }
        
        public static void EnsureFullAccessControlToFolder(string path, string identity, bool recursive)
        {
            addAccessRuleToFolder(path, new FileSystemAccessRule(identity, FileSystemRights.FullControl, AccessControlType.Allow), recursive);
        }

        public static void EnsureFullAccessControlToFile(string fileName, string identity)
        {
            addAccessRuleToFile(fileName, new FileSystemAccessRule(identity, FileSystemRights.FullControl, AccessControlType.Allow));
        }

        private static void addAccessRuleToFolder(string path, FileSystemAccessRule accessRule, bool recursive)
        {
            DirectorySecurity security = Directory.GetAccessControl(path);
            // The rule is added to the security descriptor read from disk and then written back,
            // so the path's existing rules are kept.
            security.AddAccessRule(accessRule);
            Directory.SetAccessControl(path, security);

            // Only files directly in this folder; subfolder contents are handled by the recursive
            // call.
            string[] files = Directory.GetFiles(path, "*.*");
            if (files != null)
                foreach (string file in files)
                    addAccessRuleToFile(file, accessRule);

            if (recursive)
            {
                string[] subFolders = Directory.GetDirectories(path);
                if (subFolders != null)
                    foreach (string subFolder in subFolders)
                        addAccessRuleToFolder(subFolder, accessRule, recursive);
            }
        }

        private static void addAccessRuleToFile(string fileName, FileSystemAccessRule accessRule)
        {
            FileSecurity security = File.GetAccessControl(fileName);
            security.AddAccessRule(accessRule);
            File.SetAccessControl(fileName, security);
        }
    }
}
