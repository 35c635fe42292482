/*
 * Resolves report file names against an SSRS folder under the application base directory and
 * reads, writes or appends whole files there as byte arrays. Every file operation goes through
 * CheckFileName, which also creates the target directory first. GetFolderItem records the last
 * work path it was given, and CurrentPath returns it.
 */
using System;
using System.IO;

namespace DataTransportKonfiguration
{
    public class StreamHelper
    {
        public string CurrentPath
        {
            get { return _path; }
        }

        public string CheckFileName(string fileName)
        {
            string path;
            var name = fileName;

            // Rooted names are used as given, while a relative name such as "Rapport\a.rdl" is
            // placed under BaseDirectory\SSRS\ and then made absolute by GetFullPath.
            if (!Path.IsPathRooted(fileName))
                name = Path.Combine(AppDomain.CurrentDomain.BaseDirectory + "\\SSRS\\", name);

            path = Path.GetFullPath(name);

            var directory = Path.GetDirectoryName(path);
            if (!Directory.Exists(directory))
                Directory.CreateDirectory(directory);

            return path;
        }

        public void AppendFile(string outputFileName, byte[] buffer)
        {
            // FileMode.Append creates the file if it is missing and adds the buffer at its end.
            using (var read = new FileStream(CheckFileName(outputFileName), FileMode.Append)) // As we have no BinaryReader we must use a FileStream
            {
                read.Write(buffer, 0, buffer.Length);
                read.Close();
            }
        }

        public void WriteFile(string outputFileName, byte[] buffer)
        {
            var p = CheckFileName(outputFileName);

            try
            {
                // FileMode.Create overwrites any existing file, and a FileNotFoundException is
                // only logged, not rethrown.
                using (var read = new FileStream(p, FileMode.Create)) // As we have no BinaryReader we must use a FileStream
                {
                    read.Write(buffer, 0, buffer.Length);
                    read.Close();
                }
            }
            catch (FileNotFoundException e)
            {
                Console.WriteLine(e.Message);
                Console.Out.Flush();
            }
        }

        public byte[] ReadFile(string inputFileName)
        {
            var path = CheckFileName(inputFileName);
            // Stays null when the file is not found or cannot be loaded, so callers get null
            // instead of an exception in those two cases.
            byte[] byteArray = null;
            try
            {
                using (var read = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read)) // As we have no BinaryReader we must use a FileStream
                {
                    byteArray = new byte[read.Length];
                    read.Read(byteArray, 0, byteArray.Length);
                    read.Close();
                }
            }
            catch (FileNotFoundException e)
            {
                Console.WriteLine(e.Message);
            }
            catch (FileLoadException e)
            {
                Console.WriteLine(e.Message);
                Console.Out.Flush();
            }
            return byteArray;
        }

        public DirectoryInfo GetFolderItem(string workPath)
        {
            var startUpPath = AppDomain.CurrentDomain.BaseDirectory;
            var dir = Path.Combine(startUpPath, "SSRS");

            _path = workPath;

            var newDir = Path.Combine(dir, workPath);
            // The DirectoryInfo is returned without checking that the folder exists.
            var folderInfo = new DirectoryInfo(newDir);
            return folderInfo;
        }

        public DirectoryInfo[] GetFolderItems(string path)
        {
            // Lists the immediate subfolders of the SSRS root, and calling GetFolderItem with an
            // empty string also resets CurrentPath to empty.
            var folders = GetFolderItem("").GetDirectories();
            return folders;
        }

        private string _path = "";
    }
}
