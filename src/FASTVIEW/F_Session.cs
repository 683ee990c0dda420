/*
 * Lists and ends Oracle database sessions over the HQ connection. It reads the v$session and
 * v$locked_object views and issues ALTER SYSTEM KILL SESSION. The two list queries return sid and
 * serial# under the aliases new_sid and new_serial, and that pair is what Delete needs to name a
 * session.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data;

using Interface;
using DataProvider;
using DataProvider.Entity;

namespace Components.FASTVIEW
{
    public class F_Session : DataEntryBase<F_Session>
    {
        public F_Session()
        {
        }

        public F_Session(DataTable table, int rowIndex)
            : base(table, rowIndex)
        {
        }

        /// New_Sid (decimal) 	NEW_SID	
        /// New_Serial (decimal) 	NEW_SERIAL	
        /// Logon_Time (DateTime) 	LOGON_TIME	
        /// Event (string) 	EVENT	
        /// Process (string) 	PROCESS	
        /// Machine (string) 	MACHINE	
        /// Terminal (string) 	TERMINAL	
        /// Program (string) 	PROGRAM	
        /// Type (string) 	TYPE	
        public decimal New_Sid { get; set; }
        public decimal New_Serial { get; set; }
        public DateTime Logon_Time { get; set; }
        public string Event { get; set; }
        public string Process { get; set; }
        public string Machine { get; set; }
        public string Terminal { get; set; }
        public string Program { get; set; }
        public string Type { get; set; }

        /// <summary>
        /// Both strings are parsed as integers with the invariant culture before any SQL is built.
        /// If either fails, false is returned and nothing is sent. The statement is made from the
        /// parsed numbers, so " 42" and "7" become KILL SESSION '42, 7'. The result is whatever
        /// ExecuteSQLString reports.
        /// </summary>
        public static bool Delete(string _sid, string _serial)
        {
            IDataProvider provider = CreateOracleHQ();

            long sid, serial;
            if (!long.TryParse(_sid, NumberStyles.Integer, CultureInfo.InvariantCulture, out sid)
                || !long.TryParse(_serial, NumberStyles.Integer, CultureInfo.InvariantCulture, out serial))
                return false;

            provider.Sql = "ALTER SYSTEM KILL SESSION '" + sid.ToString(CultureInfo.InvariantCulture) + ", " + serial.ToString(CultureInfo.InvariantCulture) + "' IMMEDIATE";


            return provider.ExecuteSQLString();
        }

        public static List<F_Session> SelectByAll()
        {
            IDataProvider provider = CreateOracleHQ();

            // Lists only sessions whose program column equals one fixed client program name,
            // sorted by process and then by logon time.
            provider.Sql = "select sid as new_sid,serial# as new_serial,logon_time,event,process,machine,terminal,program,type from v$session where program = 'LORVELIX_FORMS.exe' order by process,logon_time";
            return CreateInstances(provider.ExecuteDataTable());
        }

        public static List<F_Session> SelectByLOCK()
        {
            IDataProvider provider = CreateOracleHQ();

            // A session appears once for each object it has locked, because every v$locked_object
            // row joins to its own session. process is taken from t1, the v$session side.
            provider.Sql = "select sid as new_sid,serial# as new_serial,logon_time,event,t1.process,machine,terminal,program,type from v$session t1, v$locked_object t2  where t1.sid = t2.session_id ";
            return CreateInstances(provider.ExecuteDataTable());
        }
    }


}
