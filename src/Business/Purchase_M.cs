using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;
using Interface;
using System;
using Components.Public;

namespace Components.Business {
    public partial class Purchase_M : EditUser_Base<Purchase_M> {
        public Purchase_M() {
        }

        public Purchase_M(DataTable table, int rowIndex) : base(table, rowIndex) {
            ven_mast = Ven_Mast.SelectByVenNo((String) table.Rows[rowIndex]["Ven_No"]);
        }
        #region Attribute

        public string Pur_No {
            get; set;
        }
        public Ven_Mast ven_mast {
            get; set;
        }
        public DateTime Dlv_date {
            get; set;
        }
        public string Pay_Ways {
            get; set;
        }
        public string Dlv_Addr {
            get; set;
        }
        public string Remark {
            get; set;
        }
        public string Curr_No {
            get; set;
        }
        public string Pur_Emp {
            get; set;
        }
        public string Confirm_Mark {
            get; set;
        }
        public string Approve_Emp {
            get; set;
        }
        public DateTime Pur_Date {
            get; set;
        }
        public string Deli_Method {
            get; set;
        }
        public String Deli_Fee {
            get; set;
        }
        #endregion
    }
}
