/*
 * Inserts one row into Cst_Retn_C for a return number and a process, with retn_date stamped from
 * kimdate. Rows built from a DataTable load their return header through Cst_Retn_M.SelectByRetnNo
 * using the Retn_No column. Insert_Rool turns any exception into false, while Insert_Message
 * returns "T" or the exception's message.
 */
using System;
using Interface;
using Components.Public;
using DataProvider.Entity;

namespace Components.Business
{
    public class Cst_Retn_C :DataEntryBase<Cst_Retn_C>
    {
        public Cst_Retn_C() { }
        public Cst_Retn_C(System.Data.DataTable table,int rowIndex) : base(table,rowIndex) 
        {
            cst_retn_m = Cst_Retn_M.SelectByRetnNo((string)table.Rows[rowIndex]["Retn_No"]);
        }
        public Cst_Retn_M cst_retn_m { get; set; }
        public string Process { get; set; }
        public DateTime Retn_Date { get; set; }
        /// <summary>
        /// OracleException is caught before the general Exception, because the more specific catch
        /// must come first. Both cases return false. A null cst_retn_m ends up in the second catch.
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, Cst_Retn_C crc)
        {
            try
            {
                ora.Sql = "insert into Cst_Retn_C(retn_no,process,retn_date) values(:retn_no,:process,kimdate)";
                ora.AddParameters(":retn_no", crc.cst_retn_m.Retn_No);
                ora.AddParameters(":process", crc.Process);
                return ora.ExecuteSQLString();
            }
            catch (System.Data.OracleClient.OracleException)
            {
                return false;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// ExecuteSQLString's result is discarded, so "T" means only that no exception was thrown.
        /// </summary>
        public static string Insert_Message(IDataProvider ora, Cst_Retn_C crc)
        {
            try
            {
                ora.Sql = "insert into Cst_Retn_C(retn_no,process,retn_date) values(:retn_no,:process,kimdate)";
                ora.AddParameters(":retn_no", crc.cst_retn_m.Retn_No);
                ora.AddParameters(":process", crc.Process);
                ora.ExecuteSQLString();
                return "T";
            }
            catch (System.Data.OracleClient.OracleException e)
            {
                return e.Message;
            }
            catch (System.Exception e)
            {
                return e.Message;
            }
        }



    }
}
