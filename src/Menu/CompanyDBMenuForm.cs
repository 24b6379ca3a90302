/*
 * Chooses which company database the program works against and keeps that choice in three static
 * fields. GetInfo builds the master connection details, but only when setting.ini selects mssql.
 * ShowForm connects with those details, lists enabled CompanyDB rows as buttons in a modal dialog,
 * and on a click copies the master details, overlays that row's non-empty connection columns and
 * stores the result. SetDB applies the same overlay for one row chosen by _auto_id, without a
 * dialog. Callers read CompanyDBInfo, CompanyFullName and CompanyID afterwards.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Data;

using EvlaViaCore;
using EvlaViaCore.Database;
using memdb;
using memdb.controls;

namespace rental.Menu
{
    public class CompanyDBMenuForm : menuform
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This is the shared selection state, written by SetDB and by ShowForm's button actions.
        /// CompanyID stays -1 and CompanyDBInfo stays null until a company is chosen.
        /// </summary>
        public static DatabaseInfo CompanyDBInfo = null;
        public static string CompanyFullName = "";
        public static long CompanyID = -1L;

        public CompanyDBMenuForm()
        {
            this.InitializeComponent();
        }
		public static bool SetDB(long pAutoID)
		{
			// The result is true only when GetInfo returns details and CompanyDB has a row with
			// this _auto_id. Otherwise the static fields are left as they were.
			bool _Return = false;
			DatabaseInfo _Info = GetInfo();
			if (_Info != null)
			{
				DBController _DBController = new DBController();
				_DBController.Init(_Info);

				// pAutoID is a long, so only a number is formatted into the query; just the first
				// returned row is used.
				DataTable _Table = _DBController.Fill(string.Format("select * from CompanyDB where _auto_id = {0} order by comp_index", pAutoID));
				if (_Table != null && _Table.Rows.Count > 0)
				{
					DataRow _DataRow = _Table.Rows[0];

					DatabaseInfo _DBInfo = new DatabaseInfo();
					_DBInfo.Type = _Info.Type;
					_DBInfo.Server = _Info.Server;
					_DBInfo.Database = _Info.Database;
					_DBInfo.User = _Info.User;
					_DBInfo.Password = _Info.Password;

					CompanyID = Convert.ToInt64(_DataRow["_auto_id"]);
					CompanyFullName = _DataRow["comp_name1"].ToString();

					// Each comp_* column replaces the master value only when it is non-empty. A
					// row with blank comp_server, comp_db, comp_user and comp_pass therefore
					// reuses the master connection details in full.
					if (!string.IsNullOrEmpty(_DataRow["comp_server"].ToString()))
						_DBInfo.Server = _DataRow["comp_server"].ToString();

					if (!string.IsNullOrEmpty(_DataRow["comp_db"].ToString()))
						_DBInfo.Database = _DataRow["comp_db"].ToString();

					if (!string.IsNullOrEmpty(_DataRow["comp_user"].ToString()))
						_DBInfo.User = _DataRow["comp_user"].ToString();

					if (!string.IsNullOrEmpty(_DataRow["comp_pass"].ToString()))
						_DBInfo.Password = _DataRow["comp_pass"].ToString();

					CompanyDBInfo = _DBInfo;
					_Return = true;
				}
			}

			return _Return;
		}
		private static DatabaseInfo GetInfo()
		{
			DatabaseInfo _Info = null;
			Dictionary<string, string> _Setting = memdb.main.ReadINI("setting.ini");
			// Returns null unless setting.ini has a db entry equal to mssql, compared ignoring
			// case; a missing or different entry yields no details.
			if (_Setting.ContainsKey("db") && string.Compare(_Setting["db"], "mssql", true) == 0)
			{
				_Info = new DatabaseInfo();
				// The base values come from Common.GetRegisterValue under the Database section.
				// Any server, database, user or pass entries in setting.ini then replace them.
				_Info.Type = Common.GetRegisterValue("Database", "Type", DatabaseType.MSSQL.ToString());
				_Info.Server = Common.GetRegisterValue("Database", "Server", "localhost\\sqlexpress");
				_Info.Database = Common.GetRegisterValue("Database", "Database", "memdb_master");
				_Info.User = Common.GetRegisterValue("Database", "User", "sa");
				_Info.Password = Common.GetRegisterValue("Database", "Password", "DB_PASSWORD_PLACEHOLDER");

				if (_Setting.ContainsKey("server"))
					_Info.Server = _Setting["server"];

				if (_Setting.ContainsKey("database"))
					_Info.Database = _Setting["database"];

				if (_Setting.ContainsKey("user"))
					_Info.User = _Setting["user"];

				if (_Setting.ContainsKey("pass"))
					_Info.Password = _Setting["pass"];
			}
			return _Info;
		}
        public static bool ShowForm()
        {
            // _Return starts true, so ShowForm reports success when GetInfo returns null, when the
            // company query returns null, or when an exception is caught. Only closing the dialog
            // without a choice returns false.
            bool _Return = true;
            DatabaseInfo _Info = GetInfo();
            if (_Info != null)
            {
                DBController _DBController = new DBController();
                _DBController.Init(_Info);

                try
                {
                    // Opens and at once disposes a connection, so an unreachable server throws
                    // here, into the empty catch, before any form is built.
                    using (_DBController.Open()) { }

                    DataTable _Table = _DBController.Fill("select * from CompanyDB where comp_enabled=1 order by comp_index");
                    if (_Table != null)
                    {
                        using (CompanyDBMenuForm _Form = new CompanyDBMenuForm())
                        {
                            // F2 to F9 are handed out in row order; the ninth and later companies
                            // get Keys.None.
                            Queue<Keys> _Queue = new Queue<Keys>(new Keys[] { Keys.F2, Keys.F3, Keys.F4, Keys.F5, Keys.F6, Keys.F7, Keys.F8, Keys.F9 });
                            List<Action> _ListAction = new List<Action>();
                            foreach (DataRow _DataRow in _Table.Rows)
                            {
                                // The action captures this iteration's _DataRow and the outer
                                // _Info, so each button applies its own company over the master
                                // details when clicked.
                                Action _Action = new Action(() =>
                                {
                                    DatabaseInfo _DBInfo = new DatabaseInfo();
                                    _DBInfo.Type = _Info.Type;
                                    _DBInfo.Server = _Info.Server;
                                    _DBInfo.Database = _Info.Database;
                                    _DBInfo.User = _Info.User;
                                    _DBInfo.Password = _Info.Password;

                                    CompanyID = Convert.ToInt64(_DataRow["_auto_id"]);
                                    CompanyFullName = _DataRow["comp_name1"].ToString();

                                    if (!string.IsNullOrEmpty(_DataRow["comp_server"].ToString()))
                                        _DBInfo.Server = _DataRow["comp_server"].ToString();

                                    if (!string.IsNullOrEmpty(_DataRow["comp_db"].ToString()))
                                        _DBInfo.Database = _DataRow["comp_db"].ToString();

                                    if (!string.IsNullOrEmpty(_DataRow["comp_user"].ToString()))
                                        _DBInfo.User = _DataRow["comp_user"].ToString();

                                    if (!string.IsNullOrEmpty(_DataRow["comp_pass"].ToString()))
                                        _DBInfo.Password = _DataRow["comp_pass"].ToString();

                                    CompanyDBInfo = _DBInfo;
                                    // Setting DialogResult on the modal form closes it, and OK is
                                    // what makes the ShowDialog check below treat the dialog as a
                                    // choice.
                                    _Form.DialogResult = DialogResult.OK;
                                });
                                _ListAction.Add(_Action);
                                _Form.AddButton(_DataRow["comp_name1"].ToString(), "setup", _Queue.Count > 0 ? _Queue.Dequeue() : Keys.None, 1, new EventHandler<ButtonClickArgs>((object sender, ButtonClickArgs e) =>
                                {
                                    _Action.Invoke();
                                }), null, true);
                            }

                            _Form.AddButton("退出", "cancel", Keys.Escape, 1, new EventHandler<ButtonClickArgs>((object sender, ButtonClickArgs e) =>
                            {
                                // Closing without choosing leaves the modal result at Cancel, so
                                // ShowForm returns false.
                                _Form.Close();
                            }), null, true);

                            _Form.RefreshButton();
                            _Form.Text = "請選擇公司";
                            _Form.Title = "請選擇公司";

                            if (_Form.ShowDialog() != DialogResult.OK)
                            {
                                _Return = false;
                            }
                        }
                    }

                }
                catch (Exception) { }
            }
            return _Return;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "CompanyDBMenuForm";
        }
    }
}
