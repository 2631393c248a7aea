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
            return LayoutText(tableTexts, tableName, layoutMode, index, column);
        }

        /// <summary>A column of the row of a text table (TableName, Layout, Idx) by name, layout and index, or of its English row.</summary>
        internal static string LayoutText(DataTable table, string name, int layout, int index, string column)
        {
            string english = "";
            foreach (DataRow row in table.Rows)
            {
                if (Convert.ToString(row["TableName"]) != name || Convert.ToInt32(row["Idx"]) != index)
                    continue;
                if (Convert.ToInt32(row["Layout"]) == layout)
                    return Convert.ToString(row[column]);
                if (Convert.ToInt32(row["Layout"]) == 0)
                    english = Convert.ToString(row[column]);
            }
            return english;
        }
    }
}
