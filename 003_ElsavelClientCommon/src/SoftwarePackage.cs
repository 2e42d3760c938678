using System.Reflection;
using System.IO;

namespace Elsavel.Client.Common
{
    /// <summary>
    /// Extracts files embedded as resources in a package assembly.
    /// </summary>
    public static class SoftwarePackage
    {
        #region Public members

        /// <summary>
        /// Extracts the files from the CM package.
        /// </summary>
        /// <param name="packageFileName">Name of the package file.</param>
        /// <param name="destPath">The dest path.</param>
        /// <returns>true when the files were extracted.</returns>
        public static bool ExtractFiles(string packageFileName, string destPath)
        {
            // This does nothing if the directory already exists.
            Directory.CreateDirectory(destPath);
            // LoadFile needs an absolute path, and the loaded assembly stays in the application
            // domain until that domain unloads.
            Assembly assembly = Assembly.LoadFile(packageFileName);
            string[] resourceNames = assembly.GetManifestResourceNames();

            foreach (string resourceName in resourceNames)
            {
                using (Stream source = assembly.GetManifestResourceStream(resourceName))
                {
                    // Each resource name is used as the file name, and FileMode.Create overwrites
                    // any existing file.
                    using (FileStream dest = new FileStream(Path.Combine(destPath, resourceName), FileMode.Create))
                    {
                        int i;
                        while ((i = source.ReadByte()) != -1)
                        {
                            dest.WriteByte((byte)i);
                        }
                    }
                }
            }
            // True is the only return value; failures surface as exceptions.
            return true;
        }


        #endregion
    }
}
