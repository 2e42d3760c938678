/*
 * Downloads and installs a newer agent build into a versioned folder under a shadow-copy
 * directory. CheckAndInstallSelfUpdates first prunes every shadow copy except the active one, then
 * asks the web service for the next version and acts only when that version parses higher than the
 * current one. For the zip method, the current working directory is copied into the new version
 * folder and the downloaded package is unpacked on top of it. NewInstalledVersionPath reports the
 * resulting folder only after every step succeeds.
 */
using Elsavel.Client.Agent;
using Elsavel.Common;
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Elsavel.Client.Agent.Services
{
	internal class SelfUpdateManager
	{
		/// <summary>
		/// deepCopy throws once the running count reaches this value, which aborts the shadow copy.
		/// </summary>
		private const int MaxFilesToCopy = 128;
		/// <summary>
		/// Never reset, so the count and its cap span every copy made by this instance.
		/// </summary>
		private int _totalFilesCopied = 0;
		public SelfUpdateManager() { }
		public void CheckAndInstallSelfUpdates(string sessionId, string currentVersion, string shadowCopyDirectory, string activeVersionPath)
		{
			// Pruning runs before the server is asked, so old copies are removed even when no
			// update follows.
			if (!String.IsNullOrEmpty(activeVersionPath))
				RetainShadowCopy(activeVersionPath, shadowCopyDirectory);

			var updateCheckResponse = Globals.AgentWebServiceStub.CheckForCCAUpdate(
			new AgentWebService.CCAUpdateCheckRequest
			{
				SessionId = sessionId,
				FromCCAVersion = currentVersion,
				OSVersion = Environment.OSVersion.ToString(),
				FrameworkVersion = Environment.Version.ToString(),
				Is64BitOS = Environment.Is64BitOperatingSystem
			});
			// A null reply ends the check without installing anything.
			if (updateCheckResponse == null)
			{
				Logging.LogEvent("SU: No response resceived from server.");
				return;
			}

			if (!isNewVersionAvailable(currentVersion, updateCheckResponse.NextCCAVersionAvailable))
			{
				Logging.LogEvent("SU: There is no software update available");
				return;
			}

			// Only UseZipFile installs anything; the other cases just log the available version.
			switch (updateCheckResponse.InstallMethod)
			{
				case AgentWebService.InstallationMethod.DisableInstallation:
					Logging.LogEvent(String.Format("SU: There is a new version ({0}) available for installation, but auto update option is not enabled.",
						updateCheckResponse.NextCCAVersionAvailable));
					break;
				case AgentWebService.InstallationMethod.UseZipFile:
					Logging.LogEvent(String.Format("SU: There is a new version ({0}) available for installation",
						updateCheckResponse.NextCCAVersionAvailable));
					processSelfUpdateFromZipFile(shadowCopyDirectory, updateCheckResponse.NextCCAVersionAvailable, updateCheckResponse.DownloadUrl);
					break;
				default:
					Logging.LogEvent(String.Format("SU: There is a new version ({0}) available for installation, but the update auto option is not supported.",
						updateCheckResponse.NextCCAVersionAvailable));
					break;
			}
		}

		private string _newInstalledVersionPath;
		/// <summary>
		/// Null until a zip install has unpacked successfully; callers read it after
		/// CheckAndInstallSelfUpdates to locate the new version folder.
		/// </summary>
		public string NewInstalledVersionPath { get { return _newInstalledVersionPath; } }
		private bool isNewVersionAvailable(string oldVersion, string newVersion)
		{
			try
			{
				// Only a strictly higher server version counts; unparseable input compares as 0
				// and yields false.
				return SelfUpdateManager.CompareVersions(oldVersion, newVersion) < 0;
			}
			catch (Exception ex)
			{
				Logging.LogEvent(String.Format("SU: Version verification error ({0})", newVersion), ex);
			}

			return false;
		}

		/// <summary>
		/// Components compare numerically, so "1.2" vs "1.10" gives a negative result because 2
		/// &lt; 10; if either string fails to parse, the result is 0.
		/// </summary>
		public static int CompareVersions(string a, string b)
		{
			Version v1, v2;
			if (!Version.TryParse(a ?? string.Empty, out v1))
				return 0;
			if (!Version.TryParse(b ?? string.Empty, out v2))
				return 0;

			if (v1 == null || v2 == null)
				return 0;

			return v1.CompareTo(v2);
		}

		void processSelfUpdateFromZipFile(string shadowCopyDirectory, string latestVersionAvailable, string downloadUrl)
		{
			// The target folder is named after the version, e.g. "2.1.0" under the shadow-copy
			// directory.
			string shadowCopy = Path.Combine(shadowCopyDirectory, latestVersionAvailable);
			Directory.CreateDirectory(shadowCopy);
			string zipFileName = Path.Combine(shadowCopyDirectory, String.Format("SU_{0}_{1:yyyyMMddhhmm}.zip", latestVersionAvailable, DateTime.Now));

			if (!downloadZipFile(downloadUrl, zipFileName))
			{
				Logging.LogWarning("SU: Error downloading self update package");
				return;
			}

			// The current files are copied first so that the unpacked package then lays the new
			// files over that copy.
			if (!createShadowCopy(Environment.CurrentDirectory, shadowCopy))
			{
				Logging.LogWarning("SU: Error creating shadow copy");
				return;
			}

			try
			{
				if (!decompressZipFile(zipFileName, shadowCopy))
				{
					Logging.LogWarning("SU: Error installing self update package");
					return;
				}

				// Set only here, after unpacking returned true.
				_newInstalledVersionPath = shadowCopy;
			}
			finally
			{
				// The package is deleted whether unpacking succeeded or failed.
				File.Delete(zipFileName);
			}
		}

		bool downloadZipFile(string url, string outputFileName)
		{
			try
			{
				// A stale file is removed first so that the existence check below reflects this
				// download alone.
				if (File.Exists(outputFileName))
					File.Delete(outputFileName);

				using (WebClient web1 = new WebClient())
					web1.DownloadFile(url, outputFileName);

				return File.Exists(outputFileName);
			}
			catch (Exception ex)
			{
				Logging.LogEvent("Error downloading update", ex);
			}

			return false;
		}

		bool decompressZipFile(string zipFileName, string outputDirectory)
		{
			try
			{
				FileHelper.Unzip(zipFileName, outputDirectory);
				return true;
			}
			catch (Exception ex)
			{
				Logging.LogEvent("SU: Decompression error", ex);
			}

			return false;
		}

		bool createShadowCopy(string fromDirectory, string toDirectory)
		{
			try
			{
				DirectoryInfo source = new DirectoryInfo(fromDirectory);
				DirectoryInfo target = new DirectoryInfo(toDirectory);

				// Any earlier contents of the target are wiped before copying.
				if (target.Exists)
					target.Delete(true);
				target.Create();

				deepCopy(source, target);
				return true;
			}
			catch (Exception ex)
			{
				Logging.LogEvent("SU: Error creating shadow copy", ex);
			}

			return false;
		}

		void deepCopy(DirectoryInfo source, DirectoryInfo target)
		{
			// Subfolders are copied recursively before this folder's own files.
			var directories = source.GetDirectories();
			if (directories != null)
				foreach (DirectoryInfo di in directories)
					deepCopy(di, target.CreateSubdirectory(di.Name));

			var files = source.GetFiles();
			if (files != null)
				foreach (FileInfo fi in files)
				{
					fi.CopyTo(Path.Combine(target.FullName, fi.Name), true);
					_totalFilesCopied++;
					// This exception is caught by createShadowCopy, which then returns false.
					if (_totalFilesCopied >= MaxFilesToCopy)
						throw new InvalidOperationException(String.Format("Too many files ({0}) copied", _totalFilesCopied));
				}
		}

		bool RetainShadowCopy(string copyToRetain, string shadowCopyDirectory)
		{
			try
			{
				if (!Directory.Exists(shadowCopyDirectory))
					return false;

				// Only the last path segment is kept, so "C:\sc\2.1.0" keeps the "2.1.0" folder
				// and, ignoring case, deletes its siblings.
				copyToRetain = new DirectoryInfo(copyToRetain).Name;

				DirectoryInfo shaDirectory = new DirectoryInfo(shadowCopyDirectory);
				var directories = shaDirectory.GetDirectories();
				if (directories != null)
					foreach (DirectoryInfo di in directories)
						if (String.Compare(di.Name, copyToRetain, true) != 0)
							di.Delete(true);
				return true;
			}
			catch (Exception ex)
			{
				Logging.LogEvent("SU: Error deleting shadow copies", ex);
			}

			return false;
		}
	}
}
