using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;
using DataProvider;
using Interface;
using System;
using DataProvider.Entity;

namespace Components.Business {
    public partial class Out_Stk_M : DataEntryBase<Out_Stk_M> {
        public Out_Stk_M() {
        }

        public Out_Stk_M(DataTable table, int rowIndex) : base(table, rowIndex) {
            cst_mast = Cst_Mast.SelectByCstNo((String) table.Rows[rowIndex]["Cst_No"]);
        }

        #region Attribute

        public string Dlv_No {
            get; set;
        }

        public DateTime Dlv_Date {
            get; set;
        }

        public string Destination {
            get; set;
        }

        public Cst_Mast cst_mast {
            get; set;
        }

        public string Order_No {
            get; set;
        }

        public string Discard {
            get; set;
        }

        public string Voucher_No {
            get; set;
        }

        public string Remarks {
            get; set;
        }

        public string Invoice_No {
            get; set;
        }

        public string Confirm_Mark {
            get; set;
        }

        public DateTime Invoice_Date {
            get; set;
        }

        public DateTime CheckOut_Date {
            get; set;
        }

        public DateTime Voucher_Date {
            get; set;
        }

        public DateTime Bonus_Date {
            get; set;
        }

        public string OutStk_Site {
            get; set;
        }

        public string Req_No {
            get; set;
        }
        #endregion
    }
}
