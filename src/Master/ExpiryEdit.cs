/*
 * Lists, adds, edits and deletes rows of the Expiry table through modal forms. OnShowListing
 * builds a grid whose reload handler queries the table and adds computed "type" and "scope"
 * columns, then hosts it in a list form whose add, edit and delete buttons go to OnAdd, OnEdit and
 * OnDelete. Adding and editing both go through ShowEditForm, which creates an ExpiryEdit control,
 * loads the row when one is given, and shows it modally. Its save button calls OnSaveData, which
 * validates and saves, then sets an OK result so the caller reloads the grid. SaveData picks
 * INSERT or UPDATE by whether a row was loaded.
 */
using System;
using System.Data;
using System.Windows.Forms;
using EvlaViaCore.Database;
using memdb;
using memdb.controls;

namespace rental.Master
{
	public partial class ExpiryEdit: UserControl
	{
		/// <summary>
		/// The row being edited. When it is null, SaveData inserts a new record; otherwise it
		/// updates the record with this row's _auto_id.
		/// </summary>
		public DataRow CurrentDataRow = null;
		/// <summary>
		/// Set true for the duration of LoadData.
		/// </summary>
		bool _Loading = false;

		public ExpiryEdit()
		{
			InitializeComponent();
			// These defaults match the ones ClearData restores.
			aForeColor.Color = System.Drawing.Color.White;
			aBackColor.Color = System.Drawing.Color.RoyalBlue;

			// Each item's AutoID holds the ExpiryScope value as an int. LoadData matches items on
			// it and SaveData casts it back.
			aScope.Items.Add(new KeyPair() { AutoID = (int)ExpiryScope.Contract, Caption = Common.GetExpiryScopeCaption(ExpiryScope.Contract) });
			aScope.Items.Add(new KeyPair() { AutoID = (int)ExpiryScope.Expense, Caption = Common.GetExpiryScopeCaption(ExpiryScope.Expense) });
			// Selects the first item (Contract), so a new record defaults to the Contract scope.
			aScope.SelectedIndex = 0;
		}

		public void LoadData(DataRow pDataRow)
		{
			_Loading = true;
			CurrentDataRow = pDataRow;
			if (pDataRow != null)
			{
				aName.Text = pDataRow["exy_name"].ToString();
				aRemark.Text = pDataRow["exy_remark"].ToString();
				// The stored day count is shown as a whole number, e.g. 30 becomes "30".
				aDays.Text = Convert.ToInt32(pDataRow["exy_days"]).ToString("f0");
				// Colours are stored as ARGB ints; SaveData writes them back with ToArgb, so they
				// round-trip.
				aForeColor.Color = System.Drawing.Color.FromArgb(Convert.ToInt32(pDataRow["exy_forecolor"]));
				aBackColor.Color = System.Drawing.Color.FromArgb(Convert.ToInt32(pDataRow["exy_backcolor"]));

				// ExpiryScope.Contract is passed as the default. If no item's AutoID matches the
				// scope, the current selection is kept.
				ExpiryScope _Scope = (ExpiryScope)main.GetValue(pDataRow, "exy_scope" , ExpiryScope.Contract);
				foreach (KeyPair _item in aScope.Items)
				if (_item.AutoID == (int)_Scope)
				{
					aScope.SelectedItem = _item;
					break;
				}

			}
			else
			{
				// ClearData leaves the scope selection as it is.
				ClearData();
			}
			_Loading = false;
		}

		/// <summary>
		/// Resets the fields to the constructor defaults and drops the current row, so the next
		/// SaveData inserts. aScope is not reset.
		/// </summary>
		public void ClearData()
		{
			CurrentDataRow = null;
			aName.Text = "";
			aRemark.Text = "";
			aDays.Text = "0";
			aForeColor.Color = System.Drawing.Color.White;
			aBackColor.Color = System.Drawing.Color.RoyalBlue;
		}

