using System;
using System.IO.Compression;
using System.Diagnostics;
using Elsavel.Common;

namespace Elsavel.Client.Agent.Services
{
	static class NetshWrapper
	{
		private const int MAXWAITMILLIS = 5000;
		private const string TIMEOUTERROR = "Registration process did not respond in a timely manner.";
		private const string NETSHTIMEOUTERROR = "Netsh did not respond on time.";
		public static class UrlRegistrationStatus { public const int value_registerd = 1; }

        /// <summary>
        /// UAC-prompting wrapper around the network shell command that will register the provided listenerUrl to
        /// windows http.sys API for the machine. This action will need to be performed once for each url the platform
        /// will need to host on. e.g. A given Agent must have all callflow URLs it's authorized to host on preregistered
        /// ahead of time, as well as the Agent URL itself.
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static bool RegisterListenerUrl(string url)
		{
			try
			{
				// Quotes are stripped so neither value can close its quoted argument early; a null
				// url becomes empty.
				var networkShell = new ProcessStartInfo("netsh", string.Format("http add urlacl url=\"{0}\" user=\"{1}\" listen=yes", (url ?? string.Empty).Replace("\"", string.Empty), Environment.UserName.Replace("\"", string.Empty)))
				{
					// Shell execution is required for the runas elevation prompt, so only the exit
					// code can be read back.
					UseShellExecute = true,
					WindowStyle = ProcessWindowStyle.Hidden,
					Verb = "runas",
				};

				// A declined elevation prompt makes Process.Start throw, which lands in the catch
				// and returns false.
				using(var netshShell = Process.Start(networkShell))
				{
                    netshShell.WaitForExit(MAXWAITMILLIS);
					if (netshShell.HasExited)
					{
						return (netshShell.ExitCode == 0);
					}

					netshShell.Kill();
					Logging.LogWarning(string.Format("Error registering url {0}. {1}",  url, TIMEOUTERROR));
					return false;
				}
			}
			catch (Exception e)
			{
                Logging.LogWarning(string.Format("Error registering url {0}. {1}", url, e.Message));
                return false;
			}
		}

		/// <summary>
		/// Queries the http.sys API via netsh for to check for the presents of the given url.
		/// </summary>
		/// <param name="url"></param>
		/// <returns>-1 on error; 1 if found; 0 if not</returns>
		public static int GetUrlRegistrationStatus(string url)
		{
			try
			{
				// Null or empty both go to the catch and yield -1.
				if(string.IsNullOrEmpty(url))
                {
					throw new ArgumentNullException("url");
                }

                var networkShell = new ProcessStartInfo("netsh", "http show urlacl")
				{
					UseShellExecute = false,
					CreateNoWindow = true,
					RedirectStandardOutput = true
				};

				using(var netshProcess = Process.Start(networkShell))
				{
					var fullOutput = netshProcess.StandardOutput.ReadToEnd();

					// Empty output counts as an error (-1), not "not found".
					if (string.IsNullOrEmpty(fullOutput))
					{
						Logging.LogWarning(string.Format("Error checking for url registration ({0}). {1}", url, NETSHTIMEOUTERROR));
						return -1;
					}

					// Case-insensitive match of a whole URL ending an output line.
					foreach (var line in fullOutput.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
					{
						var trimmed = line.Trim();
						var start = trimmed.Length - url.Length;
						if (start >= 0 && trimmed.EndsWith(url, StringComparison.OrdinalIgnoreCase) && (start == 0 || char.IsWhiteSpace(trimmed[start - 1])))
						{
							return 1;
						}
					}
					return 0;
				}
			}
			catch (Exception e)
			{
                Logging.LogWarning(string.Format("Error checking for url registration ({0}). {1}", url, e.Message));
                return -1;
			}
		}
	}
}
