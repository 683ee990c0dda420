/*
 * Records and queries rows of pdc_process, each pairing a pdc_0 and a pdc_1 with an old_fin_no and
 * a new_fin_no. Insert is the only write. The selects filter on different subsets of those four
 * columns, and every one sorts by pdc_0, pdc_1, old_fin_no, new_fin_no, so every list comes back
 * in the same order. Each method opens its own provider through CreateOracleHQ and shares no state
 * with the others.
 */
using System;
using System.Collections.Generic;

using DataProvider.Entity;
using Interface;

namespace Components.Dictionary
{
    /// <summary>
    /// 规格工序关系
    /// </summary>
    public class Pdc_Process : DataEntryBase<Pdc_Process>
    {
        public Pdc_Process()
        {
        }

        public Pdc_Process(System.Data.DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            
        }

        public string Pdc_0 { get; set; }

        public string Pdc_1 { get; set; }

        /// <summary>
        /// The fin_no arguments of SelectByFin_No and the two Finno selects are compared against
        /// this column, not New_Fin_No.
        /// </summary>
        public string Old_Fin_No { get; set; }

        public string New_Fin_No { get; set; }






        /// <summary>
        /// Writes all four columns exactly as given and returns true only when exactly one row was
        /// inserted. No method in this class changes or removes a row afterwards.
        /// </summary>
        public static bool Insert(Pdc_Process pp)
        {
            IDataProvider idp;
            idp = Pdc_Process.CreateOracleHQ();
            idp.Sql = "insert into pdc_process(pdc_0,pdc_1,old_fin_no,new_fin_no) values(:pdc_0,:pdc_1,:old_fin_no,:new_fin_no)";
            idp.AddParameters(":pdc_0", pp.Pdc_0);
            idp.AddParameters(":pdc_1", pp.Pdc_1);
            idp.AddParameters(":old_fin_no", pp.Old_Fin_No);
            idp.AddParameters(":new_fin_no", pp.New_Fin_No);
            return idp.ExecuteNonQuery() == 1;
        }
        /// <summary>
        /// Every pairing for one pdc_0, across all pdc_1 values and both process columns.
        /// </summary>
        public static List<Pdc_Process> SelectByPdc_0(string pdc_0)
        {
            IDataProvider idp = Pdc_Process.CreateOracleHQ();
            idp.Sql = "select pdc_0,pdc_1,old_fin_no,new_fin_no from pdc_process where pdc_0 = :pdc_0 order by pdc_0,pdc_1,old_fin_no,new_fin_no";
            idp.AddParameters(":pdc_0", pdc_0);
            return Pdc_Process.CreateInstances(idp.ExecuteDataTable());
        }
        /// <summary>
        /// Every pairing for one pdc_1, regardless of pdc_0.
        /// </summary>
        public static List<Pdc_Process> SelectByPdc_1(string pdc_1)
        {
            IDataProvider idp = Pdc_Process.CreateOracleHQ();
            idp.Sql = "select pdc_0,pdc_1,old_fin_no,new_fin_no from pdc_process where pdc_1 = :pdc_1" +
                " order by pdc_0,pdc_1,old_fin_no,new_fin_no";
            idp.AddParameters(":pdc_1", pdc_1);
            return Pdc_Process.CreateInstances(idp.ExecuteDataTable());
        }
        /// <summary>
        /// Filters on old_fin_no; SelectByNew_Fin_No covers the new_fin_no side.
        /// </summary>
        public static List<Pdc_Process> SelectByFin_No(String fin_no)
        {
            IDataProvider idp = Pdc_Process.CreateOracleHQ();
            idp.Sql = "select pdc_0,pdc_1,old_fin_no,new_fin_no" +
                " from pdc_process where old_fin_no = :fin_no" +
                " order by pdc_0,pdc_1,old_fin_no,new_fin_no";
            idp.AddParameters(":fin_no", fin_no);
            return Pdc_Process.CreateInstances(idp.ExecuteDataTable());
        }
        /// <summary>
        /// Filters on new_fin_no, the counterpart of SelectByFin_No.
        /// </summary>
        public static List<Pdc_Process> SelectByNew_Fin_No(String new_fin_no)
        {
            IDataProvider idp = Pdc_Process.CreateOracleHQ();
            idp.Sql = "select pdc_0,pdc_1,old_fin_no,new_fin_no" +
                " from pdc_process where new_fin_no = :new_fin_no" +
                " order by pdc_0,pdc_1,old_fin_no,new_fin_no";
            idp.AddParameters(":new_fin_no", new_fin_no);
            return Pdc_Process.CreateInstances(idp.ExecuteDataTable());
        }
        /// <summary>
        /// Both pdc_0 and pdc_1 must match exactly; the parameters are added in the order the SQL
        /// names them, pdc_1 first.
        /// </summary>
        public static List<Pdc_Process> SelectByPdc_0_1(String pdc_0, String pdc_1)
        {
            IDataProvider idp = Pdc_Process.CreateOracleHQ();
            idp.Sql = "select pdc_0,pdc_1,old_fin_no,new_fin_no from pdc_process where pdc_1 = :pdc_1 and pdc_0 = :pdc_0" +
                " order by pdc_0,pdc_1,old_fin_no,new_fin_no";
            idp.AddParameters(":pdc_1", pdc_1);
            idp.AddParameters(":pdc_0", pdc_0);
            return Pdc_Process.CreateInstances(idp.ExecuteDataTable());
        }
        /// <summary>
        /// Narrows SelectByPdc_0_1 further by old_fin_no, which the fin_no argument is compared
        /// against.
        /// </summary>
        public static List<Pdc_Process> SelectByPdc_0_1_Finno(String pdc_0, String pdc_1, String fin_no)
        {
            IDataProvider idp = Pdc_Process.CreateOracleHQ();
            idp.Sql = "select pdc_0,pdc_1,old_fin_no,new_fin_no from pdc_process where pdc_1 = :pdc_1 and pdc_0 = :pdc_0 and old_fin_no = :fin_no" +
                " order by pdc_0,pdc_1,old_fin_no,new_fin_no";
            idp.AddParameters(":pdc_1", pdc_1);
            idp.AddParameters(":pdc_0", pdc_0);
            idp.AddParameters(":fin_no", fin_no);
            return Pdc_Process.CreateInstances(idp.ExecuteDataTable());
        }
        /// <summary>
        /// All four columns must match, so a non-empty list shows that this exact pairing is
        /// already stored, which callers can test before Insert.
        /// </summary>
        public static List<Pdc_Process> SelectByPdc_0_1_Finno_New(String pdc_0, String pdc_1, String fin_no,String new_fin_no)
        {
            IDataProvider idp = Pdc_Process.CreateOracleHQ();
            idp.Sql = "select pdc_0,pdc_1,old_fin_no,new_fin_no from pdc_process where pdc_1 = :pdc_1 and pdc_0 = :pdc_0 and old_fin_no = :fin_no and new_fin_no = :new_fin_no" +
                " order by pdc_0,pdc_1,old_fin_no,new_fin_no";
            idp.AddParameters(":pdc_1", pdc_1);
            idp.AddParameters(":pdc_0", pdc_0);
            idp.AddParameters(":fin_no", fin_no);
            idp.AddParameters(":new_fin_no", new_fin_no);
            return Pdc_Process.CreateInstances(idp.ExecuteDataTable());
        }
        /// <summary>
        /// The whole table, with no filter.
        /// </summary>
        public static List<Pdc_Process> SelectByAll()
        {
            IDataProvider idp = Pdc_Process.CreateOracleHQ();
            idp.Sql = "select pdc_0,pdc_1,old_fin_no,new_fin_no from pdc_process order by pdc_0,pdc_1,old_fin_no,new_fin_no";
            return Pdc_Process.CreateInstances(idp.ExecuteDataTable());
        }
    }
}
