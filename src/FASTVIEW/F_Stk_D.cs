/*
 * Reads stock rows from stk_d, which holds a quantity per product key and store. SelectByHoard
 * instead reads stock totals from stk_m together with their last delivery and receipt dates. A
 * product is identified by six columns, pdc_0 to pdc_4 plus fin_no, and every query matches or
 * sorts on them. The filter methods treat an empty string as "no condition". SelectByPdcInfo_Store
 * builds its own where clause, while SelectByHoard gets extra and-conditions from pdc_where_sql
 * and binds only the parameters those conditions use. Each call opens its own provider from
 * CreateOracleProvider.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Interface;
using DataProvider;
using DataProvider.Entity;

using Components.Public;

namespace Components.FASTVIEW
{
    public class F_Stk_D : DataEntryBase<F_Stk_D>
    {
        public F_Stk_D()
        {
        }

        public F_Stk_D(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }

        /// Pdc_0 (string) 	PDC_0	
        /// Pdc_1 (string) 	PDC_1	
        /// Pdc_2 (string) 	PDC_2	
        /// Pdc_3 (string) 	PDC_3	
        /// Pdc_4 (string) 	PDC_4	
        /// Fin_No (string) 	FIN_NO	
        /// Store_No (string) 	STORE_NO	
        /// Qty (decimal) 	QTY	
        /// Sum_Amount (decimal) 	SUM_AMOUNT	
        /// Dlv_Date (DateTime) 	DLV_DATE	
        /// In_Date (DateTime) 	IN_DATE	
        /// N_Qty (decimal) 	QTY	备料数量
        public string Pdc_0 { get; set; }
        public string Pdc_1 { get; set; }
        public string Pdc_2 { get; set; }
        public string Pdc_3 { get; set; }
        public string Pdc_4 { get; set; }
        public string Fin_No { get; set; }
        public string Store_No { get; set; }
        public decimal Qty { get; set; }
        public decimal Sum_Amount { get; set; }
        public DateTime Dlv_Date { get; set; }
        public DateTime In_Date { get; set; }
        public decimal N_Qty { get; set; }

        /// <summary>
        /// These name columns come from lookup tables and appear only in SelectByStkReq_No's column
        /// list.
        /// </summary>
        public string Kind_Name { get; set; }
        public string Kind_Grade { get; set; }
        public string Pdc_Name_C { get; set; }
        public string Pdc_Size { get; set; }
        public string Fin_Name_C { get; set; }

        /// <summary>
        /// Returns all stk_d rows of one store, in product key order.
        /// </summary>
        public static List<F_Stk_D> SelectByStoreNo(string store_no)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,store_no from stk_d where store_no = :store_no order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            provider.AddParameters(":store_no", store_no);

            return CreateInstances(provider.ExecuteDataTable());
        }

        public static List<F_Stk_D> SelectByAll()
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,store_no from stk_d order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";

            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// Several stores can hold the same product, so the matching rows are sorted by store_no
        /// before CreateInstance turns the result into a single object.
        /// </summary>
        public static F_Stk_D SelectByPrd(string p0, string p1, string p2,string p3,string p4,string finno)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty from stk_d where pdc_0 = :pdc_0 and " 
                         + " pdc_1 = :pdc_1 and " 
                         + " pdc_2 = :pdc_2 and " 
                         + " pdc_3 = :pdc_3 and " 
                         + " pdc_4 = :pdc_4 and fin_no = :fin_no order by store_no";
            provider.AddParameters(":pdc_0", p0);
            provider.AddParameters(":pdc_1", p1);
            provider.AddParameters(":pdc_2", p2);
            provider.AddParameters(":pdc_3", p3);
            provider.AddParameters(":pdc_4", p4);
            provider.AddParameters(":fin_no", finno);

            return CreateInstance(provider.ExecuteDataTable());
        }

        public static List<F_Stk_D > SelectByPrdUse_Status(Pdc_Info_Detail pi)
        {
            // Instr searches this string for the first character of each store_no. A result of 0
            // means the character is absent, so a row is kept only when its store code does not
            // start with any character listed here.
            string status = "销备样加回委出包收入返退";
            IDataProvider provider = CreateOracleProvider();
            // Example: a store_no whose first character is the fifth character of status gives
            // Instr 5, not 0, so the row is excluded. The product key must match exactly on all
            // six columns.
            provider.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty from stk_d where  " 
                         + " Instr(:store_no,substr(store_no,1,1),1)=0 and "
                         + " pdc_0 = :pdc_0 and " 
                         + " pdc_1 = :pdc_1 and " 
                         + " pdc_2 = :pdc_2 and " 
                         + " pdc_3 = :pdc_3 and " 
                         + " pdc_4 = :pdc_4 and fin_no = :fin_no order by store_no";
            // pdc_0 is bound from pi.Kind_NO; the other five key values come from the same-named
            // members of pi.
            provider.AddParameters(":pdc_0", pi.Kind_NO);
            provider.AddParameters(":pdc_1", pi.Pdc_1  );
            provider.AddParameters(":pdc_2", pi.Pdc_2);
            provider.AddParameters(":pdc_3", pi.Pdc_3);
            provider.AddParameters(":pdc_4", pi.Pdc_4);
            provider.AddParameters(":fin_no", pi.Fin_No);
            provider.AddParameters(":store_no", status);

            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// Joins a stock requisition's lines with status P or S to stk_d on the full product key,
        /// and adds names from wir_kind, pdc_kind, pdc_size and fin_mast. n_qty is the amount still
        /// to prepare, req_qty - prepare_qty. A line asking for 100 with 30 prepared shows 70 on
        /// every store row holding that product.
        /// </summary>
        public static List<F_Stk_D> SelectByStkReq_No(string reqno)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select d.pdc_0,d.pdc_1,d.pdc_2,d.pdc_3,d.pdc_4,d.fin_no,kind_name,kind_grade,pdc_name_c,pdc_size,fin_name_c,store_no,qty,r.req_qty - r.prepare_qty as n_qty "
                         + " from stk_d d,stk_req_d r,wir_kind, pdc_kind k, pdc_size s, fin_mast f where " 
                         + " r.req_no = :req_no and r.status in ('P','S') and " 
                         + " d.pdc_0 = r.pdc_0 and " 
                         + " d.pdc_1 = r.pdc_1 and " 
                         + " d.pdc_2 = r.pdc_2 and " 
                         + " d.pdc_3 = r.pdc_3 and " 
                         + " d.pdc_4 = r.pdc_4 and " 
                         + " d.fin_no = r.fin_no and "
                         + " d.pdc_0 = kind_no and " 
                         + " d.pdc_1 = k.pdc_1 and " 
                         + " d.pdc_2 = s.pdc_2 and " 
                         + " d.pdc_3 = s.pdc_3 and " 
                         + " d.pdc_4 = s.pdc_4 and " 
                         + " d.fin_no = f.fin_no order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            provider.AddParameters(":req_no", reqno);

            return CreateInstances(provider.ExecuteDataTable());
        }

        public static List<F_Stk_D> SelectByPdcInfo_Store(string pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4, string fin_no)
        {
            // Conditions are appended in column order. Only pdc_0 starts without "and", so when
            // pdc_0 is empty a leading "and" remains and is removed below. pdc_1 is a prefix
            // match, so "AB" also finds "ABC".
            string _str = null;
            if (pdc_0 != "")
            {
                _str = " pdc_0 = :pdc_0 ";
            }
            if (pdc_1 != "")
            {
                _str = _str + "and pdc_1 like :pdc_1 || '%' ";
            }
            if (pdc_2 != "")
            {
                _str = _str + "and pdc_2 = :pdc_2 ";
            }
            if (pdc_3 != "")
            {
                _str = _str + "and pdc_3 = :pdc_3 ";
            }
            if (pdc_4 != "")
            {
                _str = _str + "and pdc_4 = :pdc_4 ";
            }
            if (fin_no != "")
            {
                _str = _str + "and fin_no = :fin_no ";
            }
            // With all six arguments empty, no where clause is added and every stk_d row is
            // returned. Testing this first also keeps Substring from running on a null _str.
            if (pdc_0 == "" && pdc_1 == "" && pdc_2 == "" && pdc_3 == "" && pdc_4 == "" && fin_no == "")
                _str = null;
            else
            {
                // Example: only pdc_2 = "X" gives "and pdc_2 = :pdc_2 ". That is trimmed to "
                // pdc_2 = :pdc_2 " and prefixed to give "where  pdc_2 = :pdc_2 ". When pdc_0 is
                // set, the string starts with a space, so nothing is removed.
                if (_str.Substring(0, 3) == "and") _str = _str.Remove(0, 3);
                _str = "where " + _str;
            }
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty "
                         + " from stk_d " 
                         + _str 
                         + " order by pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            // Binding repeats the tests that emitted each placeholder, so only names present in
            // the SQL are added.
            if (pdc_0 != "") provider.AddParameters(":pdc_0", pdc_0);
            if (pdc_1 != "") provider.AddParameters(":pdc_1", pdc_1);
            if (pdc_2 != "") provider.AddParameters(":pdc_2", pdc_2);
            if (pdc_3 != "") provider.AddParameters(":pdc_3", pdc_3);
            if (pdc_4 != "") provider.AddParameters(":pdc_4", pdc_4);
            if (fin_no != "") provider.AddParameters(":fin_no", fin_no);


            return CreateInstances(provider.ExecuteDataTable());
        }

        /// <summary>
        /// Returns extra conditions on the stk_m alias m. Each starts with "and" so it can follow a
        /// fixed where clause directly, and each ends with a space to keep the next keyword
        /// separate. With all arguments empty it returns null, which adds nothing when
        /// concatenated.
        /// </summary>
        private static string pdc_where_sql(string pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4, string fin_no)
        {
            string _sql = null;
            if (pdc_0 != "")
            {
                _sql = " and m.pdc_0 = :pdc_0 ";
            }
            if (pdc_1 != "")
            {
                _sql = _sql + "and m.pdc_1 = :pdc_1 ";
            }
            if (pdc_2 != "")
            {
                _sql = _sql + "and m.pdc_2 = :pdc_2 ";
            }
            if (pdc_3 != "")
            {
                _sql = _sql + "and m.pdc_3 = :pdc_3 ";
            }
            if (pdc_4 != "")
            {
                _sql = _sql + "and m.pdc_4 = :pdc_4 ";
            }
            if (fin_no != "")
            {
                _sql = _sql + "and m.fin_no = :fin_no ";
            }
            return _sql;
        }

        /// <summary>
        /// Finds stock with qty above 0 whose most recent out-delivery is before d1. sum_amount is
        /// price times qty, so 40 units at 2.5 give 100.
        /// </summary>
        public static List<F_Stk_D> SelectByHoard(string pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4, string fin_no,DateTime d1)
        {
            string tempsql = pdc_where_sql(pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no);
            IDataProvider provider = CreateOracleProvider();
            // Subquery d1 reduces out_stk history to the latest dlv_date per product key, and d2
            // reduces in_stk history to the latest in_date. The (+) outer joins keep stk_m rows
            // missing from either. The "dlv_date is not null" test then drops products never
            // delivered out, while in_date may still be null.
            provider.Sql = "select m.pdc_0,m.pdc_1,m.pdc_2,m.pdc_3,m.pdc_4,m.fin_no,m.qty,m.price*m.qty as sum_amount,d1.dlv_date,d2.in_date " 
                         + " from stk_m m,pdc_info i,"
                         + "(select d.pdc_0,d.pdc_1,d.pdc_2,d.pdc_3,d.pdc_4,d.fin_no,max(m.dlv_date) dlv_date from out_stk_m m,out_stk_d d "
                         + "  where m.dlv_no=d.dlv_no group by d.pdc_0,d.pdc_1,d.pdc_2,d.pdc_3,d.pdc_4,d.fin_no) d1,"
                         + " (select d.pdc_0,d.pdc_1,d.pdc_2,d.pdc_3,d.pdc_4,d.fin_no,max(m.in_date) in_date from in_stk_m m,in_stk_d d "
                         + "  where m.in_no=d.in_no group by d.pdc_0,d.pdc_1,d.pdc_2,d.pdc_3,d.pdc_4,d.fin_no) d2" 
                         + " where m.pdc_0=d1.pdc_0(+) and m.pdc_1=d1.pdc_1(+) and m.pdc_2=d1.pdc_2(+) and m.pdc_3=d1.pdc_3(+) and m.pdc_4=d1.pdc_4(+) and m.fin_no = d1.fin_no(+) "
                         + " and m.pdc_0=d2.pdc_0(+) and m.pdc_1=d2.pdc_1(+) and m.pdc_2=d2.pdc_2(+) and m.pdc_3=d2.pdc_3(+) and m.pdc_4=d2.pdc_4(+) and m.fin_no = d2.fin_no(+) "
                         + " and m.pdc_0=i.pdc_0(+) and m.pdc_1=i.pdc_1(+) and m.pdc_2=i.pdc_2(+) and m.pdc_3=i.pdc_3(+) and m.pdc_4=i.pdc_4(+) and m.fin_no = i.fin_no(+) "
                         + " and m.qty>0 and  d1.dlv_date is not null and d1.dlv_date < :d1 " + tempsql + "order by m.pdc_0,m.pdc_1,m.pdc_2,m.pdc_3,m.pdc_4,m.fin_no ";
            // :d1 is always bound. Each code parameter is bound only when non-empty, matching the
            // conditions pdc_where_sql produced from the same arguments.
            provider.AddParameters(":d1", d1);
            if (pdc_0 != "") provider.AddParameters(":pdc_0", pdc_0);
            if (pdc_1 != "") provider.AddParameters(":pdc_1", pdc_1);
            if (pdc_2 != "") provider.AddParameters(":pdc_2", pdc_2);
            if (pdc_3 != "") provider.AddParameters(":pdc_3", pdc_3);
            if (pdc_4 != "") provider.AddParameters(":pdc_4", pdc_4);
            if (fin_no != "") provider.AddParameters(":fin_no", fin_no);

            return CreateInstances(provider.ExecuteDataTable());
        }
    }
}
