/*
 * Maps the process_m table, where each object is a process header with a vendor, staff, addresses,
 * dates and a confirm mark. Insert_Rool writes on a provider the caller owns, while Delete,
 * Update_Audit and the Select methods each open their own. The Select methods filter by status,
 * date range, vendor or number and turn the result table into objects, each of which loads its
 * Ven_Mast by ven_no. SelectByDateStatus builds on SelectByDate, and SelectByUse_Out joins
 * process_d to find headers that are still owed quantity.
 */
using System;
using System.Collections.Generic;
using DataProvider.Entity;
using System.Data;
using Components.Dictionary;
using Interface;
using Components.Business;

namespace Components.Business
{
   public class Process_M:DataEntryBase<Process_M>
    {
       public Process_M() { }
       public Process_M(DataTable table, int rowIndex)
           : base(table, rowIndex)
       {
           // Uses as rather than a cast, so a DBNull ven_no yields null instead of throwing; rows
           // from SelectByStatus_UnVen have such a null ven_no.
           ven_mast = Ven_Mast.SelectByVenNo(table.Rows[rowIndex]["Ven_No"] as string);
       }

       public string Pro_No { get; set; }

       public Ven_Mast ven_mast { get; set; }

       public string Pro_Emp { get; set; }

       public DateTime Pro_Date { get; set; }

       public string Dlvd_Addr { get; set; }

       public string Retn_Addr { get; set; }

       public DateTime Retn_Date { get; set; }

       public string Remarks { get; set; }

       public string Confirm_Mark { get; set; }

       public string Approve_Emp { get; set; }

       public string Edit_Emp { get; set; }

       public DateTime Edit_Date { get; set; }

       public static bool Insert_Rool(IDataProvider ora, Process_M pm)
       {
           // pro_date and edit_date come from kimdate in the SQL, so Pro_Date and Edit_Date on the
           // object are not sent; retn_date is bound from Retn_Date.
           ora.Sql = "insert into process_m(pro_no,ven_no,pro_emp,pro_date,dlvd_addr,retn_addr,retn_date,remarks,edit_emp,edit_date) values(:pro_no,:ven_no,:pro_emp,kimdate,:dlvd_addr,:retn_addr,:retn_date,:remarks,:edit_emp,kimdate)";
           ora.AddParameters(":pro_no", pm.Pro_No);
           ora.AddParameters(":pro_emp", pm.Pro_Emp);
           ora.AddParameters(":ven_no", pm.ven_mast.Ven_No);
           ora.AddParameters(":dlvd_addr", pm.Dlvd_Addr);
           ora.AddParameters(":retn_addr", pm.Retn_Addr);
           ora.AddParameters(":remarks", pm.Remarks);
           ora.AddParameters(":retn_date", pm.Retn_Date);
           ora.AddParameters(":edit_emp", pm.Edit_Emp);
           return ora.ExecuteSQLString();
       }

       public static bool Delete(string pro_no)
       {
           IDataProvider ora = DataEntryBase<Process_M>.CreateOracleProvider();
           ora.Sql = "delete Process_M where pro_no = :pro_no";
           ora.AddParameters(":pro_no", pro_no);
           // Returns true only when exactly one row was deleted; a pro_no that is missing, or one
           // that matches several rows, gives false.
           return ora.ExecuteNonQuery() == 1;
       }

       public static bool Update_Audit(Process_M pm)
       {
           IDataProvider ora = DataEntryBase<Process_M>.CreateOracleProvider();
           // Approve_Emp is bound under the name audit_emp and edit_date is set from kimdate; the
           // result is true only when exactly one row is updated.
           ora.Sql = "update Process_M set approve_emp = :audit_emp,confirm_mark = :confirm_mark,edit_emp = :edit_emp, edit_date = kimdate where pro_no = :pro_no";
           ora.AddParameters(":pro_no", pm.Pro_No);
           ora.AddParameters(":audit_emp", pm.Approve_Emp);
           ora.AddParameters(":confirm_mark", pm.Confirm_Mark);
           ora.AddParameters(":edit_emp", pm.Edit_Emp);
           return ora.ExecuteNonQuery() == 1;
       }

       public static List<Process_M> SelectByAll()
       {
           IDataProvider ora = DataEntryBase<Process_M>.CreateOracleProvider();
           // The column lists here and in SelectByStatus, SelectByStatus_UnVen and SelectByVenNo
           // leave out confirm_mark.
           ora.Sql = "select pro_no,ven_no,pro_emp,pro_date,dlvd_addr,retn_addr,retn_date,remarks,edit_emp,edit_date,approve_emp from Process_M";
           return CreateInstances(ora.ExecuteDataTable());
       }