		public bool IsValid()
		{
			bool _Result = true;

			// Only the name is checked. An empty name shows an error, but a name of only spaces
			// passes.
			if (string.IsNullOrEmpty(aName.Text))
			{
				Common.ShowMessage("請輸入名稱！", EvlaViaCore.General.Message.MessageType.Error);
				_Result = false;
			}

			return _Result;
		}

		public bool SaveData()
		{
			// A value of -1 marks a new record and selects the INSERT branch.
			long _AutoID = -1;
			string _CommandText = "";

			ExpiryScope _Scope = ExpiryScope.Contract;
			// With nothing selected, the scope stays Contract.
			KeyPair _Pair = aScope.SelectedItem as KeyPair;
			if (_Pair != null)
				_Scope = (ExpiryScope)_Pair.AutoID;

			if (CurrentDataRow != null)
				_AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

			// Only the INSERT sets exy_type (to ExpiryType.Expiry). The UPDATE leaves exy_type
			// alone, so editing a system record does not change its type.
			if (_AutoID == -1)
			{
				_CommandText = "INSERT INTO [Expiry]\r\n" +
							   "                               ([exy_name]\r\n" +
							   "                               ,[exy_forecolor]\r\n" +
							   "                               ,[exy_backcolor]\r\n" +
							   "                               ,[exy_type]\r\n" +
							   "                               ,[exy_days]\r\n" +
							   "                               ,[exy_remark]\r\n" +
							   "                               ,[exy_enabled]\r\n" +
							   "                                ,[exy_scope])\r\n" +
							   "                         VALUES\r\n" +
							   "                               (@1\r\n" +
							   "                               ,@2\r\n" +
							   "                               ,@3\r\n" +
							   "                               ,@4\r\n" +
							   "                               ,@5\r\n" +
							   "                               ,@6\r\n" +
							   "                               ,@7\r\n" +
							   "                                ,@8)";
			}
			else
			{
				_CommandText = "update [Expiry]\r\n" +
								"                            set [exy_name] = @1\r\n" +
								"                               ,[exy_forecolor] = @2\r\n" +
								"                               ,[exy_backcolor] = @3\r\n" +
								"                               ,[exy_days] = @5\r\n" +
								"                               ,[exy_remark] = @6\r\n" +
								"                               ,[exy_enabled] = @7\r\n" +
								"                                ,[exy_scope] = @8\r\n" +
								"                            where _auto_id = @0";
			}

			CommandInfo _Command = new CommandInfo(_CommandText, EvlaViaCore.Database.CommandType.Execute, _AutoID == -1);
			// All nine parameters are always added. The INSERT does not use @0 and the UPDATE does
			// not use @4.
			_Command.AddParameter("@0", System.Data.DbType.Int64, _AutoID);
			_Command.AddParameter("@1", System.Data.DbType.String, aName.Text);
			_Command.AddParameter("@2", System.Data.DbType.Int32, aForeColor.Color.ToArgb());
			_Command.AddParameter("@3", System.Data.DbType.Int32, aBackColor.Color.ToArgb());
			_Command.AddParameter("@4", System.Data.DbType.Int32, (int)ExpiryType.Expiry);
			// aDays allows decimals but the day count is stored rounded to a whole number: 2.6
			// gives 3, and a midpoint rounds to even, so 2.5 gives 2.
			_Command.AddParameter("@5", System.Data.DbType.Int32, Math.Round(aDays.GetValue(), 0));
			_Command.AddParameter("@6", System.Data.DbType.String, aRemark.Text);
			// exy_enabled is written as 1 on every save.
			_Command.AddParameter("@7", System.Data.DbType.Int32, (int)1);
			_Command.AddParameter("@8", System.Data.DbType.Int32, (int)_Scope);

			bool _Result = Common.DBController.Execute(_Command);

			return _Result;
		}

