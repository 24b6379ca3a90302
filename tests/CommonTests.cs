using System;
using Xunit;

namespace rental.Tests
{
    /// <summary>
    /// Shares the "db" collection because the settings written below are stored state that other
    /// tests read.
    /// </summary>
    [Collection("db")]
    public class CommonTests
    {
        [Fact]
        public void DateHelpers()
        {
            // A lease from the 15th to the 14th six months on covers six months.
            Assert.Equal(6, Common.GetTotalMonth(new DateTime(2024, 1, 15), new DateTime(2024, 7, 14)));
            // Ending on the 15th reaches into a seventh month.
            Assert.Equal(7, Common.GetTotalMonth(new DateTime(2024, 1, 15), new DateTime(2024, 7, 15)));
            // A day past the month's end falls back to its last day.
            Assert.Equal(new DateTime(2023, 2, 28), Common.TryGetDate(2023, 2, 30));
            // In a leap year 29 February is kept as it is.
            Assert.Equal(new DateTime(2024, 2, 29), Common.TryGetDate(2024, 2, 29));
            Assert.False(Common.IsValidDate("2023-02-30"));
        }

        [Fact]
        public void StringHelpers()
        {
            // The quote is doubled for SQL, and the second value comes back unchanged.
            Assert.Equal(new object[] { "O''Brien", 5 }, Common.ReplaceSqlQuote("O'Brien", 5));
            // Eight digits, after trimming the spaces, are split four and four.
            Assert.Equal("2345 6789", Common.GetTelFax(" 23456789 "));
            Assert.Equal("2345", Common.GetTelFax("2345"));
            string secret = Common.EncryptString("密碼 pass", Common.getPKey());
            Assert.NotEqual("密碼 pass", secret);
            Assert.Equal("密碼 pass", Common.DecryptString(secret, Common.getPKey()));
        }

        [Fact]
        public void RoundingCarriesOnlyFromTheCarryAmount()
        {
            // With a carry of 0.005, the dropped part 0.004 does not carry but 0.005 does.
            Assert.Equal(1.23m, Common.Rounding(1.234m, 2, 0.005m));
            Assert.Equal(1.24m, Common.Rounding(1.235m, 2, 0.005m));
            // With no decimals and a carry of 0.1, a remainder of 0.1 already rounds up: 1.1 gives
            // 2.
            Assert.Equal(2m, Common.Rounding(1.1m, 0, 0.1m));
        }

        [Fact]
        public void FlatCodeBySeparatorSetting()
        {
            // These settings stay as set after the test, with the last one set to All.
            Common.SetSetting("floorplan_cell_sep", "-");
            Common.SetSetting("floorplan_cell_sep_print", ((int)CellSeparatorPrintType.Right).ToString());
            Assert.Equal("B12", Common.GetFlatCode("A-B12"));
            Common.SetSetting("floorplan_cell_sep_print", ((int)CellSeparatorPrintType.Left).ToString());
            Assert.Equal("A", Common.GetFlatCode("A-B12"));
            Common.SetSetting("floorplan_cell_sep_print", ((int)CellSeparatorPrintType.All).ToString());
            Assert.Equal("A-B12", Common.GetFlatCode("A-B12"));
        }
    }
}
