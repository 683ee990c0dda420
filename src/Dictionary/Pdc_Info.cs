/*
 * Reads and writes rows of the pdc_info table, where a row is keyed by the six columns pdc_0,
 * pdc_1, pdc_2, pdc_3, pdc_4 and fin_no. Every static method creates its own provider with
 * CreateOracleHQ, sets one SQL statement, binds named parameters and executes it, so calls share
 * no state. Loading goes through the row constructor, which turns the key columns into Wir_Kind,
 * Pdc_Kind, PDC_SIZE, Fin_Mast and Acc_Kind_3 objects. The writers that take a Pdc_Info read the
 * key parts back out of those objects. The other writers take the key parts as strings, and two of
 * them skip any part passed as "".
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.OracleClient;

using DataProvider;
using DataProvider.Entity;
using Interface;

namespace Components.Dictionary
{
    /// <summary>
    /// 规格信息
    /// </summary>
    public class Pdc_Info : DataEntryBase<Pdc_Info>
    {
        public Pdc_Info()
        {
        }

        /// <summary>
        /// Besides the base constructor's work, resolves each key column into its related object by
        /// calling that type's lookup, so building one row triggers several more lookups;
        /// Pdc_Kind.SelectByPdc1 alone runs its own query. The table must carry Pdc_0, Pdc_1,
        /// Pdc_2, Pdc_3, Pdc_4, Fin_No and Acc_Kind_No columns holding strings, because a DBNull
        /// value makes the (string) cast throw InvalidCastException.
        /// </summary>
        public Pdc_Info(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            this.wir_kind = Wir_Kind.SelectByKindNo((string)table.Rows[rowIndex]["Pdc_0"]);
            this.pdc_kind = Pdc_Kind.SelectByPdc1((string)table.Rows[rowIndex]["Pdc_1"]);
            this.fin_mast = Fin_Mast.SelectByFinNo((string)table.Rows[rowIndex]["Fin_No"]);
            // The size lookup takes three columns at once, which is why pdc_size supplies Pdc_2,
            // Pdc_3 and Pdc_4 to every writer below.
            this.pdc_size = PDC_SIZE.SelectByPdc234((string)table.Rows[rowIndex]["Pdc_2"], (string)table.Rows[rowIndex]["Pdc_3"], (string)table.Rows[rowIndex]["Pdc_4"]);
            this.acc_kind_3 = Acc_Kind_3.SelectByKindNo((string)table.Rows[rowIndex]["Acc_Kind_No"]);
        }

        /// <summary>
        /// 条形码
        /// </summary>
        public string Bar_Code { get; set; }
        /// <summary>
        /// 线材
        /// </summary>
        public Wir_Kind wir_kind { get; set; }
        /// <summary>
        /// 材质
        /// </summary>
        public Pdc_Kind pdc_kind { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public PDC_SIZE pdc_size { get; set; }
        /// <summary>
        /// 工序
        /// </summary>
        public Fin_Mast fin_mast { get; set; }
        /// <summary>
        /// 品名-科目
        /// </summary>
        public Acc_Kind_3 acc_kind_3 { get;set;}

        public string Unit { get; set; }
        public decimal Box_Per_Keg { get; set; }
        public decimal Qty_Per_Box { get; set; }
        public decimal R_Pdc_1000_Wt { get; set; }
        public decimal Pro_Loss_Rate { get; set; }
        public decimal Warp_Up { get; set; }
        public decimal Warp_Down { get; set; }
        public decimal Quote_Price { get; set; }
        public decimal Mart_Rebate { get; set; }
        public string Stop_Yn { get; set; }
        public decimal Buy_Price { get; set; }
        public string ProCode { get; set; }
        public decimal Qty_Per_Wrap { get; set; }
        public string Sale_Unit { get; set; }
        public decimal Sale_Qty { get; set; }

        /// <summary>
        /// Edit_Emp is bound by Insert, but Edit_Date is not bound by any writer in this class.
        /// </summary>
        public string Edit_Emp { get; set; }
        public DateTime Edit_Date { get; set; }

        /// <summary>
        /// SelectByPartNo matches on pdc_part_no, but none of the select lists here returns that
        /// column.
        /// </summary>
        public string Pdc_Part_No { get; set; }





        /// <summary>
        /// Writes only the six key columns plus edit_emp and edit_date; the descriptive and price
        /// columns are left for Update_PdcInfo, Update_Price_Rate and the other updaters. wir_kind,
        /// pdc_kind, pdc_size and fin_mast must be non-null, or reading their key properties throws
        /// NullReferenceException. Returns true only when exactly one row was inserted.
        /// </summary>
        public static bool Insert(Pdc_Info pi)
        {
            IDataProvider idp = Pdc_Info.CreateOracleHQ();
            // edit_date takes the kimdate expression named in the SQL rather than the Edit_Date
            // property, so no parameter is bound for it.
            idp.Sql = "insert into pdc_info(pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,edit_emp,edit_date) values(:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:edit_emp,kimdate)";

            idp.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            idp.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            idp.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            idp.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            idp.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            idp.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            idp.AddParameters(":edit_emp", pi.Edit_Emp);

            return idp.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// Matches on all six key columns, so a row goes only when every part agrees; returns true
        /// only for exactly one deleted row, and false when nothing matched.
        /// </summary>
        public static bool Delete(Pdc_Info pi)
        {
            IDataProvider idp = Pdc_Info.CreateOracleHQ();
            idp.Sql = "delete pdc_info where pdc_0 = :pdc_0 and pdc_1 = :pdc_1 and pdc_2 = :pdc_2 " +
                "and pdc_3 = :pdc_3 and pdc_4 = :pdc_4 and fin_no = :fin_no";
            idp.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            idp.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            idp.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            idp.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            idp.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            idp.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            return idp.ExecuteNonQuery() == 1;
        }
        /// <summary>
        /// Changes only stop_yn for the full six-part key taken from the related objects. Unlike
        /// Insert and Delete, it returns true for any positive row count.
        /// </summary>
        public static bool Update_Start_Stop(Pdc_Info pi)
        {
            IDataProvider idp = Pdc_Info.CreateOracleHQ();
            idp.Sql = "update pdc_info set stop_yn = :stop_yn " +
                "where pdc_0 = :pdc_0 and " +
                "  pdc_1 = :pdc_1 and " +
                "  pdc_2 = :pdc_2 and " +
                "  pdc_3 = :pdc_3 and " +
                "  pdc_4 = :pdc_4 and " +
                "fin_no = :fin_no";
            idp.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            idp.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            idp.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            idp.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            idp.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            idp.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            idp.AddParameters(":stop_yn", pi.Stop_Yn);
            return idp.ExecuteNonQuery() > 0;
        }
        /// <summary>
        /// Builds its where clause from only the non-empty key parts, so one call can set
        /// mart_rebate for a whole group. Trace: pdc_0 = "", pdc_1 = "X" and the rest "" give null
        /// + "and pdc_1 = :pdc_1 ", which the check below turns into "where  pdc_1 = :pdc_1 ". With
        /// every part "", strwhere stays null, nothing follows the set clause, and every row is
        /// updated.
        /// </summary>
        public static bool Update_SaleRate(string pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4, string fin_no,decimal sale_rate)
        {
            // Starts as null rather than "", so the later null test can tell that no key part was
            // supplied.
            string strwhere = null;
            if (pdc_0 != "")
            {
                strwhere = "where pdc_0 = :pdc_0 ";
            }
            if (pdc_1 != "")
            {
                strwhere = strwhere + "and pdc_1 = :pdc_1 ";
            }
            if (pdc_2 != "")
            {
                strwhere = strwhere + "and pdc_2 = :pdc_2 ";
            }
            if (pdc_3 != "")
            {
                strwhere = strwhere + "and pdc_3 = :pdc_3 ";
            }
            if (pdc_4 != "")
            {
                strwhere = strwhere + "and pdc_4 = :pdc_4 ";
            }
            if (fin_no != "")
            {
                strwhere = strwhere + "and fin_no = :fin_no ";
            }
            if (strwhere != null)
            {
                // Only pdc_0 emits the word "where"; when pdc_0 was empty, the first fragment
                // begins with "and", which is cut off and replaced by "where". Any non-null
                // strwhere here holds at least one fragment, so Substring(0, 3) always has three
                // characters to read.
                if (strwhere.Substring(0, 3) == "and")
                    strwhere = "where " + strwhere.Remove(0, 3);
            }
            IDataProvider idp = Pdc_Info.CreateOracleHQ();
            idp.Sql = "update pdc_info set mart_rebate = :sale_rate " + strwhere;
            idp.AddParameters(":sale_rate", sale_rate);
            // Each parameter is added under the same non-empty test that emitted its placeholder,
            // so the bound names match the SQL.
            if (pdc_0 != "") idp.AddParameters(":pdc_0", pdc_0);
            if (pdc_1 != "") idp.AddParameters(":pdc_1", pdc_1);
            if (pdc_2 != "") idp.AddParameters(":pdc_2", pdc_2);
            if (pdc_3 != "") idp.AddParameters(":pdc_3", pdc_3);
            if (pdc_4 != "") idp.AddParameters(":pdc_4", pdc_4);
            if (fin_no != "") idp.AddParameters(":fin_no", fin_no);

            return idp.ExecuteNonQuery() > 0;
        }
        /// <summary>
        /// Writes the descriptive columns acc_kind_no, sale_unit, sale_qty, unit, R_Pdc_1000_Wt,
        /// Box_Per_Keg, Qty_Per_Box and Qty_Per_Wrap for one full key. quote_price, mart_rebate,
        /// stop_yn and safe_qty are set by the other updaters instead. acc_kind_3 must be non-null
        /// as well as the four key objects. Returns true for any positive count.
        /// </summary>
        public static bool Update_PdcInfo(Pdc_Info pi)
        {
            IDataProvider idp = Pdc_Info.CreateOracleHQ();
            idp.Sql = "update pdc_info set acc_kind_no = :acc_kind_no,sale_unit = :sale_unit,sale_qty = :sale_qty" +
                 ",unit = :unit,R_Pdc_1000_Wt = :R_Pdc_1000_Wt,Box_Per_Keg = :Box_Per_Keg" +
                 ",Qty_Per_Box = :Qty_Per_Box,Qty_Per_Wrap = :Qty_Per_Wrap" +
                " where pdc_0 = :pdc_0 and " +
                "  pdc_1 = :pdc_1 and " +
                "  pdc_2 = :pdc_2 and " +
                "  pdc_3 = :pdc_3 and " +
                "  pdc_4 = :pdc_4 and " +
                "fin_no = :fin_no";
            idp.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            idp.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            idp.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            idp.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            idp.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            idp.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            idp.AddParameters(":acc_kind_no", pi.acc_kind_3.Acc_Kind_3_No);
            idp.AddParameters(":sale_unit", pi.Sale_Unit);
            idp.AddParameters(":sale_qty", pi.Sale_Qty);
            idp.AddParameters(":unit", pi.Unit);
            idp.AddParameters(":R_Pdc_1000_Wt", pi.R_Pdc_1000_Wt);
            idp.AddParameters(":Box_Per_Keg", pi.Box_Per_Keg);
            idp.AddParameters(":Qty_Per_Box", pi.Qty_Per_Box);
            idp.AddParameters(":Qty_Per_Wrap", pi.Qty_Per_Wrap);
            return idp.ExecuteNonQuery() > 0;
        }
        /// <summary>
        /// Sets mart_rebate and quote_price together for one exact key passed as strings. Unlike
        /// Update_SaleRate, an empty part is bound as given rather than dropped. The result is true
        /// only when exactly one row changed.
        /// </summary>
        public static bool Update_Price_Rate(string pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4, string fin_no,decimal price, decimal sale_rate)
        {
            IDataProvider idp = Pdc_Info.CreateOracleHQ();
            idp.Sql = "update pdc_info set mart_rebate = :sale_rate, quote_price = :quote_price " +
                "where pdc_0 = :pdc_0 and " +
                "  pdc_1 = :pdc_1 and " +
                "  pdc_2 = :pdc_2 and " +
                "  pdc_3 = :pdc_3 and " +
                "  pdc_4 = :pdc_4 and " +
                "fin_no = :fin_no";
            idp.AddParameters(":pdc_0", pdc_0);
            idp.AddParameters(":pdc_1", pdc_1);
            idp.AddParameters(":pdc_2", pdc_2);
            idp.AddParameters(":pdc_3", pdc_3);
            idp.AddParameters(":pdc_4", pdc_4);
            idp.AddParameters(":fin_no", fin_no);
            idp.AddParameters(":sale_rate", sale_rate);
            idp.AddParameters(":quote_price", price);

            return idp.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// Builds a condition with no leading "where": 1 = 1, then one "and" fragment for each
        /// non-empty argument, so with every argument "" it matches every row.
        /// </summary>
        private static string pdc_where_sql(string pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4, string fin_no)
        {
            string strwhere = " 1 = 1 ";
            if (pdc_0 != "")
            {
                strwhere = strwhere + "and pdc_0 = :pdc_0 ";
            }
            if (pdc_1 != "")
            {
                strwhere = strwhere + "and pdc_1 = :pdc_1 ";
            }
            if (pdc_2 != "")
            {
                strwhere = strwhere + "and pdc_2 = :pdc_2 ";
            }
            if (pdc_3 != "")
            {
                strwhere = strwhere + "and pdc_3 = :pdc_3 ";
            }
            if (pdc_4 != "")
            {
                strwhere = strwhere + "and pdc_4 = :pdc_4 ";
            }
            if (fin_no != "")
            {
                strwhere = strwhere + "and fin_no = :fin_no ";
            }
            return strwhere;
        }

        /// <summary>
        /// Returns the raw affected-row count rather than a bool, so callers can see how many rows
        /// a partial key reached. Example: only pdc0 given yields "where  1 = 1 and pdc_0 = :pdc_0
        /// ", which sets safe_qty on every row with that pdc_0.
        /// </summary>
        public static int Update_SafeQty(string pdc0, string pdc1, string pdc2, string pdc3, string pdc4, string finno, decimal safeqty)
        {
            IDataProvider idp = Pdc_Info.CreateOracleHQ();
            // The pdc_where_sql result is placed directly after "where".
            idp.Sql = "update pdc_info set safe_qty = :safe_qty where " + pdc_where_sql(pdc0, pdc1, pdc2, pdc3, pdc4, finno);
            idp.AddParameters(":safe_qty", safeqty);
            // These empty-string tests match the ones in pdc_where_sql, so the set of parameters
            // matches the placeholders it emitted.
            if (pdc0 != "") idp.AddParameters(":pdc_0", pdc0);
            if (pdc1 != "") idp.AddParameters(":pdc_1", pdc1);
            if (pdc2 != "") idp.AddParameters(":pdc_2", pdc2);
            if (pdc3 != "") idp.AddParameters(":pdc_3", pdc3);
            if (pdc4 != "") idp.AddParameters(":pdc_4", pdc4);
            if (finno != "") idp.AddParameters(":fin_no", finno);
            return idp.ExecuteNonQuery();
        }

        /// <summary>
        /// Sets the same column as Update_SafeQty, but for one full key. It binds all six parts
        /// even when they are empty and returns true only when exactly one row changed.
        /// </summary>
        public static bool Update_Pdc_SafeQty(string pdc0, string pdc1, string pdc2, string pdc3, string pdc4, string finno, decimal safeqty)
        {
            IDataProvider idp = Pdc_Info.CreateOracleHQ();
            idp.Sql = "update pdc_info set safe_qty = :safe_qty where pdc_0 = :pdc_0 and " +
                "  pdc_1 = :pdc_1 and " +
                "  pdc_2 = :pdc_2 and" +
                "  pdc_3 = :pdc_3 and" +
                "  pdc_4 = :pdc_4 and" +
                "  fin_no = :fin_no";
            idp.AddParameters(":pdc_0", pdc0);
            idp.AddParameters(":pdc_1", pdc1);
            idp.AddParameters(":pdc_2", pdc2);
            idp.AddParameters(":pdc_3", pdc3);
            idp.AddParameters(":pdc_4", pdc4);
            idp.AddParameters(":fin_no", finno);
            idp.AddParameters(":safe_qty", safeqty);
            return idp.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// Looks up one row by its full key. The column list includes pdc_0 to pdc_4, fin_no and
        /// acc_kind_no, which the row constructor reads by name, so any edit to this list must keep
        /// them.
        /// </summary>
        public static Pdc_Info SelectByPdc123456(string pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4, string fin_no)
        {
            IDataProvider idp = Pdc_Info.CreateOracleHQ();
            // barcode is aliased to bar_code to match the Bar_Code property name; safe_qty and
            // pdc_part_no are not selected.
            idp.Sql = "select barcode as bar_code,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,acc_kind_no,unit,box_per_keg,qty_per_box,r_pdc_1000_wt,pro_loss_rate,warp_up,warp_down,quote_price,mart_rebate,stop_yn,edit_date,edit_emp,buy_price,procode,qty_per_wrap,sale_unit,sale_qty from pdc_info where pdc_0 = :pdc_0 and " +
                "  pdc_1 = :pdc_1 and " +
                "  pdc_2 = :pdc_2 and" +
                "  pdc_3 = :pdc_3 and" +
                "  pdc_4 = :pdc_4 and" +
                "  fin_no = :fin_no";
            idp.AddParameters(":pdc_0", pdc_0);
            idp.AddParameters(":pdc_1", pdc_1);
            idp.AddParameters(":pdc_2", pdc_2);
            idp.AddParameters(":pdc_3", pdc_3);
            idp.AddParameters(":pdc_4", pdc_4);
            idp.AddParameters(":fin_no", fin_no);
            return Pdc_Info.CreateInstance(idp.ExecuteDataTable());
        }

        /// <summary>
        /// Loads every row ordered by the full key, so rows come back grouped by pdc_0 first. Each
        /// row then runs the constructor's lookups, so the extra work grows with the table size.
        /// </summary>
        public static List<Pdc_Info> SelectByAll()
        {
            IDataProvider idp = Pdc_Info.CreateOracleHQ();
            idp.Sql = "select barcode as bar_code,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,acc_kind_no,unit,box_per_keg,qty_per_box,r_pdc_1000_wt,pro_loss_rate,warp_up,warp_down,quote_price,mart_rebate,stop_yn,edit_date,edit_emp,buy_price,procode,qty_per_wrap,sale_unit,sale_qty from pdc_info order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            return Pdc_Info.CreateInstances(idp.ExecuteDataTable());
        }
        /// <summary>
        /// Runs the same query as SelectByPdc123456, but takes the key parts from the four related
        /// objects, with PDC_SIZE supplying three of them; none of the four arguments may be null.
        /// </summary>
        public static Pdc_Info SelectByW_P_P_F(Wir_Kind wk, Pdc_Kind pk, PDC_SIZE ps, Fin_Mast fm)
        {
            IDataProvider idp;
            idp = Pdc_Info.CreateOracleHQ();
            idp.Sql = "select barcode as bar_code,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,acc_kind_no,unit,box_per_keg,qty_per_box,r_pdc_1000_wt,pro_loss_rate,warp_up,warp_down,quote_price,mart_rebate,stop_yn,edit_date,edit_emp,buy_price,procode,qty_per_wrap,sale_unit,sale_qty from pdc_info where pdc_0 = :pdc_0 and " +
                "  pdc_1 = :pdc_1 and " +
                "  pdc_2 = :pdc_2 and" +
                "  pdc_3 = :pdc_3 and" +
                "  pdc_4 = :pdc_4 and" +
                "  fin_no = :fin_no";
            idp.AddParameters(":pdc_0", wk.Kind_No);
            idp.AddParameters(":pdc_1", pk.Pdc_1);
            idp.AddParameters(":pdc_2", ps.Pdc_2);
            idp.AddParameters(":pdc_3", ps.Pdc_3);
            idp.AddParameters(":pdc_4", ps.Pdc_4);
            idp.AddParameters(":fin_no", fm.Fin_No);
            return Pdc_Info.CreateInstance(idp.ExecuteDataTable());

        }

        /// <summary>
        /// Looks up by pdc_part_no instead of the six-part key, using the same column list as the
        /// other selects so the result is built the same way.
        /// </summary>
        public static Pdc_Info SelectByPartNo(string Part_No)
        {
            IDataProvider idp = Pdc_Info.CreateOracleHQ();
            idp.Sql = "select barcode as bar_code,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,acc_kind_no,unit,box_per_keg,qty_per_box,r_pdc_1000_wt,pro_loss_rate,warp_up,warp_down,quote_price,mart_rebate,stop_yn,edit_date,edit_emp,buy_price,procode,qty_per_wrap,sale_unit,sale_qty from pdc_info where pdc_part_no = :part_no";
            idp.AddParameters(":part_no", Part_No);
            var list = Pdc_Info.CreateInstance(idp.ExecuteDataTable());
            return list;
        }
    }
}
