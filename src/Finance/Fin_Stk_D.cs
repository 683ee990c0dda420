/*
 * Maintains fin_stk_d, the lines of a delivery identified by dlv_no and kind_no. Reading a row
 * resolves its delivery header through Out_Stk_M and its product through Pdc_Info from six code
 * columns, so every loaded line costs two further queries. Writes take the delivery number from
 * out_stk_m and the product codes from the nested parts of pdc_info. Those objects must therefore
 * be populated before Update, Insert or Delete is called.
 */
using System.Collections.Generic;
using System.Data;
using Interface;
using Components.Public;
using Components.Business;
using Components.Dictionary;

namespace Components.Finance
{
    public class Fin_Stk_D : DataEntryBase<Fin_Stk_D>
    {
        public Fin_Stk_D() { }
        public Fin_Stk_D(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            out_stk_m = Out_Stk_M.SelectByDlvNo((string)table.Rows[rowIndex]["Dlv_No"]);
            // All six code columns must hold non-null strings, or these casts throw.
            pdc_info = Pdc_Info.SelectByPdc123456((string)table.Rows[rowIndex]["Pdc_0"], (string)table.Rows[rowIndex]["Pdc_1"], (string)table.Rows[rowIndex]["Pdc_2"], (string)table.Rows[rowIndex]["Pdc_3"], (string)table.Rows[rowIndex]["Pdc_4"], (string)table.Rows[rowIndex]["Fin_No"]);
        }
        public Pdc_Info pdc_info { get; set; }
        public Out_Stk_M out_stk_m { get; set; }
        public decimal Qty { get; set; }
        public decimal Price { get; set; }
        public decimal Amount { get; set; }
        public decimal Cost { get; set; }
        public decimal Cost_Amt { get; set; }
        public decimal Retn_Qty { get; set; }
        public decimal Sale_Cost { get; set; }
        public decimal Kind_No { get; set; }

        public static bool Update(Fin_Stk_D fd,decimal qty)
        {
            IDataProvider provider = CreateOracleProvider();
            // amount and cost_amt are recomputed in the database from the new qty and the stored
            // price and cost; for example, qty 3 at price 12.5 gives amount 37.5. Only the dlv_no
            // and kind_no of fd are read, and the result is true if at least one row changed.
            provider.Sql = "update fin_stk_d set qty = :qty,amount = :qty * price,cost_amt = :qty * cost where dlv_no = :dlv_no and   kind_no = :kind_no";
            provider.AddParameters(":dlv_no",fd.out_stk_m.Dlv_No);
            provider.AddParameters(":kind_no",fd.Kind_No);
            provider.AddParameters(":qty",qty);
            return provider.ExecuteNonQuery() > 0;
        }

        public static bool Insert(Fin_Stk_D fd,decimal qty,decimal kind_no)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "insert into fin_stk_d(dlv_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,price,amount,cost,cost_amt,retn_qty,sale_cost,kind_no) values(:dlv_no,:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:qty,:price,:amount,:cost,:cost_amt,:retn_qty,:sale_cost,:kind_no)";
            provider.AddParameters(":dlv_no", fd.out_stk_m.Dlv_No);
            // pdc_info and each of its wir_kind, pdc_kind, pdc_size and fin_mast parts must be
            // set, or these reads throw.
            provider.AddParameters(":pdc_0", fd.pdc_info.wir_kind.Kind_No);
            provider.AddParameters(":pdc_1", fd.pdc_info.pdc_kind.Pdc_1);
            provider.AddParameters(":pdc_2", fd.pdc_info.pdc_size.Pdc_2);
            provider.AddParameters(":pdc_3", fd.pdc_info.pdc_size.Pdc_3);
            provider.AddParameters(":pdc_4", fd.pdc_info.pdc_size.Pdc_4);
             provider.AddParameters(":fin_no", fd.pdc_info.fin_mast.Fin_No);
             provider.AddParameters(":price", fd.Price);
            // The qty and kind_no arguments replace fd.Qty and fd.Kind_No. amount and cost_amt are
            // computed here from qty, so fd.Amount and fd.Cost_Amt are ignored.
            provider.AddParameters(":qty", qty);
            provider.AddParameters(":amount", qty * fd.Price);
            provider.AddParameters(":cost", fd.Cost);
            provider.AddParameters(":cost_amt", qty * fd.Cost);
            provider.AddParameters(":retn_qty", fd.Retn_Qty);
            provider.AddParameters(":sale_cost", fd.Sale_Cost);
            provider.AddParameters(":kind_no", kind_no);
            return provider.ExecuteNonQuery() > 0;
        }

        public static bool Delete(Fin_Stk_D fd)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "delete fin_stk_d where dlv_no = :dlv_no and   kind_no = :kind_no";
            provider.AddParameters(":dlv_no", fd.out_stk_m.Dlv_No);
            provider.AddParameters(":kind_no", fd.Kind_No);
            // True only when exactly one line matched.
            return provider.ExecuteNonQuery() == 1;
        }

        public static List<Fin_Stk_D> SelectByDlvNo(string dlv_no)
        {
            IDataProvider provider = CreateOracleProvider();
            // Lines come back ordered by kind_no.
            provider.Sql = "select dlv_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,price,amount,cost,cost_amt,retn_qty,sale_cost,kind_no from fin_stk_d where dlv_no = :dlv_no order by kind_no";
            provider.AddParameters(":dlv_no", dlv_no);
            return CreateInstances(provider.ExecuteDataTable());
        }

        public static Fin_Stk_D SelectByDlv_Kindno(string dlv_no, decimal kind_no)
        {
            IDataProvider provider = CreateOracleProvider();
            // dlv_no and kind_no together select at most one line, which is passed to
            // CreateInstance.
            provider.Sql = "select dlv_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,price,amount,cost,cost_amt,retn_qty,sale_cost,kind_no from fin_stk_d where dlv_no = :dlv_no and   kind_no = :kind_no";
            provider.AddParameters(":dlv_no", dlv_no);
            provider.AddParameters(":kind_no", kind_no);
            return CreateInstance(provider.ExecuteDataTable());
        }
    }
}
