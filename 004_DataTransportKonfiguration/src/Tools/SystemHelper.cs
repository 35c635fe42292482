/*
 * Builds installation paths and reads on/off switches from appSettings. The folder methods join a
 * base folder with configured subfolder names, and the system files folder nests under the system
 * folder (Base, System, Files gives Base/System/Files).
 */
using System.Configuration;
using System.IO;

namespace DataTransportKonfiguration.Tools
{
    static class SystemHelper
	{
		public static string GetDataFolder(string baseFolder)
		{
			string dataFolder = ConfigurationManager.AppSettings.Get("DataFolderSub");
			return Path.Combine(baseFolder, dataFolder);
		}

		public static string GetSystemFolder(string baseFolder)
		{
			string systemFolder = ConfigurationManager.AppSettings.Get("SystemFolderSub");

			return Path.Combine(baseFolder, systemFolder);
		}

		public static string GetSystemFilesFolder(string baseFolder)
		{
			string systemFilesFolder = ConfigurationManager.AppSettings.Get("SystemFilesFolderSub");

			return Path.Combine(GetSystemFolder(baseFolder), systemFilesFolder);
		}

		public static bool IsDebugMode()
		{
			// A switch is on only for the exact lowercase text true; a missing key reads as off.
			return ConfigurationManager.AppSettings.Get("DebugMode") == "true";
		}

		public static bool TilladFlereInstancer()
		{
			return ConfigurationManager.AppSettings.Get("TilladFlereInstancer") == "true";
		}
	}
}
