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
            Assert.Equal("none", Common.GetSetting("test_missing", "none"));
            Assert.True(Common.SetSetting("test_key", "it's 1"));
            Assert.Equal("it's 1", Common.GetSetting("test_key", ""));
            Assert.True(Common.SetSetting("test_key", "42"));
            Assert.Equal(42, Common.GetSetting("test_key", 0));
            Assert.Equal(-1L, Common.GetSetting("test_no_number", -1L));

        }
    }
}
