using System;
using System.Linq;
using Xunit;

namespace rental.Tests
{
    [Collection("db")]
    public class MortgageTests
    {
        [Fact]
        public void ScheduleOfAYearLoanAtSixPercent()
        {
            // 12,000 over 12 months at 6% a year: 0.5% a month, instalment 1,032.80;
            // the first instalment holds 60.00 interest, so 972.80 capital.
            var mortgage = new Mortgage(0.06, 12, 12000, 2);
            // The instalment is rounded to 2 places: 12,000 × 0.005 / (1 − 1.005^−12) = 1,032.80.
            Assert.Equal(1032.80, mortgage.Amount);
            Assert.Equal(12, mortgage.CapitalAmount.Count);
            Assert.Equal(972.80, mortgage.CapitalAmount[0]);
            // Each capital part is rounded, so the parts add up to 12,000 only within a few cents.
            Assert.InRange(mortgage.CapitalAmount.Sum(), 11999.95, 12000.05);

            // A start on the 31st keeps to month ends: the 29th in a leap-year February, then the
            // 31st.
            var table = mortgage.GenerateMortgageDataTable(7, new DateTime(2024, 1, 31));
            Assert.Equal(12, table.Rows.Count);
            Assert.Equal(new DateTime(2024, 2, 29), table.Rows[1]["flp_date"]);
            Assert.Equal(new DateTime(2024, 3, 31), table.Rows[2]["flp_date"]);
            Assert.Equal(60.00m, Convert.ToDecimal(table.Rows[0]["flp_interest"]));
            Assert.Equal(1032.80m, Convert.ToDecimal(table.Rows[11]["flp_total"]));
        }

        [Fact]
        public void NoPeriodsKeepsThePreviousSchedule()
        {
            var mortgage = new Mortgage(0.06, 12, 12000, 2);
            // Zero periods leave the earlier amount and schedule in place.
            mortgage.Calculate(0.05, 0, 5000);
            Assert.Equal(1032.80, mortgage.Amount);
            Assert.Equal(12, mortgage.CapitalAmount.Count);
        }
    }
}
