/*
 * Declares an account query response: IResponse plus the returned account list.
 */
using System;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
    [Guid("8129FCA2-89A5-4b23-B629-5BF33B70199E")]
    [ComVisible(true)]
    public interface IAccountResponse : IResponse
    {
        IAccount[] GetAccountList();
    }
}
