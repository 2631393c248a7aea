// Stand-in for the outside calculation library (LeoCalc.GlobalFunction): the muhurta subcategory
// lookup, read from table MuhurtaCategory of LeoMaster. Written from the program's callers.
using System.Data;

namespace LeoCalc
{
    public static partial class GlobalFunction
    {
        /// <summary>
        /// The subcategories (columns SubIndex, SubCategory) of a muhurta category. The table holds
        /// one language, so the layout mode selects nothing.
        /// </summary>
        public static void GetSubCategoryFromMuhurtha(byte layoutMode, ref DataTable subCategories, byte categoryIndex)
        {
            DataTable table = DBModule.GetDataTable("select CategoryIndex, SubIndex, SubCategory from MuhurtaCategory order by SubIndex", "LeoMaster", true);
            table.DefaultView.RowFilter = "CategoryIndex = " + categoryIndex;
            subCategories = table.DefaultView.ToTable(false, "SubIndex", "SubCategory");
        }
    }
}
