/*
 * Lists the buttons of one program power from menu_button, attaching to each button the Menu_Prog
 * row for its prog_power.
 */
using System;
using System.Collections.Generic;
using Interface;
using System.Data;
using DataProvider;
using Components.Public;

namespace Components.Dictionary
{
    public class Menu_Button : DataEntryBase<Menu_Button>
    {
        public Menu_Button()
        { }
        public Menu_Button(DataTable table, int rowIndex)
            : base(table, rowIndex) 
        {
            // Runs one Menu_Prog lookup per button row, keyed by that row's Prog_Power column.
            menu_prog = Menu_Prog.SelectByProgPrower((String)table.Rows[rowIndex]["Prog_Power"]);
        }
        public Menu_Prog menu_prog { get; set; }
        public String Button_Name { get; set; }



        public static List<Menu_Button> SelectByProgPower(String prog)
        {
            IDataProvider dp = DataEntryBase<Menu_Button>.CreateOracleHQ();
            // Every row shares the prog value, so each mapped button repeats the same Menu_Prog
            // lookup.
            dp.Sql = "select prog_power,button_name from menu_button where prog_power = :prog";
            dp.AddParameters(":prog",prog);
            return CreateInstances(dp.ExecuteDataTable());
        }
    }
}
