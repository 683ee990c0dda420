/*
 * Maps out_pro_m, the header of a delivery note, which points to a processing order by pro_no and
 * to a vendor by ven_no. The row constructor loads both of those through their own queries. The
 * two last queries treat a note as open when its confirm_mark is 'Y' and at least one of its
 * out_pro_d lines still has a null over_mark.
 */
using System;
using System.Collections.Generic;
using DataProvider.Entity;
using Interface;
using System.Data;

namespace Components.Business
{
    public class Out_Pro_M : DataEntryBase<Out_Pro_M>
    {
        public Out_Pro_M() { }

        /// <summary>
        /// This constructor itself reads only Pro_No and Ven_No from the row. Each must be a
        /// non-null string or the cast throws.
        /// </summary>
        public Out_Pro_M(DataTable table,int rowIndex) :base(table,rowIndex) {
            this.process_m = Process_M.SelectByProNo((string)table.Rows[rowIndex]["Pro_No"]);
            this.ven_mast = Ven_Mast.SelectByVenNo((string)table.Rows[rowIndex]["Ven_No"]);
        }

        public string Dlv_No { get; set; }
        public DateTime Dlv_Date { get; set; }
        public string Destination { get; set; }
        public Ven_Mast ven_mast { get; set; }
        public string Confirm_Mark { get; set; }
        public string Remarks { get; set; }
        public Process_M process_m { get; set; }
        public string Pro_No { get; set; }

 
        /// <summary>
        /// Adds a header on the caller's provider. dlv_date takes kimdate from the SQL text rather
        /// than a parameter, so Dlv_Date is never written, and confirm_mark is not inserted.
        /// ven_mast and process_m must be non-null.
        /// </summary>
        public static bool  Insert_Rool(IDataProvider ora,Out_Pro_M om)
        {
            //插入主表
            ora.Sql = "insert into out_pro_m"
                     + "(dlv_no,dlv_date,destination,"
                     + "ven_no,pro_no,remarks)"
                     + " values("
                     + ":dlv_no,kimdate,:destination,:ven_no,:pro_no,:remarks)";
            ora.AddParameters(":dlv_no", om.Dlv_No);
            ora.AddParameters(":destination", om.Destination);
            ora.AddParameters(":ven_no", om.ven_mast.Ven_No);
            ora.AddParameters(":pro_no", om.process_m.Pro_No);
            ora.AddParameters(":remarks", om.Remarks);
           return ora.ExecuteSQLString();
        }

       /// <summary>
       /// Returns one header by note number, with every stored column including confirm_mark.
       /// </summary>
       public static Out_Pro_M SelectByDlvNo(string dlv_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select " 
                    + "dlv_no,"
                    + "dlv_date,"
                    + "destination,"
                    + "ven_no,"
                    + "pro_no,"
                    + "remarks,"
                    + "confirm_mark "  
                    + "from out_pro_m where dlv_no = :dlv_no";
            ora.AddParameters(":dlv_no", dlv_no);
            return DataEntityBase<Out_Pro_M>.CreateInstance(ora.ExecuteDataTable());
        }

        public static List<Out_Pro_M> SelectByProNo(string pro_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select "
                    + "dlv_no,"
                    + "dlv_date,"
                    + "destination,"
                    + "ven_no,"
                    + "pro_no,"
                    + "remarks,"
                    + "confirm_mark "
                    + "from out_pro_m where pro_no = :pro_no";
            ora.AddParameters(":pro_no", pro_no);
            return DataEntityBase<Out_Pro_M>.CreateInstances(ora.ExecuteDataTable());
        }


        public static List<Out_Pro_M> SelectByOutMade()
        { 
            //SelectByOutMade返加已发织加工单的，且未返的工号
           IDataProvider ora = CreateOracleProvider();
           // The rows hold only dlv_no, ven_no and pro_no. distinct collapses the many open lines
           // of one note into one row per note.
           ora.Sql = "select distinct m.dlv_no,ven_no,pro_no " +
                      " from out_pro_m m,out_pro_d d where"+
                      " m.dlv_no = d.dlv_no and"+
                      " m.confirm_mark ='Y' and"+
                      " d.over_mark is null ";
            return DataEntityBase<Out_Pro_M>.CreateInstances(ora.ExecuteDataTable());
        }

        /// <summary>
        /// Returns the processing orders of one vendor that still have open lines. The rows carry
        /// only pro_no and ven_no, and distinct leaves one row per order.
        /// </summary>
        public static List<Out_Pro_M> SelectByUnfinish(string ven_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select distinct m.pro_no,ven_no from out_pro_m m,out_pro_d d where "
                    + "m.confirm_mark ='Y' and "
                    + "d.over_mark is null and "
                    + "m.dlv_no=d.dlv_no and m.ven_no = :ven_no";
            ora.AddParameters(":ven_no", ven_no);
            return DataEntityBase<Out_Pro_M>.CreateInstances(ora.ExecuteDataTable());
        }
    }
}
