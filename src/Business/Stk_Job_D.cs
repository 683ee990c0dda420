/*
 * Maps stk_job_d lines to Stk_Job_D objects, each tied to its Stk_Job_M header by job_no. A line
 * is identified by job_no plus the six product values, which are read from the inherited wir_kind,
 * pdc_kind, pdc_size and fin_mast objects. Insert_Rool and Update_Rool run on the caller's
 * provider, while the selects create their own and return one or many instances.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Components.Dictionary;
using Components.Public;
using Interface;

namespace Components.Business {
    public class Stk_Job_D : PdcInfo_Base<Stk_Job_D> {
        public Stk_Job_D() {
        }

        public Stk_Job_D(DataTable table, int rowIndex) : base(table, rowIndex) {
            // Every select returns job_no for this lookup, which loads the header once per row; a
            // DBNull Job_No makes the cast throw.
            stk_job_m = Stk_Job_M.SelectByJobNo((String) table.Rows[rowIndex]["Job_No"]);
        }

        #region Attribute

        public Stk_Job_M stk_job_m {
            get; set;
        }
        public decimal Qty {
            get; set;
        }
        public decimal Weight {
            get; set;
        }
        public decimal Cost {
            get; set;
        }
        public decimal Price {
            get; set;
        }
        public string Status {
            get; set;
        }
        #endregion

        /// <summary>
        /// 插入一条数据
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, Stk_Job_D jd) {
            // stk_job_m and the four inherited product objects must be set, since a property of
            // each is read and a null one throws.
            ora.Sql =
                "insert into stk_job_d(job_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,weight,cost,price,status) values(:job_no,:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:qty,:weight,:cost,:price,:status)";
            ora.AddParameters(":job_no", jd.stk_job_m.Job_No);
            ora.AddParameters(":pdc_0", jd.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", jd.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", jd.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", jd.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", jd.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", jd.fin_mast.Fin_No);
            ora.AddParameters(":qty", jd.Qty);
            ora.AddParameters(":weight",jd.Weight);
            ora.AddParameters(":cost", jd.Cost);
            ora.AddParameters(":price", jd.Price);
            ora.AddParameters(":status", jd.Status);
            return ora.ExecuteSQLString();
        }
        public static bool Update_Rool(IDataProvider ora, Stk_Job_D sjd) {
            // Only status changes; the key is the job number plus all six product values, so a
            // changed product value on sjd matches a different row or none.
            ora.Sql = "update stk_job_d set status = :status where job_no = :job_no and  pdc_0 = :pdc_0 and  pdc_1 = :pdc_1 and  pdc_2 = :pdc_2 and  pdc_3 = :pdc_3 and  pdc_4 = :pdc_4 and fin_no = :fin_no ";
            ora.AddParameters(":job_no", sjd.stk_job_m.Job_No);
            ora.AddParameters(":pdc_0", sjd.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", sjd.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", sjd.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", sjd.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", sjd.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", sjd.fin_mast.Fin_No);
            ora.AddParameters(":status", sjd.Status);
            return ora.ExecuteSQLString();
        }
        #region GetInstance
        /// <summary>
        /// 根据加工单号获取一个集合明细
        /// </summary>
        public static List<Stk_Job_D> SelectByJobNo(string job_no) {
            var ora = CreateOracleProvider();
            // All lines of the job, in no fixed order because the query has no order by.
            ora.Sql = "select job_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,weight,cost,price,status from stk_job_d where job_no= :job_no";
            ora.AddParameters(":job_no", job_no);
            return CreateInstances(ora.ExecuteDataTable());
        }
        /// <summary>
        /// 根据加工单号获最新待处理集合明细
        /// </summary>
        public static List<Stk_Job_D> SelectByJobNo_Up(string job_no) {
            var ora = CreateOracleProvider();
            // INSTR is greater than zero when status occurs inside 'ANUX', so a one-character
            // status of A, N, U or X is kept; a null status gives null and is dropped.
            ora.Sql = "select job_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,weight,cost,price,status from stk_job_d where job_no= :job_no and instr('ANUX',status) > 0";
            ora.AddParameters(":job_no", job_no);
            return CreateInstances(ora.ExecuteDataTable());
        }
        /// <summary>
        /// 获取一个加工单明细实例
        /// </summary>
        public static Stk_Job_D SelectByJobNo_PdcInfo(string job_no, Pdc_Info pi) {
            var ora = CreateOracleProvider();
            // Uses the same job-plus-product key as Update_Rool, so it returns the row that
            // Update_Rool would change.
            ora.Sql = "select job_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,qty,weight,cost,price,status from stk_job_d where job_no= :job_no and  pdc_0 = :pdc_0 and  pdc_1 = :pdc_1 and  pdc_2 = :pdc_2 and  pdc_3 = :pdc_3 and  pdc_4 = :pdc_4 and fin_no = :fin_no ";
            ora.AddParameters(":job_no", job_no);
            ora.AddParameters(":pdc_0", pi.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", pi.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", pi.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", pi.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", pi.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", pi.fin_mast.Fin_No);
            return CreateInstance(ora.ExecuteDataTable());
        }
        #endregion
    }
}
