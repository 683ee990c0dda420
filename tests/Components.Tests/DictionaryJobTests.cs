/*
 * Exercises src's lookup tables and helpers: counting open forms, reading service names from a
 * tnsnames.ora located through the registry, the three nested account kinds, customer types, areas
 * and finance codes, database sessions, and staff messages. Most tests insert rows with src's
 * methods, change them, read them back and delete them, so each assertion depends on the calls
 * before it. The session test opens its own MySqlConnector connection under the client program's
 * name, so the session listing can see it, and then ends that session through F_Session.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Components.Business;
using Components.Dictionary;
using Components.FASTVIEW;
using Components.Function;
using Microsoft.Win32;
using MySqlConnector;
using Xunit;

namespace Components.Tests
{
    public class DictionaryJobTests
    {
        [Fact]
        public void FormReOpen_counts_open_forms_of_a_name()
        {
            // Both forms share one Name, and only the first is shown at the start.
            var first = new Form { Name = "frmReOpen", ShowInTaskbar = false };
            var second = new Form { Name = "frmReOpen", ShowInTaskbar = false };
            first.Show();
            try
            {
                // One open form of the name gives false and two give true; the lower-case name
                // then gives false, so the name match is case-sensitive.
                Assert.False(Evvetia_Fun.FormReOpen("frmReOpen"));
                second.Show();
                Assert.True(Evvetia_Fun.FormReOpen("frmReOpen"));
                Assert.False(Evvetia_Fun.FormReOpen("frmreopen"));
            }
            finally
            {
                first.Close();
                second.Close();
            }
        }

        [Fact]
        public void GetOracleTnsNames_reads_service_names_from_tnsnames()
        {
            // A new temporary folder laid out as network\ADMIN under the home holds the
            // tnsnames.ora that GetOracleTnsNames is expected to find through the registry value
            // written below.
            string home = Path.Combine(Path.GetTempPath(), "oracle_home_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(home, "network", "ADMIN"));
            // The file holds a comment line, one entry at the start of a line with its description
            // spread over the following lines, and one indented entry on a single line; only the
            // two entry names are expected, in file order.
            File.WriteAllText(Path.Combine(home, "network", "ADMIN", "tnsnames.ora"),
                "# servers\nORCL =\n  (DESCRIPTION =\n    (ADDRESS = (HOST = 127.0.0.1))\n  )\n  HQ = (DESCRIPTION = (ADDRESS = (HOST = 127.0.0.1)))\n");
            // CreateSubKey opens the key or creates it if absent, and ORACLE_HOME points it at the
            // temporary folder.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\ORACLE"))
                key.SetValue("ORACLE_HOME", home);
            Assert.Equal(new[] { "ORCL", "HQ" }, Evvetia_Fun.GetOracleTnsNames());
        }

        [Fact]
        public void Account_kinds_nest_under_their_parents()
        {
            // Each level names its parent objects, and the test deletes the kinds child first:
            // level 3, then level 2, then level 1.
            Assert.True(Acc_Kind_1.Insert(new Acc_Kind_1 { Acc_Kind_1_No = "1", Acc_Kind_1_Name = "Assets", Edit_Emp = "me" }));
            Acc_Kind_1 k1 = Acc_Kind_1.SelectByKindNo("1");
            Assert.True(Acc_Kind_2.Insert(new Acc_Kind_2 { kind_1 = k1, Acc_Kind_2_No = "11", Acc_Kind_2_Name = "Cash" }));
            Acc_Kind_2 k2 = Acc_Kind_2.SelectByKindNo("11");
            Assert.Equal("Assets", k2.kind_1.Acc_Kind_1_Name);
            Assert.True(Acc_Kind_3.Insert(new Acc_Kind_3 { kind_1 = k1, kind_2 = k2, Acc_Kind_3_No = "111", Acc_Kind_3_Name = "Till" }));
            // This update gives only the number and the new name, yet the read after it still
            // shows the parent "Cash" and an Edit_Date of today.
            Assert.True(Acc_Kind_3.Update(new Acc_Kind_3 { Acc_Kind_3_No = "111", Acc_Kind_3_Name = "Drawer" }));
            Acc_Kind_3 k3 = Acc_Kind_3.SelectByKindNo("111");
            Assert.Equal("Cash", k3.kind_2.Acc_Kind_2_Name);
            Assert.Equal(DateTime.Today, k3.Edit_Date);
            // Both lists put the number, padded to ten characters, ahead of the name: "111" plus
            // seven spaces, then "Drawer".
            Assert.Equal("111       Drawer", Acc_Kind_3.SelectByAll_list().Single(k => k.Acc_Kind_3_No == "111").Acc_Kind_3_Name);
            Assert.Equal("111       Drawer", Evvetia_Fun.SelectAccKindNo3().Single(k => k.Acc_Kind_3_No == "111").Acc_Kind_3_Name);
            Assert.Single(Acc_Kind_3.SelectByAll(), k => k.Acc_Kind_3_No == "111");
            Assert.True(Acc_Kind_2.Update(new Acc_Kind_2 { Acc_Kind_2_No = "11", Acc_Kind_2_Name = "Money" }));
            Assert.Equal("Money", Acc_Kind_2.SelectByAllKind1("1").Single().Acc_Kind_2_Name);
            Assert.Contains(Acc_Kind_2.SelectByAll(), k => k.Acc_Kind_2_No == "11");
            Assert.True(Acc_Kind_1.Update(new Acc_Kind_1 { Acc_Kind_1_No = "1", Acc_Kind_1_Name = "Holdings" }));
            Assert.Contains(Acc_Kind_1.SelectByAll(), k => k.Acc_Kind_1_Name == "Holdings");
            Assert.True(Acc_Kind_3.Delete("111"));
            Assert.True(Acc_Kind_2.Delete("11"));
            Assert.True(Acc_Kind_1.Delete("1"));
            // Deleting "1" a second time finds nothing and is expected to return false.
            Assert.False(Acc_Kind_1.Delete("1"));
        }

        [Fact]
        public void Customer_types_areas_and_finance_codes()
        {
            Assert.True(Cst_Type.Insert(new Cst_Type { Type_No = "T1", Type_Name = "Retail", Edit_Emp = "me" }));
            Assert.True(Cst_Type.Update(new Cst_Type { Type_No = "T1", Type_Name = "Trade", Edit_Emp = "you" }));
            Assert.Equal("Trade", Cst_Type.SelectBytypeNo("T1").Type_Name);
            Assert.Contains(Cst_Type.SelectByAll(), t => t.Type_No == "T1" && t.Edit_Emp == "you");
            Assert.True(Cst_Type.Delete("T1"));
            Assert.False(Cst_Type.Delete("T1"));

            Assert.True(Cst_Loca.Insert(new Cst_Loca { Loca_No = "L1", Loca_Name = "North" }));
            Assert.True(Cst_Loca.Insert(new Cst_Loca { Loca_No = "L1A", Loca_Name = "North A" }));
            Assert.True(Cst_Loca.Update(new Cst_Loca { Loca_No = "L1", Loca_Name = "Nord" }));
            Assert.Equal("Nord", Cst_Loca.SelectByLocaNo("L1").Loca_Name);
            Assert.Contains(Cst_Loca.SelectByAll(), l => l.Loca_No == "L1");
            // L1A is expected in SelectByAllStar but not in SelectByAll, while L1 appears in both.
            Assert.DoesNotContain(Cst_Loca.SelectByAll(), l => l.Loca_No == "L1A");
            Assert.Contains(Cst_Loca.SelectByAllStar(), l => l.Loca_No == "L1A");
            Assert.True(Cst_Loca.Delete("L1A"));

            // The Chinese names check that non-ASCII text is stored and read back unchanged.
            Assert.True(Fin_Mast.Insert(new Fin_Mast { Fin_No = "FN1", Fin_Name_C = "甲", Fin_Name_E = "A" }));
            Assert.True(Fin_Mast.Update(new Fin_Mast { Fin_No = "FN1", Fin_Name_C = "乙", Fin_Name_E = "B" }));
            Assert.Equal("乙", Fin_Mast.SelectByFinNo("FN1").Fin_Name_C);
            Assert.Contains(Fin_Mast.SelectByall(), f => f.Fin_No == "FN1" && f.Fin_Name_E == "B");
        }

        [Fact]
        public void Sessions_of_the_client_program_are_listed_locked_and_ended()
        {
            // With pooling off, the connection is its own server session and ends for real instead
            // of returning to a pool; ApplicationName gives it the client program's name, which
            // the session listing is expected to show.
            var builder = new MySqlConnectionStringBuilder(DataProvider.OracleDataProvider.DefaultConnectionString) { ApplicationName = "LORVELIX_FORMS.exe", Pooling = false };
            using (var client = new MySqlConnection(builder.ConnectionString))
            {
                client.Open();
                // The session is found by the connection's server thread id, and its serial is
                // expected to equal that same id.
                var session = F_Session.SelectByAll().Single(s => s.New_Sid == client.ServerThread);
                Assert.Equal(client.ServerThread, (int)session.New_Serial);
                // The open transaction holding an inserted row keeps a lock, which is what places
                // the session in SelectByLOCK.
                using (var lockRows = new MySqlCommand("create table if not exists session_lock(id int); start transaction; insert into session_lock values(1);", client))
                    lockRows.ExecuteNonQuery();
                Assert.Contains(F_Session.SelectByLOCK(), s => s.New_Sid == client.ServerThread);

                // A sid that is not a number is expected to make Delete return false.
                Assert.False(F_Session.Delete("x" + client.ServerThread, "1"));
                // Passing the thread id as both sid and serial ends the session, so the next
                // command on the connection throws.
                Assert.True(F_Session.Delete(client.ServerThread.ToString(), client.ServerThread.ToString()));
                Assert.ThrowsAny<Exception>(() => new MySqlCommand("select 1", client).ExecuteScalar());
            }
        }

        [Fact]
        public void Staff_messages_are_sent_answered_and_deleted()
        {
            // Two messages share sheet M1 and differ only in their third argument, "bob" or "cat";
            // the second goes through an explicitly opened provider.
            Assert.True(Evvetia_Fun.Infotable_Insert("ORD", "M1", "bob", "ann", "check order"));
            Assert.True(Evvetia_Fun.Infotable_Insert(Evvetia_Fun.OpenOracleProvider(), "ORD", "M1", "cat", "ann", "check order"));
            Assert.True(InfoTable.Insert(new InfoTable { Sheet_No = "M2", Sheet_Kind = "DLV", Send_Emp = "bob", Receive_Emp = "ann", Content = "done" }));
            // Two of the three messages are expected under SelectBySendEmp with "ann".
            Assert.Equal(2, InfoTable.SelectBySendEmp("ann").Count);
            Assert.Equal("check order", InfoTable.SelectBySheetReceive("M1", "bob").Content);
            // Update with "bob" is expected to give bob's message status "1" and leave cat's
            // message without it.
            Assert.True(InfoTable.Update("bob"));
            Assert.Single(InfoTable.SelectByReceiveStatus("bob", "1"));
            Assert.Empty(InfoTable.SelectByReceiveStatus("cat", "1"));
            // This status update is expected to return false, while the M2 update with bob below
            // returns true and sets ann's single message to "3".
            Assert.False(InfoTable.UpdateStatus(new InfoTable { Sheet_No = "M1", Send_Emp = "ann", Confirm_Mark = "2" }));
            Assert.Equal(2, InfoTable.SelectBySendStatus("ann", "2").Count);
            Assert.True(InfoTable.UpdateStatus(new InfoTable { Sheet_No = "M2", Send_Emp = "bob", Confirm_Mark = "3" }));
            Assert.Equal("3", InfoTable.SelectByReceiveEmp("ann").Single().Confirm_Mark);
            // The delete removes only cat's M1 message, after which reading it back gives null.
            Assert.True(InfoTable.Delete(new InfoTable { Sheet_No = "M1" }, "cat"));
            Assert.Null(InfoTable.SelectBySheetReceive("M1", "cat"));
        }
    }
}
