/*
 * Looks up rows of the pdc_size table on the HQ Oracle connection and turns each result row into
 * an F_PdcSize through the inherited CreateInstances. The two text searches match a substring in
 * either pdc_size or pdc_size_e and sort by the three code columns. SelectByPdcSize instead
 * filters on exact code values and leaves out each condition whose argument is an empty string.
 * Every method builds its own provider, so calls share no state.
 */
using System.Collections.Generic;
using System.Data;

using Interface;
using DataProvider;
using DataProvider.Entity;

namespace Components.FASTVIEW
{
    public class F_PdcSize : DataEntryBase<F_PdcSize>
    {
        public F_PdcSize()
        {
        }

        public F_PdcSize(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }

        /// Pdc_2 (string) 	PDC_2	
        /// Pdc_3 (string) 	PDC_3	
        /// Pdc_4 (string) 	PDC_4	
        /// Pdc_Size (string) 	PDC_SIZE	
        /// Pdc_Size_E (string)
        public string Pdc_2 { get; set; }
        public string Pdc_3 { get; set; }
        public string Pdc_4 { get; set; }
        public string Pdc_Size { get; set; }
        public string Pdc_Size_E { get; set; }

        /// <summary>
        /// Wraps pdcsize in % on both sides inside the SQL, so a search for "12" matches both "120"
        /// and "5x12". In Oracle an empty string concatenates as nothing, which gives '%%' and
        /// matches every non-null pdc_size.
        /// </summary>
        public static List<F_PdcSize> SelectByPdcSize_CN(string pdcsize)
        {
            IDataProvider provider = CreateOracleHQ();
            provider.Sql = "select  pdc_2,pdc_3,pdc_4,pdc_size,pdc_size_e  from pdc_size where pdc_size like '%' || :pdcsize || '%' order by pdc_2,pdc_3,pdc_4";
            provider.AddParameters(":pdcsize", pdcsize);
            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// Runs the same substring search as SelectByPdcSize_CN, but against pdc_size_e, and
        /// returns rows in the same pdc_2, pdc_3, pdc_4 order.
        /// </summary>
        public static List<F_PdcSize> SelectByPdcSize_EN(string pdcsize)
        {
            IDataProvider provider = CreateOracleHQ();
            provider.Sql = "select  pdc_2,pdc_3,pdc_4,pdc_size,pdc_size_e from pdc_size where pdc_size_e like '%' || :pdcsize || '%' order by pdc_2,pdc_3,pdc_4";
            provider.AddParameters(":pdcsize", pdcsize);
            return CreateInstances(provider.ExecuteDataTable());
        }

        public static List<F_PdcSize> SelectByPdcSize(string pdc_2, string pdc_3, string pdc_4)
        {
            // Each non-empty code adds one equality condition. Only pdc_2 is written with "where",
            // so when pdc_2 is empty the clause starts with "and" and is repaired below. If all
            // three are empty, _pdcsize stays null; concatenating null adds nothing, so every row
            // is returned unsorted.
            string _pdcsize=null;
            if (pdc_2 !="")
            {
                _pdcsize  = _pdcsize + "where pdc_2 = :pdc_2 ";
            }
            if (pdc_3 != "")
            {
                _pdcsize  = _pdcsize + "and pdc_3 = :pdc_3 ";
            }
            if (pdc_4 !="")
            {
                _pdcsize  = _pdcsize + "and pdc_4 = :pdc_4 ";
            }
            if (_pdcsize !=null)
            {
                // Example: pdc_2 = "", pdc_3 = "A", pdc_4 = "" gives "and pdc_3 = :pdc_3 ", which
                // becomes "where  pdc_3 = :pdc_3 ". The string always begins with "where" or
                // "and", so taking three characters never runs past its end.
                if (_pdcsize.Substring(0, 3) == "and") _pdcsize = "where " + _pdcsize.Remove(0, 3);
            }
            
            
            IDataProvider provider = CreateOracleHQ();
            provider.Sql = "select  pdc_2,pdc_3,pdc_4,pdc_size,pdc_size_e from pdc_size " + _pdcsize ;
            // Parameters are added under the same tests that emitted their placeholders, so each
            // bound name appears in the SQL.
            if (pdc_2 != "") provider.AddParameters(":pdc_2", pdc_2);
            if (pdc_3 != "") provider.AddParameters(":pdc_3", pdc_3);
            if (pdc_4 != "") provider.AddParameters(":pdc_4", pdc_4);
            return CreateInstances(provider.ExecuteDataTable());
        }

    }


}
