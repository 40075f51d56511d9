/*
 * Checks the F12 aggregation through Prog by finding rows of gdtbkyaku and gdtbMain on their
 * store, maker and item-number key. The tests cover current and prior-year sums and customer
 * counts at item, maker, store and all-store level. They also check row order, an empty range, the
 * department layer, and narrowing by free selections or by one configured store.
 */
using System.Data;
using System.Linq;
using Xunit;

namespace H2232MT.Tests
{
    public class JobTests
    {
        /// <summary>
        /// Total rows use Z as their item number: key (1, 101, Z) is maker 101's total in store 1,
        /// and (99999, 999999999, Z) is the grand total.
        /// </summary>
        private const string Z = "zzzzzzzzzzzzzzz";

        private static decimal[] Kyaku(int intTenpo, int intMaker, string strHinban)
        {
            DataRow r = ModH2232MT_Main.gdtbkyaku.Rows.Find(new object[] { intTenpo, intMaker, strHinban });
            return new[] { (decimal)r["D_KYAKU"], (decimal)r["ZD_KYAKU"] };
        }

        private static object[] Main(int intTenpo, int intMaker, string strHinban)
        {
            // Skip(3) drops the three key columns, so the assertions compare only the measures and
            // NOPRINT.
            return ModH2232MT_Main.gdtbMain.Rows.Find(new object[] { intTenpo, intMaker, strHinban }).ItemArray.Skip(3).ToArray();
        }

        [Fact]
        public void F12_sums_this_period_and_last_year_and_counts_customers_at_each_level()
        {
            Prog.Exec(ModH2232MT_Main.C_F即印刷);
            Prog.Run(() =>
            {
                // receipt 1 of store 1 holds two items of maker 101: once at maker and store level
                Assert.Equal(new[] { 3m, 1m }, Kyaku(1, 101, "A-100"));
                Assert.Equal(new[] { 3m, 2m }, Kyaku(1, 101, Z));
                Assert.Equal(new[] { 4m, 2m }, Kyaku(1, 999999999, Z));
                Assert.Equal(new[] { 6m, 3m }, Kyaku(99999, 999999999, Z));
                // D_KOSU, D_URKEI, D_NEBIKI, D_SORI, ZD_KOSU, ZD_URKEI, ZD_SORI, NOPRINT; 2026/12/15 lies outside
                Assert.Equal(new object[] { 4m, 8000m, 300m, 3100m, 1m, 2000m, 800m, false }, Main(1, 101, "A-100"));
                // Total rows carry NOPRINT true and item rows false; this is what lets check 3
                // leave totals out of the CSV.
                Assert.Equal(new object[] { 5m, 11000m, 300m, 4300m, 3m, 8000m, 3200m, true }, Main(1, 101, Z));
                Assert.Equal(new object[] { 8m, 12500m, 300m, 4900m, 5m, 9000m, 3600m, true }, Main(1, 999999999, Z));
                Assert.Equal(new object[] { 15m, 17500m, 300m, 7100m, 7m, 10000m, 4100m, true }, Main(99999, 999999999, Z));
                Assert.Equal(new object[] { 1, 4m, 8m, 12500m, 4900m }, ModH2232MT_Main.gdtbTenpo.Rows.Find(1).ItemArray);
                DataRowCollection rows = ModH2232MT_Main.gdtbMain.Rows;
                // Item rows of a maker come before that maker's total, and the grand total is the
                // last row.
                Assert.Equal(new object[] { 1, 101, "A-100" }, rows[0].ItemArray.Take(3));
                Assert.Equal(new object[] { 1, 101, Z }, rows[2].ItemArray.Take(3));
                Assert.Equal(new object[] { 99999, 999999999, Z }, rows[rows.Count - 1].ItemArray.Take(3));
            });
            // A range with no sales leaves the main table empty.
            Prog.Exec(ModH2232MT_Main.C_F即印刷, "2027/01/01", "2027/01/31");
            Prog.Run(() => Assert.Empty(ModH2232MT_Main.gdtbMain.Rows));
        }

        [Fact]
        public void Department_layer_groups_by_department()
        {
            Prog.Exec(ModH2232MT_Main.C_F即印刷, intRbn1: 2);
            Prog.Run(() =>
            {
                Assert.Equal(4m, Main(1, 10, "A-100")[0]);
                Assert.Equal(new[] { 1m, 1m }, Kyaku(1, 20, Z));
                Assert.Equal("衣料", ModH2232MT_Main.FncMAKER_Nm_Get(10));
                // Layer type 1 is restored because the program's state is shared by every test.
                Prog.FrmP.rbn1[0].Checked = true;
            });
        }

        [Fact]
        public void Free_selections_and_one_store_limit_the_aggregation()
        {
            Prog.Run(() =>
            {
                // Flag 2 followed by F中止 switches the store choice to the free list. Focusing the
                // season list loads its items before one is checked.
                Prog.FrmP.gudt項目Data[ModH2232MT_Main.C_店舗].mintFlag = 2;
                Prog.Key(ModH2232MT_Main.C_F中止);
                Assert.True(Prog.FrmP.lst店舗.Visible);
                Prog.FrmP.lst店舗.SetItemChecked(1, true);
                Prog.FrmP.lst季節.Focus();
                Assert.Equal(4, Prog.FrmP.lst季節.Items.Count);
                Prog.FrmP.lst季節.SetItemChecked(1, true);
            });
            Prog.Exec(ModH2232MT_Main.C_F即印刷);
            Prog.Run(() =>
            {
                Assert.Equal(new[] { "2,103,C-100", "99999,103,C-100" }, ModH2232MT_Main.gdtbMain.Select("NOPRINT = false").Select(r => r["TENPO"] + "," + r["MAKER"] + "," + r["HINBAN"]));
                // Selections are undone before the next run. gintIni処理店舗 is set back to 99999 only
                // after that run, since the shared state outlives each test.
                Prog.FrmP.gudt項目Data[ModH2232MT_Main.C_店舗].mintFlag = 1;
                Prog.FrmP.lst店舗.SetItemChecked(1, false);
                Prog.Key(ModH2232MT_Main.C_F中止);
                ModH2232MT_Main.gintIni処理店舗 = 2;
            });
            Prog.Exec(ModH2232MT_Main.C_F即印刷);
            Prog.Run(() =>
            {
                ModH2232MT_Main.gintIni処理店舗 = 99999;
                Assert.All(ModH2232MT_Main.gdtbMain.Rows.Cast<DataRow>(), r => Assert.Equal(2, r["TENPO"]));
            });
        }
    }
}
