/*
 * Defines the COM-visible contract for talking to a back-end system through sessions, typed
 * queries and typed responses. ISessionManager.CreateSession returns an ISession, whose
 * Create...Query methods produce query objects. The caller fills in each query's filter objects,
 * its query type and its maximum result count, then passes it to ISession.Execute. Execute returns
 * the base IResponse, which carries only a status code and a message; result lists are read
 * through the derived response interfaces. Every enum and interface here has a fixed Guid and
 * ComVisible(true), so COM clients bind to these exact identities.
 */
using System;


namespace AxLibCOM
{
    using System.Runtime.InteropServices;
    
    #region Interfaces
    #region Enums
    
    /// <summary>
    /// Passed to IQuery.SetQueryType. The explicit numbers are what COM callers see and store, so
    /// renumbering a member changes the meaning of already compiled client code.
    /// </summary>
    [Guid("320C9EDE-1AA1-4F31-87E8-7DAD7E0B46BB")]
    [ComVisible(true)]
    public enum QueryType { 
        VendorQuery =  0,
        ItemQuery  =  1,
        PurchaseOrderQuery  =  2,
        ParkInvoiceQuery  =  3,
        AccountQuery  =  4,
        MarkupQuery  =  5,
        BlanketOrderQuery  =  6
    }
    
    /// <summary>
    /// Error is 0, so a zero or default-initialised StatusCode reads as Error rather than Success.
    /// </summary>
    [Guid("4E204279-83B0-4B93-A132-91E4F89DB652")]
    [ComVisible(true)]
    public enum StatusCode { Error = 0, Success = 1 }

    
    /// <summary>
    /// Uses the same numbers as PurchaseTypeFilter.PurchaseOrder and ReturnOrder, so those two
    /// filter values cast straight to the matching PurchaseType. The filter's All (0) has no
    /// PurchaseType member.
    /// </summary>
    [Guid("E86493AE-69AD-40E7-8940-D5413DEE6984")]
    [ComVisible(true)]
    public enum PurchaseType 
    {
        PurchaseOrder = 3,
        ReturnOrder = 4
    }
    /// <summary>
    /// Adds All = 0 to the two purchase types. This is the default value of the enum, so an unset
    /// filter field means All.
    /// </summary>
    [Guid("FA528EFF-57BC-4583-9203-3153AB1134D8")]
    [ComVisible(true)]
    public enum PurchaseTypeFilter
    {
        All = 0,
        PurchaseOrder = 3,
        ReturnOrder = 4
    }
    /// <summary>
    /// The values are implicit: 0, 1 and 2 in declaration order. Inserting a member before the end
    /// shifts every later value seen by COM clients.
    /// </summary>
    [Guid("68CF0A59-9207-4646-8EDE-05A9EBD4B5E6")]
    [ComVisible(true)]
    public enum MatchCriterion
    {
        MatchStartWith,
        MatchContains,
        MatchEndsWith
    }
    /// <summary>
    /// Read alongside IParkILineMarkup's value to tell whether that value is a fixed figure or a
    /// percentage. The value 1 is not a defined member.
    /// </summary>
    [Guid("02917EF4-2FDF-45D8-864D-C79B87D129DF")]
    [ComVisible(true)]
    public enum MarkupType
    {
        Fixed = 0,
        Percent = 2
    }
    #endregion
    
    
    #region General
    
    /// <summary>
    /// Entry point of the contract. CreateSession takes server, instance, credentials, client ID,
    /// language and a pool size as plain parameters. Beyond the returned ISession's IsConnected and
    /// GetErrorMessage, the contract has no way to report a failed login.
    /// </summary>
    [Guid("764AD394-851D-4043-8548-6FC27E4E2D2D")]
    [ComVisible(true)]
    public interface ISessionManager
    {
        ISession CreateSession(string serverIP, string instance, string userName, string password, string clientID, string language, int poolSize);
    }
    /// <summary>
    /// Base of every response interface. To get at a result list, the IResponse returned by
    /// ISession.Execute has to be cast or queried for the derived response interface.
    /// </summary>
    [Guid("7F8E90B5-D4D4-40c3-BE62-DFEF8347B38C")]
    [ComVisible(true)]

    public interface IResponse
    {
        StatusCode GetStatusCode();
        string GetStatusMessage();
    }

