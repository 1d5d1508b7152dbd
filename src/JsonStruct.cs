using System;

namespace Excle2Json
{
    internal class JsonStruct
    {


        public static char cQuotes = '\"';
        public static char cBackslash = '\\';

        public static string Quotes = "\"";

        public static string Start = "{";
        public static string End = "}";

        public static string Newline = "\r";
        public static string Colon = ":";
        public static string Comma = ",";
        public static string Tab = "\t";
        public static string Backslash = "\\";
        public static string BackslashAndQuotes = "\\\"";


        private string result = "";

        public JsonStruct()
        {

        }

        /// <summary>
        /// Each call rebuilds the whole object from "{", so no output from an earlier call is kept.
        /// </summary>
        public string reset(ref Array data, ref Array data_h5, int cont_index)
        {
            result = Start + Newline;

            // A comma follows the main sheet's last pair only when an h5 sheet follows it.
            result += analyze(ref data, cont_index, GlobalData.key, GlobalData.row, data_h5 != null);
            if (data_h5 != null)
            {
                result += analyze(ref data_h5, cont_index, GlobalData.key_h5, GlobalData.row_h5, false);
            }
            
            result += End;
            

            return result;
        }


        /// <summary>
        /// Starts at row 2, skipping a header row; the bounds are inclusive, matching 1-based Excel
        /// arrays. An empty key or value cell gives "".
        /// </summary>
        string analyze(ref Array data, int cont_index, int key_index, int len, bool hasMore)
        {
            string result = "";
            for (int i = 2; i <= len; i++)
            {
                string key = "";
                string value = "";
                object objkey = data.GetValue(i, key_index);
                if (objkey != null) { key = objkey.ToString(); }
                object objvalue = data.GetValue(i, cont_index);
                if (objvalue != null) { value = objvalue.ToString(); }
                
                if (i == len && !hasMore)
                {
                    result += Tab + Quotes + check(key) + Quotes + Colon + Quotes + check(value) + Quotes + Newline;
                }
                else
                {
                    result += Tab + Quotes + check(key) + Quotes + Colon + Quotes + check(value) + Quotes + Comma + Newline;
                }
            }
            return result;
        }

        /// <summary>
        /// Drops line breaks, doubles every backslash once (at index 0) and puts a backslash before
        /// every quote. Each recursive call resumes two characters later, past the inserted backslash
        /// and its quote, so no quote is escaped twice. Example: a"b\ becomes a\"b\\.
        /// </summary>
        string check(string str, int index = 0)
        {
            if (str == null) return "";

            str = str.Replace("\n", "");
            str = str.Replace("\r", "");
            if (index == 0) { str = str.Replace(Backslash, Backslash + Backslash); }

            int find = str.IndexOf(cQuotes,index);
            if (str.Length > 0 && find >= 0)
            {
                str = str.Insert(find, Backslash);
                str = check(str, find + 2);
            }
             
            return str;
        }
    }
}
