/*
 * Maps rows of the out_pro_d table, the per-spec lines of a delivery note whose header is in
 * out_pro_m, to objects and writes them back. A line is identified by the note's dlv_no together
 * with pdc_0 to pdc_4 and fin_no. Insert_Rool, both updates and SelectByDlvNo_PdcInfo all match on
 * those seven columns. Insert_Rool and Update_Rool run on a provider the caller passes in, so
 * several writes can share it, while Update and the Select methods each open their own through
 * CreateOracleProvider. The row constructor also loads the note header through
 * Out_Pro_M.SelectByDlvNo, and that header's own row constructor loads its processing order and
 * vendor.
 */
using System.Collections.Generic;
using Interface;
using DataProvider.Entity;
using System.Data;
using Components.Dictionary;

namespace Components.Business
{
    public class Out_Pro_D : Public.Pdc_Info_Nbase<Out_Pro_D>
    {
        public Out_Pro_D() { }

        /// <summary>
        /// The row must hold a non-null Dlv_No string or the cast throws. Each row costs one header
        /// query, plus whatever the header loads for itself, so building many lines issues many
        /// queries.
        /// </summary>
        public Out_Pro_D(DataTable table,int rowIndex) : base(table, rowIndex)
        {
            this.out_pro_m = Out_Pro_M.SelectByDlvNo((string)table.Rows[rowIndex]["Dlv_No"]);
        }
        

        /// <summary>
        /// Header of the note. Every write takes dlv_no from this object rather than from a field
        /// of the line, so it must be set before Insert_Rool, Update or Update_Rool, or those calls
        /// throw.
        /// </summary>
        public Out_Pro_M out_pro_m { get; set; }
        public string Store_No { get; set; }
        public decimal Dlvd_Qty { get; set; }
        public decimal Retn_Qty { get; set; }
        public decimal Recv_Qty { get; set; }
        public decimal In_Qty { get; set; }
        public string Over_Mark { get; set; }
        public decimal Cost { get; set; }
        /// <summary>
        /// Adds one line of a note. pdc_0 to pdc_4 and Fin_No come from members not declared in
        /// this class. recv_qty, in_qty, retn_qty and over_mark are not inserted and are left for
        /// the updates. The result is whatever ExecuteSQLString reports for the shared provider.
        /// </summary>
        public static bool Insert_Rool(IDataProvider ora, Out_Pro_D od)
        {
            //插入要发纱的明细
         
           ora.Sql = "insert into out_pro_d"
                     + "(dlv_no,pdc_0,pdc_1,pdc_2,pdc_3,pdc_4,fin_no,store_no,dlvd_qty,cost)"
                     + " values("
                     + ":dlv_no,:pdc_0,:pdc_1,:pdc_2,:pdc_3,:pdc_4,:fin_no,:store_no,:dlvd_qty,:cost)";
      
            ora.AddParameters(":dlv_no", od.out_pro_m.Dlv_No);
            ora.AddParameters(":pdc_0", od.Pdc_0);
            ora.AddParameters(":pdc_1", od.Pdc_1);
            ora.AddParameters(":pdc_2", od.Pdc_2);
            ora.AddParameters(":pdc_3", od.Pdc_3);
            ora.AddParameters(":pdc_4", od.Pdc_4);
            ora.AddParameters(":fin_no", od.Fin_No);
            ora.AddParameters(":store_no", od.Store_No);
            ora.AddParameters(":dlvd_qty", od.Dlvd_Qty);
            ora.AddParameters(":cost", od.Cost);
           return ora.ExecuteSQLString();
        }

        /// <summary>
        /// Overwrites the receiving figures and over_mark of one line, found by its seven key
        /// columns, on a provider of its own. dlvd_qty, cost and store_no are left as they are.
        /// </summary>
        public static bool Update(Out_Pro_D sd)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "update out_pro_d set "
                    + "recv_qty = :recv_qty, "
                    + "in_qty = :in_qty, "  
                    + "retn_qty = :retn_qty,"
                    + "over_mark = :over_mark "
                    + "where "
                    + "dlv_no = :dlv_no and  "
                    + "pdc_0 = :pdc_0 and  "
                    + "pdc_1 = :pdc_1 and  "
                    + "pdc_2 = :pdc_2 and  "
                    + "pdc_3 = :pdc_3 and  "
                    + "pdc_4 = :pdc_4 and  "
                    + "fin_no  = :fin_no";

