using System;
using Xunit;

namespace rental.Tests
{
    [Collection("db")]
    public class SettingsTests
    {
        [Fact]
        public void SettingsAreSavedAndReadBack()
        {
            // A missing key gives back the default that was passed in.
            Assert.Equal("none", Common.GetSetting("test_missing", "none"));
            // The value holds a single quote, and it must come back unchanged.
            Assert.True(Common.SetSetting("test_key", "it's 1"));
            Assert.Equal("it's 1", Common.GetSetting("test_key", ""));
            Assert.True(Common.SetSetting("test_key", "42"));
            // The same stored text is read as a number when the default is an int.
            Assert.Equal(42, Common.GetSetting("test_key", 0));
            Assert.Equal(-1L, Common.GetSetting("test_no_number", -1L));

            var date = new DateTime(2024, 5, 6, 7, 8, 9);
            Assert.True(Common.SetSettingDate("test_key", date));
            Assert.Equal(date, Common.DBController.ExecuteScalar<DateTime?>("select SET_Date from Settings where SET_Key = 'test_key'", null));
            // Passing null clears SET_Date rather than leaving the earlier date.
            Assert.True(Common.SetSettingDate("test_key", null));
            Assert.Null(Common.DBController.ExecuteScalar<DateTime?>("select SET_Date from Settings where SET_Key = 'test_key'", null));

        }
    }
}
