/*
 * Reads a text file line by line into a caller's list, and writes a string to a file, replacing
 * any earlier content. ReadFile returns false without touching the list when the file is absent;
 * otherwise it appends every line, also echoing it to the console, and returns true. WriteFile
 * creates or truncates the file and writes with the given encoding.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using System.IO;
using System.Collections.Generic;

namespace Excle2Json
{
    internal class FileManager
    {
        public static bool ReadFile(string path, ref List<string> data)
        {
            bool result = false;

            if (!File.Exists(path))
            {
                return result;
            }

            StreamReader sr = new StreamReader(path, Encoding.Default);

            String line;
            while ((line = sr.ReadLine()) != null)
            {
                // Lines are appended, so entries already in data are kept.
                data.Add(line);
                Console.WriteLine(line);
            }
            sr.Close();
            result = true;

            return result;
        }

        public static bool WriteFile(string path, string content, Encoding type)
        {
            bool result = false;
            FileStream fs;
            if (!File.Exists(path))
            {
                fs = new FileStream(path, FileMode.Create);
            }
            else
            {
                fs = new FileStream(path, FileMode.Truncate);
            }
            StreamWriter sw = new StreamWriter(fs, type);
            Task task = sw.WriteAsync(content);
            // Waiting here makes the write finish before Flush and Close run.
            task.Wait();
            sw.Flush();
            
            sw.Close();
            fs.Close();
            result = true;

            return result;
        }
    }
}
