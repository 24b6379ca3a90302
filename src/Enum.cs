/*
 * Declares the named integer codes used across the rental program. Every value is written out, so
 * numbers that are stored or compared keep their meaning if members are reordered.
 * ContractExpenseType is the only enum here with Description attributes and a custom
 * TypeConverter.
 */
using System.ComponentModel;

namespace rental
{
    public enum StatusType
    {
        FloorPlan = 0
    }

    public enum PaidType
    {
        /// <summary>
        /// Numbering starts at 1, so an unset PaidType (default 0) matches no named member.
        /// </summary>
        Daily = 1,
        Monthly = 2,
        Yearly = 3
    }

    public enum NoticeDocumentType
    {
        General = 0,
        Invoice = 1,
        Advance = 2
    }

    public enum NoticeType
    {
        Telephone = 1,
        SMS = 2,
        Whatsapp = 3,
        Email = 4
    }

    public enum ExpiryScope
    {
        Contract = 0,
        Expense = 1
    }

    public enum InvoicePrintType
    {
        Normal = 0,
        ShowAll = 1,
        ExcludeDeposit = 2
    }

    public enum ListingType
    {
        Area = 1,
        SalesType = 2,
        Deparment = 3,
        PayMethod = 4,
        Bank = 5,
        CustomerType = 6,
        ContractSource = 7
    }

    public enum CellSeparatorPrintType
    {
        All = 0,
        Left = 1,
        Right = 2
    }

    /// <summary>
    /// TypeDescriptor lookups, such as property grids, use SettingInfo.EnumTypeConverter for this
    /// enum in place of the default enum converter.
    /// </summary>
    [TypeConverter(typeof(SettingInfo.EnumTypeConverter))]
    public enum ContractExpenseType
    {
        /// <summary>
        /// Each member's Description holds its display text, which a converter can read by
        /// reflection.
        /// </summary>
        [Description("租金")]
        Rent = 1,
        [Description("按金")]
        Deposit = 2,
        [Description("卡類")]
        Card = 3,
        [Description("合約中的費用項目")]
        ExtraInfo = 4
    }

    public enum ChartOfAccountKind
    {
        Asset = 1,
        Liability = 2,
        Equity = 3,
        Income = 4,
        Expense = 5
    }

    public enum AccountType
    {
        Expense = 1,
        Deposit = 2,
        Rental = 3,
        Management = 4,
        Maintenance = 5
    }

    public enum GLKind
    {
        Standard = 0 
    }

    public enum EventType
    {
        Flat = 1 ,
        Car = 2
    }

    public enum EventGenerateType
    {
        /// <summary>
        /// None is 0, so an unset EventGenerateType defaults to None.
        /// </summary>
        None = 0,
        Daily = 1,
        Monthly = 2,
        Yearly = 3,
        Weekly = 4
    }

    public enum ExpiryType
    {
        /// <summary>
        /// Unrent is 0, so an unset ExpiryType reads as Unrent.
        /// </summary>
        Unrent = 0,
        Rent = 1,
        Expiry = 2
    }

    public enum ExpenseType
    {
        Normal = 1,
        Maintenance = 2
    }

    public enum COAPaymentType
    {
        /// <summary>
        /// Mortgage is 0, so an unset COAPaymentType reads as Mortgage and can't be told apart from
        /// a real choice.
        /// </summary>
        Mortgage = 0,
        MortgageInterest = 1,
        Land = 2,
        Rate = 3,
        Fee = 4,
        Insurance = 5,
        Water = 6,
        Electric = 7
    }

    public enum ProductPercentType
    {
        TotalAmount = 0,
        AllMonthAmount = 1,
        OneMonthAmount = 2
    }
}