    /// <summary>
    /// Base of every query interface. SetMaxReturned takes a plain int, and the contract sets no
    /// range for it.
    /// </summary>
    [Guid("A22CB35D-32A8-40d7-AC4C-50DAE6E86D2A")]
    [ComVisible(true)]
    public interface IQuery 
    {
        void SetQueryType(QueryType queryType);
        void SetMaxReturned(int maxReturned);

    }
    
    /// <summary>
    /// Data holder with getter and setter pairs. The setters let an implementation fill the object
    /// from query results, while clients read it through the getters.
    /// </summary>
    [Guid("77982BE8-F48C-42f5-9679-0BCE01B21B7B")]
    [ComVisible(true)]
    public interface IVendor 
    {
        string GetCode();
        string GetFullName();
        void SetCode(string code);
        void SetFullName(string fullName);
    }
    [Guid("F35F0365-0C2C-4709-8451-7C4F77962C0F")]
    [ComVisible(true)]
    public interface IItem
    {
        string GetCode();
        string GetFullName();
        void SetCode(string code);
        void SetFullName(string fullName);
    }

    /// <summary>
    /// Returns the purchase orders that match an IPurchaseOrderQuery as an array of IPurchaseOrder.
    /// </summary>
    [Guid("DA755C14-B3F0-4FA7-A32E-AEF1DBC4592A")]
    [ComVisible(true)]
    public interface IPurchaseOrderResponse : IResponse
    {
        IPurchaseOrder[] GetPurchaseOrderList();
    }

    /// <summary>
    /// Returned for a park-invoice query. Instead of a list it carries only the number of the
    /// parked invoice.
    /// </summary>
    [Guid("9AAEB133-61B2-41FB-A0C7-63DE91A5A44C")]
    [ComVisible(true)]
    public interface IParkInvoiceResponse : IResponse
    {
        string GetParkedInvoiceNumber();
    }

    /// <summary>
    /// Pairs a text with a MatchCriterion to choose start, contains or ends-with matching. Vendor,
    /// reference-number, item-code and plain name filters all reuse it.
    /// </summary>
    [Guid("D27727D1-7D56-4fa1-AA80-442D0496BBA9")]
    [ComVisible(true)]
    public interface INameFilter
    {
        void SetName(string name);
        void SetMatchCriterion(MatchCriterion matchCriterion);
    }
    
    /// <summary>
    /// Both bounds are plain strings. The contract does not say whether they are inclusive.
    /// </summary>
    [Guid("DA483DCF-1AEC-45f7-BC01-52CC350046DA")]
    [ComVisible(true)]
    public interface INameRangeFilter
    {
        void SetFromName(string fromName);
        void SetToName(string toName);
    }

    /// <summary>
    /// Dates are passed as strings, so their format is left to the implementation rather than
    /// enforced by the type.
    /// </summary>
    [Guid("131BAC83-0E0A-4DBD-BDFD-D48F0B3FA3D7")]
    [ComVisible(true)]
    public interface IDateRangeFilter
    {
        void SetFromDate(string fromDate);
        void SetToDate(string toDate);
    }
    #endregion

    #region Vendor Query

    /// <summary>
    /// Gathers several vendor criteria: a name match, a name range, a company code, an exact vendor
    /// code and a list of currency codes.
    /// </summary>
    [Guid("76D8B177-E4FA-4948-9586-D02F368796C3")]
    [ComVisible(true)]
    public interface IVendorFilter
    {
        void SetNameFilter(INameFilter nameFilter);
        void SetNameRangeFilter(INameRangeFilter nameRangeFilter);
        void SetCompanyCode(string companyCode);
        void SetVendorCode(string vendorCode);
        void SetCurrencyFilter(string[] currencyFilter);

    }
    
    [Guid("D4BBC32C-FE06-4996-940A-9B5D152DE48B")]
    [ComVisible(true)]
    public interface IVendorQuery : IQuery
    {
        void SetVendorFilter(IVendorFilter vendorFilter);
    
    }
    [Guid("4451D085-1E67-4781-A82A-F721BA0A332F")]
    [ComVisible(true)]
    public interface IVendorResponse : IResponse
    {
        IVendor[] GetVendorList();
    }

    
    #endregion

