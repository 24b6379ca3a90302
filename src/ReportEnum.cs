/*
 * Nests ReportCompanyInfo, which selects the source of the company details shown on a report.
 */
using System.ComponentModel;

namespace rental
{
    public static class ReportEnum
    {
        [TypeConverter(typeof(SettingInfo.EnumTypeConverter))]
        public enum ReportCompanyInfo
        {
            /// <summary>
            /// None is -1, so an unset value (0) selects Setup rather than None.
            /// </summary>
            [Description("不顯示")]
            None = -1,
            [Description("系統設定")]
            Setup = 0,
            [Description("平面圖")]
            Floorplan = 1,
            [Description("業主")]
            Owner = 2
        }
    }
}
