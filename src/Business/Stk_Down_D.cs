/*
 * Holds one product line of an outbound stock document in stk_down_d, keyed by down_no plus the
 * six product key columns. Each line built from a table also loads its Stk_Down_M header by
 * Down_No. The writes read the document number back from that header, so stk_down_m must be set
 * before Insert_Rool or Update_Rool. The line reads here treat a line as still open when its
 * status is a substring of 'DNS'.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DataProvider.Entity;
using Interface;

namespace Components.Business
{
    //领料出库单款式明细资料
    /// <summary>
    /// 出库单
    /// </summary>
    public class Stk_Down_D : Public.PdcInfo_Base<Stk_Down_D>
    {
        public Stk_Down_D() { }

        public Stk_Down_D(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
            // Each constructed line runs one header query. The row must carry a string Down_No,
            // because the cast throws on DBNull.
            stk_down_m = Stk_Down_M.SelectByDownNo((string)table.Rows[rowIndex]["Down_No"]);
        }

        public Stk_Down_M stk_down_m
        {
            get;
            set;
        }


        /// <summary>
        /// 数量
        /// </summary>
        public decimal Down_Qty
        {
            get;
            set;
        }

        /// <summary>
        /// 出库状态
        /// </summary>
        public string Status
        {
            get;
            set;
        }

        public decimal PrePare_Qty
        {
            get;
            set;
        }


        public decimal Cost
        {
            get;
            set;
        }

        public decimal Price
        {
            get;
            set;
        }

        public decimal Req_Qty
        {
            get;
            set;
        }

        public decimal Pass_Qty
        {
            get;
            set;
        }

        public decimal NoGood_Qty
        {
            get;
            set;
        }
        public string Pack_Remark
        {
            get;
            set;
        }

        public static bool Insert_Rool(IDataProvider ora, Stk_Down_D m)
        {
            // Writes every quantity, cost, price, remark and status field in one row. The document
            // number comes from stk_down_m, so a line with no header throws on that dereference.
            ora.Sql = "insert into stk_down_d(down_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,down_qty,prepare_qty,cost,price,req_qty,pass_qty,nogood_qty,pack_remark,status) values(:down_no,:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:down_qty,:prepare_qty,:cost,:price,:req_qty,:pass_qty,:nogood_qty,:pack_remark,:status)";
            ora.AddParameters(":down_no", m.stk_down_m.Down_No);
            ora.AddParameters(":pdc_0", m.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", m.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", m.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", m.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", m.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", m.fin_mast.Fin_No);
            ora.AddParameters(":down_qty", m.Down_Qty);
            ora.AddParameters(":prepare_qty", m.PrePare_Qty);
            ora.AddParameters(":cost", m.Cost);
            ora.AddParameters(":price", m.Price);
            ora.AddParameters(":req_qty", m.Req_Qty);
            ora.AddParameters(":pass_qty", m.Pass_Qty);
            ora.AddParameters(":nogood_qty", m.NoGood_Qty);
            ora.AddParameters(":pack_remark", m.Pack_Remark);
            ora.AddParameters(":status", m.Status);
            
            return ora.ExecuteSQLString();
        }

        public static bool Update_Rool(IDataProvider ora, Stk_Down_D sd)
        {
            // Changes only status and down_qty. The other quantities, cost, price and pack_remark
            // keep the values written at insert.
            ora.Sql = "update stk_down_d set status = :status,down_qty = :down_qty where down_no = :down_no and   pdc_0 = :pdc_0 and   pdc_1 = :pdc_1 and   pdc_2 = :pdc_2 and   pdc_3 = :pdc_3 and   pdc_4 = :pdc_4 and   fin_no  = :fin_no";
            ora.AddParameters(":down_no", sd.stk_down_m.Down_No);
            ora.AddParameters(":pdc_0", sd.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", sd.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", sd.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", sd.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", sd.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", sd.fin_mast.Fin_No);
            ora.AddParameters(":status", sd.Status);
            ora.AddParameters(":down_qty", sd.Down_Qty);
            
            return ora.ExecuteSQLString();
        }


        /// <summary>
        /// 读取尚未开单的款式明细
        /// </summary>
        public ///获取开单
        static List<Stk_Down_D> SelectByDownNo_Use(String down_no)
        {
            IDataProvider dp = CreateOracleProvider();
            // instr('DNS',status,1)>0 holds when status is a substring of 'DNS', such as D, N, S
            // or DN. A status of Q, or a null status, is left out.
            dp.Sql = "select down_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,down_qty,status,prepare_qty,cost,price,"
                                + "req_qty,pass_qty,nogood_qty,pack_remark from stk_down_D where down_no = :down_no and instr('DNS',status,1)>0";
            dp.AddParameters(":down_no", down_no);
            return CreateInstances(dp.ExecuteDataTable());
        }


        /// <summary>
        /// 查询指定单号指定款色码批的出库资料
        /// </summary>
        public static Stk_Down_D SelectByDownNo_PrdNo(String down_no, Dictionary.Pdc_Info pi)
        {
            IDataProvider dp = CreateOracleProvider();
            // Matches one line of one document by its full key, with no status filter, so the line
            // is returned in any status.
            dp.Sql = "select down_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,down_qty,status,prepare_qty,cost,price"
                    + ",req_qty,pass_qty,nogood_qty,pack_remark from stk_down_d where down_no = :down_no and  pdc_0 = :pdc_0 "
                    + "and  pdc_1 = :pdc_1 and  pdc_2 = :pdc_2 and  pdc_3 = :pdc_3 and  pdc_4 = :pdc_4 and fin_no = :fin_no ";
            dp.AddParameters(":down_no", down_no);
            dp.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            dp.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            dp.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            dp.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            dp.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            dp.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            return CreateInstance(dp.ExecuteDataTable());
        }
    }
}
