/*
 * Reads and updates purchase orders. purchase_m holds the order header (delivery date, editor,
 * confirmation mark), and purchase_d holds its lines, keyed by pur_no and kind_no. The select
 * methods join lines with vendor, user, size, kind and finish tables, so one F_Purchase_D carries
 * both line figures and display names. Each query selects a different column list. The open-line
 * queries keep only lines whose over_mark is null, so giving a line an over_mark through Update
 * removes it from those lists. Every call uses a fresh provider from CreateOracleProvider.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Interface;
using DataProvider;
using DataProvider.Entity;

namespace Components.FASTVIEW
{
    public class F_Purchase_D : DataEntryBase<F_Purchase_D>
    {
        public F_Purchase_D()
        {
        }

        public F_Purchase_D(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }

        /// Pur_No (string) 	PUR_NO	采购编号
        /// Pur_Date (DateTime) 	PUR_DATE	采购日期
        /// Dlv_Date (DateTime) 	DLV_DATE	交货日期
        /// Edit_Emp (string) 	EDIT_EMP	修改员
        public DateTime Pur_Date { get; set; }
        public string Pur_No { get; set; }
        public string Ven_Abbr { get; set; }
        public DateTime Dlv_Date { get; set; }
        public string PurName { get; set; }
        public string Edit_Emp { get; set; }
        public string Confirm_Mark { get; set; }
        public string EditName { get; set; }
        public string Pdc_0 { get; set; }
        public string Pdc_1 { get; set; }
        public string Pdc_2 { get; set; }
        public string Pdc_3 { get; set; }
        public string Pdc_4 { get; set; }
        public string Fin_No { get; set; }
        public string Kind_Name { get; set; }
        public string Kind_Grade { get; set; }
        public string Pdc_Size { get; set; }
        public string Pdc_Name_C { get; set; }
        public string Fin_Name_C { get; set; }
        public decimal Kind_No { get; set; }
        public decimal R_Pdc_1000_Kg { get; set; }
        public decimal Pur_Qty { get; set; }
        public decimal Recv_Qty { get; set; }
        public decimal Retn_Qty { get; set; }
        public decimal Price { get; set; }
        public string Over_Mark { get; set; }
        public decimal In_Qty { get; set; }
        public DateTime Pdc_Dlv_date { get; set; }


        /// <summary>
        /// Although it takes an F_Purchase_D, this method writes to the purchase_m header row for
        /// pm.Pur_No. It copies Dlv_Date, Edit_Emp and Confirm_Mark and sets edit_date from kimdate
        /// on the database side. It returns true only when exactly one header row changed, so an
        /// unknown pur_no yields false.
        /// </summary>
        public static bool Update_Pm(F_Purchase_D pm)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "update purchase_m set dlv_date = :dlv_date,"
                         + "edit_date = kimdate,edit_emp = :edit_emp,confirm_mark = :confirm_mark where pur_no = :pur_no";
            provider.AddParameters(":pur_no", pm.Pur_No);
            provider.AddParameters(":edit_emp", pm.Edit_Emp);
            provider.AddParameters(":dlv_date", pm.Dlv_Date);
            provider.AddParameters(":confirm_mark", pm.Confirm_Mark);

            return provider.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// Sets over_mark on the single line picked by pur_no and kind_no. Once it is non-null, the
        /// line drops out of every "over_mark is null" query below. True means exactly one row was
        /// updated.
        /// </summary>
        public static bool Update(F_Purchase_D pd)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql =   "update purchase_d set over_mark = :over_mark where pur_no = :pur_no and   kind_no = :kind_no"; 
            provider.AddParameters(":pur_no", pd.Pur_No);
            provider.AddParameters(":kind_no", pd.Kind_No);
            provider.AddParameters(":over_mark", pd.Over_Mark);

            return provider.ExecuteNonQuery() == 1;
        }

        /// <summary>
        /// Stores pd.Pdc_Dlv_date in the line's pdc_dlv_date, using the same pur_no plus kind_no
        /// key and the same exactly-one-row result as Update.
        /// </summary>
        public static bool Update_DelayDate(F_Purchase_D pd)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "update purchase_d set pdc_dlv_date = :pdc_dlv_date where pur_no = :pur_no and   kind_no = :kind_no";
            provider.AddParameters(":pur_no", pd.Pur_No);
            provider.AddParameters(":kind_no", pd.Kind_No);
            provider.AddParameters(":pdc_dlv_date", pd.Pdc_Dlv_date);

            return provider.ExecuteNonQuery() == 1;
        }


        /// <summary>
        /// Joins purchase_m to users twice, once on edit_emp and once on pur_emp, to return the
        /// editor's name as editname and the purchaser's name as purname. Both joins are inner, so
        /// an order whose editor or purchaser has no users row yields no row.
        /// </summary>
        public static F_Purchase_D SelectByPurNo(string pur_no)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "SELECT A.PUR_NO,a.dlv_date,A.EDIT_EMP,A.EMPNM as editname,B.PUR_EMP,B.EMPNM as purname,a.confirm_mark from (SELECT PUR_NO, DLV_DATE, EDIT_EMP, U.EMPNM,CONFIRM_MARK FROM PURCHASE_M M, USERS U WHERE  M.EDIT_EMP = U.EMPNO) A, "
                    + "( SELECT PUR_NO, PUR_EMP, U.EMPNM FROM PURCHASE_M M,USERS U  WHERE M.PUR_EMP = U.EMPNO) B  WHERE A.PUR_NO = B.PUR_NO and a.pur_no = :pur_no";
            provider.AddParameters(":pur_no", pur_no);

            return CreateInstance(provider.ExecuteDataTable());
        }

        /// <summary>
        /// Lists the open lines (over_mark null) of one order with the vendor abbreviation,
        /// purchaser name and size text, sorted by the product code columns and then fin_no. The
        /// inner join leaves out lines whose pdc_2, pdc_3, pdc_4 combination has no pdc_size row.
        /// </summary>
        public static List<F_Purchase_D> SelectByPurNo_OverMarkIsNull(string pur_no)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select kind_no, m.pur_no,v.ven_abbr,m.pur_date,m.dlv_date,u.empnm as purname,p.pdc_size,d.pdc_0,d.pdc_1,d.pdc_2,d.pdc_3,d.pdc_4,d.fin_no,r_pdc_1000_kg,pur_qty,recv_qty,retn_qty,price,over_mark,in_qty,pdc_dlv_date "
                         + "from purchase_d d,purchase_m m,ven_mast v,users u,pdc_size p where m.pur_no = :pur_no and m.pur_no = d.pur_no and m.ven_no = v.ven_no and m.pur_emp = u.empno and p.pdc_2 = d.pdc_2 and p.pdc_3 = d.pdc_3 and p.pdc_4 = d.pdc_4 and   over_mark is null order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            provider.AddParameters(":pur_no", pur_no);

            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// Returns one line by its pur_no and kind_no key, adding the size text from pdc_size and
        /// pdc_name_c from pdc_kind matched on pdc_1. Unlike the open-line queries, it does not
        /// look at over_mark.
        /// </summary>
        public static F_Purchase_D SelectByPurNo_KindNo(string pur_no, decimal kind_no)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select kind_no, pur_no,d.pdc_0,d.pdc_1,d.pdc_2,d.pdc_3,d.pdc_4,d.fin_no,pdc_size,pdc_name_c,r_pdc_1000_kg,pur_qty,recv_qty,retn_qty,price,over_mark,in_qty,pdc_dlv_date "
                         + "from purchase_d d,pdc_size p,pdc_kind k where pur_no = :pur_no and   kind_no = :kind_no "
                         + "and d.pdc_2 = p.pdc_2 and d.pdc_3 = p.pdc_3 and d.pdc_4 = p.pdc_4 and d.pdc_1 = k.pdc_1";
            provider.AddParameters(":pur_no", pur_no);
            provider.AddParameters(":kind_no", kind_no);

            return CreateInstance(provider.ExecuteDataTable());
        }


        /// <summary>
        /// Finds a line of an order by its full product key (pdc_0 to pdc_4 plus fin_no) rather
        /// than by kind_no. It reads purchase_d alone, so no name or size columns come back.
        /// </summary>
        public static F_Purchase_D SelectByPurNo_PdcInfo(string pur_no, string pdc0, string pdc1, string pdc2, string pdc3, string pdc4, string finno)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select kind_no, pur_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,pur_qty,recv_qty,retn_qty,price,over_mark,in_qty,pdc_dlv_date "
                         + "from purchase_d where pur_no = :pur_no and pdc_0 = :pdc_0 and pdc_1 = :pdc_1 and pdc_2 = :pdc_2 and pdc_3 = :pdc_3 and pdc_4 = :pdc_4 and fin_no = :fin_no";
            provider.AddParameters(":pur_no", pur_no);
            provider.AddParameters(":pdc_0", pdc0);
            provider.AddParameters(":pdc_1", pdc1);
            provider.AddParameters(":pdc_2", pdc2);
            provider.AddParameters(":pdc_3", pdc3);
            provider.AddParameters(":pdc_4", pdc4);
            provider.AddParameters(":fin_no", finno);

            return CreateInstance(provider.ExecuteDataTable());
        }

        /// <summary>
        /// Returns every line of an order, open or closed, with kind, size, product and finish
        /// names. wir_kind is matched on its kind_no against the line's pdc_0. A line with no match
        /// in any of the four lookup tables is dropped.
        /// </summary>
        public static List<F_Purchase_D> SelectByPurNo_All(string pur_no)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select d.kind_no, pur_no,d.pdc_0,d.pdc_1,d.pdc_2,d.pdc_3,d.pdc_4,d.fin_no,kind_name,kind_grade,pdc_size,pdc_name_c,r_pdc_1000_kg,fin_name_c,pur_qty,recv_qty,retn_qty,price,over_mark,in_qty,pdc_dlv_date "
                         + "from purchase_d d,pdc_size p,pdc_kind k, wir_kind w ,fin_mast f where pur_no = :pur_no "
                         + "and w.kind_no = d.pdc_0 and d.pdc_2 = p.pdc_2 and d.pdc_3 = p.pdc_3 and d.pdc_4 = p.pdc_4 and d.pdc_1 = k.pdc_1 and f.fin_no = d.fin_no";
            provider.AddParameters(":pur_no", pur_no);

            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// Uses the same columns, joins and ordering as the one-argument overload, but across all
        /// orders.
        /// </summary>
        public static List<F_Purchase_D> SelectByPurNo_OverMarkIsNull()
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select kind_no, m.pur_no,v.ven_abbr,m.pur_date,m.dlv_date,u.empnm as purname,p.pdc_size,d.pdc_0,d.pdc_1,d.pdc_2,d.pdc_3,d.pdc_4,d.fin_no,r_pdc_1000_kg,pur_qty,recv_qty,retn_qty,price,over_mark,in_qty,pdc_dlv_date "
                         + "from purchase_d d,purchase_m m,ven_mast v,users u,pdc_size p where m.pur_no = d.pur_no and m.ven_no = v.ven_no and m.pur_emp = u.empno and p.pdc_2 = d.pdc_2 and p.pdc_3 = d.pdc_3 and p.pdc_4 = d.pdc_4 and over_mark is null order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";

            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// Runs the open-line query over all orders and places sql directly after "over_mark is
        /// null ". The text must therefore continue that where clause, for example by starting with
        /// "and ..." or "order by ...". An empty or null sql adds no extra filter.
        /// </summary>
        public static List<F_Purchase_D> SelectBySql(string sql)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select kind_no, m.pur_no,v.ven_abbr,m.pur_date,m.dlv_date,u.empnm as purname,p.pdc_size,d.pdc_0,d.pdc_1,d.pdc_2,d.pdc_3,d.pdc_4,d.fin_no,r_pdc_1000_kg,pur_qty,recv_qty,retn_qty,price,over_mark,in_qty,pdc_dlv_date "
                         + "from purchase_d d,purchase_m m,ven_mast v,users u,pdc_size p where m.pur_no = d.pur_no and m.ven_no = v.ven_no and m.pur_emp = u.empno and p.pdc_2 = d.pdc_2 and p.pdc_3 = d.pdc_3 and p.pdc_4 = d.pdc_4 and  over_mark is null " + sql;
            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// Returns open lines whose order delivery date is on or before dlv_date (the test is
        /// &lt;=, so an equal date counts), with the earliest delivery first.
        /// </summary>
        public static List<F_Purchase_D> SelectByDlvDate(DateTime dlv_date)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select kind_no, m.pur_no,v.ven_abbr,m.pur_date,m.dlv_date,u.empnm as purname,p.pdc_size,d.pdc_0,d.pdc_1,d.pdc_2,d.pdc_3,d.pdc_4,d.fin_no,r_pdc_1000_kg,pur_qty,recv_qty,retn_qty,price,over_mark,in_qty,pdc_dlv_date "
                         + "from purchase_d d,purchase_m m,ven_mast v,users u,pdc_size p where over_mark is null and  m.pur_no = d.pur_no and  m.dlv_date <= :dlv_date and m.ven_no = v.ven_no and m.pur_emp = u.empno and p.pdc_2 = d.pdc_2 and p.pdc_3 = d.pdc_3 and p.pdc_4 = d.pdc_4 order by m.dlv_date";
            provider.AddParameters(":dlv_date", dlv_date);

            return CreateInstances(provider.ExecuteDataTable());
        }


    }


}
