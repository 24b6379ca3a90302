/*
 * Starts the rental application. It registers library keys and the spreadsheet license, picks and
 * connects to a company database, brings its schema up to date, then acts on command-line
 * switches. With no matching switch it runs the interactive session: login, optional daily fee
 * generation for admins, a timer that stamps the user row, a licence check, a second process
 * showing today's events, and the main menu. After the menu closes it inserts any keys of
 * Common.CheckedKeyList missing from SecurityList and clears the user's login flag. Upgrade adds
 * missing tables and columns through UpgradeTryCatch, which runs change statements only when a
 * probe query fails.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using System.Threading;
using rental.General;
using memdb;
using EvlaViaCore;
using rental.Master;
using EvlaVia;

namespace rental
{
	public static class Program
	{
		/// <summary>
		/// Raised after GemBox reports its free limit, with the action already set to Stop; the
		/// empty default delegate lets it be invoked when nothing has subscribed.
		/// </summary>
		public static event EventHandler FreeLimitReached = delegate { };
		/// <summary>
		/// Built with only a callback, so it stays idle until Main calls Change after login; with
		/// PingSeconds 30 it then fires every 30000 ms on a thread-pool thread, and Main sets both
		/// times to Infinite at exit.
		/// </summary>
		public static System.Threading.Timer UserPingTimer = new System.Threading.Timer((data) =>
		{
			UserPing();
		});
		
		/// <summary>
		/// 應用程式的主要進入點。
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// Each library gets its key string first, before Main reads settings or opens a
			// connection.
			main.Update("d4ab550-9846-0472-18d4-dbe30babf03a1");
			EvlaViaCore.Main.Update("9023c55c-c64f-4a13-a72e-83e9baea0017");
			EvlaViaDrawing.Main.Update("f30f23ca-b860-4850-8c93-03ded5b307a2");

			// A failure while setting up the spreadsheet license only shows an error; startup goes
			// on.
			try
			{
				GemBox.Spreadsheet.SpreadsheetInfo.SetLicense("FREE-LIMITED-KEY");
				// Any GemBox operation that reaches the free limit is told to stop, and the event
				// is passed on to FreeLimitReached so other code can react.
				GemBox.Spreadsheet.SpreadsheetInfo.FreeLimitReached += (sender, e) =>
					{
						e.FreeLimitReachedAction = GemBox.Spreadsheet.FreeLimitReachedAction.Stop;
						FreeLimitReached(sender, e);
					};
			}
			catch (Exception ex)
			{
				Common.ShowMessage("Error: " + ex.Message, EvlaViaCore.General.Message.MessageType.Error);
			}

			// The db entry is compared case-insensitively, so "MSSQL" also selects the company
			// database chooser; a missing entry or any other value skips it.
			Dictionary<string, string> s = memdb.main.ReadINI("setting.ini");
			if (s.ContainsKey("db"))
			{
				if (string.Compare(s["db"], "mssql", true) == 0)
				{
					// Under /direct the chooser is skipped because the database id comes from /db:
					// below; when ShowForm returns false the program ends.
					if (!Common.CheckSystemParameter("/direct"))
					{
						if (!rental.Menu.CompanyDBMenuForm.ShowForm())
						{
							return;
						}
					}
				}
			}

			if (Common.CheckSystemParameter("/direct"))
			{
				// The text after /db: must parse as a long, e.g. "/direct /db:12" selects id 12;
				// an empty or unparsable value, or a failed SetDB, shows the error and ends the
				// program.
				string temp = Common.GetSystemParameter("/db:");
				long directDBID = -1;
				if (long.TryParse(temp, out directDBID))
				{
					if (!rental.Menu.CompanyDBMenuForm.SetDB(directDBID))
					{
						Common.ShowMessage(string.Format("Fail to connect DB: {0} - {1}", temp, rental.Menu.CompanyDBMenuForm.CompanyFullName), EvlaViaCore.General.Message.MessageType.Error);
						return;
					}
				}
				else
				{
					Common.ShowMessage(string.Format("Fail to connect DB: {0} - {1}", temp, rental.Menu.CompanyDBMenuForm.CompanyFullName), EvlaViaCore.General.Message.MessageType.Error);
					return;
				}
			}

			// Upgrade runs only after a connection succeeds, and on every start, since its probes
			// leave an up-to-date schema untouched.
			if (Common.InitConnection())
			{
				Upgrade();
			}
			else
			{
				// After a failed first connection GetInfo is asked for a server: text starting
				// with "err" carries a message (everything after those three letters) shown with
				// the HD key, other non-empty text becomes the server entry for one retry, and an
				// empty result ends with the generic error.
				string _i = memdb.updateip.GetInfo();
				if (!string.IsNullOrEmpty(_i))
				{
					if (_i.Length >= 3 && _i.Substring(0, 3) == "err")
					{
						string _s = _i.Substring(3);
						Common.ShowMessage(string.Format("沒法與伺服器連線!\r\n{0}\r\nHD:{1}", _s, Common.HDKey), EvlaViaCore.General.Message.MessageType.Error);
						return;
					}
					else
					{
						// The new server value is stored in memdb.main.INIFile before the second
						// InitConnection; a second failure ends the program without running
						// Upgrade.
						memdb.main.INIFile["server"] = _i;
						if (Common.InitConnection())
						{
							Upgrade();
						}
						else
						{
							Common.ShowMessage("沒法與伺服器連線!\r\nHD:" + Common.HDKey, EvlaViaCore.General.Message.MessageType.Error);
							return;
						}
					}
				}
				else
				{
					Common.ShowMessage("沒法與伺服器連線!\r\nHD:" + Common.HDKey, EvlaViaCore.General.Message.MessageType.Error);
					return;
				}
			}

			try
			{
				// Any failure while creating the log folder is ignored, so it does not stop
				// startup.
				string _path = Common.GetAppPath("log");
				if (!Directory.Exists(_path)) Directory.CreateDirectory(_path);
			}
			catch (Exception)
			{
				
			}

			// Switches are tested in this order and only the first match runs, so if both /gen and
			// /auto are present the generate form opens; help only shows its text and exits.
			if (Common.CheckSystemParameter("/?") || Common.CheckSystemParameter("/help"))
			{
				Common.ShowMessage("Parameters:\r\n /gen: 顯示生成費用畫面\r\n/auto: 開始自動生成費用", EvlaViaCore.General.Message.MessageType.Information);
			}
			else if (Common.CheckSystemParameter("/gen"))
			{
				Application.Run(new RulesGenerateForm());
			}
			else if (Common.CheckSystemParameter("/auto"))
			{
				// Both ends of the range are the server's current date with the time dropped,
				// MinForm is set before Start, and the modal ShowDialog keeps the process alive
				// until the form closes.
				using (RulesGenerateForm _RulesForm = new RulesGenerateForm())
				{
					DateTime _d = Common.DBController.GetSystemDateTime().Date;

					_RulesForm.MinForm = true;
					_RulesForm.Start(_d, _d, -1);
					_RulesForm.ShowDialog();
				}
			}
			else if (Common.CheckSystemParameter("/event"))
			{
				// This is the branch run by the child process started after login; when
				// ShowEventFormToday returns null no form runs and the process ends.
				using (Form f = ShowEvent.ShowEventFormToday(null, true))
				{
					if (f != null) Application.Run(f);
				}
			}
			else if (Common.CheckSystemParameter("/copytomssql"))
			{
				using (var f = new rental.Master.DB.ConverterForm())
				{
					f.ShowDialog();
				}
			}
			else if (Common.CheckSystemParameter("/clearlog"))
			{
				// Calls the same RemoveExpiryLog that the interactive path runs after login, then
				// reports Done.
				EvlaVia.lic.RemoveExpiryLog();
				Common.ShowMessage("Done", EvlaViaCore.General.Message.MessageType.Information);
			}
			else
			{
				//compatiblity
				Common.SetRegisterValue("Database", "default", "");
				// GetStartDate also stores today's server date as startdate when the setting is
				// empty.
				DateTime dtLocal = GetStartDate();

				// IsPasswordOk also sets Common.MaxUser from a valid serial.
				Common.IsRegistered = (IsPasswordOk());

				bool bDenied = true;
				using (LoginForm _LoginForm = new LoginForm())
				{
					// Any result other than OK returns before the ping timer starts, so neither
					// UpdateCheckedKey nor Logout runs.
					if (_LoginForm.ShowDialog() != DialogResult.OK)
					{
						return;
					}
				}

				bDenied = false;
				// The generate form lives for the whole session because AutoGenerate may show it
				// non-modally; it is disposed only after MainMenu or the register form closes.
				using (RulesGenerateForm _RulesForm = new RulesGenerateForm())
				{
					if (Common.IsAdmin())
					{
						AutoGenerate(_RulesForm);
					}

					Common.RefreshUserSecurity();
					// Pinging starts only after a successful login, since UserPing reads
					// Common.LoginUser.ID on each tick.
					UserPingTimer.Change(Common.PingSeconds * 1000, Common.PingSeconds * 1000);

					EvlaVia.lic.RemoveExpiryLog();

					// The licence object is stored in the static lic.Licence and disposed when the
					// menu or register form returns; CheckShowForm decides which of the two is
					// shown.
					using (lic.Licence = new lic(true))
					{
						if (lic.Licence.CheckShowForm())
						{
							EvlaVia.backup.Backup();

							//show event
							string path = Application.ExecutablePath;
							// The events window runs in a separate process of this executable;
							// with a company selected it gets "/event /direct /db:<id>", e.g. id 7
							// gives "/event /direct /db:7", so the child skips the chooser and
							// connects to the same database.
							if (rental.Menu.CompanyDBMenuForm.CompanyID > 0)
								System.Diagnostics.Process.Start(path, "/event /direct /db:" + rental.Menu.CompanyDBMenuForm.CompanyID.ToString());
							else
								System.Diagnostics.Process.Start(path, "/event");

							Application.Run(new MainMenu());
						}
						else
						{
							ShowRegister();
						}
					}
				}

				// Runs after either branch above: missing keys are inserted, the user row is
				// cleared, and the timer is stopped so no tick writes after logout.
				UpdateCheckedKey();

				Logout();
				if (UserPingTimer != null)
				{
					UserPingTimer.Change(Timeout.Infinite, Timeout.Infinite);
				}
			}
		}

		/// <summary>
		/// Inserts into SecurityList each key of Common.CheckedKeyList that has no row yet, with an
		/// empty name and parent -1. Keys are sorted first, so new rows are added in sorted order.
		/// One count query per key decides whether to insert, so an existing key is left unchanged.
		/// </summary>
		public static void UpdateCheckedKey()
		{
			List<string> sl = Common.CheckedKeyList.Keys.ToList();
			sl.Sort();
			foreach (string key in sl)
			{
				// A null key becomes an empty string, and each single quote is doubled so the key
				// fits inside the quoted SQL literals below.
				string safeKey = (key ?? "").Replace("'", "''");
				int count = Common.DBController.ExecuteScalar<int>(string.Format("select count(_auto_id) from [SecurityList] where sec_key = '{0}'", safeKey));
				if (count <= 0)
				{
					string sql = @"INSERT INTO [SecurityList]
                                   ([sec_key]
                                   ,[sec_name]
                                   ,[sec_parent_auto_id])
                             VALUES
                                   ('{0}'
                                   ,''
                                   ,-1)";
					Common.DBController.ExecuteQuery(string.Format(sql, safeKey));
				}
			}
		}

		/// <summary>
		/// Clears usr_ip and sets usr_isin to 0 for the logged-in user, which drops that row from
		/// GetLoginCount; returns the ExecuteQuery result, or false when LoginUser is null.
		/// </summary>
		public static bool Logout()
		{
			bool b = false;
			if (Common.LoginUser != null)
			{
				b = Common.DBController.ExecuteQuery(string.Format("update [User] set usr_ip='', usr_isin=0 where _auto_id={0}", Common.LoginUser.ID));
			}
			return b;
		}

		/// <summary>
		/// Counts User rows whose usr_isin is 1; Logout resets this flag to 0.
		/// </summary>
		public static int GetLoginCount()
		{
			int count = 0;
			count = Common.DBController.ExecuteScalar<int>("select count(*) from [User] where usr_isin=1");
			return count;
		}

		/// <summary>
		/// Only checked when a limit is set and someone is logged in: with MaxUser 5, six flagged
		/// users give true and five give false; MaxUser 0 or less never counts as exceeded.
		/// </summary>
		public static bool IsExceedMaxUser()
		{
			int nLogin = GetLoginCount();
			if (Common.MaxUser > 0 && nLogin > 0)
			{
				return (nLogin > Common.MaxUser);
			}
			return false;
		}

		/// <summary>
		/// Expired once 30 days have passed since the start date: started 30 days before the
		/// server's current date gives 0 days left and true, 29 days before gives 1 and false; a
		/// start date in the future is never expired.
		/// </summary>
		public static bool IsDateExpired()
		{
			DateTime startDate = GetStartDate();
			DateTime sys = Common.DBController.GetSystemDateTime().Date;
			return (startDate.AddDays(30).Subtract(sys).Days <= 0);
		}

		/// <summary>
		/// Returns the stored startdate setting when it parses; when the setting is empty, the
		/// server's current date is saved as yyyy/MM/dd and returned, so later calls see a fixed
		/// start. An unparsable stored value is also overwritten with today's date.
		/// </summary>
		public static DateTime GetStartDate()
		{
			DateTime sys = Common.DBController.GetSystemDateTime().Date;
			DateTime startDate = Common.DBController.GetSystemDateTime().Date;
			string sDat = Common.GetSetting("startdate", "");
			if (!string.IsNullOrEmpty(sDat))
			{
				if (DateTime.TryParse(sDat, out startDate))
				{
				}
				else
				{
					Common.SetSetting("startdate", sys.ToString("yyyy/MM/dd"));
				}
			}
			else
			{
				Common.SetSetting("startdate", sys.ToString("yyyy/MM/dd"));
			}
			return startDate;
		}

		/// <summary>
		/// Shows the about form modally; whatever the dialog result, the caller goes on to the
		/// cleanup after the session.
		/// </summary>
		public static void ShowRegister()
		{
			using (AboutForm _AboutForm = new AboutForm())
			{
				if (_AboutForm.ShowDialog() == DialogResult.OK)
				{
				}
			}
		}

		/// <summary>
		/// Returns true only when the stored serial, with dashes removed, is non-empty, passes
		/// IsValidKey and matches the key built from the company setting.
		/// </summary>
		public static bool IsPasswordOk()
		{
			bool bPassword = false;
			string sKey = Common.GetSetting("serial", "").Replace("-", "");
			string sCompany = Common.GetSetting("company", "");

			if ((sKey != null) && (sKey.Length != 0) && memdb.main.IsValidKey(sKey))
			{
				// The expected key is built from the current Common.MaxUser before the next line
				// replaces MaxUser with the user count taken from the serial, so the order of
				// these two steps matters.
				string mainkey = memdb.main.GetKey(sCompany, Common.MaxUser, 25);
				bPassword = memdb.main.CompareKey(sKey, mainkey);
				Common.MaxUser = memdb.main.GetUser(sKey);
			}

			return bPassword;
		}

		/// <summary>
		/// Stamps the logged-in user's usr_ping with the database server's time as yyyy/MM/dd
		/// HH:mm:ss. It runs on the timer thread, and any error, including a null LoginUser, is
		/// swallowed so the timer keeps firing.
		/// </summary>
		public static void UserPing()
		{
			try
			{
				DateTime sys = Common.DBController.GetSystemDateTime();
				bool s = Common.DBController.ExecuteQuery(string.Format("update [User] set usr_ping = '{1}' where _auto_id={0}", Common.LoginUser.ID, sys.ToString("yyyy/MM/dd HH:mm:ss")));
			}
			catch (Exception)
			{

			}
		}

		/// <summary>
		/// Starts fee generation for today at most once per calendar day for all logins that share
		/// the generate_date setting.
		/// </summary>
		public static void AutoGenerate(RulesGenerateForm _RulesForm)
		{
			DateTime sys = Common.DBController.GetSystemDateTime().Date;
			bool bGen = false;
			string sGenDate = Common.GetSetting("generate_date", "");
			string sDate = sys.ToString("yyyy/MM/dd");
			if (string.IsNullOrEmpty(sGenDate))
			{
				bGen = true;
			}
			else
			{
				// The yyyy/MM/dd strings have fixed width with the year first, so comparing them
				// as text orders them like dates: a later day compares greater, and the same day
				// compares equal and skips generation.
				if (string.Compare(sDate, sGenDate, true) > 0)
					bGen = true;
			}

			if (bGen)
			{
				// The date is saved before Start, so a second admin login the same day skips
				// generation even while this run is still going.
				Common.SetSetting("generate_date", sDate);
				_RulesForm.CloseIfNoRecord = true;
				_RulesForm.MinForm = true;
				_RulesForm.Start(sys, sys, -1);
				_RulesForm.DisableButton();
				// Show is non-modal, so login carries on to the main menu while the form works;
				// CloseIfNoRecord and DisableButton are set first.
				_RulesForm.Show();
			}
		}

		/// <summary>
		/// Brings the schema up to date one change at a time, in this order. Each probe is a query
		/// that returns no rows when the table or column exists and fails when it does not, which
		/// triggers the change. Later steps add columns to tables created earlier, so a new
		/// database gets each CREATE and then every following ALTER in the same run; an up-to-date
		/// database has every probe succeed and nothing changes.
		/// </summary>
		static void Upgrade()
		{
			UpgradeTryCatch("select * from [Reminder] where 1=0",
				@"CREATE TABLE [Reminder] (
	                                [_auto_id] bigint NOT NULL IDENTITY(1,1) PRIMARY KEY, 
	                                [rem_date] datetime NOT NULL, 
	                                [rem_title] nvarchar(125) NOT NULL, 
	                                [rem_content] nvarchar(MAX) NOT NULL, 
	                                [rem_to] nvarchar(125) NOT NULL, 
	                                [rem_to_type] int NOT NULL, 
	                                [rem_link_auto_id] bigint NOT NULL, 
	                                [rem_link_type] int NOT NULL, 
	                                [rem_remark] nvarchar(MAX) NOT NULL, 
                                    [rem_result] nvarchar(MAX) NOT NULL, 
	                                [rem_senddate] datetime NULL, 
	                                [rem_enabled] int NOT NULL
                                )");

			//add product
			UpgradeTryCatch("select * from [Product] where 1=0",
				@"CREATE TABLE [Product] (
	                                [_auto_id] bigint NOT NULL IDENTITY(1,1) PRIMARY KEY, 
	                                [pro_code] nvarchar(50) NOT NULL, 
	                                [pro_name] nvarchar(125) NOT NULL, 
	                                [pro_remark] nvarchar(MAX) NOT NULL, 
	                                [pro_price] decimal(18,4) NOT NULL, 
	                                [pro_percent] decimal(18,4) NOT NULL, 
	                                [pro_percent_times] int NOT NULL, 
	                                [pro_percent_type] int NOT NULL, 
	                                [pro_percent_min] decimal(18,4) NOT NULL, 
	                                [pro_percent_max] decimal(18,4) NOT NULL, 
	                                [pro_autorefresh] int NOT NULL,
	                                [pro_enabled] int NOT NULL
                                )");
			// Columns added to existing tables are nullable, so a second statement gives old rows
			// a default (-1 for id links here) right after the add.
			UpgradeTryCatch("select exp_pro_auto_id from FlatExpense where 1=0",
				@"alter table FlatExpense Add exp_pro_auto_id bigint",
				@"update FlatExpense set exp_pro_auto_id=-1 where exp_pro_auto_id is null");
			UpgradeTryCatch("select * from [ContractType] where 1=0",
				@"CREATE TABLE [ContractType] (
	                                [_auto_id] bigint NOT NULL IDENTITY(1,1) PRIMARY KEY, 
	                                [cot_code] nvarchar(50) NOT NULL, 
	                                [cot_name] nvarchar(125) NOT NULL, 
	                                [cot_remark] nvarchar(MAX) NOT NULL, 
	                                [cot_forecolor] int NULL, 
	                                [cot_backcolor] int NULL, 
	                                [cot_enabled] int NOT NULL
                                )");
			UpgradeTryCatch("select flat_cot_auto_id from Flat where 1=0",
				@"alter table Flat Add flat_cot_auto_id bigint",
				@"update Flat set flat_cot_auto_id=-1 where flat_cot_auto_id is null");
			UpgradeTryCatch("select * from [Template] where 1=0", 
				@"CREATE TABLE [Template] (
	                                [_auto_id] bigint NOT NULL IDENTITY(1,1) PRIMARY KEY, 
	                                [tmp_name] nvarchar(125) NOT NULL, 
	                                [tmp_content] nvarchar(MAX) NOT NULL, 
	                                [tmp_remark] nvarchar(MAX) NOT NULL, 
	                                [tmp_index] int NOT NULL, 
	                                [tmp_type] int NOT NULL, 
	                                [tmp_enabled] int NOT NULL
                                )");
			UpgradeTryCatch("select flat_source_auto_id from Flat where 1=0",
				@"alter table Flat Add flat_source_auto_id bigint",
				@"update Flat set flat_source_auto_id=-1 where flat_source_auto_id is null");
			
            // Existing invoices get inv_paid = 1 rather than 0.
            UpgradeTryCatch("select inv_paid from Invoice where 1=0",
                @"alter table Invoice Add inv_paid int",
                @"update Invoice set inv_paid=1 where inv_paid is null");

            UpgradeTryCatch("select * from [Status] where 1=0",
				@"CREATE TABLE [Status] (
	                                [_auto_id] bigint NOT NULL IDENTITY(1,1) PRIMARY KEY, 
	                                [stat_name] nvarchar(125) NOT NULL, 
	                                [stat_forecolor] int NOT NULL, 
	                                [stat_backcolor] int NOT NULL, 
	                                [stat_index] int NOT NULL, 
	                                [stat_type] int NOT NULL, 
	                                [stat_enabled] int NOT NULL
                                )");
			
			UpgradeTryCatch("select * from [StatusDetails] where 1=0", 
				@"CREATE TABLE [StatusDetails] (
	                                [_auto_id] bigint NOT NULL IDENTITY(1,1) PRIMARY KEY, 
	                                [std_ref_auto_id] bigint NOT NULL,
	                                [std_code] nvarchar(255) NOT NULL, 
	                                [std_remark] nvarchar(1024) NOT NULL, 
                                    [std_type] int NOT NULL, 
	                                [std_stat_auto_id] bigint NOT NULL
                                )");

			UpgradeTryCatch("select * from [FlatExtraInfo] where 1=0", 
				@"CREATE TABLE [FlatExtraInfo] (
	                                [_auto_id] bigint NOT NULL IDENTITY(1,1) PRIMARY KEY, 
	                                [fex_flat_auto_id] bigint NOT NULL,

                                    [fex_key] nvarchar(50) NOT NULL, 
                                    [fex_type] int NOT NULL, 
                                    [fex_index] int NOT NULL, 
	                                [fex_price] decimal(18, 4) NOT NULL, 
	                                [fex_qty] int NOT NULL, 
	                                [fex_total] decimal(18, 4) NOT NULL, 
	                                [fex_amount] decimal(18, 4) NOT NULL, 
                                    [fex_amountname] nvarchar(1024) NOT NULL, 
                                    [fex_text1] nvarchar(1024) NOT NULL, 
                                    [fex_text2] nvarchar(1024) NOT NULL, 
                                    [fex_text3] nvarchar(1024) NOT NULL

                                )");

			UpgradeTryCatch("select flat_area from Flat where 1=0",
				@"alter table Flat Add flat_area nvarchar(255)",
				@"update Flat set flat_area='' where flat_area is null");

			UpgradeTryCatch("select * from [FloorPlanSectionExtraInfo] where 1=0",
				@"CREATE TABLE [FloorPlanSectionExtraInfo] (
	                                [_auto_id] bigint NOT NULL IDENTITY(1,1) PRIMARY KEY, 
	                                [pex_fls_auto_id] bigint NOT NULL,

                                    [pex_area] nvarchar(255) NOT NULL

                                )");

			UpgradeTryCatch("select * from [ImageList] where 1=0",
				@"CREATE TABLE [ImageList] (
	                                [_auto_id] bigint NOT NULL IDENTITY(1,1) PRIMARY KEY, 
                                    [img_key] nvarchar(255) NOT NULL,
	                                [img_data] varbinary(MAX) NULL

                                )");

			UpgradeTryCatch("select * from [FlatAddress] where 1=0",
				@"CREATE TABLE [FlatAddress] (
	                                [_auto_id] bigint NOT NULL IDENTITY(1,1) PRIMARY KEY, 
                                    [add_flat_auto_id] bigint NOT NULL,
	                                [add_blg_auto_id] [bigint] NOT NULL,
	                                [add_caption] [nvarchar](255) NOT NULL,
	                                [add_address] [nvarchar](1024) NOT NULL,
	                                [add_address2] [nvarchar](1024) NOT NULL,
	                                [add_floor] [nvarchar](50) NOT NULL,
	                                [add_block] [nvarchar](50) NOT NULL
                                )");

			// fex_startdate and fex_enddate get no fill statement, so existing rows keep NULL.
			UpgradeTryCatch("select fex_startdate from FlatExtraInfo where 1=0",
				"alter table FlatExtraInfo Add fex_startdate datetime");
			UpgradeTryCatch("select fex_enddate from FlatExtraInfo where 1=0",
				"alter table FlatExtraInfo Add fex_enddate datetime");
			UpgradeTryCatch("select fex_isexp from FlatExtraInfo where 1=0",
				@"alter table FlatExtraInfo Add fex_isexp int",
				@"update FlatExtraInfo set fex_isexp=0 where fex_isexp is null");

            UpgradeTryCatch("select fex_acc_auto_id from FlatExtraInfo where 1=0",
                @"alter table FlatExtraInfo Add fex_acc_auto_id bigint",
                @"update FlatExtraInfo set fex_acc_auto_id=-1 where fex_acc_auto_id is null");
            UpgradeTryCatch("select fex_group from FlatExtraInfo where 1=0",
                @"alter table FlatExtraInfo Add fex_group int",
                @"update FlatExtraInfo set fex_group=0 where fex_group is null");
            UpgradeTryCatch("select exp_fex_auto_id from FlatExpense where 1=0",
                @"alter table FlatExpense Add exp_fex_auto_id bigint",
                @"update FlatExpense set exp_fex_auto_id=-1 where exp_fex_auto_id is null");
            UpgradeTryCatch("select flx_fex_auto_id from FloorPlanExpense where 1=0",
                @"alter table FloorPlanExpense Add flx_fex_auto_id bigint",
                @"update FloorPlanExpense set flx_fex_auto_id=-1 where flx_fex_auto_id is null");

            UpgradeTryCatch("select fex_unit from FlatExtraInfo where 1=0",
                @"alter table FlatExtraInfo Add fex_unit nvarchar(255)",
                @"update FlatExtraInfo set fex_unit='月' where fex_unit is null");

            UpgradeTryCatch("select fex_use_qty from FlatExtraInfo where 1=0",
                @"alter table FlatExtraInfo Add fex_use_qty int",
                @"update FlatExtraInfo set fex_use_qty=0 where fex_use_qty is null");

            UpgradeTryCatch("select flr_total_count from FloorPlan where 1=0",
                @"alter table FloorPlan Add flr_total_count int",
                @"update FloorPlan set flr_total_count=0 where flr_total_count is null");
            UpgradeTryCatch("select flr_total_norent from FloorPlan where 1=0",
                @"alter table FloorPlan Add flr_total_norent int",
                @"update FloorPlan set flr_total_norent=0 where flr_total_norent is null");
            UpgradeTryCatch("select * from [FloorPlanCountLog] where 1=0",
                @"CREATE TABLE [FloorPlanCountLog] (
	                                [_auto_id] bigint NOT NULL IDENTITY(1,1) PRIMARY KEY, 
                                    [flog_flr_auto_id] bigint NOT NULL,
	                                [flog_datetime] [datetime] NOT NULL,
	                                [flog_total_count] int NOT NULL,
	                                [flog_total_norent] int NOT NULL
                                )");

            UpgradeTryCatch("select fex_use_enddate from FlatExtraInfo where 1=0",
                @"alter table FlatExtraInfo Add fex_use_enddate int",
                @"update FlatExtraInfo set fex_use_enddate=0 where fex_use_enddate is null");

            UpgradeTryCatch("select usr_printname from [User] where 1=0",
                @"alter table [User] Add usr_printname nvarchar(125)",
                @"update [User] set usr_printname='' where usr_printname is null");

            // SET_Date also has no fill statement, so existing settings rows keep NULL.
            UpgradeTryCatch("select SET_Date from Settings where 1=0",
                "alter table Settings Add SET_Date datetime");

            UpgradeTryCatch("select exy_scope from [Expiry] where 1=0",
                @"alter table [Expiry] Add exy_scope int",
                @"update [Expiry] set exy_scope=0 where exy_scope is null");

            UpgradeTryCatch("select own_bank from [Owner] where 1=0",
                @"alter table [Owner] Add own_bank nvarchar(500)",
                @"update [Owner] set own_bank='' where own_bank is null");

            UpgradeTryCatch("select * from [Reports] where 1=0",
                @"CREATE TABLE [Reports] (
	                                [_auto_id] bigint NOT NULL IDENTITY(1,1) PRIMARY KEY, 
                                    [rpt_key] nvarchar(500) NOT NULL,
                                    [rpt_name] nvarchar(500) NOT NULL,
	                                [rpt_desc] nvarchar(2000) NOT NULL,
	                                [rpt_layout] varbinary(MAX) NULL,
	                                [rpt_table] varbinary(MAX) NULL,
                                    [rpt_enabled] int NOT NULL,
                                    [rpt_lastdate] datetime NULL
                                )");
            // rpt_title comes after Reports is created, so on a new database this probe fails
            // right after the CREATE and the column is added in the same run.
            UpgradeTryCatch("select rpt_title from [Reports] where 1=0",
                @"alter table [Reports] Add rpt_title nvarchar(MAX)",
                @"update [Reports] set rpt_title='' where rpt_title is null");
            UpgradeTryCatch("select * from [ReportsData] where 1=0",
                @"CREATE TABLE [ReportsData] (
	                                [_auto_id] bigint NOT NULL IDENTITY(1,1) PRIMARY KEY, 
                                    [rpd_rpt_auto_id] bigint NOT NULL,
                                    [rpd_index] int NOT NULL,
	                                [rpd_name] nvarchar(500) NOT NULL,
	                                [rpd_desc] nvarchar(2000) NOT NULL,
                                    [rpd_sql] nvarchar(MAX) NOT NULL
                                )");

            UpgradeTryCatch("select own_othername2 from [Owner] where 1=0",
                @"alter table [Owner] Add own_othername2 nvarchar(255)",
                @"update [Owner] set own_othername2='' where own_othername2 is null");

            UpgradeTryCatch("select own_fps from [Owner] where 1=0",
                @"alter table [Owner] Add own_fps nvarchar(255)",
                @"update [Owner] set own_fps='' where own_fps is null");

            UpgradeTryCatch("select pro_unit from [Product] where 1=0",
                @"alter table [Product] Add pro_unit nvarchar(255)",
                @"update [Product] set pro_unit='' where pro_unit is null");

            UpgradeTryCatch("select * from [AutoNumber] where 1=0",
                @"CREATE TABLE [AutoNumber](
	                                [_auto_id] [bigint] IDENTITY(1,1) NOT NULL PRIMARY KEY,
	                                [auto_key] [nvarchar](255) NOT NULL,
	                                [auto_next_value] [int] NOT NULL,
	                                [auto_type] [nvarchar](125) NOT NULL
                                )");


		}

		/// <summary>
		/// Runs pUpdateSqlList in order only when pTestSql throws or Fill returns null. Errors from
		/// the change statements are swallowed: an exception stops the rest of that call's list,
		/// while a false result from ExecuteQuery does not.
		/// </summary>
		static void UpgradeTryCatch(string pTestSql, params string[] pUpdateSqlList)
		{
			try
			{
				DataTable dt = Common.DBController.Fill(pTestSql);
				if (dt == null)
				{
					throw new Exception();
				}
			}
			catch (Exception)
			{
				try
				{
					foreach (string pSql in pUpdateSqlList)
					{
						bool bRet = Common.DBController.ExecuteQuery(pSql);
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Works like UpgradeTryCatch, except that a probe returning zero rows also counts as
		/// missing, so it fits checks for seed rows: a select for one key that finds nothing runs
		/// the statements in order.
		/// </summary>
		static void UpgradeTryCatchCount(string pTestSql, params string[] pUpdateSqlList)
		{
			try
			{
				DataTable dt = Common.DBController.Fill(pTestSql);
				if (dt == null)
				{
					throw new Exception();
				}
				if (dt.Rows.Count <= 0)
				{
					throw new Exception();
				}
			}
			catch (Exception)
			{
				try
				{
					foreach (string pSql in pUpdateSqlList)
					{
						Common.DBController.ExecuteQuery(pSql);
					}
				}
				catch (Exception)
				{
				}
			}
		}
	}
}