		/// <summary>
		/// 顯示過期狀態資料視窗
		/// </summary>
		public static void OnShowListing(object sender, ButtonClickArgs e)
		{
			grid _Grid = new grid();
			// Each ReloadData call runs this handler, which re-queries the whole table and
			// rebuilds the view.
			_Grid.ReloadDataRequest += (sender2, e2) =>
			{
				string _CommandText = "select * from Expiry order by exy_type, exy_days, exy_name";

				DataTable _DataTable = Common.DBController.Fill(_CommandText);
				DataView _DataView = new DataView(_DataTable);

				_DataTable.Columns.Add("type", typeof(string));
				// Evaluates to an empty string for user records (exy_type equal to
				// ExpiryType.Expiry) and to the system-record caption for all others.
				_DataTable.Columns["type"].Expression = string.Format("iif(exy_type = {0},'','系統記錄')", (int)ExpiryType.Expiry);

				_DataTable.Columns.Add("scope", typeof(string));
				// Shows the Contract or Expense caption, or an empty string for any other scope
				// value.
				_DataTable.Columns["scope"].Expression = string.Format("iif(exy_scope = {0},'{1}',iif(exy_scope = {2},'{3}',''))",
					(int)ExpiryScope.Contract,
					Common.GetExpiryScopeCaption(ExpiryScope.Contract),
					(int)ExpiryScope.Expense,
					Common.GetExpiryScopeCaption(ExpiryScope.Expense)
				);

				_Grid.SetDataTable(_DataView);
			};
			// The data is loaded once before the columns are defined.
			_Grid.ReloadData();

			_Grid.StartAddColumn();
			_Grid.AddColumn("名稱", "exy_name", 200, null, DataGridViewContentAlignment.MiddleLeft);
			_Grid.AddColumn("到期日數", "exy_days", 80, null, DataGridViewContentAlignment.MiddleCenter);
			_Grid.AddColumn("系統記錄", "type", 80, null, DataGridViewContentAlignment.MiddleCenter);
			_Grid.AddColumn("類別", "scope", 80, null, DataGridViewContentAlignment.MiddleCenter);
			_Grid.AddColumn("備註", "exy_remark", -1, null, DataGridViewContentAlignment.MiddleLeft);
			_Grid.EndAddColumn();

			// A row click checks the edit permission when the click happens, then opens the editor
			// and reloads only after a successful save.
			_Grid.DataRowClicked += (sender2, e2) =>
			{
				if (!Common.CheckUserKey("expiry-edit"))
					return;

				DataRow _DataRow = _Grid.GetDataRow();
				if (_DataRow != null)
				{
					if (ShowEditForm(_DataRow))
						_Grid.ReloadData();
				}
			};

			using (editform _ListForm = new editform())
			{
				_ListForm.ButtonPanelDockStyle = DockStyle.Top;
				_ListForm.Width = 1000;
				_ListForm.Height = 600;

				_ListForm.Text = "過期狀態資料";
				// Each button gets the result of its own permission check.
				_ListForm.AddButton("加入", "add", Keys.F2, true, (sender2, e2) => { OnAdd(sender2, e2); }, null, Common.CheckUserKey("expiry-add"));
				_ListForm.AddButton("更改", "edit", Keys.F3, true, (sender2, e2) => { OnEdit(sender2, e2); }, null, Common.CheckUserKey("expiry-edit"));
				_ListForm.AddButton("刪除", "delete", Keys.F4, true, OnDelete, null, Common.CheckUserKey("expiry-delete"));
				_ListForm.AddButton("說明", "help", Keys.F1, true);
				_ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) => { _ListForm.Close(); }, null, true);

				_ListForm.AddLabel(_ListForm.Text);
				_ListForm.RefreshButton();
				_ListForm.AddContent(_Grid);