    #region Item Query

    [Guid("F830EC25-1E0F-446A-A9BB-8195393040F8")]
    [ComVisible(true)]
    public interface IItemFilter
    {
        void SetCompanyCode(string companyCode);
        void SetNameFilter(INameFilter nameFilter);
        void SetNameRangeFilter(INameRangeFilter nameRangeFilter);
        /// <summary>
        /// Item codes are matched through an INameFilter, so they support the same start, contains
        /// and ends-with modes as names.
        /// </summary>
        void SetItemCodeFilter(INameFilter itemCodeFilter);
       
    }

    [Guid("053472DC-C22C-4D31-A79B-32603B7EC9B1")]
    [ComVisible(true)]
    public interface IItemQuery : IQuery
    {
        void SetItemFilter(IItemFilter itemFilter);
    }

    [Guid("036AF821-793D-4378-83F9-81E74940706A")]
    [ComVisible(true)]
    public interface IItemResponse : IResponse
    {
        IItem[] GetItemList();
    }
    #endregion

    #region Purchase Order Query 

    [Guid("E4AEBAD9-809C-4EF9-A734-EF84E746AD24")]
    [ComVisible(true)]
    public interface IPurchaseOrderQuery : IQuery
    {
        void SetPOFilter(IPurchaseOrderFilter poFilter);
    }

    /// <summary>
    /// SetQueryItems decides whether line items are requested along with the order headers. The
    /// line items are read back through IPurchaseOrder.GetPOLineItemList.
    /// </summary>
    [Guid("20DC3DE7-6513-413B-ADE2-E8C648ED507A")]
    [ComVisible(true)]
    public interface IPurchaseOrderFilter
    {
        void SetVendorFilter(INameFilter vendorFilter);
        void SetDateRangeFilter(IDateRangeFilter dateRangeFilter);
        void SetRefNumberFilter(INameFilter refNumFilter);
        void SetCompanyCode(string companyCode);
        void SetQueryItems(bool queryItems);
        void SetCurrencyFilter(string[] currencyFilter);
        void SetPurchaseTypeFilter(PurchaseTypeFilter ptf);
    }

    /// <summary>
    /// One purchase or return order, with its vendor, its type and its line items as an array.
    /// </summary>
    [Guid("7955FCCA-9D65-4DF7-80A5-4E23633CC0FC")]
    [ComVisible(true)]
    public interface IPurchaseOrder
    {
        string GetNumber();
        string GetVendorCode();
        string GetVendorName();
        IPurchaseOrderLineItem[] GetPOLineItemList();
        PurchaseType GetPurchaseType();
        void SetNumber(string number);
        void SetVendorCode(string vendorCode);
        void SetVendorName(string vendorName);
        void SetPOLineItemList(IPurchaseOrderLineItem[] poLineItemList);
        void SetPurchaseType(PurchaseType pt);
    }

    /// <summary>
    /// Quantity, rate, amount and the discount figures each have their own setter, and the contract
    /// does not derive any of them from the others. They are single-precision floats, so large or
    /// finely divided amounts lose precision.
    /// </summary>
    [Guid("3D00C5F1-1BD5-400F-A04C-41396BF21A33")]
    [ComVisible(true)]
    public interface IPurchaseOrderLineItem
    {
        string GetPOLineID();
        string GetPOItemID();
        string GetTaxCode();
        string GetItemName();
        string GetUnitOfMeasure();
        float GetQuantity();
        float GetRate();
        float GetAmount();
        float GetDiscountPercent();
        float GetDiscountAmount();
        string GetInventTransID();
        void SetPOLineID(string poLineID);
        void SetPOItemID(string poItemID);
        void SetTaxCode(string taxCode);
        void SetItemName(string itemName);
        void SetUnitOfMeasure(string unitOfMeasure);
        void SetQuantity(float quantity);
        void SetRate(float rate);
        void SetAmount(float amount);
        void SetDiscountPercent(float discountPercent);
        void SetDiscountAmount(float discountAmount);
        void SetInventTransID(string inventTransID);
    }
    #endregion

    #region Blanket Order Query

