// Stand-in for the ERP server's vendor-invoice service (stubs/AxServer): `create` checks and stores a parked invoice.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceModel;
using AXFrameworkLibrary.VendInvoiceInfoService;

namespace AxServer
{
	public partial class AxService : VendInvoiceAXService
	{
		public readonly List<AxdEntity_VendInvoiceInfoTableAX> Stored = new List<AxdEntity_VendInvoiceInfoTableAX>();

		// Parks each invoice of the document in the caller's company; an unknown vendor or order is answered with an AifFault.
		public VendInvoiceAXServiceCreateResponse create(VendInvoiceAXServiceCreateRequest request)
		{
			string company = request.CallContext?.Company ?? "";
			List<string> errors = new List<string>();
			foreach (AxdEntity_VendInvoiceInfoTableAX invoice in request.VendInvoiceAX.VendInvoiceInfoTableAX)
			{
				if (!Exists("VendTable", "AccountNum", invoice.InvoiceAccount, company))
					errors.Add("Vendor account " + invoice.InvoiceAccount + " does not exist in company " + company + ".");
				foreach (AxdEntity_VendInvoiceInfoSubTableAX order in invoice.VendInvoiceInfoSubTableAX ?? new AxdEntity_VendInvoiceInfoSubTableAX[0])
					if (!Exists("PurchTable", "PurchId", order.OrigPurchId, company))
						errors.Add("Purchase order " + order.OrigPurchId + " does not exist in company " + company + ".");
			}
			if (errors.Count > 0)
				throw new FaultException<AifFault>(new AifFault
				{
					FaultMessageListArray = errors.Select(e => new FaultMessageList { FaultMessageArray = new[] { new FaultMessage { Message = e } } }).ToArray()
				}, "Request failed.");

			List<EntityKey> keys = new List<EntityKey>();
			lock (Stored)
				foreach (AxdEntity_VendInvoiceInfoTableAX invoice in request.VendInvoiceAX.VendInvoiceInfoTableAX)
				{
					Stored.Add(invoice);
					string number = string.Format("VI-{0:D6}", Stored.Count);
					Console.WriteLine("parked " + number + ": vendor " + invoice.InvoiceAccount + ", " + invoice.VendInvoiceInfoSubTableAX.Length + " order(s), "
						+ invoice.VendInvoiceInfoSubTableAX.Sum(s => s.VendInvoiceInfoLineAX?.Length ?? 0) + " line(s)");
					keys.Add(new EntityKey { KeyData = new[] { new KeyField { Field = "Num", Value = number } } });
				}
			return new VendInvoiceAXServiceCreateResponse { EntityKeyList = keys.ToArray() };
		}

		bool Exists(string table, string field, string value, string company)
		{
			return data.Tables[table].Rows.Cast<DataRow>().Any(r => (string)r[field] == value
				&& string.Equals((string)r["DataAreaId"], company, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Only create is served; every other operation throws here, unlike the server's
		/// vendor-invoice service.
		/// </summary>
		public VendInvoiceAXServiceFindRangeResponse findRange(VendInvoiceAXServiceFindRangeRequest request) => throw new NotSupportedException();
		public VendInvoiceAXServiceFindKeysRangeResponse findKeysRange(VendInvoiceAXServiceFindKeysRangeRequest request) => throw new NotSupportedException();
		public VendInvoiceAXServiceGetChangedKeysResponse getChangedKeys(VendInvoiceAXServiceGetChangedKeysRequest request) => throw new NotSupportedException();
		public VendInvoiceAXServiceFindKeysResponse findKeys(VendInvoiceAXServiceFindKeysRequest request) => throw new NotSupportedException();
		public VendInvoiceAXServiceFindAsOfResponse findAsOf(VendInvoiceAXServiceFindAsOfRequest request) => throw new NotSupportedException();
		public VendInvoiceAXServiceGetKeysResponse getKeys(VendInvoiceAXServiceGetKeysRequest request) => throw new NotSupportedException();
		public VendInvoiceAXServiceReadAsOfResponse readAsOf(VendInvoiceAXServiceReadAsOfRequest request) => throw new NotSupportedException();
		public VendInvoiceAXServiceFindResponse find(VendInvoiceAXServiceFindRequest request) => throw new NotSupportedException();
		public VendInvoiceAXServiceFindKeysAsOfResponse findKeysAsOf(VendInvoiceAXServiceFindKeysAsOfRequest request) => throw new NotSupportedException();
		public VendInvoiceAXServiceReadRangeResponse readRange(VendInvoiceAXServiceReadRangeRequest request) => throw new NotSupportedException();
		public VendInvoiceAXServiceReadResponse read(VendInvoiceAXServiceReadRequest request) => throw new NotSupportedException();
	}
}
