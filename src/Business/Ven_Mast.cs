/*
 * Holds one vendor record from the ven_mast table, together with static Oracle queries that read
 * and write that table. The write methods bind each property to a named parameter and report
 * success as a bool. The read methods run a query and pass the resulting DataTable to
 * DataEntityBase<Ven_Mast>, which builds one instance or a list. Most list queries return only
 * ven_no plus a display column: ven_no padded to eight characters with ven_abbr appended. For
 * those results, the other properties are not read from the table. Insert_Rool runs on a provider
 * the caller passes in, and every other method creates its own with CreateOracleProvider.
 */
using System;
using System.Collections.Generic;


using System.Data;
using DataProvider;
using DataProvider.Entity;
using Interface;

namespace Components.Business
{
    /// <summary>
    /// One instance stands for one ven_mast row, and its property names follow the column names
    /// used in the SQL below.
    /// </summary>
    public class Ven_Mast : DataEntryBase<Ven_Mast>
    {
        public Ven_Mast()
        {
        }

        /// <summary>
        /// Hands the table and the row index to the base constructor; nothing is read in this body.
        /// </summary>
        public Ven_Mast(DataTable table, int rowIndex): base(table, rowIndex)
        {
        }
        public string Ven_No { get; set; }
        public string Ven_Name { get; set; }
        public string Ven_Abbr { get; set; }
        public string Boss { get; set; }
        public string Contact_Man { get; set; }
        public string Tel_No1 { get; set; }
        public string Tel_No2 { get; set; }
        public string Fax_No { get; set; }
        public decimal Pay_Days { get; set; }
        /// <summary>Ven_Addr_1</summary>
        public string Ven_Addr_1 { get; set; }
        /// <summary>Ven_Addr_2</summary>
        public string Ven_Addr_2 { get; set; }
        /// <summary>Zip_Code</summary>
        public decimal Zip_Code { get; set; }
        public string Bank { get; set; }
        public string Acco_No { get; set; }
        public string Tax_Id { get; set; }
        /// <summary>
        /// Neither Insert_Rool nor Update binds this value, because both set edit_date from kimdate
        /// inside the SQL, so a date set here is not written.
        /// </summary>
        public System.DateTime Edit_Date { get; set; }
        public string Edit_Emp { get; set; }
        public string Remarks { get; set; }
        public string Pay_Term { get; set; }
        public System.DateTime Currency { get; set; }
        /// <summary>
        /// SelectByStart lists rows where this is 'N' or 'S', and SelectByStop lists rows where it
        /// is null or 'Y'. A row with any other value appears in neither list.
        /// </summary>
        public string Stop { get; set; }
        public string Type_No { get; set; }
        public string Boss_Ext { get; set; }
        public string Boss_Mobie { get; set; }
        public string Contact_Ext { get; set; }
        public string Contact_Mobie { get; set; }
        /// <summary>Whether insert successfully ven_mast information or not</summary>
        public static bool Insert_Rool(IDataProvider ora, Ven_Mast ven)
        {
            // The edit_date column takes kimdate rather than a bind parameter. The pay_term,
            // currency and stop columns are not in this column list, so Pay_Term, Currency and
            // Stop are never sent by an insert.
            ora.Sql = @"insert into ven_mast(ven_no,ven_name,ven_abbr,boss,contact_man,tel_no1,tel_no2,fax_no,pay_days,ven_addr_1,ven_addr_2,zip_code,
                        bank,acco_no,tax_id,edit_date,edit_emp,remarks,type_no,boss_ext,boss_mobie,contact_ext,contact_mobie)
                        values(:ven_no,:ven_name,:ven_abbr,:boss,:contact_man,:tel_no1,:tel_no2,:fax_no,:pay_days,:ven_addr_1,:ven_addr_2,:zip_code,
                        :bank,:acco_no,:tax_id,kimdate,:edit_emp,:remarks,:type_no,:boss_ext,:boss_mobie,:contact_ext,:contact_mobie)";
            ora.AddParameters(":ven_no", ven.Ven_No);
            ora.AddParameters(":ven_name", ven.Ven_Name);
            ora.AddParameters(":ven_abbr", ven.Ven_Abbr);
            ora.AddParameters(":boss", ven.Boss);
            ora.AddParameters(":contact_man", ven.Contact_Man);
            ora.AddParameters(":tel_no1", ven.Tel_No1);
            ora.AddParameters(":tel_no2", ven.Tel_No2);
            ora.AddParameters(":fax_no", ven.Fax_No);
            ora.AddParameters(":pay_days", ven.Pay_Days);
            ora.AddParameters(":ven_addr_1", ven.Ven_Addr_1);
            ora.AddParameters(":ven_addr_2", ven.Ven_Addr_2);
            ora.AddParameters(":zip_code", ven.Zip_Code);
            ora.AddParameters(":bank", ven.Bank);
            ora.AddParameters(":acco_no", ven.Acco_No);
            ora.AddParameters(":tax_id", ven.Tax_Id);
            ora.AddParameters(":edit_emp", ven.Edit_Emp);
            ora.AddParameters(":remarks", ven.Remarks);
            ora.AddParameters(":type_no", ven.Type_No);
            ora.AddParameters(":boss_ext", ven.Boss_Ext);
            ora.AddParameters(":boss_mobie", ven.Boss_Mobie);
            ora.AddParameters(":contact_ext", ven.Contact_Ext);
            ora.AddParameters(":contact_mobie", ven.Contact_Mobie);

