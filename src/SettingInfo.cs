using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using memdb.controls;

namespace rental
{
    public static class SettingInfo
    {
        /// <summary>
        /// Shows and parses an enum value by the text of its Description attribute.
        /// </summary>
        public class EnumTypeConverter : EnumConverter
        {
            public EnumTypeConverter(Type pType) : base(pType)
            {
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                // Only enum-to-string goes through the Description text; every other conversion is
                // EnumConverter's.
                if (destinationType == typeof(string) && value != null && EnumType.IsInstanceOfType(value))
                {
                    return EnumType.GetDescription(value, value.ToString());
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                var text = value as string;
                if (text != null)
                {
                    // This is an exact, case-sensitive match on the Description text. When two
                    // members share one, the first field returned wins. Text matching no
                    // Description goes to EnumConverter, which reads it as a member name.
                    foreach (var field in EnumType.GetFields(BindingFlags.Public | BindingFlags.Static))
                    {
                        var attribute = field.GetCustomAttributes(typeof(DescriptionAttribute), false).Cast<DescriptionAttribute>().FirstOrDefault();
                        if (attribute != null && attribute.Description == text) return field.GetValue(null);
                    }
                }
                return base.ConvertFrom(context, culture, value);
            }
        }

        /// <summary>
        /// 系統資料設定: the company's details, where invoices take the company's name, address
        /// and telephone from, and the custom item captions, in a property grid. The values are
        /// read from Settings when the window opens and written back on 儲存.
        /// </summary>
        public static void ShowSetting()
        {
            var lInfo = new SystemInfo();
            // Loaded before the grid gets the object, so the grid shows the stored values.
            lInfo.Load();

            var lGrid = new PropertyGrid();
            lGrid.ToolbarVisible = false;
            lGrid.PropertySort = PropertySort.Categorized;
            lGrid.SelectedObject = lInfo;
            lGrid.Size = new System.Drawing.Size(640, 480);

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _ListForm.Text = "系統資料設定";
                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("儲存", "save", Keys.F4, false, (sender, e) =>
                {
                    // DialogResult is set to OK only when every value was written.
                    if (lInfo.Save())
                    {
                        e.MainForm.DialogResult = DialogResult.OK;
                    }
                });
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (sender, e) =>
                {
                    _ListForm.Close();
                });
                _ListForm.RefreshButton();
                _ListForm.AddContent(lGrid, true);
                _ListForm.ShowDialog();
            }
        }

        /// <summary>
        /// One property per Settings key. Enum properties show their Description text through
        /// EnumTypeConverter.
        /// </summary>
        public class SystemInfo
        {
            [Category("公司資料"), DisplayName("公司名稱")]
            public string CompanyName { get; set; }
            [Category("公司資料"), DisplayName("地址")]
            public string CompanyAddress { get; set; }
            [Category("公司資料"), DisplayName("電話")]
            public string CompanyTel { get; set; }
            [Category("公司資料"), DisplayName("傳真")]
            public string CompanyFax { get; set; }
            [Category("公司資料"), DisplayName("電郵")]
            public string CompanyEmail { get; set; }

            [Category("發票"), DisplayName("公司名稱來源")]
            public ReportEnum.ReportCompanyInfo InvoiceCompanyName { get; set; }
            [Category("發票"), DisplayName("地址來源")]
            public ReportEnum.ReportCompanyInfo InvoiceCompanyAddress { get; set; }
            [Category("發票"), DisplayName("電話來源")]
            public ReportEnum.ReportCompanyInfo InvoiceCompanyTel { get; set; }

            [Category("自訂項目"), DisplayName("自動費用名稱")]
            public string CustomItemAuto { get; set; }
            [Category("自訂項目"), DisplayName("自動費用單位")]
            public string CustomItemAutoUnit { get; set; }
            [Category("自訂項目"), DisplayName("費用名稱")]
            public string CustomItemExpense { get; set; }
            [Category("自訂項目"), DisplayName("費用單位")]
            public string CustomItemExpenseUnit { get; set; }
            [Category("自訂項目"), DisplayName("額外費用名稱")]
            public string CustomItemExtra { get; set; }
            [Category("自訂項目"), DisplayName("額外費用單位")]
            public string CustomItemExtraUnit { get; set; }

            public void Load()
            {
                // A missing key gives "DEMO Company"; every other text key gives an empty string.
                CompanyName = Common.GetSetting("comp_name", "DEMO Company");
                CompanyAddress = Common.GetSetting("comp_address", "");
                CompanyTel = Common.GetSetting("comp_tel", "");
                CompanyFax = Common.GetSetting("comp_fax", "");
                CompanyEmail = Common.GetSetting("comp_email", "");
                // The stored number is cast as it is, so a number outside the enum is kept
                // unchanged. A missing key gives 0.
                InvoiceCompanyName = (ReportEnum.ReportCompanyInfo)Common.GetSetting<int>("report_company_name", 0);
                InvoiceCompanyAddress = (ReportEnum.ReportCompanyInfo)Common.GetSetting<int>("report_company_address", 0);
                InvoiceCompanyTel = (ReportEnum.ReportCompanyInfo)Common.GetSetting<int>("report_company_tel", 0);
                CustomItemAuto = Common.GetSetting("inv_custom_itemauto", "");
                CustomItemAutoUnit = Common.GetSetting("inv_custom_itemautounit", "");
                CustomItemExpense = Common.GetSetting("inv_custom_itemexp", "");
                CustomItemExpenseUnit = Common.GetSetting("inv_custom_itemexpunit", "");
                CustomItemExtra = Common.GetSetting("inv_custom_itemextra", "");
                CustomItemExtraUnit = Common.GetSetting("inv_custom_itemextraunit", "");
            }

            /// <summary>
            /// Writes every value; false as soon as one write fails.
            /// </summary>
            public bool Save()
            {
                // && stops at the first failed write. Keys before it stay written, and the rest
                // keep their old stored values. A null text is written as an empty string. An enum
                // is written as its number, which Load reads back with GetSetting<int>.
                return Common.SetSetting("comp_name", CompanyName ?? "")
                    && Common.SetSetting("comp_address", CompanyAddress ?? "")
                    && Common.SetSetting("comp_tel", CompanyTel ?? "")
                    && Common.SetSetting("comp_fax", CompanyFax ?? "")
                    && Common.SetSetting("comp_email", CompanyEmail ?? "")
                    && Common.SetSetting("report_company_name", ((int)InvoiceCompanyName).ToString())
                    && Common.SetSetting("report_company_address", ((int)InvoiceCompanyAddress).ToString())
                    && Common.SetSetting("report_company_tel", ((int)InvoiceCompanyTel).ToString())
                    && Common.SetSetting("inv_custom_itemauto", CustomItemAuto ?? "")
                    && Common.SetSetting("inv_custom_itemautounit", CustomItemAutoUnit ?? "")
                    && Common.SetSetting("inv_custom_itemexp", CustomItemExpense ?? "")
                    && Common.SetSetting("inv_custom_itemexpunit", CustomItemExpenseUnit ?? "")
                    && Common.SetSetting("inv_custom_itemextra", CustomItemExtra ?? "")
                    && Common.SetSetting("inv_custom_itemextraunit", CustomItemExtraUnit ?? "");
            }
        }
    }
}