       public static List<Process_M> SelectByStatus(string status)
       {
           IDataProvider ora = DataEntryBase<Process_M>.CreateOracleProvider();
           ora.Sql = "select pro_no,ven_no,pro_emp,pro_date,dlvd_addr,retn_addr,retn_date,remarks,edit_emp,edit_date,approve_emp from Process_M where confirm_mark = :confirm_mark";
           ora.AddParameters(":confirm_mark", status);
           return CreateInstances(ora.ExecuteDataTable());
       }

       public static List<Process_M> SelectByStatus_UnVen(string status)
       {
           IDataProvider ora = DataEntryBase<Process_M>.CreateOracleProvider();
           ora.Sql = "select pro_no,ven_no,pro_emp,pro_date,dlvd_addr,retn_addr,retn_date,remarks,edit_emp,edit_date,approve_emp from Process_M where confirm_mark = :confirm_mark and   ven_no is null";
           ora.AddParameters(":confirm_mark", status);
           return CreateInstances(ora.ExecuteDataTable());
       }

       public static Process_M SelectByProNo(string pro_no)
       {
           IDataProvider ora = DataEntryBase<Process_M>.CreateOracleProvider();
           ora.Sql = "select  pro_no,ven_no,pro_emp,pro_date,dlvd_addr,retn_addr,retn_date,remarks,edit_emp,edit_date,approve_emp,confirm_mark  from Process_M where pro_no = :pro_no";
           ora.AddParameters(":pro_no", pro_no);
           return CreateInstance(ora.ExecuteDataTable());
       }

       public static List<Process_M> SelectByDate(DateTime d1,DateTime d2)
       {
           IDataProvider ora = DataEntryBase<Process_M>.CreateOracleProvider();
           // Both sides are reduced to yyyymmdd strings, so the time of day is ignored and both
           // end days are inclusive. A record stamped late on d2's day still matches, and these
           // fixed-width digit strings sort the same way the dates do.
           ora.Sql = "select pro_no,ven_no,pro_emp,pro_date,dlvd_addr,retn_addr,retn_date,remarks,edit_emp,edit_date,approve_emp,confirm_mark from Process_M where to_char(pro_date,'yyyymmdd') between to_char(:d1,'yyyymmdd') and to_char(:d2,'yyyymmdd')";
           ora.AddParameters(":d1",d1);
           ora.AddParameters(":d2",d2);
           return CreateInstances(ora.ExecuteDataTable());

       }

       /// <summary>
       /// The comparison with status works because SelectByDate includes confirm_mark in its
       /// columns; every row in the date range is fetched first, then filtered in memory.
       /// </summary>
       public static List<Process_M> SelectByDateStatus(DateTime d1,DateTime d2,string status)
       {
           List<Process_M> list = new List<Process_M>();
           List<Process_M> pm = Process_M.SelectByDate(d1,d2);
           foreach (Process_M m in pm)
           {
               if (m.Confirm_Mark == status)
                   list.Add(m);
           }
           return list;
       }

       public static List<Process_M> SelectByVenNo(string ven_no)
       {
           IDataProvider ora = DataEntryBase<Process_M>.CreateOracleProvider();
           ora.Sql = "select pro_no,ven_no,pro_emp,pro_date,dlvd_addr,retn_addr,retn_date,remarks,edit_emp,edit_date,approve_emp from Process_M where ven_no = :ven_no order by pro_date desc";
           ora.AddParameters(":ven_no", ven_no);
           return CreateInstances(ora.ExecuteDataTable());
       }

       public static List<Process_M> SelectByUse_Out()
       {
           IDataProvider ora = DataEntryBase<Process_M>.CreateOracleProvider();
           // Picks confirmed headers (confirm_mark 'Y') that have at least one detail with
           // dlvd_mark 'N' and a positive pro_qty minus dlvd_qty minus stockup_qty. For example,
           // 100 - 60 - 30 = 10 qualifies and 100 - 60 - 40 = 0 does not; each qualifying header
           // is returned once, with only pro_no and ven_no.
           ora.Sql = "select distinct m.pro_no,m.ven_no from process_d d,process_m m where d.dlvd_mark = 'N' and m.confirm_mark = 'Y' and d.pro_qty - d.dlvd_qty - d.stockup_qty > 0 and m.pro_no = d.pro_no order by pro_no desc";
           return CreateInstances(ora.ExecuteDataTable());
       }

    }
}
