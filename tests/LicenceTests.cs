using System;
using System.Collections.Generic;
using EvlaVia;
using EvlaViaCore.General;
using Xunit;

namespace rental.Tests
{
    [Collection("db")]
    public class LicenceTests
    {
        /// <summary>
        /// Builds a fresh lic as the shared licence, runs its gate and collects every message it
        /// shows into pMessages. The finally sets an answer that adds to no list, so later tests
        /// cannot write into this one.
        /// </summary>
        private static bool Gate(List<string> pMessages)
        {
            lic.Licence = new lic();
            Message.Answer = (text, type) => { pMessages.Add(text); return System.Windows.Forms.DialogResult.OK; };
            try { return lic.Licence.CheckShowForm(); }
            finally
            {
                Message.Answer = (text, type) => System.Windows.Forms.DialogResult.OK;
                lic.Licence.Dispose();
            }
        }

        [Fact]
        public void TrialLetsInThenRefusesAfterNinetyDays()
        {
            // With these settings gone the trial starts again, and the first gate writes today as
            // lic_start.
            Common.DBController.ExecuteQuery("delete from Settings where SET_Key = 'lic_start' or SET_Key like 'logged_%' or SET_Key like 'serial_%'");
            var messages = new List<string>();
            Assert.True(Gate(messages));
            Assert.Empty(messages);
            Assert.Equal(DateTime.Now.ToString("yyyy/MM/dd"), Common.GetSetting("lic_start", ""));

            // A week before the end it still lets the user in, with a warning.
            Common.SetSetting("lic_start", DateTime.Now.Date.AddDays(-85).ToString("yyyy/MM/dd"));
            Assert.True(Gate(messages));
            Assert.Single(messages);

            messages.Clear();
            // 91 days back is past the 90 days of the trial, so the gate refuses.
            Common.SetSetting("lic_start", DateTime.Now.Date.AddDays(-91).ToString("yyyy/MM/dd"));
            Assert.False(Gate(messages));
            Assert.Contains("試用期已過", messages[0]);
        }

        [Fact]
        public void NoSerialPassesTheGate()
        {
            // With a start 91 days back CheckExpiry is true, while neither no serial nor a made-up
            // one is accepted.
            Common.SetSetting("lic_start", DateTime.Now.Date.AddDays(-91).ToString("yyyy/MM/dd"));
            using (var licence = new lic(false))
            {
                Assert.False(licence.CheckSerialOK());
                licence.SerialNo = "ABCDEFGHIJKLMNOP";
                Assert.False(licence.CheckSerialOK());
                Assert.True(licence.CheckExpiry());
            }
        }
    }
}