            // Returns whatever ExecuteSQLString reports. Unlike Update and Delete, this method
            // does not check an affected-row count.
            return ora.ExecuteSQLString();
        }
        /// <summary>Update ven_mast information and return a bool value</summary>
        public static bool Update(Ven_Mast ven)
        {
            // Every column except ven_no and edit_date is overwritten from the object, so a partly
            // filled object replaces the stored values with its own unset ones.
            IDataProvider ora = CreateOracleProvider();
            //update
            ora.Sql = @"update ven_mast set   
                                         ven_name = :ven_name,
                                         ven_abbr = :ven_abbr,
                                         boss = :boss,
                                         contact_man = :contact_man,
                                         tel_no1 = :tel_no1,
                                         tel_no2 = :tel_no2,
                                         fax_no = :fax_no,
                                         pay_days = :pay_days,
                                         ven_addr_1 = :ven_addr_1,
                                         ven_addr_2 = :ven_addr_2, 
                                         zip_code = :zip_code, 
                                         bank = :bank,
                                         acco_no = :acco_no,
                                         tax_id = :tax_id, 
                                         edit_date = kimdate, 
                                         edit_emp = :edit_emp,
                                         remarks = :remarks,
                                         pay_term = :pay_term, 
                                         currency = :currency, 
                                         stop = :stop,  
                                         type_no = :type_no,
                                         boss_ext = :boss_ext,
                                         boss_mobie = :boss_mobie,
                                         contact_ext = :contact_ext,
                                         contact_mobie = :contact_mobie 
                                         where ven_no = :ven_no";
            ora.AddParameters(":ven_no", ven.Ven_No);
            ora.AddParameters(":ven_name", ven.Ven_Name);
            ora.AddParameters(":ven_abbr", ven.Ven_Abbr);
            ora.AddParameters(":boss", ven.Boss);
            ora.AddParameters(":contact_man", ven.Contact_Man);
            ora.AddParameters(":tel_no1", ven.Tel_No1);
            ora.AddParameters(":tel_no2", ven.Tel_No2);
            ora.AddParameters(":fax_no", ven.Fax_No);
            ora.AddParameters(":pay_days", ven.Pay_Days);
            ora.AddParameters(":ven_addr_1", ven.Ven_Addr_1);
            ora.AddParameters(":ven_addr_2", ven.Ven_Addr_2);
            ora.AddParameters(":zip_code", ven.Zip_Code);
            ora.AddParameters(":bank", ven.Bank);
            ora.AddParameters(":acco_no", ven.Acco_No);
            ora.AddParameters(":tax_id", ven.Tax_Id);
            ora.AddParameters(":edit_emp", ven.Edit_Emp);
            ora.AddParameters(":remarks", ven.Remarks);
            ora.AddParameters(":pay_term", ven.Pay_Term);
            ora.AddParameters(":currency", ven.Currency);
            ora.AddParameters(":stop", ven.Stop);
            ora.AddParameters(":type_no", ven.Type_No);
            ora.AddParameters(":boss_ext", ven.Boss_Ext);
            ora.AddParameters(":boss_mobie", ven.Boss_Mobie);
            ora.AddParameters(":contact_ext", ven.Contact_Ext);
            ora.AddParameters(":contact_mobie", ven.Contact_Mobie);            
            // True only when exactly one row changed. An unknown ven_no gives 0, and two or more
            // rows sharing the ven_no give 2 or more; both cases return false.
            return (ora.ExecuteNonQuery() == 1);
        }
        public static bool Delete(string ven_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // Oracle accepts DELETE without FROM, so this removes the rows whose ven_no matches.
            ora.Sql = "delete ven_mast  where ven_no = :ven_no";
            ora.AddParameters(":ven_no", ven_no);
            // Uses the same exactly-one-row rule as Update, so a missing ven_no returns false.
            return (ora.ExecuteNonQuery() == 1);
        }
        public static Ven_Mast SelectByVenNo(string ven_no)
        {
            IDataProvider ora = CreateOracleProvider();

            // This is the only query here that selects a column for every property. That matters
            // before calling Update, which writes almost all of them back.
            ora.Sql = @"select ven_no,ven_name,ven_abbr,boss,contact_man,tel_no1,tel_no2,fax_no,pay_days,ven_addr_1,ven_addr_2,zip_code,
                        bank,acco_no,tax_id,edit_date,edit_emp,remarks,pay_term,currency,stop,type_no,boss_ext,boss_mobie,contact_ext,contact_mobie 
                        from ven_mast where ven_no = :ven_no";
            ora.AddParameters(":ven_no", ven_no);
            return DataEntityBase<Ven_Mast>.CreateInstance(ora.ExecuteDataTable());
        }


