using System;
using System.Runtime.ExceptionServices;

namespace Elsavel.Client.Agent
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		[STAThread]
		public static void Main(string[] args)
		{
			// The attribute lets this catch also log corrupted-state exceptions; nothing is
			// rethrown.
			try
			{
				Globals.ExecuteApplication(args);
			}
			catch (Exception ex)
			{
				Elsavel.Common.Logging.LogEvent("Unhandled exception caught", ex);
			}
		}
	}
}
