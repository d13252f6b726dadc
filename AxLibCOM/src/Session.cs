using System;
using System.Runtime.InteropServices;

namespace AxLibCOM
{
#if DUPLICATE_OF_AXSOFTWARESERVICE
    /// <summary>
    /// Entry point for COM clients: create typed queries, run them and read the connection state.
    /// </summary>
    [Guid("8B238B63-D8E3-44b8-8517-F16BB4D9C490")]
    [ComVisible(true)]
    public interface ISession
    {
        bool IsConnected();
        string GetErrorMessage();
        IResponse Execute(IQuery queryObject);
        IItemQuery CreateItemQuery();
        IVendorQuery CreateVendorQuery();
        IPurchaseOrderQuery CreatePurchaseOrderQuery();
        IBlanketOrderQuery CreateBlanketOrderQuery();
        IAccountQuery CreateAccountQuery();
        IParkInvoiceQuery CreateParkInvoiceQuery();
        IMarkupQuery CreateMarkupQuery();
        IDlvTermQuery CreateDlvTermQuery();
        ICurrencyQuery CreateCurrencyQuery();
    }
#endif

    /// <summary>
    /// A Session built with its public constructor has its own unconnected library session; usable
    /// sessions come from SessionManager.CreateSession.
    /// </summary>
    [Guid("D716BF7F-C0D8-44B4-860A-8DF9965CDCD5")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class Session : ISession
    {
        private AXFrameworkLibrary.DAXSession session = new AXFrameworkLibrary.DAXSession();

        public Session()
        {
        }

        internal Session(AXFrameworkLibrary.DAXSession s)
        {
            session = s;
        }

        public bool IsConnected()
        {
            return session.IsConnected();
        }

        /// <summary>
        /// Holds the library session's last error text; check it when IsConnected is false.
        /// </summary>
        public string GetErrorMessage()
        {
            return session.Error;
        }

        /// <summary>
        /// Picks the branch by the concrete wrapper type and casts the library result to the
        /// matching response type. A query of any other type, including null, returns null. A
        /// mismatched library result throws InvalidCastException.
        /// </summary>
        public IResponse Execute(IQuery queryObject)
        {
            IResponse response = null;

           // Every query wrapper here is a separate class, so the order of these type checks does
           // not change which branch runs.
           if (queryObject is AccountQuery)
           {
                AXFrameworkLibrary.AccountResponse accountResponse = (AXFrameworkLibrary.AccountResponse)
                    session.Execute(((AccountQuery)queryObject).GetImpl());
                response = new AccountResponse(accountResponse);
           }
           else if (queryObject is BlanketOrderQuery)
           {
                AXFrameworkLibrary.BlanketOrderResponse blanketOrderresponse = (AXFrameworkLibrary.BlanketOrderResponse)
                    session.Execute(((BlanketOrderQuery)queryObject).GetImpl());
                response = new BlanketOrderResponse(blanketOrderresponse);
           }
           else if (queryObject is ItemQuery)
           {
                AXFrameworkLibrary.ItemResponse itemResponse = (AXFrameworkLibrary.ItemResponse)
                    session.Execute(((ItemQuery)queryObject).GetImpl());
                response = new ItemResponse(itemResponse);
           }
           else if (queryObject is MarkupQuery)
           {
                AXFrameworkLibrary.MarkupResponse markupResponse = (AXFrameworkLibrary.MarkupResponse)
                    session.Execute(((MarkupQuery)queryObject).GetImpl());
                response = new MarkupResponse(markupResponse);
           }
           else if (queryObject is PurchaseOrderQuery)
           {
                // Matches the library's spelling, PurchaseOrderResponsee.
                AXFrameworkLibrary.PurchaseOrderResponsee PurchaseOrderResponse =
                    (AXFrameworkLibrary.PurchaseOrderResponsee)
                    session.Execute(((PurchaseOrderQuery)queryObject).GetImpl());
                response = new PurchaseOrderResponse(PurchaseOrderResponse);
           }
           else if (queryObject is VendorQuery)
           {
                AXFrameworkLibrary.VendorResponse vendorResponse = (AXFrameworkLibrary.VendorResponse)
                    session.Execute(((VendorQuery)queryObject).GetImpl());
                response = new VendorResponse(vendorResponse);
           }
           else if (queryObject is ParkInvoiceQuery)
           {
                AXFrameworkLibrary.ParkInvoiceResponse parkInvoiceResponse = (AXFrameworkLibrary.ParkInvoiceResponse)
                    session.Execute(((ParkInvoiceQuery)queryObject).GetImpl());
                response = new ParkInvoiceResponse(parkInvoiceResponse);
           }
           else if (queryObject is DlvTermQuery)
           {
                AXFrameworkLibrary.DlvTermResponse DlvTermResponse = (AXFrameworkLibrary.DlvTermResponse)
                    session.Execute(((DlvTermQuery)queryObject).GetImpl());
                response = new DlvTermResponse(DlvTermResponse);
           }
           else if (queryObject is CurrencyQuery)
           {
                AXFrameworkLibrary.CurrencyResponse CurrencyResponse = (AXFrameworkLibrary.CurrencyResponse)
                    session.Execute(((CurrencyQuery)queryObject).GetImpl());
                response = new CurrencyResponse(CurrencyResponse);
           }
           return response;
        }

        /// <summary>
        /// The factory methods wrap queries made by this session's library object, so they stay
        /// tied to that session.
        /// </summary>
        public IItemQuery CreateItemQuery()
        {
            return new ItemQuery(session.CreateItemQuery());
        }

        public IVendorQuery CreateVendorQuery()
        {
            return new VendorQuery(session.CreateVendorQuery());
        }

        public IPurchaseOrderQuery CreatePurchaseOrderQuery()
        {
            return new PurchaseOrderQuery(session.CreatePurchaseOrderQuery());
        }

        public IBlanketOrderQuery CreateBlanketOrderQuery()
        {
            return new BlanketOrderQuery(session.CreateBlanketOrderQuery());
        }

        public IAccountQuery CreateAccountQuery()
        {
            return new AccountQuery(session.CreateAccountQuery());
        }

        public IParkInvoiceQuery CreateParkInvoiceQuery()
        {
            return new ParkInvoiceQuery(session.CreateParkInvoiceQuery());
        }        
        public IMarkupQuery CreateMarkupQuery()
        {
            return new MarkupQuery(session.CreateMarkupQuery());
        }

        public IDlvTermQuery CreateDlvTermQuery()
        {
            return new DlvTermQuery(session.CreateDlvTermQuery());
        }

        public ICurrencyQuery CreateCurrencyQuery()
        {
            return new CurrencyQuery(session.CreateCurrencyQuery());
        }

        /// <summary>
        /// Shares the live library session instead of copying it.
        /// </summary>
        internal AXFrameworkLibrary.DAXSession GetImpl()
        {
            return session;
        }

        internal void SetImpl(AXFrameworkLibrary.DAXSession s)
        {
            session = s;
        }
    }
}
