/*
 * Reads and writes the detail lines of stk_up_d, each keyed by up_no plus the pdc_0 to pdc_4 and
 * fin_no columns. Insert and update take the caller's provider and read the key values from the
 * header object and from the wir_kind, pdc_kind, pdc_size and fin_mast objects inherited from the
 * base class; reads create their own provider. Loading a row calls Stk_Up_M.SelectByUpNo, which in
 * turn loads its Stk_Job_M, so each detail returned by a list query costs two extra queries. The
 * two _Price queries add price_kind and price_pro from process_d, and no write here stores these
 * back.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Interface;
using DataProvider.Entity;
namespace Components.Business
{
	/// <summary>
	/// Stk_Up_D 的摘要说明
	/// </summary>
	public class Stk_Up_D:Components.Public.PdcInfo_Base<Stk_Up_D>
	{
		#region 构造函数
        public Stk_Up_D() { }
        public Stk_Up_D(DataTable table, Int32 rowIndex)	: base(table, rowIndex)
        {
            // Every row handed to this constructor must have a non-null Up_No column, because a
            // DBNull value fails the (String) cast; every select below includes up_no for this
            // reason.
            stk_up_m = Stk_Up_M.SelectByUpNo((String)table.Rows[rowIndex]["Up_No"]);
        }
		#endregion
		#region 自动生成
        public Stk_Up_M stk_up_m { get; set; }
        public Decimal Qty { get; set; }
        public Decimal Weight { get; set; }
        public Decimal Cost { get; set; }
        public Decimal Price { get; set; }
        public String Status { get; set; }
        public Decimal Real_Qty { get; set; }
        public Decimal Real_Weight { get; set; }
        /// <summary>
        /// Filled only by SelectByUpNo_Price and SelectByUpNo_Price_Retn. The other selects do not
        /// return these columns, and Insert_Rool and Update_Rool do not write them.
        /// </summary>
        public String price_kind { get; set; }
        public Decimal price_pro { get; set; }
		#endregion

        #region 增加上车单明细
        /// <summary>
        /// 增加上车单明细
        /// </summary>
        /// <param name="ora"></param>
        /// <param name="sd"></param>
        /// <returns></returns>
        public static Boolean Insert_Rool(IDataProvider ora, Stk_Up_D sd)
        {
            // sd.stk_up_m, wir_kind, pdc_kind, pdc_size and fin_mast are dereferenced without a
            // null test, so if any of them is missing, the call throws before the statement runs.
            ora.Sql = "insert into stk_up_d(up_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,weight,cost,price,status,real_qty,real_weight) values(:up_no,:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:qty,:weight,:cost,:price,:status,:real_qty,:real_weight)";
            ora.AddParameters(":up_no", sd.stk_up_m.Up_No);
            ora.AddParameters(":pdc_0", sd.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", sd.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", sd.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", sd.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", sd.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", sd.fin_mast.Fin_No);
            ora.AddParameters(":qty", sd.Qty);
            ora.AddParameters(":weight", sd.Weight);
            ora.AddParameters(":cost", sd.Cost);
            ora.AddParameters(":price", sd.Price);
            ora.AddParameters(":status", sd.Status);
            ora.AddParameters(":real_qty", sd.Real_Qty);
            ora.AddParameters(":real_weight", sd.Real_Weight);
            return ora.ExecuteSQLString();
        }
        #endregion

        #region 修改上车单
        /// <summary>
        /// 修改上车单
        /// </summary>
        /// <param name="ora"></param>
        /// <param name="sd"></param>
        /// <returns></returns>
        public static Boolean Update_Rool(IDataProvider ora, Stk_Up_D sd)
        {
            // Finds the row by all seven key columns and rewrites only status, the real
            // quantities, price and cost, so qty and weight keep their inserted values. If no row
            // matches, nothing changes, and the provider decides what ExecuteSQLString returns in
            // that case.
            ora.Sql = "update stk_up_d set status  = :status,real_qty = :real_qty,real_weight = :real_weight,price = :price,cost = :cost where up_no = :up_no and  pdc_0 = :pdc_0 and  pdc_1 = :pdc_1 and  pdc_2 = :pdc_2 and  pdc_3 = :pdc_3 and  pdc_4 = :pdc_4 and fin_no = :fin_no ";
            ora.AddParameters(":up_no", sd.stk_up_m.Up_No);
            ora.AddParameters(":pdc_0", sd.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", sd.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", sd.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", sd.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", sd.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", sd.fin_mast.Fin_No);
            ora.AddParameters(":status", sd.Status);
            ora.AddParameters(":real_qty", sd.Real_Qty);
            ora.AddParameters(":real_weight", sd.Real_Weight);
            ora.AddParameters(":price", sd.Price);
            ora.AddParameters(":cost", sd.Cost);
            return ora.ExecuteSQLString();
        }
        #endregion

        #region 按上车单——状态查询上车单明细列表
        /// <summary>
        /// 按上车单——状态查询上车单明细列表
        /// </summary>
        /// <param name="up_no"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public static List<Stk_Up_D> SelectByUpNo_Status(String up_no, String status)
        {
            IDataProvider ora = CreateOracleProvider();
            // status is a set of letters: a line is returned when its own status occurs inside
            // that set, so "SW" returns lines in S or W.
            ora.Sql = "select up_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,weight,cost,price,status,real_qty,real_weight from stk_up_d where up_no = :up_no and   instr(:status,status,1)>0";
            ora.AddParameters(":up_no", up_no);
            ora.AddParameters(":status", status);
            return DataEntityBase<Stk_Up_D>.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 按上车单号查询上车单明细表列表
        /// <summary>
        /// 按上车单号查询上车单明细表列表
        /// </summary>
        /// <param name="up_no"></param>
        /// <returns></returns>
        public static List<Stk_Up_D> SelectByUpNo(String up_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select up_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,weight,cost,price,status,real_qty,real_weight from stk_up_d where up_no = :up_no ";
            ora.AddParameters(":up_no", up_no);
            return DataEntityBase<Stk_Up_D>.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 按上车单单查询转化后的上车单明细表列表(转化为要退车间的)
        /// <summary>
        /// 按上车单单查询转化后的上车单明细表列表(转化为要退车间的)
        /// </summary>
        /// <returns></returns>
        public static List<Stk_Up_D> SelectByUpNo_Price(String up_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // Follows stk_up_d to its header, then from the header's sheet_no to out_pro_m.dlv_no,
            // then through pro_no to the process_d lines. It keeps S or W details whose product
            // matches the process line's new_pdc_3 and new_fin_no. p.price is aliased as price_pro
            // so it does not clash with d.price. A detail that matches several process lines comes
            // back once for each match.
            ora.Sql = "select p.price_kind,p.price price_pro,d.up_no,d.pdc_0,d.pdc_1,d.pdc_2,d.pdc_3,d.pdc_4,d.fin_no,d.qty,d.weight,d.cost,d.price,d.status,d.real_qty,d.real_weight from process_d p,out_pro_m o,stk_up_m u,stk_up_d d where p.pro_no=o.pro_no and o.dlv_no=u.sheet_no and u.up_no=d.up_no and d.up_no= :up_no and instr('SW',d.status,1)>0 and p.pdc_0=d.pdc_0 and p.pdc_1=d.pdc_1 and p.pdc_2=d.pdc_2 and p.new_pdc_3=d.pdc_3 and p.pdc_4=d.pdc_4 and p.new_fin_no=d.fin_no";
            ora.AddParameters(":up_no", up_no);
            return DataEntityBase<Stk_Up_D>.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 按上车单单查询转化后的上车单明细表列表(转化为颜色小于5的)
        /// <summary>
        /// 按上车单单查询转化后的上车单明细表列表(转化为颜色小于5的)
        /// </summary>
        public static List<Stk_Up_D> SelectByUpNo_Price_Retn(String up_no)
        {
            IDataProvider ora = CreateOracleProvider();
            // Identical to SelectByUpNo_Price, except that the detail is matched against the
            // process line's old_pdc_3 and old_fin_no instead of the new ones.
            ora.Sql = "select p.price_kind,p.price price_pro,d.up_no,d.pdc_0,d.pdc_1,d.pdc_2,d.pdc_3,d.pdc_4,d.fin_no,d.qty,d.weight,d.cost,d.price,d.status,d.real_qty,d.real_weight from process_d p,out_pro_m o,stk_up_m u,stk_up_d d where p.pro_no=o.pro_no and o.dlv_no=u.sheet_no and u.up_no=d.up_no and d.up_no= :up_no and instr('SW',d.status,1)>0 and p.pdc_0=d.pdc_0 and p.pdc_1=d.pdc_1 and p.pdc_2=d.pdc_2 and p.old_pdc_3=d.pdc_3 and p.pdc_4=d.pdc_4 and p.old_fin_no=d.fin_no";
            ora.AddParameters(":up_no", up_no);
            return DataEntityBase<Stk_Up_D>.CreateInstances(ora.ExecuteDataTable());
        }
        #endregion

        #region 按上车单号、规格查询上车单明细对象
        /// <summary>
        /// 按上车单号、规格查询上车单明细对象
        /// </summary>
        /// <param name="up_no"></param>
        /// <param name="pi"></param>
        /// <returns></returns>
        public static Stk_Up_D SelectByUpNo_PrdNo(String up_no, Components.Dictionary.Pdc_Info pi)
        {
            IDataProvider ora = CreateOracleProvider();
            // Looks up one line by its full key. pi supplies the same five kinds of key objects
            // that the write methods read from sd, so each of them must be non-null.
            ora.Sql = "select up_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,weight,cost,price,status,real_qty,real_weight from stk_up_d where up_no = :up_no and  pdc_0 = :pdc_0 and  pdc_1 = :pdc_1 and  pdc_2 = :pdc_2 and  pdc_3 = :pdc_3 and  pdc_4 = :pdc_4 and fin_no = :fin_no ";
            ora.AddParameters(":up_no", up_no);
            ora.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            return DataEntityBase<Stk_Up_D>.CreateInstance(ora.ExecuteDataTable());
        }
        #endregion
	
	}
}