				_ListForm.ShowDialog();
			}
		}

		public static void OnEdit(object sender, memdb.controls.ButtonClickArgs e)
		{
			// ContentControl is the control added with AddContent; if it is not a grid, nothing
			// happens.
			grid _Grid = e.ContentControl as grid;
			if (_Grid != null)
			{
				DataRow _DataRow = _Grid.GetDataRow();
				if (_DataRow != null)
				{
					bool _Result = ShowEditForm(_DataRow);
					if (_Result)
						_Grid.ReloadData();
				}
			}
		}

		public static void OnAdd(object sender, memdb.controls.ButtonClickArgs e)
		{
			grid _Grid = e.ContentControl as grid;
			if (_Grid != null)
			{
				// Passing a null row opens an empty editor, which SaveData treats as an insert.
				bool _Result = ShowEditForm(null);
				if (_Result)
					_Grid.ReloadData();
			}
		}

		/// <summary>
		/// 刪除的事件
		/// </summary>
		public static void OnDelete(object sender, ButtonClickArgs e)
		{
			grid _Grid = e.ContentControl as grid;
			if (_Grid != null)
			{
				DataRow _DataRow = _Grid.GetDataRow();
				if (_DataRow != null)
				{
					// Rows whose exy_type is not ExpiryType.Expiry are system records and cannot
					// be deleted.
					if (Convert.ToInt32(_DataRow["exy_type"]) != (int)ExpiryType.Expiry)
					{
						Common.ShowMessage("這是系統記錄，不能刪除。", EvlaViaCore.General.Message.MessageType.Error);
					}
					else
					{
						if (Common.ShowMessage("是否確定刪除記錄？", EvlaViaCore.General.Message.MessageType.Question) == DialogResult.OK)
						{
							long _AutoID = Convert.ToInt64(_DataRow["_auto_id"]);
							// The grid is reloaded only when the delete succeeds.
							if (Common.DBController.ExecuteQuery(string.Format("delete from [Expiry] where _auto_id = {0}", _AutoID)))
							{
								_Grid.ReloadData();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 顯示修改及新增的視窗
		/// </summary>
		public static bool ShowEditForm(DataRow pDataRow)
		{
			bool _Result = false;

			ExpiryEdit _UserControl = new ExpiryEdit();
			// Without a row, the control keeps its constructor defaults and CurrentDataRow stays
			// null.
			if (pDataRow != null)
				_UserControl.LoadData(pDataRow);

			using (editform _ListForm = new editform())
			{
				_ListForm.ButtonPanelDockStyle = DockStyle.Bottom;

				if (pDataRow != null)
					_ListForm.Text = "修改過期狀態";
				else
					_ListForm.Text = "新增過期狀態";

				_ListForm.AddButton("說明", "help", Keys.F1, true);
				_ListForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData, null, true);
				// Closing without saving leaves the dialog result other than OK, so ShowEditForm
				// returns false and callers skip the reload.
				_ListForm.AddButton("關閉", "cancel", Keys.F12, false, (sender2, e2) => { _ListForm.Close(); }, null, true);
				_ListForm.RefreshButton();

				_ListForm.AddContent(_UserControl, true);
				// This is true only when OnSaveData set the form's DialogResult to OK.
				if (_ListForm.ShowDialog() == DialogResult.OK)
				{
					_Result = true;
				}
			}

			return _Result;
		}

		/// <summary>
		/// 儲存資料
		/// </summary>
		public static void OnSaveData(object sender, memdb.controls.ButtonClickArgs e)
		{
			ExpiryEdit _UserControl = e.ContentControl as ExpiryEdit;
			if (_UserControl != null)
			{
				if (_UserControl.IsValid())
				{
					if (_UserControl.SaveData())
					{
						// Setting DialogResult on a form shown modally closes it and makes
						// ShowDialog return OK. If validation or the save fails, the form stays
						// open.
						e.MainForm.DialogResult = DialogResult.OK;
					}
				}
			}
		}

		private void aPresetColorControl_ColorClicked(object sender, General.PresetColorControl.ColorClickedArgs e)
		{
			// A preset sets the text and background colours together.
			aForeColor.Color = e.ForeColor;
			aBackColor.Color = e.BackColor;
		}
	}
}
