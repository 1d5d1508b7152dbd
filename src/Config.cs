/*
 * Turns the shared settings in GlobalData into text with one name, tab, value line per setting,
 * and reads the value back from such a line. getConfig joins each name constant, which already
 * ends in a tab, with the current GlobalData value and JsonStruct.Newline; getValue returns the
 * text after the first tab.
 */
using System;

namespace Excle2Json
{
    class Config
    {
        #region 配置参数名
        static string COLUMN = "col\t";
        static string ROW = "row\t";
        static string FILTER = "filter\t";
        static string KEY = "key\t";
        static string FILE = "file\t";
        static string COLUMN_h5 = "col_h5\t";
        static string ROW_h5 = "row_h5\t";
        static string FILTER_h5 = "filter_h5\t";
        static string KEY_h5 = "key_h5\t";
        static string FILE_h5 = "file_h5\t";
        #endregion

        public static string getValue(string cont)
        {
            string result = "";
            // With no tab, IndexOf gives -1, so the whole line comes back; "row\t12" gives "12".
            int index = cont.IndexOf(JsonStruct.Tab);
            result = cont.Substring(index + 1);
            return result;
        }

        public static string getConfig()
        {
            string result = "";
            result += COLUMN + GlobalData.col + JsonStruct.Newline;
            result += ROW + GlobalData.row + JsonStruct.Newline;
            // Filter lines get only their name and tab, with no value.
            result += FILTER + JsonStruct.Newline;
            result += KEY + GlobalData.key + JsonStruct.Newline;
            result += FILE + GlobalData.file + JsonStruct.Newline;
            result += COLUMN_h5 + GlobalData.col_h5 + JsonStruct.Newline;
            result += ROW_h5 + GlobalData.row_h5 + JsonStruct.Newline;
            result += FILTER_h5 + JsonStruct.Newline;
            result += KEY_h5 + GlobalData.key_h5 + JsonStruct.Newline;
            result += FILE_h5 + GlobalData.file_h5 + JsonStruct.Newline;
            return result;
        }
    }
}
