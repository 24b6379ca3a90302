/*
 * Drives the export-and-mail form without showing it. Each test seeds its own customers, flats,
 * invoices and charges under a unique code prefix, then opens the form through Open, which fills
 * its private controls and runs the load handler. The tests then call the public generate, send
 * and delete methods or invoke button handlers by reflection. Every filter narrows to one prefix,
 * so tests share the database without clearing it. Mail goes to a separate aiosmtpd process per
 * test, and its Maildir is read back to check recipients, subjects, bodies and attachments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvlaViaCore.Database;
using Message = EvlaViaCore.General.Message;
using rental.General;
using Xunit;

namespace rental.Tests
{
    /// <summary>
    /// Export and e-mail (匯出及電郵): the month's invoices or unpaid items of two customers, listed,
    /// exported to PDF files and mailed to a local SMTP server (python3 -m aiosmtpd) the test starts.
    /// </summary>
    [Collection("db")]
    public class ExportTests
    {
        /// <summary>
        /// Reads a private instance field by name; a wrong name makes GetValue run on null and
        /// throw.
        /// </summary>
        private static T F<T>(object pOwner, string pName)
        {
            return (T)pOwner.GetType().GetField(pName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pOwner);
        }

        /// <summary>
        /// Invokes a private handler with the owner as sender, as a click would. pArgs defaults to
        /// EventArgs.Empty for handlers that ignore it.
        /// </summary>
        private static void Click(object pOwner, string pHandler, EventArgs pArgs = null)
        {
            pOwner.GetType().GetMethod(pHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(pOwner, new object[] { pOwner, pArgs ?? EventArgs.Empty });
        }

        private static long Insert(string pSql, params object[] pValues)
        {
            var info = new CommandInfo(pSql, EvlaViaCore.Database.CommandType.Text, true);
            // Values bind by position as @0, @1 and so on, typed from their runtime type:
            // DateTime, string, or else decimal, so long ids are sent as decimals.
            for (int i = 0; i < pValues.Length; i++) info.AddParameter("@" + i, pValues[i] is DateTime ? DbType.DateTime : pValues[i] is string ? DbType.String : DbType.Decimal, pValues[i]);
            // A failed insert stops the test, with the command's error text as the assert message;
            // otherwise the new row's auto id is returned.
            Assert.True(Common.DBController.Execute(info), info.ErrorMessage);
            return info.ResultAutoID;
        }

        /// <summary>
        /// The seeded day; Open sets the form's date range to the whole month that contains it.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2031, 5, 10);

        /// <summary>
        /// Customers pA (two invoices, the first paying April's rent, the second unpaid) and pB (one invoice, its tel2 61112222),
        /// each with a contract and an unpaid rent in May 2031; pA's contract also has an other
        /// charge of 150 less 50.
        /// </summary>
        private static void Seed(string p, string pEmailB = "b@example.com", string pTelB = "98760000")
        {
            // The customer codes are the prefix plus A or B, so Open's prefix filter finds just
            // this test's pair.
            long a = Insert("insert into Customer (cus_code, cus_name, cus_othername, cus_tel, cus_email) values (@0, @1, @2, '91230000', 'a@example.com')", p + "A", "陳" + p, "Chan " + p);
            long b = Insert("insert into Customer (cus_code, cus_name, cus_othername, cus_tel, cus_tel2, cus_email) values (@0, @1, @2, @3, '61112222', @4)", p + "B", "李" + p, "Lee " + p, pTelB, pEmailB);
            long fa = Insert("insert into Flat (flat_code, flat_contract, flat_cus_auto_id) values (@0, @1, @2)", p + "F1", p + "C1", a);
            long fb = Insert("insert into Flat (flat_code, flat_contract, flat_cus_auto_id) values (@0, @1, @2)", p + "F2", p + "C2", b);
            // I1 is paid and has the previous month's rent linked to it through flx_inv_auto_id;
            // I2, one day later, stays unpaid.
            long i1 = Insert("insert into Invoice (inv_code, inv_paydate, inv_payamount, inv_flat_auto_id, inv_cus_auto_id, inv_paid) values (@0, @1, 500, @2, @3, 1)", p + "-I1", Day, fa, a);
            Insert("insert into FloorPlanExpense (flx_flat_auto_id, flx_datetime, flx_price, flx_type, flx_inv_auto_id) values (@0, @1, 500, 1, @2)", fa, Day.AddMonths(-1), i1);
            Insert("insert into Invoice (inv_code, inv_paydate, inv_payamount, inv_flat_auto_id, inv_cus_auto_id, inv_paid) values (@0, @1, 300, @2, @3, 0)", p + "-I2", Day.AddDays(1), fa, a);
            Insert("insert into Invoice (inv_code, inv_paydate, inv_payamount, inv_flat_auto_id, inv_cus_auto_id, inv_paid) values (@0, @1, 800, @2, @3, 1)", p + "-I3", Day, fb, b);
            // This month's unpaid rents, 600 for A's flat and 900 for B's; neither has an invoice.
            Insert("insert into FloorPlanExpense (flx_flat_auto_id, flx_datetime, flx_price, flx_type) values (@0, @1, 600, 1), (@2, @1, 900, 1)", fa, Day, fb);
            // An other charge of 150 less a deduction of 50, which the item view lists as 100.
            Insert("insert into FlatExpense (exp_flat_auto_id, exp_remark, exp_date, exp_amount, exp_deduct) values (@0, '電費', @1, 150, 50)", fa, Day);
        }

        /// <summary>
        /// The form as the user opens it (logged in as admin), set to one option, May 2031 and the
        /// customer codes starting with pPrefix.
        /// </summary>
        private static ExportReportForm Open(string pOption, string pPrefix)
        {
            // A user is set directly instead of through the login form, and only when none is set,
            // so it carries over between the tests of this class.
            if (Common.LoginUser == null) Common.LoginUser = new EvlaViaCore.Security.User(1, "admin", "admin");
            var form = new ExportReportForm();
            F<DevExpress.XtraEditors.RadioGroup>(form, "aExportOptions").EditValue = pOption;
            // The option is applied to the rest of the form before the date, checkbox and customer
            // filters are filled in.
            form.RefreshExportOptions();
            F<DateTimePicker>(form, "aInvoiceStartDate").Value = new DateTime(2031, 5, 1);
            F<DateTimePicker>(form, "aInvoiceEndDate").Value = new DateTime(2031, 5, 31);
            // Both boxes are unchecked, so the list includes paid invoices and mail goes to the
            // customers' own addresses; tests tick them where needed.
            F<CheckBox>(form, "aInvoiceOutstandingOnly").Checked = false;
            F<CheckBox>(form, "aSendToTestEmail").Checked = false;
            F<DevExpress.XtraEditors.ButtonEdit>(form, "aCustomerCode").Text = pPrefix;
            Click(form, "aLoadData_Click");
            return form;
        }

        private static string NewFolder()
        {
            // A unique path that is not created here; generation makes its own export- subfolder
            // under it.
            return Path.Combine(Path.GetTempPath(), "rental-export-" + Guid.NewGuid().ToString("N"));
        }

        private static List<string> Names(dynamic pEntry)
        {
            // The generated result is dynamic; each customer entry's invoice member holds the PDF
            // paths, reduced here to file names.
            return ((List<string>)pEntry.invoice).Select(Path.GetFileName).ToList();
        }

        [Fact]
        public void LoadListsTheMonthsInvoicesAndItems()
        {
            Seed("XL");
            using (var form = Open("invoice", "XL"))
            {
                var rows = form.GetGridData(true);
                // The month's three invoices come in code order. Only the unpaid I2 is marked, and
                // every row shows that its customer has an e-mail address.
                Assert.Equal(new[] { "XL-I1", "XL-I2", "XL-I3" }, rows.Rows.Cast<DataRow>().Select(r => r["inv_code"].ToString()));
                Assert.Equal(new[] { "", "未付", "" }, rows.Rows.Cast<DataRow>().Select(r => r["paid"].ToString()));
                Assert.All(rows.Rows.Cast<DataRow>(), r => Assert.Equal("有", r["email"]));
                Assert.True(F<Button>(form, "aInvoiceExport").Enabled);
            }
            using (var form = Open("item", "XL"))
            {
                var rows = form.GetGridData(true).Rows.Cast<DataRow>().ToList();
                Assert.Equal(3, rows.Count);
                // Item view: A's rent of 600 and its other charge of 150 − 50 = 100, plus B's rent
                // of 900. The previous month's rent falls outside the range.
                Assert.Equal(new[] { 600m, 100m }, rows.Where(r => r["flat_code"].ToString() == "XLF1").Select(r => Convert.ToDecimal(r["exp_amount"])).OrderByDescending(v => v));
            }
        }

        [Fact]
        public void FiltersNarrowTheList()
        {
            Seed("XF");
            using (var form = Open("invoice", "XF"))
            {
                F<CheckBox>(form, "aInvoiceOutstandingOnly").Checked = true;
                Click(form, "aLoadData_Click");
                Assert.Equal(new[] { "XF-I2" }, form.GetGridData(true).Rows.Cast<DataRow>().Select(r => r["inv_code"].ToString()));

                // The tel filter also finds a customer by the second phone number.
                F<CheckBox>(form, "aInvoiceOutstandingOnly").Checked = false;
                F<DevExpress.XtraEditors.ButtonEdit>(form, "aCustomerTel").Text = "61112222";
                Click(form, "aLoadData_Click");
                Assert.Equal(new[] { "XF-I3" }, form.GetGridData(true).Rows.Cast<DataRow>().Select(r => r["inv_code"].ToString()));
            }
            using (var form = Open("item", "XF"))
            {
                // other keeps only the flat expense row. deposit and card match none of the seeded
                // rows, and an empty list disables the e-mail button.
                F<DevExpress.XtraEditors.CheckedComboBoxEdit>(form, "aType").EditValue = "other";
                Click(form, "aLoadData_Click");
                var rows = form.GetGridData(true).Rows.Cast<DataRow>().ToList();
                Assert.Equal("flat_expense", Assert.Single(rows)["type"]);

                F<DevExpress.XtraEditors.CheckedComboBoxEdit>(form, "aType").EditValue = "deposit, card";
                Click(form, "aLoadData_Click");
                Assert.Empty(form.GetGridData(true).Rows);
                Assert.False(F<Button>(form, "aInvoiceEmail").Enabled);
            }
        }

        [Fact]
        public void ExportInvoicesNamesFilesByInvoiceAndGroupsByCustomer()
        {
            Seed("XI");
            string folder = NewFolder();
            using (var form = Open("invoice", "XI"))
            {
                var option = new ExportReportForm.GenerateOption { Folder = folder };
                // One PDF per invoice, named by its code and grouped under the customer code
                // together with that customer's e-mail. They go into a new export- subfolder,
                // whose path replaces option.Folder.
                var result = form.GenerateInvoicePDF(option);

                Assert.StartsWith(Path.Combine(folder, "export-"), option.Folder);
                Assert.Equal(new[] { "XIA", "XIB" }, result.Keys.OrderBy(k => k));
                Assert.Equal(new[] { "XI-I1.pdf", "XI-I2.pdf" }, Names(result["XIA"]));
                Assert.Equal(new[] { "XI-I3.pdf" }, Names(result["XIB"]));
                Assert.Equal("a@example.com", (string)result["XIA"].cus_email);
                Assert.All(((List<string>)result["XIA"].invoice), f => Assert.True(new FileInfo(f).Length > 0 && Path.GetDirectoryName(f) == option.Folder));

                // The files made for printing or a declined e-mail are deleted with their folder.
                form.DeleteExportFile(result);
                Assert.False(Directory.Exists(option.Folder));
            }
            // The parent folder stays after DeleteExportFile and is removed here.
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ExportItemsNamesFilesByUnitContractAndTel()
        {
            // pB's tel is shorter than four characters, so it is used whole.
            Seed("XT", pTelB: "12");
            string folder = NewFolder();
            using (var form = Open("item", "XT"))
            {
                var result = form.GenerateInvoicePDF(new ExportReportForm.GenerateOption { Folder = folder });
                // Item files are named unit-contract-tel. A's tel 91230000 gives its first four
                // characters, 9123, and there is one file per customer, two in all.
                Assert.Equal(new[] { "XTF1-XTC1-9123.pdf" }, Names(result["XTA"]));
                Assert.Equal(new[] { "XTF2-XTC2-12.pdf" }, Names(result["XTB"]));
                Assert.Equal(2, Directory.GetFiles(folder, "*.pdf", SearchOption.AllDirectories).Length);
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ExportOpensTheFolderWithTheDesktopOpener()
        {
            // An xdg-open first in PATH that notes what it was handed.
            Seed("XO");
            string folder = NewFolder(), bin = NewFolder(), seen = Path.Combine(bin, "seen");
            Directory.CreateDirectory(bin);
            // The script writes its first argument to the seen file. chmod makes it runnable, and
            // putting its folder first in PATH makes it found before the system opener.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + seen + "\n");
            Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                using (var form = Open("invoice", "XO"))
                {
                    F<DevExpress.XtraEditors.ButtonEdit>(form, "aExportPath").Text = folder;
                    Click(form, "aInvoiceExport_Click");
                }
                // The opener runs as its own process, so the test polls up to 50 × 100 ms for its
                // note before reading it.
                for (int i = 0; i < 50 && !File.Exists(seen); i++) Thread.Sleep(100);
                string opened = File.ReadAllText(seen).Trim();
                Assert.StartsWith(Path.Combine(folder, "export-"), opened);
                // The opened path is the export subfolder, holding all three invoices.
                Assert.Equal(3, Directory.GetFiles(opened, "*.pdf").Length);
            }
            finally
            {
                // PATH is restored even on failure, so later tests run the real opener.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(folder, true);
                Directory.Delete(bin, true);
            }
        }

        [Fact]
        public void OnlyTickedRowsAreExported()
        {
            Seed("XK");
            string folder = NewFolder();
            using (var form = Open("invoice", "XK"))
            {
                var view = F<DevExpress.XtraGrid.Views.Grid.GridView>(form, "aMainGridView");
                // A left click on the checked column of row handle 2 toggles XK-I3. All rows start
                // ticked after loading, so unticking it leaves only customer A to export.
                var click = new DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0), 2, view.Columns["checked"]);
                Click(form, "aMainGridView_RowCellClick", click);
                var result = form.GenerateInvoicePDF(new ExportReportForm.GenerateOption { Folder = folder });
                Assert.Equal(new[] { "XKA" }, result.Keys);

                Click(form, "aUnselectAll_Click");
                // With nothing ticked the export button is disabled; selecting all ticks the three
                // rows again.
                Assert.False(F<Button>(form, "aInvoiceExport").Enabled);
                Click(form, "aSelectAll_Click");
                Assert.Equal(3, form.GetGridData(true).Rows.Count);
            }
            Directory.Delete(folder, true);

            // A folder that cannot be made: nothing is exported and the user is told why.
            var messages = new List<string>();
            var answer = Message.Answer;
            Message.Answer = (text, type) => { messages.Add(text); return DialogResult.OK; };
            try
            {
                using (var form = Open("invoice", "XK"))
                {
                    // A folder under /proc cannot be created, so generation returns an empty
                    // result and shows exactly one message.
                    Assert.Empty(form.GenerateInvoicePDF(new ExportReportForm.GenerateOption { Folder = "/proc/rental-no-folder" }));
                    Assert.Single(messages);
                }
            }
            finally
            {
                Message.Answer = answer;
            }
        }

        /// <summary>
        /// A local SMTP server that keeps every message in a Maildir; stopped on Dispose.
        /// </summary>
        private sealed class Smtp : IDisposable
        {
            /// <summary>
            /// A free loopback port, found by binding port 0 and then released for aiosmtpd to
            /// take.
            /// </summary>
            public readonly int Port;
            public readonly string Folder = Path.Combine(Path.GetTempPath(), "rental-mail-" + Guid.NewGuid().ToString("N"));
            private readonly Process _Process;

            public Smtp()
            {
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                Port = ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                string python = File.Exists("/usr/bin/python3") ? "/usr/bin/python3" : "python3";
                // aiosmtpd's Mailbox handler stores each received message as a file in a Maildir
                // at Folder.
                _Process = Process.Start(new ProcessStartInfo(python, string.Format("-m aiosmtpd -n -l 127.0.0.1:{0} -c aiosmtpd.handlers.Mailbox {1}", Port, Folder)) { UseShellExecute = false });
                // Waits up to about 10 seconds for the port to accept a connection, and returns on
                // the first successful connect.
                for (int i = 0; i < 100; i++)
                {
                    try { using (new TcpClient("127.0.0.1", Port)) return; }
                    catch (SocketException) { Thread.Sleep(100); }
                }
                throw new InvalidOperationException("aiosmtpd did not start");
            }

            /// <summary>The received messages as text.</summary>
            public List<string> Messages()
            {
                // Received mail lands in the Maildir's new subfolder, which is absent until the
                // first message arrives.
                string folder = Path.Combine(Folder, "new");
                return Directory.Exists(folder) ? Directory.GetFiles(folder).Select(File.ReadAllText).ToList() : new List<string>();
            }

            public void Dispose()
            {
                // Only a running server is killed. The test then waits for it and removes its
                // Maildir, so no mail carries over into the next test.
                if (!_Process.HasExited) _Process.Kill();
                _Process.WaitForExit(5000);
                _Process.Dispose();
                if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            }
        }

        /// <summary>The SMTP settings, subject, body, BCC and a default attachment, as typed on the settings page.</summary>
        private static void SetMail(ExportReportForm pForm, int pPort, string pAttachment)
        {
            F<DevExpress.XtraEditors.ButtonEdit>(pForm, "aSMTPServer").Text = "localhost";
            F<DevExpress.XtraEditors.ButtonEdit>(pForm, "aSMTPPort").Text = pPort.ToString();
            F<DevExpress.XtraEditors.ButtonEdit>(pForm, "aSMTPLogin").Text = "shop@example.com";
            F<DevExpress.XtraEditors.ButtonEdit>(pForm, "aSMTPPassword").Text = "pw";
            F<CheckBox>(pForm, "aSMTPSSL").Checked = false;
            // The subject and body use placeholders: {custcode} and {invlist} become the customer
            // code and its invoice codes, and {custengname} the customer's other name.
            F<TextBox>(pForm, "aInvoiceEmailSubject").Text = "Invoice {custcode}: {invlist}";
            F<TextBox>(pForm, "aInvoiceEmailBody").Text = "Dear {custengname}";
            F<DevExpress.XtraEditors.MemoEdit>(pForm, "aSendCCEmail").Text = "";
            // The BCC address shows up in the server's X-RcptTo header but not in To.
            F<DevExpress.XtraEditors.MemoEdit>(pForm, "aSendBCCEmail").Text = "audit@example.com";
            F<TextBox>(pForm, "aInvoiceAttachment").Text = pAttachment;
        }

        private static string Mail(List<string> pMessages, string pTo)
        {
            // The leading newline ties the match to the start of a To header line, so an address
            // that appears in another header does not count.
            return Assert.Single(pMessages, m => m.Contains("\nTo: " + pTo));
        }

        [Fact]
        public void EmailSendsEachCustomerTheirInvoices()
        {
            Seed("XM");
            string folder = NewFolder();
            string terms = Path.Combine(Path.GetTempPath(), "rental-terms.txt");
            File.WriteAllText(terms, "terms");
            using (var smtp = new Smtp())
            using (var form = Open("invoice", "XM"))
            {
                SetMail(form, smtp.Port, terms);
                // Sending works on the generated result, one mail per customer: A gets two PDFs
                // plus the default attachment, and B gets one.
                Assert.True(form.SendInvoiceEmail(form.GenerateInvoicePDF(new ExportReportForm.GenerateOption { Folder = folder })));

                var messages = smtp.Messages();
                Assert.Equal(2, messages.Count);
                string a = Mail(messages, "a@example.com");
                Assert.Contains("Subject: Invoice XMA: XM-I1, XM-I2", a);
                // X-RcptTo is added by aiosmtpd and lists the envelope recipients, so the BCC
                // address appears here even though it is not in To.
                Assert.Contains("X-RcptTo: a@example.com, audit@example.com", a);
                Assert.Contains("filename=rental-terms.txt", a);
                Assert.Contains("filename=XM-I1.pdf", a);
                Assert.Contains("filename=XM-I2.pdf", a);
                // The body is a text/html part of its own, after the first boundary, not the preamble.
                string boundary = System.Text.RegularExpressions.Regex.Match(a, "boundary=\"?([^\";\r\n]+)").Groups[1].Value;
                Assert.Contains(a.Split(new[] { "--" + boundary }, StringSplitOptions.None).Skip(1), part => part.ToLower().Contains("content-type: text/html") && part.Contains("Dear Chan XM"));
                string b = Mail(messages, "b@example.com");
                Assert.Contains("filename=XM-I3.pdf", b);
                Assert.DoesNotContain("XM-I1.pdf", b);
                Assert.Contains("共向 2 個客戶發出 3 電郵。", F<TextBox>(form, "aMessage").Text);
            }
            Directory.Delete(folder, true);
            File.Delete(terms);
        }

        [Fact]
        public void EmailSkipsCustomersWithoutAddressOrSendsAllToTheTestAddress()
        {
            Seed("XN", pEmailB: "");
            string folder = NewFolder();
            using (var smtp = new Smtp())
            using (var form = Open("invoice", "XN"))
            {
                SetMail(form, smtp.Port, "");
                var result = form.GenerateInvoicePDF(new ExportReportForm.GenerateOption { Folder = folder });
                // B has no address, so only A is mailed and the log names B as skipped.
                Assert.True(form.SendInvoiceEmail(result));
                Assert.Single(smtp.Messages(), m => m.Contains("\nTo: a@example.com"));
                Assert.Contains("客戶 XNB，沒有電郵", F<TextBox>(form, "aMessage").Text);

                // With the test address ticked, every customer's mail goes there instead, B's
                // included.
                F<CheckBox>(form, "aSendToTestEmail").Checked = true;
                F<DevExpress.XtraEditors.ButtonEdit>(form, "aTestEmail").Text = "test@example.com";
                Assert.True(form.SendInvoiceEmail(result));
                Assert.Equal(2, smtp.Messages().Count(m => m.Contains("\nTo: test@example.com")));

                // A refused send is logged per customer and the run reports failure.
                F<DevExpress.XtraEditors.ButtonEdit>(form, "aTestEmail").Text = "not an address";
                Assert.False(form.SendInvoiceEmail(result));
                Assert.Contains("客戶 XNA，電郵發生錯誤", F<TextBox>(form, "aMessage").Text);
                // The refused sends add nothing, so the count stays at 1 + 2.
                Assert.Equal(3, smtp.Messages().Count);
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void EmailButtonAsksAndDeletesTheFilesWhenDeclined()
        {
            Seed("XD");
            var messages = new List<string>();
            var answer = Message.Answer;
            // Questions are answered Cancel and other boxes OK, so the confirm is declined and the
            // PDFs made for it have to be gone.
            Message.Answer = (text, type) => { messages.Add(text); return type == Message.MessageType.Question ? DialogResult.Cancel : DialogResult.OK; };
            try
            {
                using (var form = Open("invoice", "XD"))
                {
                    Click(form, "aInvoiceEmail_Click");
                    Assert.Equal("共有 2 客戶，3 張發票，是否發送電郵？", messages.Last());
                    // The e-mail button builds its PDFs under a memdb folder in the system temp
                    // folder, not under the export path.
                    string temp = Path.Combine(Path.GetTempPath(), "memdb");
                    Assert.Empty(Directory.GetFiles(temp, "XD-*.pdf", SearchOption.AllDirectories));

                    Click(form, "aUnselectAll_Click");
                    Click(form, "aInvoiceEmail_Click");
                    // With nothing ticked, the button stops before asking.
                    Assert.Equal("找不到發票！", messages.Last());
                }
            }
            finally
            {
                Message.Answer = answer;
            }
        }

        [Fact]
        public void EmailButtonDeletesTheSentFilesOnlyWhenTickedAndAllWereSent()
        {
            Seed("XE");
            string temp = Path.Combine(Path.GetTempPath(), "memdb");
            var messages = new List<string>();
            var answer = Message.Answer;
            Message.Answer = (text, type) => { messages.Add(text); return DialogResult.OK; };
            try
            {
                using (var smtp = new Smtp())
                using (var form = Open("invoice", "XE"))
                {
                    SetMail(form, smtp.Port, "");
                    // With deletion ticked and every send succeeding, the PDFs are removed and the
                    // notice counts three invoices mailed.
                    F<CheckBox>(form, "aDeleteFileAfterEmail").Checked = true;
                    Click(form, "aInvoiceEmail_Click");
                    Assert.Equal(2, smtp.Messages().Count);
                    Assert.Empty(Directory.GetFiles(temp, "XE-*.pdf", SearchOption.AllDirectories));
                    Assert.Equal("已電郵 3 張發票。", messages.Last());

                    F<CheckBox>(form, "aDeleteFileAfterEmail").Checked = false;
                    Click(form, "aInvoiceEmail_Click");
                    // Two more mails make 4 in all. Unticked, the three PDFs stay and are removed
                    // here, so the next step starts with none.
                    Assert.Equal(4, smtp.Messages().Count);
                    var kept = Directory.GetFiles(temp, "XE-*.pdf", SearchOption.AllDirectories);
                    Assert.Equal(3, kept.Length);
                    foreach (string file in kept) File.Delete(file);

                    // The first customer's send fails and the second's goes through: the user is
                    // told, and the files stay although deleting is ticked.
                    Common.DBController.ExecuteQuery("update Customer set cus_email = 'not an address' where cus_code = 'XEA'");
                    // Reloading makes the grid pick up the address just written to the table.
                    Click(form, "aLoadData_Click");
                    F<CheckBox>(form, "aDeleteFileAfterEmail").Checked = true;
                    Click(form, "aInvoiceEmail_Click");
                    Assert.Equal(5, smtp.Messages().Count);
                    Assert.Equal("未能電郵所有發票，請查看訊息記錄。", messages.Last());
                    kept = Directory.GetFiles(temp, "XE-*.pdf", SearchOption.AllDirectories);
                    Assert.Equal(3, kept.Length);
                    foreach (string file in kept) File.Delete(file);
                }
            }
            finally
            {
                Message.Answer = answer;
            }
        }

        [Fact]
        public void SettingsAreSavedWithTheirPasswordEncrypted()
        {
            // The export path is kept and restored in the finally, and the saved JSON setting is
            // deleted there, so later tests open the form with their defaults.
            string path = Common.GetRegisterValue("export-email-setting", "export-path", "");
            try
            {
                // XS matches no seeded customer; only the settings fields matter here.
                using (var form = Open("invoice", "XS"))
                {
                    SetMail(form, 2525, "/tmp/a.pdf");
                    F<CheckBox>(form, "aDeleteFileAfterEmail").Checked = false;
                    form.SaveInvoiceSetting();
                }
                string json = Common.GetSetting("json_invoice_setting", "");
                // The password pw must not appear as a JSON string value in the stored setting,
                // and reopening the form has to turn it back into pw.
                Assert.DoesNotContain("\"pw\"", json);
                using (var form = Open("invoice", "XS"))
                {
                    Assert.Equal("pw", F<DevExpress.XtraEditors.ButtonEdit>(form, "aSMTPPassword").Text);
                    Assert.Equal("2525", F<DevExpress.XtraEditors.ButtonEdit>(form, "aSMTPPort").Text);
                    Assert.Equal("Invoice {custcode}: {invlist}", F<TextBox>(form, "aInvoiceEmailSubject").Text);
                    Assert.False(F<CheckBox>(form, "aDeleteFileAfterEmail").Checked);
                    Assert.False(F<CheckBox>(form, "aSMTPSSL").Checked);
                    // GetEmailHost builds its client from the reloaded settings, so its port reads
                    // back as 2525.
                    Assert.Equal(2525, form.GetEmailHost().Port);
                }
            }
            finally
            {
                Common.DBController.ExecuteQuery("delete from Settings where SET_Key = 'json_invoice_setting'");
                Common.SetRegisterValue("export-email-setting", "export-path", path);
            }
        }
    }
}
