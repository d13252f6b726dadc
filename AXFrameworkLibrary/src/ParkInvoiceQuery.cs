/*
 * Creates a parked vendor invoice through the vendor-invoice service from the header fields and
 * line lists set on this object. Execute opens a second client derived from the query-service
 * client and builds the header with createInitializedInfoTable. It adds one sub table per distinct
 * purchase order through addSubTable and fills each with that order's lines through addLines. The
 * sub-table array must exist before those two calls run, and addMarkupLines needs it filled
 * because the sub-table count decides where markups go. The key returned by create becomes the
 * parked invoice number, and faults become Error responses.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Data;
using System.ServiceModel;
using AXFrameworkLibrary.QueryService;
using AXFrameworkLibrary.VendInvoiceInfoService;

namespace AXFrameworkLibrary
{
    public class ParkInvoiceQuery : Query
    {

        /// <summary>
        /// Caller inputs set before Execute. companyCode goes into the call context and
        /// invoiceAccount onto the header in Execute. docDate, postingDate, refNo, currency,
        /// headerText and paymentTermCode are mapped in createInitializedInfoTable.
        /// </summary>
        public DateTime docDate;
        public DateTime postingDate;
        public string refNo;
        public string companyCode;
        public string currency;
        public decimal totalAmount;
        public string paymentTermCode;
        public string headerText;
        public string invoiceAccount;
        /// <summary>
        /// Must hold at least one line or Execute fails. Each line's poNumber decides which sub
        /// table it lands in.
        /// </summary>
        public List<PILineItem> lineItemList;
        public List<PILineMarkup> lineMarkupList;


        /// <summary>
        /// Takes the query client's listen URI and replaces "QueryService" with the vendor service
        /// path, so both services must share a host, port and base path. If the URI lacks
        /// "QueryService", Replace leaves it unchanged.
        /// </summary>
        internal VendInvoiceInfoService.VendInvoiceAXServiceClient createInitializedVendClient(QueryServiceClient _client)
        {
            string vendProdEndpoint = _client.Endpoint.ListenUri.ToString().Replace("QueryService", "VendInfoiceInfoAXService");


            NetTcpBinding vendorService_Binding = new NetTcpBinding();
            // Allows received messages of up to 524288 bytes, eight times the binding's 65536-byte
            // default.
            vendorService_Binding.MaxReceivedMessageSize = 524288;
            EndpointAddress endpoint = new EndpointAddress(vendProdEndpoint);
            VendInvoiceAXServiceClient vendorServiceClient = new VendInvoiceAXServiceClient(vendorService_Binding, endpoint);
            vendorServiceClient.Endpoint.Address = new EndpointAddress(new Uri(vendProdEndpoint));
            // Copies the Windows user name and password from the query client, so both calls run
            // under the same account.
            vendorServiceClient.ClientCredentials.Windows.ClientCredential.UserName = _client.ClientCredentials.Windows.ClientCredential.UserName;
            vendorServiceClient.ClientCredentials.Windows.ClientCredential.Password = _client.ClientCredentials.Windows.ClientCredential.Password;

            return vendorServiceClient;
        }

        /// <summary>
        /// The two Specified flags mark the dates as set so they are serialized; Payment receives
        /// the payment term code.
        /// </summary>
        internal AxdEntity_VendInvoiceInfoTableAX createInitializedInfoTable()
        {
            // Create Header
            AxdEntity_VendInvoiceInfoTableAX infoTable = new AxdEntity_VendInvoiceInfoTableAX
            {
                DocumentDate = docDate,
                DocumentDateSpecified = true,
                TransDate = postingDate,
                TransDateSpecified = true,
                Num = refNo,
                CurrencyCode = currency,
                Description = headerText,
                Payment = paymentTermCode
            };

            return infoTable;
        }
        /// <summary>
        /// Stores a sub table for one purchase order at _position in the header's sub-table array.
        /// The array must already exist and be long enough, or the assignment throws. The same
        /// header object is returned.
        /// </summary>
        internal AxdEntity_VendInvoiceInfoTableAX addSubTable(AxdEntity_VendInvoiceInfoTableAX _infoTable, int _position, string _origPurchId)
        {
            // Add SubTable
            AxdEntity_VendInvoiceInfoSubTableAX vendInfoSubTable = new AxdEntity_VendInvoiceInfoSubTableAX();
            vendInfoSubTable.OrigPurchId = _origPurchId;
            _infoTable.VendInvoiceInfoSubTableAX[_position] = vendInfoSubTable;

            return _infoTable;
        }

        /// <summary>
        /// Fills the sub table at _subTablePosition, which addSubTable must have created first. The
        /// line array is sized to the list count and filled in list order. A null or empty list
        /// leaves that sub table without lines.
        /// </summary>
        internal AxdEntity_VendInvoiceInfoTableAX addLines(AxdEntity_VendInvoiceInfoTableAX _infoTable, int _subTablePosition, List<PILineItem> _invoiceLinesList)
        {
            // Add Lines

            if (_invoiceLinesList != null && _invoiceLinesList.Count() != 0)
            {
                _infoTable.VendInvoiceInfoSubTableAX[_subTablePosition].VendInvoiceInfoLineAX = new AxdEntity_VendInvoiceInfoLineAX[_invoiceLinesList.Count()];

                int position = 0;
                AxdEntity_VendInvoiceInfoLineAX vendorInfoLine;

                foreach (var line in _invoiceLinesList)
                {
                    vendorInfoLine = new AxdEntity_VendInvoiceInfoLineAX();
                    vendorInfoLine.ItemId = line.poItemID;
                    vendorInfoLine.InventTransId = line.inventTransID;
                    vendorInfoLine.ReceiveNow = line.quantity;
                    // Each Specified flag set to true makes its decimal value be sent even when it
                    // is zero.
                    vendorInfoLine.LineAmount = line.amount;
                    vendorInfoLine.LineAmountSpecified = true;
                    vendorInfoLine.PurchPrice = line.rate;
                    vendorInfoLine.PurchPriceSpecified = true;
                    vendorInfoLine.Description = line.description;
                    vendorInfoLine.PurchUnit = line.unitOfMeasure;
                    vendorInfoLine.LineDisc = line.discAmount;
                    vendorInfoLine.LineDiscSpecified = true;
                    vendorInfoLine.LinePercent = line.discPercent;
                    vendorInfoLine.LinePercentSpecified = true;

                    _infoTable.VendInvoiceInfoSubTableAX[_subTablePosition].VendInvoiceInfoLineAX[position] = vendorInfoLine;
                    position++;
                }
            }

            return _infoTable;
        }

        /// <summary>
        /// Chooses the target by sub-table count. With lines from two purchase orders there are two
        /// sub tables, so markups go to MarkupTransTableAX on the header. With one order, they go
        /// to MarkupTransSubAX on that sub table. The sub-table array must be set, since Count() on
        /// null throws.
        /// </summary>
        internal AxdEntity_VendInvoiceInfoTableAX addMarkupLines(AxdEntity_VendInvoiceInfoTableAX _infoTable, List<PILineMarkup> _invoiceMarkupLinesList)
        {
            // Add MarkupLines

            if (_invoiceMarkupLinesList != null && _invoiceMarkupLinesList.Count() != 0)
            {
                if (_infoTable.VendInvoiceInfoSubTableAX.Count() > 1) // create in "VendInvoiceInfoTableAXEntity"
                {
                    _infoTable.MarkupTransTableAX = new AxdEntity_MarkupTransTableAX[_invoiceMarkupLinesList.Count()];

                    int id = 0;
                    foreach (var item in _invoiceMarkupLinesList)
                    {
                        PILineMarkup pi = item as PILineMarkup;
                        AxdEntity_MarkupTransTableAX markup = new AxdEntity_MarkupTransTableAX();
                        markup.MarkupCode = pi.markupCode;
                        // The cast keeps the integer value, so Fixed (0) and Percent (2) map to
                        // the service category members with those numbers.
                        markup.MarkupCategory = (AxdExtType_MarkupCategoryType)pi.markupCategory;
                        markup.MarkupCategorySpecified = true;
                        // NOTE: did alsoconvert from float to decimal here...
                        markup.Value = (decimal)pi.markupValue;
                        // Casting a float to decimal keeps about 7 significant digits, so 0.1f
                        // becomes 0.1. NaN or infinity throws OverflowException, which Execute
                        // reports as Error.
                        _infoTable.MarkupTransTableAX[id] = markup;
                        id++;
                    }
                }
                else // create in "VendInvoiceInfoSubTableAX"
                {
                    // Only this branch runs when there is one sub table, so First() and index 0
                    // refer to the same entry.
                    _infoTable.VendInvoiceInfoSubTableAX.First().MarkupTransSubAX = new AxdEntity_MarkupTransSubAX[_invoiceMarkupLinesList.Count()];

                    int id = 0;
                    foreach (var item in _invoiceMarkupLinesList)
                    {
                        PILineMarkup pi = item as PILineMarkup;
                        AxdEntity_MarkupTransSubAX markupLine = new AxdEntity_MarkupTransSubAX();
                        markupLine.MarkupCode = pi.markupCode;
                        markupLine.MarkupCategory = (AxdExtType_MarkupCategoryType)pi.markupCategory;
                        markupLine.MarkupCategorySpecified = true;
                        // NOTE: did alsoconvert from float to decimal here...
                        markupLine.Value = (decimal)pi.markupValue;
                        _infoTable.VendInvoiceInfoSubTableAX[0].MarkupTransSubAX[id] = markupLine;
                        id++;
                    }
                }
            }

            return _infoTable;
        }

        /// <summary>
        /// Sets responseType before the try so every outcome carries it. Lines are grouped by
        /// poNumber: PO values A, B, A give two sub tables, one holding both A lines and one
        /// holding the B line.
        /// </summary>
        internal override Response Execute(QueryServiceClient _client)
        {
            ParkInvoiceResponse parkInvoiceResponse = new ParkInvoiceResponse();
            parkInvoiceResponse.responseType = Response.type.ParkInvoiceResponse;

            try
            {
                // A null or empty line list becomes an exception, so it ends as an Error response
                // with this message.
                if (lineItemList == null || lineItemList.Count == 0)
                    throw new Exception("There are no lines to be invoiced.");

                AXFrameworkLibrary.VendInvoiceInfoService.CallContext context = new AXFrameworkLibrary.VendInvoiceInfoService.CallContext();

                // First CAll context creation
                context.Company = companyCode;

                VendInvoiceAXServiceClient vendInvoiceInfoClient = createInitializedVendClient(_client);
                vendInvoiceInfoClient.Open();

                AxdVendInvoiceAX vendorAXDoc = new AxdVendInvoiceAX();
                AxdEntity_VendInvoiceInfoTableAX infoTable = createInitializedInfoTable();

                // Sets Vendor
                infoTable.InvoiceAccount = invoiceAccount;

                // Get PO Numbers-> NOTE: query behaves a bit odd when [Call "VendInvoiceInfoSubTableAXEntity".Add call is after "VendInvoiceInfoTableAXEntity"]
                // ... Instead, add sub tables along the way before appending it to "VendInvoiceInfoTableAXEntity"
                string[] poNumbers = lineItemList.Select(x => x.poNumber).Distinct().ToArray();

                infoTable.VendInvoiceInfoSubTableAX = new AxdEntity_VendInvoiceInfoSubTableAX[poNumbers.Count()];
                int position = 0;

                // Adds the new sub tables
                foreach (var poNum in poNumbers)
                {
                    infoTable = addSubTable(infoTable, position, poNum);

                    // Find lines associated with current poNum
                    List<PILineItem> subTableLines = lineItemList.Where(p => p.poNumber == poNum).OfType<PILineItem>().ToList();
                    // Add lines to the new sub table
                    infoTable = addLines(infoTable, position, subTableLines);
                    
                    position++;
                }

                // Add Markup lines to infoTable!!
                infoTable = addMarkupLines(infoTable, lineMarkupList);

                // Finish context creation for web service call --------------------------------
                vendorAXDoc.VendInvoiceInfoTableAX = new AxdEntity_VendInvoiceInfoTableAX[1];
                vendorAXDoc.VendInvoiceInfoTableAX[0] = infoTable;

                // Creates the requested vendor invoice and gets it's Key
                EntityKey returnKey = vendInvoiceInfoClient.create(context, vendorAXDoc).First();

                vendInvoiceInfoClient.Close();


                parkInvoiceResponse.StatusCode = Response.StatusCodeEnum.Success;
                // Takes the first field of the first returned key as the invoice number. An empty
                // key list makes First() throw and ends as Error.
                parkInvoiceResponse.parkedInvoiceNumber = returnKey.KeyData.First().Value.ToString();

            }
            catch (FaultException<AifFault> faultEx)
            {
                parkInvoiceResponse.StatusCode = Response.StatusCodeEnum.Error;
                // When the fault list is present, each fault contributes the first message of its
                // array plus a newline. Infolog messages are used only when that list is null, and
                // the generic text only when both are null.
                FaultMessageList[] faults = faultEx.Detail.FaultMessageListArray;
                InfologMessage[] infoLogs = faultEx.Detail.InfologMessageList;
                if (faults != null)
                {
                    foreach (FaultMessageList fault in faults)
                    {
                        parkInvoiceResponse.statusMessage += fault.FaultMessageArray.First().Message.ToString() + "\n";
                    }
                }
                else if (infoLogs != null)
                {
                    foreach (InfologMessage infoLog in infoLogs)
                    {
                        parkInvoiceResponse.statusMessage += infoLog.Message.ToString() + "\n";
                    }
                }
                else
                {
                    parkInvoiceResponse.statusMessage = "Unexpected error occurred. Contact your system administrator.";
                }
            }
            catch (Exception ex)
            {
                // Any other exception is reported with its message directly, including the
                // no-lines check or a failed Open or create.
                parkInvoiceResponse.StatusCode = Response.StatusCodeEnum.Error;
                parkInvoiceResponse.statusMessage = ex.Message.ToString();
            }

            return parkInvoiceResponse;
        }
    }
}