        public static List<Ven_Mast> SelectByAll()
        {
            IDataProvider ora = CreateOracleProvider();
            // With ven_no 'V01' and ven_abbr 'ABC', the padded column is 'V01' plus five spaces
            // plus 'ABC'. Oracle's rpad also cuts a ven_no longer than eight characters down to
            // its first eight.
            ora.Sql = "select ven_no,ven_name,rpad(ven_no,8,' ')||ven_abbr as ven_abbr from ven_mast order by ven_no";
            return DataEntityBase<Ven_Mast>.CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Ven_Mast> SelectByStart()
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select ven_no,ven_name,rpad(ven_no,8,' ')||ven_abbr as ven_abbr from ven_mast where stop = 'N' or stop = 'S' order by ven_no";
            return DataEntityBase<Ven_Mast>.CreateInstances(ora.ExecuteDataTable());
        }

        public static List<Ven_Mast> SelectByStop()
        {
            IDataProvider ora = CreateOracleProvider();
            // A null stop counts together with 'Y', so rows whose stop was never set appear in
            // this list.
            ora.Sql = "select ven_no,ven_name,rpad(ven_no,8,' ')||ven_abbr as ven_abbr from ven_mast where stop is null or stop = 'Y'  order by ven_no";
            return DataEntityBase<Ven_Mast>.CreateInstances(ora.ExecuteDataTable());
        }

        public static List<Ven_Mast> SelectByAll_Star()
        {
            IDataProvider ora = CreateOracleProvider();
            // The second branch adds a '*' row. UNION removes duplicates, so there is one '*' row
            // no matter how many vendors exist, and none at all if ven_mast is empty. Only ven_no
            // and ven_abbr are selected.
            ora.Sql = "select ven_no,rpad(ven_no,8,' ')||ven_abbr as ven_abbr from ven_mast union select '*' as ven_no,'*' as ven_abbr from ven_mast order by ven_no";
            return DataEntityBase<Ven_Mast>.CreateInstances(ora.ExecuteDataTable());
        }

        /// <returns></returns>
        public static List<Ven_Mast> SelectByAll_Purchase()
        {
            IDataProvider ora = CreateOracleProvider();
            // Only vendors that have at least one vend_account_s row are joined in. UNION
            // collapses a vendor with several accounts to one row and adds a single '*' row.
            ora.Sql = "select m.ven_no, rpad(m.ven_no,8,' ')||m.ven_abbr as ven_abbr from vend_account_s s, ven_mast m where s.ven_no = m.ven_no union select '*' as ven_no,'*' as ven_abbr from ven_mast order by ven_no";
            return DataEntityBase<Ven_Mast>.CreateInstances(ora.ExecuteDataTable());
        }

