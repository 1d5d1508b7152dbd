/*
 * Turns a spreadsheet into one JSON file per column. Settings come from config.txt; when it cannot
 * be read, a template is written there and the run stops. The main sheet, and an h5 sheet when one
 * is named, load into 1-based arrays. One JsonStruct then builds the text for each non-key column,
 * and each file is named after that column's row-1 cell.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ExcelDataReader;

namespace Excle2Json
{
    class Program
    {
        public static void Main(string[] args)
        {
            // ExcelDataReader needs the code pages (1252) that .NET does not load by itself.
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            List<string> lines = new List<string>();
            if (!FileManager.ReadFile("config.txt", ref lines))
            {
                FileManager.WriteFile("config.txt", Config.getConfig(), Encoding.Default);
                Console.WriteLine("config.txt written: fill in its values and run again.");
                return;
            }
            // Only these eight lines are read; lines[2] and lines[7] are skipped, and int.Parse
            // throws on a malformed number.
            GlobalData.col = int.Parse(Config.getValue(lines[0]));
            GlobalData.row = int.Parse(Config.getValue(lines[1]));
            GlobalData.key = int.Parse(Config.getValue(lines[3]));
            GlobalData.file = Config.getValue(lines[4]);
            GlobalData.col_h5 = int.Parse(Config.getValue(lines[5]));
            GlobalData.row_h5 = int.Parse(Config.getValue(lines[6]));
            GlobalData.key_h5 = int.Parse(Config.getValue(lines[8]));
            GlobalData.file_h5 = Config.getValue(lines[9]);

            Array data = readSheet(GlobalData.file, GlobalData.row, GlobalData.col);
            Array data_h5 = null;
            // With an empty h5 file name, data_h5 stays null, and that null is what
            // JsonStruct.reset receives.
            if (GlobalData.file_h5 != "")
            {
                data_h5 = readSheet(GlobalData.file_h5, GlobalData.row_h5, GlobalData.col_h5);
            }

            JsonStruct json = new JsonStruct();
            for (int c = 1; c <= GlobalData.col; c++)
            {
                if (c == GlobalData.key) { continue; }
                string name = data.GetValue(1, c) + ".json";
                // UTF8Encoding(false) writes no byte-order mark; the name is printed only when
                // WriteFile reports success.
                if (FileManager.WriteFile(name, json.reset(ref data, ref data_h5, c), new UTF8Encoding(false)))
                {
                    Console.WriteLine(name);
                }
            }
        }

        /// <summary>
        /// Reads the first sheet into a 1-based row x col array; cells beyond the sheet stay null.
        /// </summary>
        static Array readSheet(string path, int row, int col)
        {
            // Lower bounds of 1 make indices equal sheet row and column numbers, while the
            // reader's GetValue counts from 0, hence j - 1.
            Array result = Array.CreateInstance(typeof(object), new int[] { row, col }, new int[] { 1, 1 });
            FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read);
            IExcelDataReader reader = ExcelReaderFactory.CreateReader(fs);
            // Stops at the row limit or the sheet's end; a 3-field row with col 5 leaves columns 4
            // and 5 null.
            for (int i = 1; i <= row && reader.Read(); i++)
            {
                for (int j = 1; j <= col && j <= reader.FieldCount; j++)
                {
                    result.SetValue(reader.GetValue(j - 1), i, j);
                }
            }
            reader.Close();
            fs.Close();
            return result;
        }
    }
}
