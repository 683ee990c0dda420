/*
 * Writes stock-receipt lines to in_stk_d and reads receipts back, either by receipt number or as
 * the latest receipt of one product. The writing methods take an IDataProvider from the caller
 * instead of creating one, so the caller decides which provider runs them. They set Sql, add
 * parameters and return the result of ExecuteSQLString. The list methods build one anonymous
 * PL/SQL block, so a whole receipt goes to the database in one execution. Each line gets its own
 * bind names by suffixing its list index. Insert_List_ALL places those lines between an in_stk_m
 * header insert and an in_stk_c insert.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using DataProvider.Entity;
using Interface;


namespace Components.FASTVIEW
{
    public class F_Instk_D:DataEntryBase<F_Instk_D>
    {
        public F_Instk_D()
        {
        }

        public F_Instk_D(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }
        public string Pdc_0 { get; set; }
        public string Pdc_1 { get; set; }
        public string Pdc_2 { get; set; }
        public string Pdc_3 { get; set; }
        public string Pdc_4 { get; set; }
        public string Fin_No { get; set; }
        public string In_No { get; set; }
        public DateTime In_Date { get; set; }
        /// <summary>
        /// Pur_EmpNm, the three vendor fields, Retn_Qty and Stockup_Qty are filled only by
        /// SelectByInNo.
        /// </summary>
        public string Pur_EmpNm { get; set; }
        public string Ven_abbr { get; set; }
        public string Ven_Addr_1 { get; set; }
        public string Ven_Addr_2 { get; set; }
        public decimal Qty { get; set; }
        public decimal Price { get; set; }
        public decimal Amount { get; set; }
        public decimal Retn_Qty { get; set; }
        public decimal Stockup_Qty { get; set; }

        /// <summary>
        /// 入库仓库编号
        /// </summary>
        public string Store_No { get; set; }

        #region public static bool Insert_Rool(IDataProvider ora,F_Instk_D fid)
        /// <summary>
        /// Inserts one in_stk_d line with every column bound, including Qty, Price and Amount.
        /// Amount is stored as given and is not recomputed here from Qty and Price.
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, F_Instk_D fid)
        {
            ora.Sql =
     @"insert into in_stk_d(in_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,price,amount) 
                 values(:in_no,:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:store_no,:qty,:price,:amount)";

            ora.AddParameters(":in_no", fid.In_No);
            ora.AddParameters(":pdc_0", fid.Pdc_0);
            ora.AddParameters(":pdc_1", fid.Pdc_1);
            ora.AddParameters(":pdc_2", fid.Pdc_2);
            ora.AddParameters(":pdc_3", fid.Pdc_3);
            ora.AddParameters(":pdc_4", fid.Pdc_4);
            ora.AddParameters(":fin_no", fid.Fin_No);
            ora.AddParameters(":store_no", fid.Store_No);
            ora.AddParameters(":qty", fid.Qty);
            ora.AddParameters(":price", fid.Price);
            ora.AddParameters(":amount", fid.Amount);


            return ora.ExecuteSQLString();


        }

        #endregion

        #region public static bool Insert_List_Rool(IDataProvider ora,List<F_Instk_D> fid)
        /// <summary>
        /// Sends all lines as one anonymous PL/SQL block, so they go in a single execution. Each
        /// line's bind names carry its list index, so the second line uses :in_no_1, :pdc_0_1 and
        /// so on. Qty, Price and Amount are not bound. They go into the SQL text through
        /// decimal.ToString(CultureInfo.InvariantCulture), whatever the thread's culture. With an
        /// empty list the block is "begin  end;". Oracle rejects that, because a PL/SQL block needs
        /// at least one statement.
        /// </summary>
        public static bool Insert_List_Rool(IDataProvider ora, List<F_Instk_D> fid)
        {
            string sql = "begin ";
            for (int i = 0; i <= fid.Count - 1; i++)
            {
                sql = sql + " insert into in_stk_d(in_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,price,amount) values(:in_no_" + i + ",:pdc_0_" + i + ",:pdc_1_" + i + ",:pdc_2_" + i + ",:pdc_3_" + i + ",:pdc_4_" + i + ",:fin_no_" + i + ",:store_no_" + i + "," + fid[i].Qty.ToString(CultureInfo.InvariantCulture) + "," + fid[i].Price.ToString(CultureInfo.InvariantCulture) + "," + fid[i].Amount.ToString(CultureInfo.InvariantCulture) + ");";

            }
            sql = sql + " end;";
            ora.Sql = sql;

            // This loop walks the list in the same order as the SQL loop above, so each :name_i is
            // bound from the same fid[i] that produced its literals.
            for (int i = 0; i <= fid.Count - 1; i++)
            {
                ora.AddParameters(":in_no_" + i, fid[i].In_No);
                ora.AddParameters(":pdc_0_" + i, fid[i].Pdc_0);
                ora.AddParameters(":pdc_1_" + i, fid[i].Pdc_1);
                ora.AddParameters(":pdc_2_" + i, fid[i].Pdc_2);
                ora.AddParameters(":pdc_3_" + i, fid[i].Pdc_3);
                ora.AddParameters(":pdc_4_" + i, fid[i].Pdc_4);
                ora.AddParameters(":fin_no_" + i, fid[i].Fin_No);
                ora.AddParameters(":store_no_" + i, fid[i].Store_No);
            }

            return ora.ExecuteSQLString();


        }

        #endregion

        #region public static bool Insert_List_ALL(IDataProvider ora,Business.In_Stk_M ism,List<F_Instk_D> fid,Business.In_Stk_C isc)
        /// <summary>
        /// Writes a whole receipt in one block: the in_stk_m header, one in_stk_d insert per list
        /// entry, then an in_stk_c row, with kimdate as in_date for both the header and in_stk_c.
        /// With an empty list the block still holds two statements, so it runs and writes a receipt
        /// with no lines. The header in_no comes from ism.In_No, the lines from each fid[i].In_No
        /// and the in_stk_c row from isc.in_stk_m.In_No. The caller supplies these separately.
        /// </summary>
        public static bool Insert_List_ALL(IDataProvider ora, Business.In_Stk_M ism, List<F_Instk_D> fid, Business.In_Stk_C isc)
        {
            string sql = "begin ";
            sql = sql + "insert into in_stk_m(in_no, in_date, ven_no, pur_no, ven_dlv_no, remark) values(:in_no,kimdate,:ven_no,:pur_no,:ven_dlv_no,:remark);";
            for (int i = 0; i <= fid.Count - 1; i++)
            {
                // Qty, Price and Amount go into the text with the invariant culture. A quantity of
                // 12.5 therefore appears as 12.5 even where the thread culture writes 12,5, and a
                // comma there would split the VALUES list.
                sql = sql + " insert into in_stk_d(in_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,price,amount) values(:in_no_" + i + ",:pdc_0_" + i + ",:pdc_1_" + i + ",:pdc_2_" + i + ",:pdc_3_" + i + ",:pdc_4_" + i + ",:fin_no_" + i + ",:store_no_" + i + "," + fid[i].Qty.ToString(CultureInfo.InvariantCulture) + "," + fid[i].Price.ToString(CultureInfo.InvariantCulture) + "," + fid[i].Amount.ToString(CultureInfo.InvariantCulture) + ");";

            }
            // in_stk_c uses its own :c_in_no name rather than reusing :in_no, so it takes its
            // value from isc and not from ism.
            sql = sql + "insert into in_stk_c(in_no,process,in_date) values(:c_in_no,:process,kimdate);";
            sql = sql + " end;";
            ora.Sql = sql;

            ora.AddParameters(":in_no", ism.In_No);
            ora.AddParameters(":ven_no", ism.ven_mast.Ven_No);
            ora.AddParameters(":pur_no", ism.Pur_No);
            ora.AddParameters(":ven_dlv_no", ism.Ven_Dlv_No);
            ora.AddParameters(":remark", ism.Remark);
            for (int i = 0; i <= fid.Count - 1; i++)
            {
                ora.AddParameters(":in_no_" + i, fid[i].In_No);
                ora.AddParameters(":pdc_0_" + i, fid[i].Pdc_0);
                ora.AddParameters(":pdc_1_" + i, fid[i].Pdc_1);
                ora.AddParameters(":pdc_2_" + i, fid[i].Pdc_2);
                ora.AddParameters(":pdc_3_" + i, fid[i].Pdc_3);
                ora.AddParameters(":pdc_4_" + i, fid[i].Pdc_4);
                ora.AddParameters(":fin_no_" + i, fid[i].Fin_No);
                ora.AddParameters(":store_no_" + i, fid[i].Store_No);
            }
            ora.AddParameters(":c_in_no", isc.in_stk_m.In_No);
            ora.AddParameters(":process", isc.Process);

            return ora.ExecuteSQLString();

        }

        #endregion


        #region public static List<F_Instk_D> SelectByInNo(string inno)
        /// <summary>
        /// Returns every line of one receipt with the header in_date, the purchaser's name and the
        /// vendor's details, reached through purchase_m, ven_mast and users. These are inner joins,
        /// so a receipt whose purchase order, vendor or user has no matching row returns no lines.
        /// There is no ORDER BY, so Oracle decides the line order.
        /// </summary>
        public static List<F_Instk_D> SelectByInNo(string inno)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = @"select m.in_no,m.in_date,p.pur_emp,u.empnm as pur_empnm,p.ven_no,v.ven_abbr,v.ven_addr_1,v.ven_addr_2,
pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,price,amount,retn_qty,stockup_qty,store_no  from in_stk_m m,In_Stk_d d,
Purchase_m p,ven_mast v,users u
where m.in_no = :in_no and m.in_no = d.in_no and m.pur_no = p.pur_no and
p.ven_no = v.ven_no and p.pur_emp=u.empno
";
            ora.AddParameters(":in_no", inno);
            return CreateInstances(ora.ExecuteDataTable());
        }

        #endregion

        #region public static F_Instk_D SelectByPur_LastDay(string pdc_0, string pdc_1, string pdc_2, string pdc_3, string pdc_4, string fin_no)
        /// <summary>
        /// The inner query sorts by in_date descending, and rownum = 1 is applied after that sort.
        /// The result is therefore the latest matching receipt line. Ties on in_date come back in
        /// no fixed order.
        /// </summary>
        public static F_Instk_D SelectByPur_LastDay(string pdc_0, string pdc_1, string pdc_2, string pdc_3,
             string pdc_4, string fin_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // All six key columns must match with =. Oracle's = never matches NULL, so a product
            // with NULL in any of pdc_0 to pdc_4 or fin_no is never found.
            ora.Sql = @"select * from (select m.in_no,m.in_date,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,price,amount from in_stk_m m,In_Stk_d d where
                     m.in_no = d.in_no and
                     pdc_0 = :pdc_0 and
                     pdc_1 = :pdc_1 and
                     pdc_2 = :pdc_2 and
                     pdc_3 = :pdc_3 and
                     pdc_4 = :pdc_4 and
                     fin_no  = :fin_no order by m.in_date desc) where
                     rownum = 1";
            ora.AddParameters(":pdc_0", pdc_0);
            ora.AddParameters(":pdc_1", pdc_1);
            ora.AddParameters(":pdc_2", pdc_2);
            ora.AddParameters(":pdc_3", pdc_3);
            ora.AddParameters(":pdc_4", pdc_4);
            ora.AddParameters(":fin_no", fin_no);

            return CreateInstance(ora.ExecuteDataTable());

        }

        #endregion



    }

}
