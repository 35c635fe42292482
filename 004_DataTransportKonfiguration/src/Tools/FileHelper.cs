/*
 * Copies files from named subfolders of the current working directory into an installation
 * directory and skips files that already look up to date. A file is copied when the target is
 * absent, differs in size, or has a lower file version than the source. Versions are read through
 * GetFileVersion, which turns unreadable versions into 0.0. Failures are logged and rethrown, so
 * the public copy methods either return true or throw.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace DataTransportKonfiguration.Tools
{
    public static class FileHelper
	{
		public static bool CopySystemFiles(string installationDirectory)
		{
			bool success = true;

			string system7zipFolder         = "7zip";
			string installDacpacFolder      = "InstallDacpac";

			try
			{
				// The files of both folders are placed directly in installationDirectory, not in
				// matching subfolders.
				CopyFiles(Environment.CurrentDirectory, installationDirectory, system7zipFolder);
				CopyFiles(Environment.CurrentDirectory, installationDirectory, installDacpacFolder);
			}
			catch (Exception ex)
			{
				success = false;
				Console.WriteLine($"Der gik noget galt i kopieringen af System filer: {ex}");
				throw;
			}

			return success;
		}

		public static bool CopyPakkeFiles(string installationDirectory)
		{
			bool success = true;

			string pakkeFolder = "Pakke";

			try
			{
				CopyFiles(Environment.CurrentDirectory, installationDirectory, pakkeFolder);
			}
			catch (Exception ex)
			{
				success = false;
				Console.WriteLine($"Der gik noget galt i kopieringen af Pakke filer: {ex}");
				Console.WriteLine(Environment.CurrentDirectory);
				Console.WriteLine(installationDirectory);
				Console.WriteLine(pakkeFolder);
				throw;
			}

			return success;
		}
		/// <summary>
		/// Kopierer filer ind i angivet mappe, hvis filerne ikke allerede findes, eller ikke findes i nyere version.
		/// </summary>
		/// <param name="sourceDirectory"></param>
		/// <param name="destinationDirectory"></param>
		/// <param name="subDirectory"></param>
		static void CopyFiles(string sourceDirectory, string destinationDirectory, string subDirectory)
		{
			if (!Directory.Exists(destinationDirectory))
			{
				Directory.CreateDirectory(destinationDirectory);
				Console.WriteLine("Directory.CreateDirectory(destinationDirectory);" + destinationDirectory);
			}

			DirectoryInfo directorySourceInfo = new DirectoryInfo( Path.Combine(sourceDirectory, subDirectory));

			// GetFiles without options lists only the top level, so folders nested inside the
			// source subfolder are not copied.
			FileInfo[] files = directorySourceInfo.GetFiles();
			foreach (FileInfo fileSourceInfo in files)
			{
				string destFileName = Path.Combine(destinationDirectory, fileSourceInfo.Name);
				string sourceFileName = fileSourceInfo.FullName;
				FileInfo fileDesInfo = new FileInfo(destFileName);

				if (!fileDesInfo.Exists ||
				    fileSourceInfo.Length != fileDesInfo.Length ||
				    IsFileVersionMissingOrNewer(sourceFileName, destFileName))
				{
					// Overwrite must be allowed because this branch also handles targets that
					// already exist.
					fileSourceInfo.CopyTo(destFileName, true);
					Console.WriteLine("Fil kopieret: {0}.", fileSourceInfo.Name);
				}
				else
				{
					Console.WriteLine("Fil fandtes allerede: {0}, så der kopieres ikke.", fileSourceInfo.Name);
				}
			}
		}

		public static bool IsFileMissingOrNewerVersion(Version newDacpacFileVersion, string dacpacFilename, string systemFolder)
		{
			string appFilename = Path.Combine(systemFolder, dacpacFilename);

			if (!File.Exists(appFilename))
			{
				return true;
			}

			Version existingFileVersion = GetFileVersion(appFilename);

			// A target whose version cannot be read counts as 0.0, so any real new version
			// replaces it.
			return existingFileVersion < newDacpacFileVersion;
		}

		static bool IsFileVersionMissingOrNewer(string newFilename, string existingFilename)
		{
			if (!File.Exists(existingFilename))
			{
				Console.WriteLine("Filen findes ikke: {0}", existingFilename);
				return true;
			}
			else
			{
				Console.WriteLine("Filen findes: {0}", existingFilename);
			}

			var existingFileVersion = GetFileVersion(existingFilename);
			var newFileVersion = GetFileVersion(newFilename);
			Console.WriteLine("existingFilename {0} version:{1}  :::  newFilename {2} version:{3}.", existingFilename, existingFileVersion, newFilename, newFileVersion);
			Console.WriteLine("Skal fil kopieres: '{0}'.", (existingFileVersion < newFileVersion));
			return existingFileVersion < newFileVersion;
		}

        /// <summary>
        /// Check version on executable
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static Version GetFileVersion(string filename)
		{
			try
			{
				Version version =
					Version.Parse(
						FileVersionInfo.GetVersionInfo(filename).FileVersion);

				return version;
			}
			catch (Exception)
			{
				Console.WriteLine("Kunne ikke få 'FileVersion' for {0}. Det er ikke alle filer der har FileVersion sat. ", filename);
				// A failed read, whether from a missing FileVersion or a string that Version.Parse
				// rejects, gives 0.0 instead of an exception, so the version comparisons above can
				// go on.
				return new Version();
			}
		}
	}
}
