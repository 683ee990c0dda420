using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;
using Interface;
using Components.Dictionary;
using Components.Public;
using Components.View;
using System;

namespace Components.Business {
    public partial class Purchase_D : PdcInfo_Base<Purchase_D> {
        public Purchase_D() {
        }

        public Purchase_D(DataTable table, int rowIndex) : base(table, rowIndex) {
            purchase_m = Purchase_M.SelectByPurNo((String) table.Rows[rowIndex]["Pur_No"]);

          
        }
        #region Attribute

        public string Pdc_0 {
            get; set;
        }
        public string Pdc_1 {
            get; set;
        }
        public string Pdc_2 {
            get; set;
        }
        public string Pdc_3 {
            get; set;
        }
        public string Pdc_4 {
            get; set;
        }

        public string Fin_No {
            get; set;
        }

        public Purchase_M purchase_m {
            get; set;
        }
        public decimal Kind_No {
            get; set;
        }
        public decimal R_Pdc_1000_Kg {
            get; set;
        }
        public decimal Pur_Qty {
            get; set;
        }
        public decimal Recv_Qty {
            get; set;
        }
        public decimal Retn_Qty {
            get; set;
        }
        public decimal Price {
            get; set;
        }
        public String Over_Mark {
            get; set;
        }

        public decimal In_Qty {
            get; set;
        }
        public DateTime Dlv_date {
            get; set;
        }
        public DateTime Pdc_Dlv_date {
            get; set;
        }
        #endregion
    }
}
