/*
 * Declares the COM contract for an account record: code, full name and type, each with a getter
 * and a setter.
 */
using System;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
    [Guid("CB868D5E-8234-42e5-8BB5-014BCD26AFAF")]
    [ComVisible(true)]
    public interface IAccount
    {
        string GetCode();
        string GetFullName();
        AccountType GetAccountType();

        void SetCode(string code);
        void SetFullName(string fullName);
        void SetAccountType(AccountType type);
    }

    [Guid("797D33F2-EA31-4F3B-9C36-517CBF60DB50")]
    [ComVisible(true)]
    public enum AccountType
    {
        /// <summary>
        /// Members number up from 0 in order, so Blank is 9; inserting or reordering one renumbers
        /// the rest.
        /// </summary>
        ProfitAndLoss = 0,
        Revenue,
        Expence,
        BalanceSheet,
        Asset,
        Liability,
        Equity,
        Total,
        Reporting,
        Blank
    };
}
