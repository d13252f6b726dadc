/*
 * Opens a Windows-authenticated net.tcp connection to a Dynamics AX query service and hands out
 * typed query objects that run over it. DAXSessionManager only forwards to DAXSession.Construct.
 * Construct builds the WCF client, probes it with a schema request, and records either success or
 * the exception message instead of throwing. Callers check IsConnected or Error, create a query
 * through one of the Create methods, fill it in, then pass it to Execute. Execute copies the
 * session language onto the query and lets the query run itself against the session's single
 * shared client.
 */
namespace AXFrameworkLibrary
{
    using AXFrameworkLibrary.QueryService;
    using System;
    using System.ServiceModel;

    public class DAXSessionManager
    {
        public DAXSession CreateSession(string _serverIP, string _instance, string _userName, string _password, string _clientID, string _language, int _poolSize)
        {
            return DAXSession.Construct(_serverIP, _instance, _userName, _password, _clientID, _language, _poolSize);
        }
    }

    public class DAXSession
    {
        QueryServiceClient queryClient = null;
        bool connected = false;
        internal string languageId;

        /// <summary>
        /// Stays null unless Construct caught an exception, in which case it holds that exception's
        /// message.
        /// </summary>
        internal string error;
        public string Error { get { return error; } }

        internal static DAXSession Construct(string _serverIP, string _instance, string _userName, string _password, string _clientID, string _language, int _poolSize)
        {
            DAXSession session = new DAXSession();
            session.languageId = _language;
            try
            {
                // The instance argument sits in the URL's port position, so it has to be the
                // service's TCP port written as text; any other value makes the Uri or Open call
                // throw, and the catch block records that error.
                string serviceUrl = "net.tcp://" + _serverIP + ":" + _instance + "/DynamicsAx/Services/QueryService";
                NetTcpBinding binder = new NetTcpBinding();
                binder.TransferMode = TransferMode.Streamed;
                // Replies larger than 524288 bytes (512 KB) are rejected by WCF, which shows up as
                // an exception when a query's service call runs.
                binder.MaxReceivedMessageSize = 524288L;
                TcpTransportSecurity security = new TcpTransportSecurity();
                security.ClientCredentialType = TcpClientCredentialType.Windows;
                binder.Security.Transport = security;
                session.queryClient =
                    new QueryServiceClient(binder, new EndpointAddress(serviceUrl));
                session.queryClient.Endpoint.Address =
                        new EndpointAddress(new Uri(serviceUrl));
                session.queryClient.ClientCredentials.Windows.ClientCredential.UserName = _userName;
                session.queryClient.ClientCredentials.Windows.ClientCredential.Password = _password;
                session.queryClient.Open();
                // The returned schema is discarded. The call forces a real request, so an
                // unreachable server or rejected credentials throw here and leave connected false
                // instead of failing on the first query.
                session.queryClient.GetStaticQuerySchema("SysRecordInfo");
                session.connected = true;
            }
            catch (Exception e)
            {
                session.connected = false;
                session.error = e.Message.ToString();
            }
            // The session is returned even when setup failed, so a null check is not enough;
            // IsConnected tells whether every step in the try block completed.
            return session;
        }

        public bool IsConnected()
        {
            return this.connected;
        }

        public Response Execute(Query _queryObject)
        {
            Response response = new Response();
            // A null query yields an Error response rather than an exception.
            if (_queryObject == null)
            {
                response.StatusCode = Response.StatusCodeEnum.Error;
                response.statusMessage = "Query object not initialized";
            }
            else
            {
                // Overwrites any language already set on the query, so every query run through
                // this session uses the session's language. No connection check happens here.
                _queryObject.languageId = this.languageId;
                response = _queryObject.Execute(queryClient);
            }
            return response;
        }

        //CREATE QUERY OBJECTS

        public ItemQuery CreateItemQuery()
        {
            // Each factory pairs the query class with its matching Query.type value through
            // SetQueryType before handing the query out.
            ItemQuery itemQuery = new ItemQuery();
            itemQuery.SetQueryType(Query.type.ItemQuery);
            return itemQuery;
        }

        public VendorQuery CreateVendorQuery()
        {
            VendorQuery vendorQuery = new VendorQuery();
            vendorQuery.SetQueryType(Query.type.VendorQuery);
            return vendorQuery;
        }

        public PurchaseOrderQuery CreatePurchaseOrderQuery()
        {
            PurchaseOrderQuery poQuery = new PurchaseOrderQuery();
            poQuery.SetQueryType(Query.type.PurchaseOrderQuery);
            return poQuery;
        }

        public BlanketOrderQuery CreateBlanketOrderQuery()
        {
            BlanketOrderQuery boQuery = new BlanketOrderQuery();
            boQuery.SetQueryType(Query.type.BlanketOrderQuery);
            return boQuery;
        }

        public AccountQuery CreateAccountQuery()
        {
            AccountQuery aQuery = new AccountQuery();
            aQuery.SetQueryType(Query.type.AccountQuery);
            return aQuery;
        }

        public ParkInvoiceQuery CreateParkInvoiceQuery()
        {
            ParkInvoiceQuery pQuery = new ParkInvoiceQuery();
            pQuery.SetQueryType(Query.type.ParkInvoiceQuery);
            return pQuery;
        }

        public MarkupQuery CreateMarkupQuery()
        {
            MarkupQuery mQuery = new MarkupQuery();
            mQuery.SetQueryType(Query.type.MarkupQuery);
            return mQuery;
        }

        public CurrencyQuery CreateCurrencyQuery()
        {
            CurrencyQuery cQuery = new CurrencyQuery();
            cQuery.SetQueryType(Query.type.CurrencyQuery);
            return cQuery;
        }

        public DlvTermQuery CreateDlvTermQuery()
        {
            DlvTermQuery dQuery = new DlvTermQuery();
            dQuery.SetQueryType(Query.type.DlvTermQuery);
            return dQuery;
        }

    }
}
