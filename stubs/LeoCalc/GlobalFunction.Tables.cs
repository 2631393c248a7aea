// Stand-in for the outside calculation library (LeoCalc.GlobalFunction): the table headers and
// notes that reports print. They are read from the TableTexts table of the shipped LeoMaster
// database by table name, layout (language: 0 English, 1 Hindi, ...) and index; a layout without
// a row of its own takes the English row.
using System;
using System.Data;

namespace LeoCalc
{
    public static partial class GlobalFunction
    {
        private static DataTable tableTexts;

        public static string GetTable_Header(string tableName, byte layoutMode, byte index)
        {
            return TableText(tableName, layoutMode, index, "Header");
        }

        public static string GetTable_Notes(string tableName, byte layoutMode, byte index)
        {
            return TableText(tableName, layoutMode, index, "Notes");
        }

        private static string TableText(string tableName, byte layoutMode, byte index, string column)
        {
            if (tableTexts == null)
                tableTexts = DBModule.GetDataTable("Select TableName, Layout, Idx, Header, Notes from TableTexts", "LeoMaster", true);
            string english = "";
            foreach (DataRow row in tableTexts.Rows)
            {
                if (Convert.ToString(row["TableName"]) != tableName || Convert.ToInt32(row["Idx"]) != index)
                    continue;
                if (Convert.ToInt32(row["Layout"]) == layoutMode)
                    return Convert.ToString(row[column]);
                if (Convert.ToInt32(row["Layout"]) == 0)
                    english = Convert.ToString(row[column]);
            }
            return english;
        }
    }
}
