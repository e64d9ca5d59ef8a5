/*
 * Gives the tests a fresh copy of the repository's data in the machine-wide application data
 * folder. Install wipes that folder, copies the repository's data/ tree into it and adds the log
 * and Ftp folders. SetMeterPcn edits the copied mailstation.xml, so it must run after Install.
 */
using System;
using System.IO;

namespace ELDALIA.Tests
{
    /// <summary>
    /// The program's data folder (CommonApplicationData + "Galvato Briveto/PC Meter Connect"), filled from the
    /// repository's data/ folder as the README's start command does.
    /// </summary>
    internal static class TestData
    {
        internal static readonly string DataFolder = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Galvato Briveto", "PC Meter Connect");

        internal static string RepositoryData
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                // Walks up from the test binaries' folder one level at a time until it finds a
                // folder holding data/PCNS. The trim is needed because BaseDirectory ends in a
                // separator, and GetDirectoryName would otherwise return the same folder.
                while (!Directory.Exists(Path.Combine(dir, "data", "PCNS")))
                    dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
                return Path.Combine(dir, "data");
            }
        }

        internal static void Install()
        {
            // Deleting first keeps files from an earlier run out of the new copy.
            if (Directory.Exists(DataFolder))
                Directory.Delete(DataFolder, true);
            Copy(RepositoryData, DataFolder);
            Directory.CreateDirectory(Path.Combine(DataFolder, "log"));
            Directory.CreateDirectory(Path.Combine(DataFolder, "Ftp"));
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        internal static void SetMeterPcn(string pcn)
        {
            string path = Path.Combine(DataFolder, "mailstation.xml");
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(path);
            doc.SelectSingleNode("/ConfigInfo/MeterInfo/meterPcn").InnerText = pcn;
            doc.Save(path);
        }
    }
}
