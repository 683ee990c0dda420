/*
 * Maps rows of the cst_part table, which ties a customer number to a product key (pdc_0 to pdc_4
 * plus fin_no) and a part number and name, to Cst_Part objects and back. Each static method opens
 * its own provider with CreateOracleProvider, binds named parameters and runs one statement;
 * Insert_Rool instead uses a provider the caller passes in. Reads go through
 * DataEntityBase<Cst_Part>.CreateInstance or CreateInstances, which build objects with the table
 * constructor. That constructor makes one extra Cst_Mast lookup per row, so a list of n parts
 * costs n+1 queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using Components.Public;
using DataProvider.Entity;
using Interface;
using DataProvider;
using System.Windows.Forms;


namespace Components.Business
{
    public class Cst_Part:Pdc_Info_Nbase<Cst_Part>
    {
        public Cst_Part()
        {
        }

        /// <summary>
        /// Runs the base row mapping first, then loads the customer by the row's cst_no. The direct
        /// string cast needs that column to hold a string; a database null there fails the cast.
        /// </summary>
        public Cst_Part(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            this.cst_mast = Cst_Mast.SelectByCstNo((string)table.Rows[rowIndex]["cst_no"]);
        }

        /// <summary>
        /// Filled from the database by the table constructor. Insert and the delete methods read
        /// Cst_No from it, so it must be set before calling them.
        /// </summary>
        public Cst_Mast cst_mast { get; set; }
        public string Part_No { get; set; }
        public string Part_Name { get; set; }
        public string Edit_Emp { get; set; }
        public DateTime Edit_Date { get; set; }

        #region Method
        /// <summary>
        /// Adds one row built from the object's own fields and returns true only when exactly one
        /// row was inserted. edit_date comes from the database's sysdate, so the Edit_Date property
        /// is not written.
        /// </summary>
        public static bool Insert(Cst_Part cp)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "insert into cst_part(cst_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,part_no,part_name,edit_date,edit_emp) values(:cst_no,:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:part_no,:part_name,sysdate,:edit_emp)";
            ora.AddParameters(":cst_no", cp.cst_mast.Cst_No);
            ora.AddParameters(":pdc_0", cp.Pdc_0);
            ora.AddParameters(":pdc_1", cp.Pdc_1);
            ora.AddParameters(":pdc_2", cp.Pdc_2);
            ora.AddParameters(":pdc_3", cp.Pdc_3);
            ora.AddParameters(":pdc_4", cp.Pdc_4);
            ora.AddParameters(":fin_no", cp.Fin_No);
            ora.AddParameters(":edit_emp",cp.Edit_Emp);
            ora.AddParameters(":part_name",cp.Part_Name);
            ora.AddParameters(":part_no", cp.Part_No);
            return ora.ExecuteNonQuery() == 1;
        }
        /// <summary>
        /// Writes every list item in one round trip by wrapping one insert per item in a begin ...
        /// end block. The caller supplies and runs the provider, so the whole block executes under
        /// whatever connection or transaction the caller set up. The value for edit_date is the
        /// identifier kimdate, not a bound parameter.
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, string cst_no, List<ListViewItem> list, string user_no)
        {
            string sql = "begin ";

            for (int i = 0; i <= list.Count - 1; i++)
            {
                // Each item gets its own bind names by suffixing the index, so two items bind
                // :pdc_0_0 and :pdc_0_1 and so on. :cst_no and :user_no are shared by every
                // insert. These rows go to cst_part_evvetia, not cst_part.
                sql += "insert into cst_part_evvetia(cst_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,part_no,part_name,edit_date,edit_emp) values(:cst_no,:pdc_0_" + i + ",:pdc_1_" + i + ",:pdc_2_" + i + ",:pdc_3_" + i + ",:pdc_4_" + i + ",:fin_no_" + i + ",:part_no_" + i + ",:part_name_" + i + ",  kimdate , :user_no);";
            }
            sql += " end;";
            ora.Sql = sql;
            // Both shared values are bound once and apply to every insert in the block.
            ora.AddParameters(":cst_no", cst_no);
            ora.AddParameters(":user_no", user_no);
            for (int i = 0; i <= list.Count - 1; i++)
            {
                // Sub-item columns map as follows: 1 is part_no, 2 to 6 are pdc_0 to pdc_4, 7 is
                // fin_no and 8 is part_name. Each item therefore needs at least nine sub-items, or
                // the index lookup throws. Sub-item 0 is not read.
                ora.AddParameters(":pdc_0_" + i, list[i].SubItems[2].Text);
                ora.AddParameters(":pdc_1_" + i, list[i].SubItems[3].Text);
                ora.AddParameters(":pdc_2_" + i, list[i].SubItems[4].Text);
                ora.AddParameters(":pdc_3_" + i, list[i].SubItems[5].Text);
                ora.AddParameters(":pdc_4_" + i, list[i].SubItems[6].Text);
                ora.AddParameters(":fin_no_" + i, list[i].SubItems[7].Text);
                ora.AddParameters(":part_no_" + i, list[i].SubItems[1].Text);
                ora.AddParameters(":part_name_" + i, list[i].SubItems[8].Text);
            }
            return ora.ExecuteSQLString();
        }
        /// <summary>
        /// Removes the row that matches the customer and the full product key (pdc_0 to pdc_4 plus
        /// fin_no). It returns true if one or more rows went, and false if nothing matched.
        /// </summary>
        public static bool Delete(Cst_Part cp)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "delete  cst_part where cst_no = :cst_no and pdc_0 = :pdc_0 and pdc_1 = :pdc_1 and pdc_2 = :pdc_2 and pdc_3 = :pdc_3 and pdc_4 = :pdc_4 and fin_no = :fin_no";
            ora.AddParameters(":cst_no", cp.cst_mast.Cst_No);
            ora.AddParameters(":pdc_0", cp.Pdc_0);
            ora.AddParameters(":pdc_1", cp.Pdc_1);
            ora.AddParameters(":pdc_2", cp.Pdc_2);
            ora.AddParameters(":pdc_3", cp.Pdc_3);
            ora.AddParameters(":pdc_4", cp.Pdc_4);
            ora.AddParameters(":fin_no", cp.Fin_No);
            return ora.ExecuteNonQuery() >= 1;
        }
        /// <summary>
        /// Uses the same statement as Delete(Cst_Part) but takes the key as separate strings, so
        /// the caller doesn't need a Cst_Part or Cst_Mast object.
        /// </summary>
        public static bool Delete_No_PdcInfo(string cstno,string pdc0, string pdc1,string pdc2,string pdc3,string pdc4,string finno)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "delete  cst_part where cst_no = :cst_no and pdc_0 = :pdc_0 and pdc_1 = :pdc_1 and pdc_2 = :pdc_2 and pdc_3 = :pdc_3 and pdc_4 = :pdc_4 and fin_no = :fin_no";
            ora.AddParameters(":cst_no",cstno);
            ora.AddParameters(":pdc_0", pdc0);
            ora.AddParameters(":pdc_1",pdc1);
            ora.AddParameters(":pdc_2",pdc2);
            ora.AddParameters(":pdc_3",pdc3);
            ora.AddParameters(":pdc_4",pdc4);
            ora.AddParameters(":fin_no", finno);
            return ora.ExecuteNonQuery() >= 1;
        }
        /// <summary>
        /// Removes every part linked to the customer. It returns false when the customer had none,
        /// even though the statement itself succeeded.
        /// </summary>
        public static bool Delete(string cstno)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "delete  cst_part where cst_no = :cst_no ";
            ora.AddParameters(":cst_no", cstno);
            return ora.ExecuteNonQuery() >= 1;
        }
        /// <summary>
        /// Matches on customer and part number only. Every product key filed under that part number
        /// for the customer is removed.
        /// </summary>
        public static bool Delete_CstPart_PartNo(Cst_Part cp)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "delete  cst_part where cst_no = :cst_no and part_no = :part_no";
            ora.AddParameters(":cst_no",cp.cst_mast.Cst_No);
            ora.AddParameters(":part_no",cp.Part_No );
            return ora.ExecuteNonQuery() >= 1;
        }
        /// <summary>
        /// Returns all of the customer's parts sorted by part number, then by the product key
        /// fields, so entries that share a part number appear together.
        /// </summary>
        public static List<Cst_Part> SelectByCstNo(string cst_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select cst_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,part_no,part_name,edit_date,edit_emp from cst_part where cst_no = :cst_no order by part_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no";
            ora.AddParameters(":cst_no", cst_no);
            return DataEntityBase<Cst_Part>.CreateInstances(ora.ExecuteDataTable());
        }
        /// <summary>
        /// Sorted by edit_date instead of by key. cst_no comes back as a single space, so the row
        /// constructor looks up the customer with that value, not with the cst_no passed in.
        /// </summary>
        public static List<Cst_Part> SelectByCstNoAll(string cst_no) 
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = @"select ' ' as cst_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,part_no,part_name,edit_date,edit_emp 
                        from cst_part
                        where cst_no = :cst_no order by edit_date";
            ora.AddParameters(":cst_no", cst_no);
            return DataEntityBase<Cst_Part>.CreateInstances(ora.ExecuteDataTable());
        }
        /// <summary>
        /// Looks up one part by customer and product key. pdc_0 is bound from pi.Kind_NO, while
        /// pdc_1 to fin_no come from the matching properties of pi.
        /// </summary>
        public static Cst_Part SelectByCstNo_PdcInfo(string cst_no,Pdc_Info_Detail pi)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = @"select cst_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,part_no,part_name,edit_date,edit_emp
                        from cst_part where cst_no = :cst_no and pdc_0 = :pdc_0 and pdc_1 = :pdc_1 and pdc_2 = :pdc_2 and
                        pdc_3 = :pdc_3 and pdc_4 = :pdc_4 and fin_no = :fin_no";
            ora.AddParameters(":cst_no", cst_no);
            ora.AddParameters(":pdc_0", pi.Kind_NO);
            ora.AddParameters(":pdc_1", pi.Pdc_1);
            ora.AddParameters(":pdc_2", pi.Pdc_2);
            ora.AddParameters(":pdc_3", pi.Pdc_3);
            ora.AddParameters(":pdc_4", pi.Pdc_4);
            ora.AddParameters(":fin_no", pi.Fin_No);
            return DataEntityBase<Cst_Part>.CreateInstance(ora.ExecuteDataTable());
        }
        /// <summary>
        /// Same lookup as SelectByCstNo_PdcInfo, but it also requires part_no to match.
        /// </summary>
        public static Cst_Part SelectByCstNo_PdcInfo_PdrNo(string cst_no,string part_no,Pdc_Info_Detail pi)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = @"select cst_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,part_no,part_name,edit_date,edit_emp
                        from cst_part where cst_no = :cst_no and pdc_0 = :pdc_0 and pdc_1 = :pdc_1 and pdc_2 = :pdc_2 and
                        pdc_3 = :pdc_3 and pdc_4 = :pdc_4 and fin_no = :fin_no and part_no = :part_no";
            ora.AddParameters(":cst_no", cst_no);
            ora.AddParameters(":pdc_0", pi.Kind_NO);
            ora.AddParameters(":pdc_1", pi.Pdc_1);
            ora.AddParameters(":pdc_2", pi.Pdc_2);
            ora.AddParameters(":pdc_3", pi.Pdc_3);
            ora.AddParameters(":pdc_4", pi.Pdc_4);
            ora.AddParameters(":fin_no", pi.Fin_No);
            ora.AddParameters(":part_no", part_no);
            return DataEntityBase<Cst_Part>.CreateInstance(ora.ExecuteDataTable());
        }

        /// <summary>
        /// Returns a single object for customer and part number. When a part number has several
        /// product keys, use SelectByCstNo_PartNo_All to get them all.
        /// </summary>
        public static Cst_Part SelectByCstNo_PartNo(string cst_no,string part_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select cst_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,part_no,part_name,edit_date,edit_emp from cst_part where cst_no = :cst_no and part_no = :part_no ";
            ora.AddParameters(":cst_no", cst_no);
            ora.AddParameters(":part_no", part_no);
            return DataEntityBase<Cst_Part>.CreateInstance(ora.ExecuteDataTable());
        }
        public static List<Cst_Part> SelectByCstNo_PartNo_All(string cst_no, string part_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select cst_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,part_no,part_name,edit_date,edit_emp from cst_part where cst_no = :cst_no and part_no = :part_no";
            ora.AddParameters(":cst_no", cst_no);
            ora.AddParameters(":part_no", part_no);
            return DataEntityBase<Cst_Part>.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion
        
    }
}
