/*
 * Static settings shared process-wide: column, row and key indexes and a file name, in plain and
 * h5 sets.
 */
namespace Excle2Json
{
    class GlobalData
    {
        public static int col = 0;
        public static int row = 0;
        public static int key = 0;
        public static int col_h5 = 0;
        public static int row_h5 = 0;
        public static int key_h5 = 0;
        public static string file;
        public static string file_h5;
    }
}
