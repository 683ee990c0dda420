/*
 * Maps the detail lines of a return, stored in ven_retn_d. Each line carries its Ven_Retn_M
 * header, a store, quantity, price, amount and five Pdc fields. Insert_Rool writes one line
 * through a provider the caller passes in. SelectByRetnNo opens its own provider and turns each
 * returned row into an object through the DataTable constructor, which queries the header in turn.
 */
using System.Collections.Generic;
using System.Data;
using DataProvider;
using DataProvider.Entity;
using Interface;
using Components.Public;

namespace Components.Business
{
    public class Ven_Retn_D : PdcInfo_Base<Ven_Retn_D>
    {
        #region 属性
        public Ven_Retn_D() { }

        public Ven_Retn_D(DataTable table, int rowIndex) : base(table, rowIndex)
        {
            // Runs one Ven_Retn_M.SelectByRetn_No query per row, so loading n lines issues n extra
            // header queries. The Retn_No cell must hold a string, because a DBNull makes the cast
            // throw.
            ven_retn_m = Ven_Retn_M.SelectByRetn_No((string)table.Rows[rowIndex]["Retn_No"]);
        }
        private Ven_Retn_M _ven_retn_m;
        public Ven_Retn_M ven_retn_m
        {
            get{return _ven_retn_m;}
            set{_ven_retn_m = value;}
        }
        public string Store_No { get; set; }
        public decimal Qty { get; set; }
        public decimal Price { get; set; }
        public decimal Amount { get; set; }
        public string Pdc_0 { get; set; }
        public string Pdc_1 { get; set; }
        public string Pdc_2 { get; set; }
        public string Pdc_3 { get; set; }
        public string Pdc_4 { get; set; }
        public string Fin_No { get; set; }
        #endregion
        #region 添加insert 
        public static bool Insert_Rool(IDataProvider ora, Ven_Retn_D isd)
        {
            ora.Sql = "insert into ven_retn_d(retn_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,price,amount)"
                      + " values(:retn_no,:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:store_no,:qty,:price,:amount)";
            // The header must already be set, because a null ven_retn_m throws before any SQL
            // runs.
            ora.AddParameters(":retn_no",isd.ven_retn_m.Retn_No);
            ora.AddParameters(":pdc_0",isd.Pdc_0);
            ora.AddParameters(":pdc_1",isd.Pdc_1);
            ora.AddParameters(":pdc_2",isd.Pdc_2);
            ora.AddParameters(":pdc_3",isd.Pdc_3);
            ora.AddParameters(":pdc_4",isd.Pdc_4);
            ora.AddParameters(":fin_no",isd.Fin_No);
            ora.AddParameters(":store_no",isd.Store_No);
            ora.AddParameters(":qty",isd.Qty);
            ora.AddParameters(":price",isd.Price);
            // Amount is stored as supplied; nothing here derives it from Qty and Price.
            ora.AddParameters(":amount",isd.Amount);
            return ora.ExecuteSQLString();
        }

        #endregion

        #region Select
      

        public static List<Ven_Retn_D> SelectByRetnNo(string retn_no)
        {
             IDataProvider ora =CreateOracleProvider();
             ora.Sql = "select retn_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,qty,price,amount from ven_retn_d where retn_no = :retn_no";
             ora.AddParameters(":retn_no",retn_no);
             return CreateInstances(ora.ExecuteDataTable()); 
        }
        #endregion
    }

}
