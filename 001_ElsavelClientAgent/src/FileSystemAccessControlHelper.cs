/*
 * Grants one identity an Allow rule for full control on a folder and on each file directly inside
 * it. When recursive is set, it repeats this for every subfolder below. The new rules are added to
 * the existing access lists rather than replacing them.
 */
using System.IO;
using System.Security.AccessControl;

namespace Elsavel.Client.Agent
{
    static class FileSystemAccessControlHelper
    {
        public static void EnsureFullAccessControlToFolder(string path, string identity, bool recursive)
        {
            // Reads the folder's current access list and writes it back with the rule added, so
            // entries already on the folder are kept.
            var directorySecurity = Directory.GetAccessControl(path);
            var accessRule = new FileSystemAccessRule(identity, FileSystemRights.FullControl, AccessControlType.Allow);
            directorySecurity.AddAccessRule(accessRule);
            Directory.SetAccessControl(path, directorySecurity);

            // Only files directly in this folder are handled here; deeper files are reached
            // through the recursive calls below.
            string[] filesInFolder = Directory.GetFiles(path, "*.*");
            if (filesInFolder != null)
            {
                foreach (string aFilename in filesInFolder)
                {
                    EnsureFullAccessControlToFile(aFilename, identity);
                }
            }

            if (recursive)
            {
                string[] subdirectories = Directory.GetDirectories(path);
                if (subdirectories != null)
                {
                    foreach (string subdirectory in subdirectories)
                    {
                        // Passes recursive as true, so each level keeps descending until a folder
                        // has no subfolders.
                        EnsureFullAccessControlToFolder(subdirectory, identity, recursive: true);
                    }
                }
            }
        }

        public static void EnsureFullAccessControlToFile(string fileName, string identity)
        {
            var accessRule = new FileSystemAccessRule(identity, FileSystemRights.FullControl, AccessControlType.Allow);
            FileSecurity fileSecurity = File.GetAccessControl(fileName);
            fileSecurity.AddAccessRule(accessRule);
            File.SetAccessControl(fileName, fileSecurity);
        }
    }
}
