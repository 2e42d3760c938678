// Stand-in for the contact-centre server's download site of client updates: the package that
// CheckForCCAUpdate offers, a zip made on request that holds a note of the offered version.
using System;
using System.IO;
using System.IO.Compression;

namespace Elsavel.Stubs.VccServer
{
    public partial class Operations
    {
        /// <summary>The server's SOAP port, which the download addresses handed out name.</summary>
        public int SoapPort { get; set; } = 57080;

        /// <summary>A seeded address moved to this server's port.</summary>
        string OnThisServer(string url) => new UriBuilder(url) { Port = SoapPort }.Uri.ToString();

        /// <summary>The file served for a GET of the path, or null when there is none.</summary>
        public byte[] Download(string path)
        {
            lock (this)
            {
                if (!string.Equals(path, new Uri((string)Account["DownloadUrl"]).AbsolutePath, StringComparison.OrdinalIgnoreCase))
                    return null;
                var version = (string)Account["LatestClientVersion"];
                using (var package = new MemoryStream())
                {
                    using (var zip = new ZipArchive(package, ZipArchiveMode.Create, true))
                    using (var note = new StreamWriter(zip.CreateEntry("version.txt").Open()))
                        note.WriteLine($"Elsavel agent {version} (update package of the stand-in server)");
                    _log($"Update package {version} downloaded");
                    return package.ToArray();
                }
            }
        }
    }
}
