/*
 * Computes a fixed-rate loan's monthly instalment and the principal portion of each month, then
 * reads and writes that schedule as FlatPayment rows for a flat. Rows are selected by the mortgage
 * account id from the "coa_mortgage" setting, and both constructors load it through LoadCOAAutoID
 * before any query runs. Calculate must run before GenerateMortgageDataTable, because the table is
 * built from Amount and CapitalAmount; with an empty list it has no rows. Throughout, a row with
 * flp_pay_auto_id at or below -1 counts as outstanding and above -1 as paid, and UpdateMortgage
 * moves due rows to paid by setting it to 0.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Microsoft.VisualBasic;
using EvlaViaCore.Database;

namespace rental
{
    public class Mortgage
    {
        public double Amount { get; set; }
        /// <summary>
        /// Principal portion per period, index 0 being month 1; filled by Calculate, each value
        /// rounded to 2 places.
        /// </summary>
        public List<double> CapitalAmount { get; set; }

        public long BankAutoID { get; set; }
        public long COAAutoID { get; set; }
        public long COAInterestAutoID { get; set; }

        /// <summary>
        /// Decimal places used when GenerateMortgageDataTable rounds amounts; the parameterless
        /// constructor sets 2.
        /// </summary>
        public int Digit { get; set; }

        public Mortgage()
        {
            Digit = 2;
            BankAutoID = -1;
            COAAutoID = -1;
            COAInterestAutoID = -1;
            Amount = 0;
            CapitalAmount = new List<double>();
            LoadCOAAutoID();
        }

        public Mortgage(double pYearRate, double pPeriod, double pAmount, int pDigit)
        {
            Digit = pDigit;
            COAAutoID = -1;
            COAInterestAutoID = -1;
            Amount = 0;
            CapitalAmount = new List<double>();
            LoadCOAAutoID();
            Calculate(pYearRate, pPeriod, pAmount);
        }

        /// <summary>
        /// 會計科目
        /// </summary>
        public void LoadCOAAutoID()
        {
            // -1 is the fallback when a setting is absent; queries then filter on account -1.
            COAAutoID = Common.GetSetting("coa_mortgage", -1L);
            COAInterestAutoID = Common.GetSetting("coa_mortgage_int", -1L);
        }

        /// <summary>
        /// 計算供樓還款額(P/A&A/F)
        /// </summary>
        /// <param name="pYearRate">貸款年利率</param>
        /// <param name="pPeriod">貸款月期數</param>
        /// <param name="pAmount">貸款的現值</param>
        public void Calculate(double pYearRate, double pPeriod, double pAmount)
        {
            // A period count of zero or less leaves Amount and CapitalAmount as they were.
            if (pPeriod >0)
            {
                //每月還款金額
                Amount = Math.Round(Financial.Pmt(pYearRate / 12, pPeriod, pAmount) * -1, 2);
                //每月還供金額
                CapitalAmount = new List<double>();
                for (int ii = 0; ii < pPeriod; ii++)
                {
                    // Example: rate 0.12, 12 periods, 1000 gives a monthly rate of 0.01, so Amount
                    // is 88.85 and month 1 principal is 88.85 - 10 = 78.85. Financial returns
                    // negatives for a positive loan, hence the * -1.
                    double iAmount = Math.Round(Financial.PPmt(pYearRate / 12, ii + 1, pPeriod, pAmount) * -1, 2);
                    CapitalAmount.Add(iAmount);
                }
            }
        }

        public DataTable GenerateMortgageDataTable(long pFlatAutoID, DateTime pStartDate)
        {
            // The always-false condition returns FlatPayment's column schema with no rows.
            DataTable _DataTable = Common.DBController.Fill("select top 1 * from FlatPayment where 1=0");
            DateTime _Date = pStartDate;
            int _Count = 1;
            CapitalAmount.ForEach(_Capital =>
                {
                    DataRow iRow = _DataTable.NewRow();
                    // New rows carry id -1 and are not saved here; pay id -1 marks each as
                    // outstanding.
                    iRow["_auto_id"] = -1;
                    iRow["flp_flat_auto_id"] = pFlatAutoID;
                    iRow["flp_coa_auto_id"] = COAAutoID;
                    iRow["flp_date"] = _Date;
                    iRow["flp_amount"] = Math.Round(_Capital, Digit);
                    // Interest is the rounded instalment minus the rounded principal, e.g. 88.85 -
                    // 78.85 = 10.00 for month 1.
                    iRow["flp_interest"] = Math.Round(Amount, Digit) - Math.Round(_Capital, Digit);
                    iRow["flp_total"] = Math.Round(Amount, Digit);
                    iRow["flp_pay_auto_id"] = -1;
                    iRow["flp_remark"] = "";
                    iRow["flp_eve_auto_id"] = -1;
                    _DataTable.Rows.Add(iRow);
                    // Each date is offset from the start date rather than from the previous row,
                    // so a 31 January start gives 28 or 29 February, then 31 March, instead of
                    // drifting to the 28th.
                    _Date = pStartDate.AddMonths(_Count++); 
                });
            return _DataTable;
        }

        /// <summary>
        /// 更新按揭紀錄
        /// </summary>
        /// <param name="pDate"></param>
        /// <returns></returns>
        public int UpdateMortgage(DateTime pDate)
        {
            bool iResult = false;
            int iCount = 0;
            string iSQL = @"select count(*) as total from [FlatPayment] 
                                    where flp_coa_auto_id = {0}
                                    and flp_date < '{1}'
                                    and flp_pay_auto_id <= -1";
            // Comparing with the day after pDate includes every row dated on pDate whatever its
            // time. The filter uses only the account id, not a flat.
            iSQL = string.Format(iSQL, COAAutoID, pDate.Date.AddDays(1).ToString("yyyy/MM/dd"));
            DataTable iDataTable = Common.DBController.Fill(iSQL);
            if (iDataTable.Rows.Count > 0)
            {
                if (!iDataTable.Rows[0].IsNull("total"))
                {
                    iCount = Convert.ToInt32(iDataTable.Rows[0]["total"]);
                    if (iCount > 0)
                    {
                        iSQL = @"update [FlatPayment] set flp_pay_auto_id = 0 
                                    where flp_coa_auto_id = {0}
                                    and flp_date < '{1}'
                                    and flp_pay_auto_id <= -1";
                        iSQL = string.Format(iSQL, COAAutoID, pDate.Date.AddDays(1).ToString("yyyy/MM/dd"));
                        iResult = Common.DBController.ExecuteQuery(iSQL);
                    }
                }
            }
            // Returns the number of outstanding rows found before the update, not whether the
            // update succeeded.
            return iCount;
        }

        /// <summary>
        /// Static, so it uses the passed account and bank ids rather than the instance's. The
        /// values go in as parameters; pRate is stored in flp_interest, the remark as empty and the
        /// event id as -1.
        /// </summary>
        public static bool InsertMortgage(long pFlatAutoID, long pCOAAutoID, long pBankAutoID, long pPayAutoID
        , DateTime pDate, decimal pAmount, decimal pRate, decimal pTotal)
        {
            bool iResult = false;
            string iSQL = @"INSERT INTO [FlatPayment]
                           ([flp_flat_auto_id]
                           ,[flp_coa_auto_id]
                           ,[flp_date]
                           ,[flp_amount]
                           ,[flp_interest]
                           ,[flp_total]
                           ,[flp_pay_auto_id]
                           ,[flp_remark]
                           ,[flp_eve_auto_id]
                            ,[flp_bank_auto_id])
                     VALUES
                           (@1
                           ,@2
                           ,@3
                           ,@4
                           ,@5
                           ,@6
                           ,@7
                           ,@8
                           ,@9
                            ,@10)";
            CommandInfo iInfo = new CommandInfo(iSQL, EvlaViaCore.Database.CommandType.Text, true);
            iInfo.AddParameter("@1", DbType.Int64, pFlatAutoID);
            iInfo.AddParameter("@2", DbType.Int64, pCOAAutoID);
            iInfo.AddParameter("@3", DbType.DateTime, pDate);
            iInfo.AddParameter("@4", DbType.Decimal, pAmount);
            iInfo.AddParameter("@5", DbType.Decimal, pRate);
            iInfo.AddParameter("@6", DbType.Decimal, pTotal);
            iInfo.AddParameter("@7", DbType.Int64, pPayAutoID);
            iInfo.AddParameter("@8", DbType.String, "");
            iInfo.AddParameter("@9", DbType.Int64, -1);
            iInfo.AddParameter("@10", DbType.Int64, pBankAutoID);
            iResult = Common.DBController.Execute(iInfo);
            return iResult;
        }

        /// <summary>
        /// Picks the earliest or latest row by flp_date among paid rows, outstanding rows, or all
        /// rows.
        /// </summary>
        public enum MortgageDateType
        {
            FirstPaid,LastPaid,FirstOutstanding,LastOutstanding,FirstDate,LastDate
        }

        /// <summary>
        /// Returns the first row of the sorted and filtered view, or null when none match; the
        /// view's Sort replaces the query's ordering.
        /// </summary>
        public DataRow GetMortgageLastDate(long pFlatAutoID, MortgageDateType pType)
        {
            DataRow _Result = null;

            DateTime _Date = DateTime.MinValue;
            string iSQL = string.Format(@"select * from FlatPayment
                                            where flp_flat_auto_id = {0}
                                            and flp_coa_auto_id = {1}
                                            order by flp_date
                                            "
                    , pFlatAutoID, COAAutoID)
                    ;
            DataTable iTable = Common.DBController.Fill(iSQL);
            DataView iView = new DataView(iTable);
            switch (pType )
            {
                case MortgageDateType.FirstPaid:
                    iView.Sort = "flp_date";
                    iView.RowFilter = "flp_pay_auto_id > -1";
                    break;
                case MortgageDateType.LastPaid:
                    iView.Sort = "flp_date desc";
                    iView.RowFilter = "flp_pay_auto_id > -1";
                    break;
                case MortgageDateType.FirstOutstanding:
                    iView.Sort = "flp_date";
                    iView.RowFilter = "flp_pay_auto_id <= -1";
                    break;
                case MortgageDateType.LastOutstanding:
                    iView.Sort = "flp_date desc";
                    iView.RowFilter = "flp_pay_auto_id <= -1";
                    break;
                case MortgageDateType.FirstDate:
                    iView.Sort = "flp_date";
                    iView.RowFilter = "";
                    break;
                case MortgageDateType.LastDate:
                    iView.Sort = "flp_date desc";
                    iView.RowFilter = "";
                    break;
            }
            if (iView.Count > 0)
            {
                _Date = Convert.ToDateTime(iView[0]["flp_date"]);
                _Result = iView[0].Row;
            }
            return _Result;
        }

        public DataTable GetMortgageSummary(long pFlatAutoID, DateTime? pStartDate = null, DateTime? pEndDate = null)
        {
            // Reloaded so the totals use the current account settings even if they changed after
            // construction.
            LoadCOAAutoID();
            string iWhere = "";
            if (pStartDate.HasValue)
            {
                iWhere += string.Format(" and flp_date >= '{0}' ", pStartDate.Value.ToString("yyyy/MM/dd"));
            }
            if (pEndDate.HasValue)
            {
                // End date is inclusive through the next-day bound, matching UpdateMortgage.
                iWhere += string.Format(" and flp_date < '{0}' ", pEndDate.Value.AddDays(1).ToString("yyyy/MM/dd"));
            }
            // sumtype 0 totals outstanding rows; the aggregate returns one row even when nothing
            // matches, with count 0 and isnull giving zero sums.
            string iSQL = string.Format(@"select 0 as sumtype, count(*) as totalcount
                                        , isnull(sum(flp_total),0) as total
                                        , isnull(sum(flp_amount),0) as totalamount
                                        , isnull(sum(flp_interest),0) as totalinterest
                                        from FlatPayment 
                                        where flp_flat_auto_id = {0}
                                        and flp_coa_auto_id = {1}
                                        and flp_pay_auto_id <= -1
                                        " + iWhere
                    ,pFlatAutoID,COAAutoID);
            DataTable iDataTable1 = Common.DBController.Fill(iSQL);
            iSQL = string.Format(@"select 1 as sumtype, count(*) as totalcount
                                        , isnull(sum(flp_total),0) as total
                                        , isnull(sum(flp_amount),0) as totalamount
                                        , isnull(sum(flp_interest),0) as totalinterest
                                        from FlatPayment 
                                        where flp_flat_auto_id = {0}
                                        and flp_coa_auto_id = {1}
                                        and flp_pay_auto_id > -1
                                        " + iWhere
                    , pFlatAutoID, COAAutoID);
            DataTable iDataTable2 = Common.DBController.Fill(iSQL);
            // The tables share columns and have no primary key, so Merge appends the paid row: the
            // result has a sumtype 0 row followed by a sumtype 1 row.
            iDataTable1.Merge(iDataTable2);
            return iDataTable1;
        }
    }
}