            ora.AddParameters(":dlv_no", sd.out_pro_m.Dlv_No);
            ora.AddParameters(":pdc_0", sd.Pdc_0);
            ora.AddParameters(":pdc_1", sd.Pdc_1);
            ora.AddParameters(":pdc_2", sd.Pdc_2);
            ora.AddParameters(":pdc_3", sd.Pdc_3);
            ora.AddParameters(":pdc_4", sd.Pdc_4);
            ora.AddParameters(":fin_no", sd.Fin_No);
            ora.AddParameters(":recv_qty", sd.Recv_Qty);
            ora.AddParameters(":retn_qty", sd.Retn_Qty);
            ora.AddParameters(":in_qty", sd.In_Qty);
            ora.AddParameters(":over_mark", sd.Over_Mark);
            // This is true only when exactly one row changed. A line that does not exist gives
            // false, and so would several rows sharing the key, even though those rows were
            // changed.
            return ora.ExecuteNonQuery()==1;

        }

        /// <summary>
        /// Runs the same statement with the same key as Update, but on the caller's provider, and
        /// reports through ExecuteSQLString instead of a row count.
        /// </summary>
        public static bool Update_Rool(IDataProvider ora, Out_Pro_D sd)
        {
            ora.Sql = "update out_pro_d set "
                    + "recv_qty = :recv_qty, "
                    + "in_qty = :in_qty, "
                    + "retn_qty = :retn_qty,"
                    + "over_mark = :over_mark "
                    + "where "
                    + "dlv_no = :dlv_no and  "
                    + "pdc_0 = :pdc_0 and  "
                    + "pdc_1 = :pdc_1 and  "
                    + "pdc_2 = :pdc_2 and  "
                    + "pdc_3 = :pdc_3 and  "
                    + "pdc_4 = :pdc_4 and  "
                    + "fin_no  = :fin_no";

            ora.AddParameters(":dlv_no", sd.out_pro_m.Dlv_No);
            ora.AddParameters(":pdc_0", sd.Pdc_0);
            ora.AddParameters(":pdc_1", sd.Pdc_1);
            ora.AddParameters(":pdc_2", sd.Pdc_2);
            ora.AddParameters(":pdc_3", sd.Pdc_3);
            ora.AddParameters(":pdc_4", sd.Pdc_4);
            ora.AddParameters(":fin_no", sd.Fin_No);
            ora.AddParameters(":recv_qty", sd.Recv_Qty);
            ora.AddParameters(":retn_qty", sd.Retn_Qty);
            ora.AddParameters(":in_qty", sd.In_Qty);
            ora.AddParameters(":over_mark", sd.Over_Mark);
            return ora.ExecuteSQLString();

        }

