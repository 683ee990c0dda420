/*
 * Test helpers that reach the database directly rather than through src's entity classes, plus a
 * culture switch and a product builder. Exec and Scalar each create a new provider through
 * CreateOracleProvider, set its SQL and run it, so no parameters carry over from one call to the
 * next. Products.Add inserts a wire kind, a product kind, a size, a finance code and three nested
 * account kinds through src's own methods, then inserts the product built from them.
 */
using Interface;

// Mono's WinForms (FormReOpen's test) is not safe beside other threads.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Components.Tests
{
    /// <summary>Inserts rows for tables that src/ reads but has no insert method for.</summary>
    internal static class Db
    {
        /// <summary>
        /// Arguments come in pairs: a parameter name, with or without its leading colon, followed
        /// by its value; an odd count makes nameValuePairs[i + 1] throw.
        /// </summary>
        public static int Exec(string sql, params object[] nameValuePairs)
        {
            IDataProvider provider = DataEntryBase<Function.Evvetia_Fun>.CreateOracleProvider();
            provider.Sql = sql;
            for (int i = 0; i < nameValuePairs.Length; i += 2)
                provider.AddParameters((string)nameValuePairs[i], nameValuePairs[i + 1]);
            return provider.ExecuteNonQuery();
        }

        /// <summary>Runs a step under a culture that writes 2.5 as "2,5".</summary>
        public static T InCommaCulture<T>(System.Func<T> step)
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // The caller's culture is saved first and restored in finally, even when step throws.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try { return step(); }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }

        public static object Scalar(string sql)
        {
            IDataProvider provider = DataEntryBase<Function.Evvetia_Fun>.CreateOracleProvider();
            provider.Sql = sql;
            // Returns only the first column of the first row; an empty result throws.
            return provider.ExecuteDataTable().Rows[0][0];
        }
    }
}

namespace Components.Tests
{
    using Components.Dictionary;

    /// <summary>Inserts one product and its classes through src/'s own methods.</summary>
    internal static class Products
    {
        public static Pdc_Info Add(string key)
        {
            var wk = new Wir_Kind { Kind_No = key + "W", Kind_Name = "wire " + key, Edit_Emp = "test" };
            var pk = new Pdc_Kind { Pdc_1 = key + "P", Pdc_Name_C = "kind " + key, Edit_Emp = "test" };
            var ps = new PDC_SIZE { Pdc_2 = key + "2", Pdc_3 = key + "3", Pdc_4 = key + "4", Pdc_Size = "size " + key, Pdc_Size_E = "size E " + key, Edit_Emp = "test" };
            var fm = new Fin_Mast { Fin_No = key + "F", Fin_Name_C = "fin " + key };
            Xunit.Assert.True(Wir_Kind.Insert(wk) && Pdc_Kind.Insert(pk) && PDC_SIZE.Insert(ps) && Fin_Mast.Insert(fm));
            var k1 = new Acc_Kind_1 { Acc_Kind_1_No = key + "A1" };
            var k2 = new Acc_Kind_2 { kind_1 = k1, Acc_Kind_2_No = key + "A2" };
            var k3 = new Acc_Kind_3 { kind_1 = k1, kind_2 = k2, Acc_Kind_3_No = key + "A3", Acc_Kind_3_Name = "acc " + key };
            Xunit.Assert.True(Acc_Kind_1.Insert(k1) && Acc_Kind_2.Insert(k2) && Acc_Kind_3.Insert(k3));
            var pi = new Pdc_Info { wir_kind = wk, pdc_kind = pk, pdc_size = ps, fin_mast = fm, acc_kind_3 = k3, Unit = "kg", Sale_Qty = 1 };
            // The product is inserted and then updated, and callers receive the row read back by
            // its six codes, for example "QTW" through "QTF" for key "QT".
            Xunit.Assert.True(Pdc_Info.Insert(pi) && Pdc_Info.Update_PdcInfo(pi));
            return Pdc_Info.SelectByPdc123456(wk.Kind_No, pk.Pdc_1, ps.Pdc_2, ps.Pdc_3, ps.Pdc_4, fm.Fin_No);
        }
    }
}
