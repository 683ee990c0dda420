/*
 * Stores and queries fin_out_fee rows keyed by sheet number, each tied to a customer that Cst_Mast
 * loads when the row is read. Insert derives two columns in SQL from amount, cost and delivery
 * fee, and Update later changes only the vehicle and fee fields. Queries filter by customer and
 * pay-date range, by date range alone, by sheet, by car name or not at all, and all are ordered by
 * sheet number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Interface;
using Components.Public;
using Components.Business;

namespace Components.Finance
{
    public class Fin_Out_Fee : DataEntryBase<Fin_Out_Fee>
    {
        public Fin_Out_Fee() { }
        public Fin_Out_Fee(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // Each row read costs one extra customer query. A null Cst_No in the row makes the
            // cast throw.
            cst_mast = Cst_Mast.SelectByCstNo((string)table.Rows[rowIndex]["Cst_No"]);
        }
        public string Sheet_No { get; set; }
        public Cst_Mast cst_mast { get; set; }
        public decimal Amount { get; set; }
        public DateTime Pay_Date { get; set; }
        public string Car_Name { get; set; }
        public decimal Deli_Fee { get; set; }
        public decimal Cost_Amt { get; set; }
        public decimal Mao_Li { get; set; }
        public decimal Jin_Li { get; set; }
        public string Car_No { get; set; }
        public static bool Update(Fin_Out_Fee ff)
        {
            IDataProvider provider = CreateOracleProvider();
            // Only car_name, car_no and deli_fee change; amount, cost_amt and the two columns
            // derived by Insert keep their stored values. Returns true only when exactly one sheet
            // matched.
            provider.Sql = "update fin_out_fee set car_name = :car_name,car_no = :car_no,deli_fee = :deli_fee where sheet_no = :sheet_no";
            provider.AddParameters(":sheet_no", ff.Sheet_No);
            provider.AddParameters(":car_name", ff.Car_Name);
            provider.AddParameters(":car_no", ff.Car_No);
            provider.AddParameters(":deli_fee", ff.Deli_Fee);
            return provider.ExecuteNonQuery() == 1;
        }
        public static bool Delete(string sheet_no)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "delete fin_out_fee where sheet_no = :sheet_no";
            provider.AddParameters(":sheet_no", sheet_no);
            // True only when exactly one row was removed, so an unknown sheet number yields false.
            return provider.ExecuteNonQuery() == 1;
        }
        public static bool Insert(Fin_Out_Fee ff)
        {
            IDataProvider provider = CreateOracleProvider();
            // mao_li and jin_li are computed by the database from the bound values, so ff.Mao_Li
            // and ff.Jin_Li are never read. For example, amount 1000, cost_amt 700 and deli_fee 50
            // give mao_li 300 and jin_li 250.
            provider.Sql = "insert into fin_out_fee(sheet_no,cst_no,amount,pay_date,car_name,deli_fee,cost_amt,mao_li,jin_li,car_no) values(:sheet_no,:cst_no,:amount,:pay_date,:car_name,:deli_fee,:cost_amt,:amount - :cost_amt,:amount - :cost_amt - :deli_fee,:car_no)";
            provider.AddParameters(":sheet_no", ff.Sheet_No);
            // ff.cst_mast must be set, otherwise reading its Cst_No throws.
            provider.AddParameters(":cst_no", ff.cst_mast.Cst_No);
            provider.AddParameters(":amount", ff.Amount);
            provider.AddParameters(":pay_date", ff.Pay_Date);
            provider.AddParameters(":car_name", ff.Car_Name);
            provider.AddParameters(":deli_fee", ff.Deli_Fee);
            provider.AddParameters(":cost_amt", ff.Cost_Amt);
            provider.AddParameters(":car_no", ff.Car_No);
            return provider.ExecuteNonQuery() == 1;
        }
        public static List<Fin_Out_Fee> SelectByCstNo_Dlvdate(string cst_no,DateTime dlv_date1,DateTime dlv_date2)
        {
            IDataProvider provider = CreateOracleProvider();
            // Both the column and the bounds are reduced to yyyymmdd text, so the range covers
            // whole days inclusively and ignores times. A payment at 18:30 on dlv_date2 still
            // matches even when dlv_date2 is midnight. The fixed-width text sorts in date order,
            // which lets between compare strings.
            provider.Sql = "select sheet_no,cst_no,amount,pay_date,car_name,deli_fee,cost_amt,mao_li,jin_li,car_no from fin_out_fee where cst_no = :cst_no and to_char(pay_date,'yyyymmdd') between to_char(:dlv_date1,'yyyymmdd') and to_char(:dlv_date2,'yyyymmdd') order by sheet_no";
            provider.AddParameters(":cst_no", cst_no);
            provider.AddParameters(":dlv_date1", dlv_date1);
            provider.AddParameters(":dlv_date2", dlv_date2);
            return CreateInstances(provider.ExecuteDataTable());
        }
        public static List<Fin_Out_Fee> SelectByDlvdate(DateTime dlv_date1,DateTime dlv_date2)
        {
            IDataProvider provider = CreateOracleProvider();
            // Uses the same inclusive, day-level range as SelectByCstNo_Dlvdate, but across all
            // customers.
            provider.Sql = "select sheet_no,cst_no,amount,pay_date,car_name,deli_fee,cost_amt,mao_li,jin_li,car_no  from fin_out_fee where to_char(pay_date,'yyyymmdd') between to_char(:dlv_date1,'yyyymmdd') and to_char(:dlv_date2,'yyyymmdd') order by sheet_no";
            provider.AddParameters(":dlv_date1", dlv_date1);
            provider.AddParameters(":dlv_date2", dlv_date2);
            return CreateInstances(provider.ExecuteDataTable());
        }
        public static Fin_Out_Fee SelectBySheetNo(string sheet_no)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select sheet_no,cst_no,amount,pay_date,car_name,deli_fee,cost_amt,mao_li,jin_li,car_no  from fin_out_fee where sheet_no = :sheet_no ";
            provider.AddParameters(":sheet_no", sheet_no);
            return CreateInstance(provider.ExecuteDataTable());
        }
        public static List<Fin_Out_Fee> SelectByCarName(string car_name)
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select sheet_no,cst_no,amount,pay_date,car_name,deli_fee,cost_amt,mao_li,jin_li,car_no  from fin_out_fee where car_name = :car_name order by sheet_no";
            provider.AddParameters(":car_name", car_name);
            return CreateInstances(provider.ExecuteDataTable());
        }
        public static List<Fin_Out_Fee> SelectByAll()
        {
            IDataProvider provider = CreateOracleProvider();
            provider.Sql = "select sheet_no,cst_no,amount,pay_date,car_name,deli_fee,cost_amt,mao_li,jin_li,car_no  from fin_out_fee order by sheet_no";
            return CreateInstances(provider.ExecuteDataTable());
        }
    }
}