        public static List<Ven_Mast> SelectByPurchaseNoConfirm()
        {
            IDataProvider ora = CreateOracleProvider();
            // The pad string is two spaces, but rpad still pads to exactly eight characters. The
            // padded text is returned as ven_name and the plain abbreviation as ven_abbr. DISTINCT
            // keeps one row per vendor that has a purchase with confirm_mark 'Y' and at least one
            // detail line where over_mark is null.
            ora.Sql =
            "select distinct v.ven_no,rpad(v.ven_no,8,'  ')||v.ven_abbr ven_name,v.ven_abbr from ven_mast v,purchase_m m,purchase_d d where v.ven_no = m.ven_no and m.pur_no=d.pur_no and m.confirm_mark='Y' and d.over_mark is null order by ven_no";
            return DataEntityBase<Ven_Mast>.CreateInstances(ora.ExecuteDataTable());
        }
        public static List<Ven_Mast> SelectByVenAccount_S_Venmast()
        {
            IDataProvider ora = CreateOracleProvider();
            // The IN subquery lists each vendor once, however many vend_account_s rows it has.
            ora.Sql = "select ven_no,ven_name,rpad(ven_no,8,' ')||ven_abbr as ven_abbr from ven_mast where ven_no in (select ven_no from vend_account_s) order by ven_no";
            return DataEntityBase<Ven_Mast>.CreateInstances(ora.ExecuteDataTable());
        }

        public static List<Ven_Mast> SelectByProcess_UnFinish()
        {
            IDataProvider ora = CreateOracleProvider();
            // The first branch finds confirmed process orders that still have a detail line with
            // dlvd_mark null. The second finds confirmed process orders whose out_pro detail lines
            // still have over_mark null. UNION merges vendors found by both branches.
            ora.Sql =
                    @"select v.ven_no,rpad(v.ven_no,8,'  ')||v.ven_abbr ven_name 
                    from ven_mast v, process_m m,process_d d 
                    where v.ven_no = m.ven_no and m.pro_no = d.pro_no and m.confirm_mark = 'Y' and d.dlvd_mark is null 
                    union 
                    select distinct v.ven_no,rpad(v.ven_no,8,'  ')||v.ven_abbr ven_name 
                    from ven_mast v, process_m p,out_pro_m m,out_pro_d d 
                    where v.ven_no = p.ven_no and m.dlv_no=d.dlv_no and p.confirm_mark='Y' and d.over_mark is null and p.pro_no=m.pro_no";
            // The query has no ORDER BY, so the order of the list is not fixed. Only ven_no and
            // the padded ven_name are returned.
            return DataEntityBase<Ven_Mast>.CreateInstances(ora.ExecuteDataTable());
        }
        #region For RFC_508 2014.09.11
        public static Ven_Mast SelectByLikeVenNo(string cst_name)
        {
            IDataProvider ora = CreateOracleProvider();
            // LIKE uses the argument as given and adds no wildcards, so callers must put any % in
            // themselves; without one it is an exact match. rownum = 1 returns a single matching
            // row, and with no ordering, which row that is is not fixed.
            ora.Sql = "select ven_no,rpad(ven_no,8,' ') || ven_abbr as ven_abbr,stop  from ven_mast where ven_abbr like  :cst_no  and rownum = 1 ";
            // The cst_name argument is bound to :cst_no and compared with ven_abbr.
            ora.AddParameters(":cst_no", cst_name);
            return DataEntityBase<Ven_Mast>.CreateInstance(ora.ExecuteDataTable());
        }
        #endregion
        #region For RFC_508 2014.10.04
        public static List<Ven_Mast> SelectByLikeVenNo_All(string ven_name)
        {
            IDataProvider ora = CreateOracleProvider();
            // Uses the same LIKE match on ven_abbr with caller-supplied wildcards, but returns
            // every match ordered by ven_no.
            ora.Sql = "select ven_no,rpad(ven_no,8,' ') || ven_abbr as ven_abbr  from ven_mast where ven_abbr like  :ven_no order by ven_no";
            ora.AddParameters(":ven_no", ven_name);
            return DataEntityBase<Ven_Mast>.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion
    }//class
}//namespace
