/*
 * Declares an entity with only a default and a table-row constructor, and no columns or queries.
 */
using System.Data;
using DataProvider;
using Interface;

namespace Components.View
{
    public class View_Loc_Product : DataEntryBase<View_Loc_Product>
    {
        public View_Loc_Product() { }
         
        public View_Loc_Product(DataTable table, int rowIndex) : base(table, rowIndex) { }
    }
}
