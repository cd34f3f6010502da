/*
 * Appends timestamped error lines to a text file in a fixed subfolder of the user's
 * application-data folder, creating the folder and the file on first use.
 */
using System;
using System.IO;

namespace WelviTec.Log
{
    public static class ErrorLog
    {
        private static string GetFileName()
        {
            string filename = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ValtavexTeam");
            // The folder must exist before any write, since File.CreateText and File.AppendText
            // cannot create missing directories.
            if (!Directory.Exists(filename))
                Directory.CreateDirectory(filename);

            filename = Path.Combine(filename, "error.txt");

            return filename;
        }

        public static bool WriteLine(string _methodName, string _message)
        {
            string filename = GetFileName();

            FileInfo fileInfo = new FileInfo(filename);

            if (fileInfo.Exists)  //파일이 있으면
            {
                using (StreamWriter log = File.AppendText(filename))  //해당 파일에 마지막줄에 추가.
                {
                    // The timestamp uses the current culture's default format, so the line layout
                    // can vary between machines.
                    log.WriteLine("{0}: {1} - {2}", DateTime.Now.ToString(), _methodName, _message);
                }
            }
            else     //파일이 없으면
            {
                using (StreamWriter log = File.CreateText(filename))
                {
                    log.WriteLine("{0}: {1} - {2}", DateTime.Now.ToString(), _methodName, _message);
                }
            }

            // Every completed call returns true; I/O exceptions propagate to the caller instead of
            // producing false.
            return true;
        }
    }
}
