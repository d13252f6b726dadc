using System;
using System.Collections.Generic;
using System.Linq;
using AxLibCOM;

// `erp HOST PORT JOB [key=value ...]`: a COM client's part: opens a session, builds JOB's query and filter through
// AxLibCOM's classes, runs it and prints the status and every row.
// Filter keys: company, code, name + match (start|contains|ends), from + to (name range), dates (MMddyyyy..MMddyyyy),
// currency (A,B), ref (order number pattern), type (PurchaseOrder|ReturnOrder), types (account types A,B),
// items (true: order lines), max (rows). park-invoice: vendor, po, item, lot, qty, price, markup (CODE:VALUE), nolines.
static class ErpExample
{
	public static int Run(string[] args)
	{
		if (args.Length < 3)
		{
			Console.Error.WriteLine("usage: Examples.exe erp HOST PORT JOB [key=value ...]");
			return 2;
		}
		Dictionary<string, string> options = args.Skip(3).Select(a => a.Split(new[] { '=' }, 2))
			.ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : "");
		ISession session = new SessionManager().CreateSession(args[0], args[1], "axuser", "axpassword", "examples", "en-us", 1);
		Console.WriteLine("IsConnected: " + session.IsConnected());
		if (!session.IsConnected())
		{
			Console.WriteLine("GetErrorMessage: " + session.GetErrorMessage());
			return 1;
		}
		IResponse response = Execute(session, args[2], options);
		if (response == null)
		{
			Console.Error.WriteLine("unknown job " + args[2]);
			return 2;
		}
		Console.WriteLine("status: " + response.GetStatusCode() + " " + response.GetStatusMessage());
		foreach (string row in Rows(response))
			Console.WriteLine("  " + row);
		return response.GetStatusCode() == StatusCode.Success ? 0 : 1;
	}

	public static IResponse Execute(ISession session, string job, IDictionary<string, string> o)
	{
		string Get(string key) => o.TryGetValue(key, out string v) ? v : null;
		string company = Get("company") ?? "";
		IQuery query;
		switch (job)
		{
			case "vendors":
				IVendorQuery vq = session.CreateVendorQuery();
				VendorFilter vf = new VendorFilter();
				vf.SetCompanyCode(company);
				if (Get("code") != null) vf.SetVendorCode(Get("code"));
				if (Get("name") != null) vf.SetNameFilter(Name(Get("name"), Get("match")));
				if (Get("from") != null || Get("to") != null) vf.SetNameRangeFilter(Range(Get("from"), Get("to")));
				if (Get("currency") != null) vf.SetCurrencyFilter(Get("currency").Split(','));
				vq.SetVendorFilter(vf);
				query = vq;
				break;
			case "items":
				IItemQuery iq = session.CreateItemQuery();
				ItemFilter itf = new ItemFilter();
				itf.SetCompanyCode(company);
				if (Get("code") != null) itf.SetItemCodeFilter(Name(Get("code"), Get("match")));
				if (Get("name") != null) itf.SetNameFilter(Name(Get("name"), Get("match")));
				if (Get("from") != null || Get("to") != null) itf.SetNameRangeFilter(Range(Get("from"), Get("to")));
				iq.SetItemFilter(itf);
				query = iq;
				break;
			case "purchase-orders":
				IPurchaseOrderQuery pq = session.CreatePurchaseOrderQuery();
				PurchaseOrderFilter pf = new PurchaseOrderFilter();
				pf.SetCompanyCode(company);
				if (Get("name") != null) pf.SetVendorFilter(Name(Get("name"), Get("match")));
				if (Get("ref") != null) pf.SetRefNumberFilter(Name(Get("ref"), Get("match")));
				if (Get("dates") != null) pf.SetDateRangeFilter(Dates(Get("dates")));
				if (Get("currency") != null) pf.SetCurrencyFilter(Get("currency").Split(','));
				if (Get("type") != null) pf.SetPurchaseTypeFilter((PurchaseTypeFilter)Enum.Parse(typeof(PurchaseTypeFilter), Get("type")));
				pf.SetQueryItems(Get("items") == "true");
				pq.SetPOFilter(pf);
				query = pq;
				break;
			case "blanket-orders":
				IBlanketOrderQuery bq = session.CreateBlanketOrderQuery();
				BlanketOrderFilter bf = new BlanketOrderFilter();
				bf.SetCompanyCode(company);
				if (Get("name") != null) bf.SetVendorFilter(Name(Get("name"), Get("match")));
				if (Get("ref") != null) bf.SetRefNumFilter(Name(Get("ref"), Get("match")));
				if (Get("dates") != null) bf.SetDateRangeFilter(Dates(Get("dates")));
				bq.SetBoFilter(bf);
				query = bq;
				break;
			case "accounts":
				IAccountQuery aq = session.CreateAccountQuery();
				AccountFilter af = new AccountFilter();
				af.SetCompanyCode(company);
				if (Get("code") != null) af.SetAccountCode(Get("code"));
				if (Get("name") != null) af.SetNameFilter(Name(Get("name"), Get("match")));
				if (Get("from") != null || Get("to") != null) af.SetNameRangeFilter(Range(Get("from"), Get("to")));
				if (Get("types") != null) af.SetTypeFilter(Get("types").Split(',').Select(t => (AccountType)Enum.Parse(typeof(AccountType), t)).ToArray());
				aq.SetAccountFilter(af);
				query = aq;
				break;
			case "markups":
				IMarkupQuery mq = session.CreateMarkupQuery();
				MarkupFilter mf = new MarkupFilter();
				mf.SetCompanyCode(company);
				if (Get("code") != null) mf.SetMarkupCode(Get("code"));
				if (Get("name") != null) mf.SetNameFilter(Name(Get("name"), Get("match")));
				mq.SetMarkupFilter(mf);
				query = mq;
				break;
			case "delivery-terms":
				IDlvTermQuery dq = session.CreateDlvTermQuery();
				DlvTermFilter df = new DlvTermFilter();
				df.SetCompanyCode(company);
				if (Get("code") != null) df.SetDlvTermCode(Get("code"));
				if (Get("name") != null) df.SetNameFilter(Name(Get("name"), Get("match")));
				dq.SetDlvTermFilter(df);
				query = dq;
				break;
			case "currencies":
				ICurrencyQuery cq = session.CreateCurrencyQuery();
				CurrencyFilter cf = new CurrencyFilter();
				cf.SetCompanyCode(company);
				if (Get("code") != null) cf.SetCurrencyCode(Get("code"));
				if (Get("name") != null) cf.SetNameFilter(Name(Get("name"), Get("match")));
				cq.SetCurrencyFilter(cf);
				query = cq;
				break;
			case "park-invoice":
				IParkInvoiceQuery park = session.CreateParkInvoiceQuery();
				park.SetCompanyCode(company);
				park.SetInvoiceAccount(Get("vendor"));
				park.SetRefNum(Get("ref") ?? "INV-1");
				park.SetCurrency(Get("currency") ?? "USD");
				park.SetDocDate("06012024");
				park.SetPostingDate("06022024");
				park.SetHeaderText("Parked by the examples program");
				List<IParkILineItem> lines = new List<IParkILineItem>();
				if (Get("nolines") == null)
				{
					ParkILineItem line = new ParkILineItem();
					line.SetPONumber(Get("po"));
					line.SetPOItemID(Get("item"));
					line.SetInventTransID(Get("lot"));
					line.SetQuantity(float.Parse(Get("qty") ?? "1"));
					line.SetRate(float.Parse(Get("price") ?? "1"));
					line.SetAmount(float.Parse(Get("qty") ?? "1") * float.Parse(Get("price") ?? "1"));
					lines.Add(line);
				}
				park.SetLineItemList(lines.ToArray());
				if (Get("markup") != null)
				{
					ParkILineMarkup markup = new ParkILineMarkup();
					markup.SetMarkupCode(Get("markup").Split(':')[0]);
					markup.SetMarkupValue(float.Parse(Get("markup").Split(':')[1]));
					markup.SetMarkupType(MarkupType.Fixed);
					park.SetLineMarkupList(new IParkILineMarkup[] { markup });
				}
				query = park;
				break;
			default:
				return null;
		}
		if (Get("max") != null)
			query.SetMaxReturned(int.Parse(Get("max")));
		return session.Execute(query);
	}

	static INameFilter Name(string name, string match)
	{
		NameFilter filter = new NameFilter();
		filter.SetName(name);
		filter.SetMatchCriterion(match == "contains" ? MatchCriterion.MatchContains : match == "ends" ? MatchCriterion.MatchEndsWith : MatchCriterion.MatchStartWith);
		return filter;
	}

	static INameRangeFilter Range(string from, string to)
	{
		NameRangeFilter filter = new NameRangeFilter();
		filter.SetFromName(from ?? "");
		filter.SetToName(to ?? "");
		return filter;
	}

	static IDateRangeFilter Dates(string range)
	{
		string[] ends = range.Split(new[] { ".." }, StringSplitOptions.None);
		DateRangeFilter filter = new DateRangeFilter();
		filter.SetFromDate(ends[0]);
		filter.SetToDate(ends[1]);
		return filter;
	}

	// One line a record, as a COM client would list them; a COM list is null when it is empty.
	public static IEnumerable<string> Rows(IResponse response)
	{
		switch (response)
		{
			case IVendorResponse r: return (r.GetVendorList() ?? new IVendor[0]).Select(v => v.GetCode() + " | " + v.GetFullName());
			case IItemResponse r: return (r.GetItemList() ?? new IItem[0]).Select(i => i.GetCode() + " | " + i.GetFullName());
			case IPurchaseOrderResponse r:
				return (r.GetPurchaseOrderList() ?? new IPurchaseOrder[0]).SelectMany(p => new[] { p.GetNumber() + " | " + p.GetVendorCode() + " | " + p.GetVendorName() + " | " + p.GetPurchaseType() }
					.Concat((p.GetPOLineItemList() ?? new IPurchaseOrderLineItem[0]).Select(l => "    line " + l.GetPOLineID() + " | " + l.GetPOItemID() + " | " + l.GetItemName() + " | "
						+ l.GetQuantity() + " x " + l.GetRate() + " = " + l.GetAmount() + " | " + l.GetInventTransID())));
			case IBlanketOrderResponse r: return (r.GetBlanketOrderList() ?? new IBlanketOrder[0]).Select(b => b.GetNumber() + " | " + b.GetVendorCode() + " | " + b.GetVendorName());
			case IAccountResponse r: return (r.GetAccountList() ?? new IAccount[0]).Select(a => a.GetCode() + " | " + a.GetFullName() + " | " + a.GetAccountType());
			case IMarkupResponse r: return (r.GetMarkupList() ?? new IMarkup[0]).Select(m => m.GetCode() + " | " + m.GetName());
			case IDlvTermResponse r: return (r.GetDlvTermList() ?? new IDlvTerm[0]).Select(d => d.GetCode() + " | " + d.GetDescription());
			case ICurrencyResponse r: return (r.GetCurrencyList() ?? new ICurrency[0]).Select(c => c.GetCode() + " | " + c.GetName());
			case IParkInvoiceResponse r: return new[] { "parked invoice: " + r.GetParkedInvoiceNumber() };
		}
		return new string[0];
	}
}