    [Guid("393AB1CC-4966-4cb7-842A-4D83F178C997")]
    [ComVisible(true)]
    public interface IBlanketOrder
    {
        string GetNumber();
        string GetVendorCode();
        string GetVendorName();
        void SetNumber(string number);
        void SetVendorCode(string vendorCode);
        void SetVendorName(string vendorName);
    }

    [Guid("448F390F-93FA-49DD-855B-14A6A22F5CB3")]
    [ComVisible(true)]
    public interface IBlanketOrderResponse : IResponse
    {
        IBlanketOrder[] GetBlanketOrderList();
    }

    /// <summary>
    /// Filter for blanket orders. Its reference filter method is named SetRefNumFilter, unlike
    /// SetRefNumberFilter on IPurchaseOrderFilter, so calls cannot be shared between the two by
    /// name.
    /// </summary>
    [Guid("B0666202-DA38-4758-809E-EB1D5A226BA9")]
    [ComVisible(true)]
    public interface IBlanketOrderFilter
    {
        void SetVendorFilter(INameFilter vendorFilter);
        void SetCompanyCode(string companyCode);
        void SetDateRangeFilter(IDateRangeFilter dateRangeFilter);
        void SetRefNumFilter(INameFilter refNumberFilter);
    }
    [Guid("5F4482DD-D11E-4AB3-A9EF-F391E956C104")]
    [ComVisible(true)]
    public interface IBlanketOrderQuery : IQuery
    {
        void SetBoFilter(IBlanketOrderFilter boFilter);
    }
    #endregion

    #region Park Invoice Query

    /// <summary>
    /// Unlike the other queries, this one carries a complete invoice document rather than search
    /// criteria: header fields plus arrays of line items and line markups. Its result is the parked
    /// invoice number in IParkInvoiceResponse.
    /// </summary>
    [Guid("F59211D0-8E0E-42D9-B98A-489A14DD8554")]
    [ComVisible(true)]
    public interface IParkInvoiceQuery : IQuery
    {
        void SetDocDate(string docDate);
        void SetPostingDate(string postingDate);
        void SetRefNum(string refNum);
        void SetCompanyCode(string companyCode);
        void SetCurrency(string currency);
        void SetPaymentTermsCode(string paymentTermsCode);
        /// <summary>
        /// The total is a separate float, and nothing in the contract ties it to the sum of the
        /// line amounts.
        /// </summary>
        void SetTotalAmount(float totalAmount);
        void SetInvoiceAccount(string invoiceAccount);
        void SetHeaderText(string headerText);
        void SetLineItemList(IParkILineItem[] lineItemList);
        void SetLineMarkupList(IParkILineMarkup[] lineMarkupList);
    }

    /// <summary>
    /// Mirrors IPurchaseOrderLineItem, with Description in place of ItemName, and adds the PO
    /// number. Each invoice line can therefore point back to a purchase order line by number, line
    /// ID, item ID and InventTransID.
    /// </summary>
    [Guid("DFA0FFFC-683D-4884-993E-BF6875143113")]
    [ComVisible(true)]
    public interface IParkILineItem
    {
        string GetPONumber();
        string GetPOLineID();
        string GetPOItemID();
        string GetTaxCode();
        string GetDescription();
        string GetUnitOfMeasure();
        string GetInventTransID();
        float GetQuantity();
        float GetRate();
        float GetAmount();
        float GetDiscountPercent();
        float GetDiscountAmount();

        void SetPONumber(string poNumber);
        void SetPOLineID(string poLineID);
        void SetPOItemID(string poItemID);
        void SetTaxCode(string taxCode);
        void SetDescription(string description);
        void SetUnitOfMeasure(string unitOfMeasure);
        void SetInventTransID(string inventTransID);
        void SetQuantity(float quantity);
        void SetRate(float rate);
        void SetAmount(float amount);
        void SetDiscountPercent(float discountPercent);
        void SetDiscountAmount(float discountAmount);


    }
    /// <summary>
    /// One charge on the invoice. GetMarkupType decides whether GetMarkupValue is a fixed figure or
    /// a percentage.
    /// </summary>
    [Guid("8A72C0B4-2AD4-4400-89E5-3A1BA0CA7FA6")]
    [ComVisible(true)]
    public interface IParkILineMarkup
    {
        string GetMarkupCode();
        float GetMarkupValue();
        MarkupType GetMarkupType();
        void SetMarkupCode(string markupCode);
        void SetMarkupValue(float markupValue);
        void SetMarkupType(MarkupType markupType);
    }



