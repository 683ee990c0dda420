/*
 * Maps outbound stock document headers in stk_down_m and reads aggregates over their detail lines
 * in stk_down_d. Insert_Rool runs on a provider the caller passes in, while the selects open their
 * own. SelectByPrd_UnOut uses this class only as a carrier for a summed value in the prepare_qty
 * property.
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
    //领料出库单
    /// <summary>
    /// 出库单
    /// </summary>
    public class Stk_Down_M : DataEntryBase<Stk_Down_M>
    {
        public Stk_Down_M() { }

        public Stk_Down_M(DataTable table, int rowIndex)
            : base(table, rowIndex) { }


        /// <summary>
        /// 出库单号
        /// </summary>
        public String Down_No
        {
            get;
            set;
        }
        /// <summary>
        /// 领料单号
        /// </summary>
        public String Req_No
        {
            get;
            set;
        }

        public DateTime Down_Date
        {
            get;
            set;
        }
       
        public decimal prepare_qty
        {
            get;
            set;
        }


        public static bool Insert_Rool(IDataProvider ora, Stk_Down_M sm)
        {
            // down_date is filled by the SQL term kimdate, so the Down_Date property is not
            // written.
            ora.Sql = "insert into stk_down_m(down_no,req_no,down_date) values(:down_no,:req_no,kimdate) ";
            ora.AddParameters(":down_no", sm.Down_No);
            ora.AddParameters(":req_no", sm.Req_No);
            return ora.ExecuteSQLString();
        }

        public static Stk_Down_M SelectByDownNo(string down_no)
        {
            IDataProvider dp = CreateOracleProvider();
            dp.Sql = "select down_no,req_no,down_date from stk_down_m where down_no = :down_no";
            dp.AddParameters(":down_no", down_no);
            return CreateInstance(dp.ExecuteDataTable());
        }

        public ///查询正在开单出库资料
        static List<Stk_Down_M> SelectByUse_UP()
        {
            IDataProvider dp = CreateOracleProvider();
            // distinct collapses a document with several open lines into one entry. Only down_no
            // is selected, so req_no and down_date are not read.
            dp.Sql = "select distinct m.down_no from stk_down_m m, stk_down_d d where instr('DNS',d.status,1)>0 and m.down_no = d.down_no order by m.down_no";
            return CreateInstances(dp.ExecuteDataTable());
        }

        public static Stk_Down_M SelectByPrd_UnOut(Dictionary.Pdc_Info m)
        {
            IDataProvider dp = CreateOracleProvider();
            // Adds up prepare_qty over the lines of every document for one product whose status is
            // a substring of 'DNQS'. Lines in status Q therefore count here, although the
            // open-line reads in Stk_Down_D skip them. Without group by, the query returns one row
            // even when nothing matches, and that row's sum is null.
            dp.Sql = "select sum(prepare_qty) prepare_qty from stk_down_d where instr('DNQS',status,1) >0 and "
                        + "  pdc_0 = :pdc_0 and   pdc_1 = :pdc_1 and   pdc_2 = :pdc_2 and   pdc_3 = :pdc_3 and   pdc_4 = :pdc_4 and   fin_no  = :fin_no";
            dp.AddParameters(":pdc_0", m.wir_kind.Kind_No);
            dp.AddParameters(":pdc_1", m.pdc_kind.Pdc_1);
            dp.AddParameters(":pdc_2", m.pdc_size.Pdc_2);
            dp.AddParameters(":pdc_3", m.pdc_size.Pdc_3);
            dp.AddParameters(":pdc_4", m.pdc_size.Pdc_4);
            dp.AddParameters(":fin_no", m.fin_mast.Fin_No);
            return CreateInstance(dp.ExecuteDataTable());
        }

    }

}