        /// <summary>
        /// Returns all lines of one delivery note with every stored column, one object per row.
        /// </summary>
        public static List<Out_Pro_D> SelectByDlvNo(string dlv_no)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select "
                 + "dlv_no,pdc_0,"
                 + "pdc_1,pdc_2,"
                 + "pdc_3,pdc_4,"
                 + "fin_no,store_no,"
                 + "dlvd_qty,cost,"
                 + "in_qty,retn_qty,"
                 + "over_mark,"
                 + "recv_qty "
                 + "from out_pro_d where dlv_no = :dlv_no";
            ora.AddParameters(":dlv_no", dlv_no);
            return DataEntityBase<Out_Pro_D>.CreateInstances(ora.ExecuteDataTable());
        }

        /// <summary>
        /// Returns one line of a note, keyed by a product spec. wir_kind, pdc_kind, pdc_size and
        /// fin_mast on the spec must all be non-null, since each is dereferenced to get a key
        /// value.
        /// </summary>
        public static Out_Pro_D SelectByDlvNo_PdcInfo(string dlv_no,Pdc_Info sd)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select "
                 + "dlv_no,pdc_0,"
                 + "pdc_1,pdc_2,"
                 + "pdc_3,pdc_4,"
                 + "fin_no,store_no,"
                 + "dlvd_qty,cost,"
                 + "in_qty,retn_qty,"
                 + "over_mark,"
                 + "recv_qty "
                 + "from out_pro_d where "
                 + "dlv_no = :dlv_no and "
                 + "pdc_0 = :pdc_0 and  "
                 + "pdc_1 = :pdc_1 and  "
                 + "pdc_2 = :pdc_2 and  "
                 + "pdc_3 = :pdc_3 and  "
                 + "pdc_4 = :pdc_4 and  "
                 + "fin_no  = :fin_no"; 
            ora.AddParameters(":dlv_no", dlv_no);
            ora.AddParameters(":pdc_0", sd.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", sd.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", sd.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", sd.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", sd.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", sd.fin_mast.Fin_No);
            return DataEntityBase<Out_Pro_D>.CreateInstance(ora.ExecuteDataTable());
        }

        /// <summary>
        /// Returns the lines with the given spec from every note filed under one processing order.
        /// The header table is joined only so that rows can be filtered by its pro_no.
        /// </summary>
        public static List<Out_Pro_D> SelectByProNo_PdcInfo(string pro_no, Pdc_Info sd)
        {
            IDataProvider ora = CreateOracleProvider();
            ora.Sql = "select "
                 + "m.dlv_no,pdc_0,"
                 + "pdc_1,pdc_2,"
                 + "pdc_3,pdc_4,"
                 + "fin_no,store_no,"
                 + "dlvd_qty,cost,"
                 + "in_qty,retn_qty,"
                 + "over_mark,"
                 + "recv_qty "
                 + "from out_pro_d d,out_pro_m m where "
                 + "m.dlv_no = d.dlv_no and "
                 + "m.pro_no = :pro_no and "
                 + "pdc_0 = :pdc_0 and  "
                 + "pdc_1 = :pdc_1 and  "
                 + "pdc_2 = :pdc_2 and  "
                 + "pdc_3 = :pdc_3 and  "
                 + "pdc_4 = :pdc_4 and  "
                 + "fin_no  = :fin_no";
            ora.AddParameters(":pro_no", pro_no);
            ora.AddParameters(":pdc_0", sd.wir_kind.Kind_No);
            ora.AddParameters(":pdc_1", sd.pdc_kind.Pdc_1);
            ora.AddParameters(":pdc_2", sd.pdc_size.Pdc_2);
            ora.AddParameters(":pdc_3", sd.pdc_size.Pdc_3);
            ora.AddParameters(":pdc_4", sd.pdc_size.Pdc_4);
            ora.AddParameters(":fin_no", sd.fin_mast.Fin_No);
            return DataEntityBase<Out_Pro_D>.CreateInstances(ora.ExecuteDataTable());
        }

        /// <summary>
        /// Finds confirmed, still open delivery lines whose yarn some processing line turns into
        /// the requested spec. The join matches the delivered spec against the line's old pdc_3 and
        /// fin_no, and the parameters against its new ones. Lines of every processing order are
        /// returned, each once however many processing lines match it.
        /// </summary>
        public static List<Out_Pro_D> SelectByUnInput_ProNo(Public.Pdc_Info_Detail m)
        {
            IDataProvider ora = CreateOracleProvider();
            // The dlvd_qty column here is the remaining quantity, delivered minus taken in minus
            // returned, so Dlvd_Qty on the results holds that balance. For example, 100 delivered,
            // 60 taken in and 10 returned gives 30. Only the key columns and this balance are
            // selected.
            ora.Sql = "select distinct "
                 + "m.dlv_no,"
                 + "d.pdc_0,d.pdc_0,"
                 + "d.pdc_1,d.pdc_2,"
                 + "d.pdc_3,d.pdc_4,"
                 + "d.fin_no,"
                 + "d.dlvd_qty - d.in_qty - d.retn_qty as dlvd_qty "
                 + "from out_pro_d d,out_pro_m m,process_d p where "
                 + "m.confirm_mark = 'Y' and "
                 + "m.dlv_no = d.dlv_no and "
                 + "d.over_mark is null and  "
                 + "p.pdc_0 = d.pdc_0 and "
                 + "p.pdc_1 = d.pdc_1 and "
                 + "p.pdc_2 = d.pdc_2 and "
                 + "p.old_pdc_3 = d.pdc_3 and "
                 + "p.pdc_4 = d.pdc_4 and "
                 + "p.old_fin_no = d.fin_no and "
                 + "p.pdc_0 = :pdc_0 and  "
                 + "p.pdc_1 = :pdc_1 and  "
                 + "p.pdc_2 = :pdc_2 and  "
                 + "p.new_pdc_3 = :pdc_3 and  "
                 + "p.pdc_4 = :pdc_4 and  "
                 + "p.new_fin_no  = :fin_no";
            // The first key column takes Kind_NO of the detail object, and each of the others
            // takes the member of the same name.
            ora.AddParameters(":pdc_0", m.Kind_NO);
            ora.AddParameters(":pdc_1", m.Pdc_1);
            ora.AddParameters(":pdc_2", m.Pdc_2);
            ora.AddParameters(":pdc_3", m.Pdc_3);
            ora.AddParameters(":pdc_4", m.Pdc_4);
            ora.AddParameters(":fin_no", m.Fin_No);
            return DataEntityBase<Out_Pro_D>.CreateInstances(ora.ExecuteDataTable());
        }
    }
}