    #endregion

    #region Markup Query

    /// <summary>
    /// Markup, delivery term and currency lookups follow the same pattern. Each has a code-and-name
    /// record, a filter on name match, company code and exact code, a query and a response list.
    /// </summary>
    [Guid("6217A81B-08BA-4a53-A197-05098B44AC69")]
    [ComVisible(true)]
    public interface IMarkup
    {
        string GetCode();
        string GetName();
        void SetCode(string code);
        void SetName(string name);


    }
    [Guid("6293EFB7-334C-4CFA-A87C-049F7D09E12F")]
    [ComVisible(true)]
    public interface IMarkupFilter
    {
        void SetNameFilter(INameFilter nameFilter);
        void SetCompanyCode(string companyCode);
        void SetMarkupCode(string markupCode);
    }
    
    [Guid("8A3AFD45-A2A0-4910-A88E-AB79884D41FA")]
    [ComVisible(true)]
    public interface IMarkupQuery : IQuery
    {
        void SetMarkupFilter(IMarkupFilter markupFilter);
    }
    [Guid("F54DF7FA-59AA-4DD2-BE81-6CEB61644BC9")]
    [ComVisible(true)]
    public interface IMarkupResponse : IResponse
    {
        IMarkup[] GetMarkupList();
    }

    #endregion

    #region Delivery Term

    [Guid("E0DF1043-3930-42AD-AFB8-0CD88CC34F27")]
    [ComVisible(true)]
    public interface IDlvTerm
    {
        string GetCode();
        string GetDescription();
        void SetCode(string code);
        void SetDescription(string description);

    }

    [Guid("9D42855F-41D0-4763-BFAD-B04699EC7536")]
    [ComVisible(true)]
    public interface IDlvTermFilter
    {
        void SetNameFilter(INameFilter nameFilter);
        void SetCompanyCode(string companyCode);
        void SetDlvTermCode(string dlvTermCode);
    }

    [Guid("8944881C-0DB7-42CC-9DEA-6698AA883C03")]
    [ComVisible(true)]
    public interface IDlvTermQuery : IQuery
    {
        void SetDlvTermFilter(IDlvTermFilter dlvTermFilter);
    }
    [Guid("1F393818-481A-4D74-9B50-BC5FB30CEB8E")]
    [ComVisible(true)]
    public interface IDlvTermResponse : IResponse
    {
        IDlvTerm[] GetDlvTermList();
    }
    #endregion

    #region Currency

    [Guid("841362A4-5AD7-4B61-8D48-69AA55989F2B")]
    [ComVisible(true)]
    public interface ICurrency
    {
        string GetCode();
        string GetName();
        void SetCode(string code);
        void SetName(string name);


    }
    [Guid("5F6D084B-8D30-4236-A416-FD693CAEA8C4")]
    [ComVisible(true)]
    public interface ICurrencyFilter
    {
        void SetNameFilter(INameFilter nameFilter);
        void SetCompanyCode(string companyCode);
        void SetCurrencyCode(string currencyCode);
    }

    [Guid("D3D0367B-C1F1-48A5-96F9-9C9978CFC19B")]
    [ComVisible(true)]
    public interface ICurrencyQuery : IQuery
    {
        void SetCurrencyFilter(ICurrencyFilter currencyFilter);
    }
    [Guid("7C0C957A-4385-4F26-99F8-256BAB6321B2")]
    [ComVisible(true)]
    public interface ICurrencyResponse : IResponse
    {
        ICurrency[] GetCurrencyList();
    }

    #endregion

    #region Session

    /// <summary>
    /// Each Create...Query method returns a new query of one kind. The query is then configured and
    /// passed back to Execute on the same session.
    /// </summary>
    [Guid("5F2EF734-91FE-4723-BFD2-55CAACD0C866")]
    [ComVisible(true)]
    public interface ISession
    {
        bool IsConnected();
        string GetErrorMessage();
        /// <summary>
        /// Takes any IQuery and returns only the base IResponse. The caller checks GetStatusCode,
        /// then casts to the response interface that matches the query in order to read its data.
        /// </summary>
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

   
    #endregion
    #endregion
}
