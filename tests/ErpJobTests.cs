using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using AxLibCOM;
using Xunit;

// The ERP jobs through AxLibCOM as a COM client calls them, against the server's stand-in hosted here on a free loopback port.
public class ErpServerFixture : IDisposable
{
	/// <summary>
	/// Picked by FreePort before Start. Open passes it to every session as a string.
	/// </summary>
	public readonly int Port;
	readonly AxServer.Relay server;

	public ErpServerFixture()
	{
		Port = AxServer.Server.FreePort();
		// AxData.txt is read from the test output directory, so it must be copied there. One
		// server and its data serve every test in the class.
		server = AxServer.Server.Start(Port, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AxData.txt"));
	}

	public ISession Open() => new SessionManager().CreateSession("127.0.0.1", Port.ToString(), "axuser", "axpassword", "tests", "en-us", 1);

	/// <summary>
	/// xUnit disposes a class fixture once, after the class's last test, and this stops the server.
	/// </summary>
	public void Dispose() => server.Dispose();
}

public class ErpJobTests : IClassFixture<ErpServerFixture>
{
	readonly ISession session;

	public ErpJobTests(ErpServerFixture server)
	{
		// xUnit creates a new instance for each test, so each test has its own session on the
		// shared server.
		session = server.Open();
	}

	static NameFilter Name(string name, MatchCriterion match)
	{
		NameFilter filter = new NameFilter();
		filter.SetName(name);
		filter.SetMatchCriterion(match);
		return filter;
	}

	static T Run<T>(ISession session, IQuery query) where T : IResponse
	{
		// The cast throws InvalidCastException if the response is of another kind. The Success
		// assertion runs before callers read any list, so error cases must call Execute directly.
		T response = (T)session.Execute(query);
		Assert.Equal(StatusCode.Success, response.GetStatusCode());
		return response;
	}

	[Fact]
	public void OpenSession_ConnectsAndAWrongPortGivesTheError()
	{
		Assert.True(session.IsConnected());
		// Nothing is expected to listen on port 1. CreateSession must then return an unconnected
		// session that carries an error message, rather than throw.
		ISession failed = new SessionManager().CreateSession("127.0.0.1", "1", "axuser", "axpassword", "tests", "en-us", 1);
		Assert.False(failed.IsConnected());
		Assert.False(string.IsNullOrEmpty(failed.GetErrorMessage()));
	}

	[Fact]
	public void Vendors_ByCompanyAndNameRange_WithTheirPartyNames()
	{
		IVendorQuery query = session.CreateVendorQuery();
		VendorFilter filter = new VendorFilter();
		filter.SetCompanyCode("usmf");
		NameRangeFilter range = new NameRangeFilter();
		range.SetFromName("B");
		range.SetToName("D");
		filter.SetNameRangeFilter(range);
		query.SetVendorFilter(filter);
		IVendor[] vendors = Run<IVendorResponse>(session, query).GetVendorList();
		Assert.Equal(new[] { "V1002 Blue Ocean Trading", "V1003 Contoso Parts" }, vendors.Select(v => v.GetCode() + " " + v.GetFullName()));
	}

	[Fact]
	public void Items_ByNameInTheSessionLanguage_AndRowLimit()
	{
		IItemQuery query = session.CreateItemQuery();
		ItemFilter filter = new ItemFilter();
		filter.SetCompanyCode("usmf");
		filter.SetNameFilter(Name("Hex", MatchCriterion.MatchStartWith));
		query.SetItemFilter(filter);
		IItem[] items = Run<IItemResponse>(session, query).GetItemList();
		Assert.Equal(new[] { "BOLT-10 Hex bolt M10", "NUT-10 Hex nut M10" }, items.Select(i => i.GetCode() + " " + i.GetFullName()));
		// The same query runs again after SetMaxReturned, so its filter survives the first
		// execution, and the limit cuts the two matches to one.
		query.SetMaxReturned(1);
		Assert.Single(Run<IItemResponse>(session, query).GetItemList());
	}

	// Acme's purchase orders in usmf between the two MMddyyyy dates.
	static IPurchaseOrderQuery AcmePurchaseOrders(ISession session, string from, string to, bool items)
	{
		IPurchaseOrderQuery query = session.CreatePurchaseOrderQuery();
		PurchaseOrderFilter filter = new PurchaseOrderFilter();
		filter.SetCompanyCode("usmf");
		filter.SetVendorFilter(Name("Acme", MatchCriterion.MatchStartWith));
		DateRangeFilter dates = new DateRangeFilter();
		// Dates are MMddyyyy strings: 03012024 is 1 March 2024. Empty strings are accepted too, as
		// the culture test shows.
		dates.SetFromDate(from);
		dates.SetToDate(to);
		filter.SetDateRangeFilter(dates);
		filter.SetPurchaseTypeFilter(PurchaseTypeFilter.PurchaseOrder);
		// items chooses whether order lines are fetched. The culture test passes false and reads
		// only the order number.
		filter.SetQueryItems(items);
		query.SetPOFilter(filter);
		return query;
	}

	[Fact]
	public void PurchaseOrders_ByVendorDatesAndType_WithLines()
	{
		IPurchaseOrder order = Assert.Single(Run<IPurchaseOrderResponse>(session, AcmePurchaseOrders(session, "03012024", "04302024", true)).GetPurchaseOrderList());
		Assert.Equal("PO-0001 V1001 Acme Supplies PurchaseOrder", order.GetNumber() + " " + order.GetVendorCode() + " " + order.GetVendorName() + " " + order.GetPurchaseType());
		// Each line gives item, quantity, amount and inventory transaction: BOLT-10 is 100 units
		// for 25, the same figures the park-invoice line sends at a rate of 0.25.
		Assert.Equal(new[] { "BOLT-10 100 25 LOT-0001", "NUT-10 100 10 LOT-0002" },
			order.GetPOLineItemList().Select(l => l.GetPOItemID() + " " + l.GetQuantity() + " " + l.GetAmount() + " " + l.GetInventTransID()));
	}

	[Fact]
	public void PurchaseOrders_DatesReadInTheGregorianCalendar_AndAnEmptyRangeLimitsNothing()
	{
		CultureInfo culture = Thread.CurrentThread.CurrentCulture;
		// th-TH formats dates in the Thai Buddhist calendar, where 2024 is 2567. A date parsed
		// with the current culture would read 2024 as a Buddhist year, 543 years earlier, and miss
		// PO-0001.
		Thread.CurrentThread.CurrentCulture = new CultureInfo("th-TH");
		try
		{
			// The empty pair must apply no date limit at all and still yield only Acme's single
			// order.
			foreach (string[] range in new[] { new[] { "03012024", "04302024" }, new[] { "", "" } })
				Assert.Equal("PO-0001", Assert.Single(Run<IPurchaseOrderResponse>(session, AcmePurchaseOrders(session, range[0], range[1], false)).GetPurchaseOrderList()).GetNumber());
		}
		finally
		{
			// Restored even when an assertion throws, because the thread may run other tests
			// afterwards.
			Thread.CurrentThread.CurrentCulture = culture;
		}
	}

	[Fact]
	public void BlanketOrders_ByReferenceNumber_WithVendorName()
	{
		IBlanketOrderQuery query = session.CreateBlanketOrderQuery();
		BlanketOrderFilter filter = new BlanketOrderFilter();
		filter.SetRefNumFilter(Name("0100", MatchCriterion.MatchEndsWith));
		query.SetBoFilter(filter);
		IBlanketOrder order = Assert.Single(Run<IBlanketOrderResponse>(session, query).GetBlanketOrderList());
		Assert.Equal("BO-0100 V2002 Zenith Paper", order.GetNumber() + " " + order.GetVendorCode() + " " + order.GetVendorName());
	}

	[Fact]
	public void Accounts_ByType()
	{
		IAccountQuery query = session.CreateAccountQuery();
		AccountFilter filter = new AccountFilter();
		filter.SetTypeFilter(new[] { AccountType.Liability, AccountType.Revenue });
		query.SetAccountFilter(filter);
		IAccount[] accounts = Run<IAccountResponse>(session, query).GetAccountList();
		Assert.Equal(new[] { "200100 Liability", "401100 Revenue" }, accounts.Select(a => a.GetCode() + " " + a.GetAccountType()));
	}

	[Fact]
	public void Markups_OfThePurchaseModuleByName()
	{
		IMarkupQuery query = session.CreateMarkupQuery();
		MarkupFilter filter = new MarkupFilter();
		filter.SetCompanyCode("usmf");
		// Neither FREIGHT nor INSUR contains an a, so the match is made on the markup names, which
		// this test does not read.
		filter.SetNameFilter(Name("a", MatchCriterion.MatchContains));
		query.SetMarkupFilter(filter);
		IMarkup[] markups = Run<IMarkupResponse>(session, query).GetMarkupList();
		Assert.Equal(new[] { "FREIGHT", "INSUR" }, markups.Select(m => m.GetCode()));
	}

	[Fact]
	public void DeliveryTerms_ByCompany()
	{
		IDlvTermQuery query = session.CreateDlvTermQuery();
		DlvTermFilter filter = new DlvTermFilter();
		filter.SetCompanyCode("demf");
		query.SetDlvTermFilter(filter);
		IDlvTerm term = Assert.Single(Run<IDlvTermResponse>(session, query).GetDlvTermList());
		Assert.Equal("EXW Ex works", term.GetCode() + " " + term.GetDescription());
	}

	[Fact]
	public void Currencies_ByCode()
	{
		ICurrencyQuery query = session.CreateCurrencyQuery();
		CurrencyFilter filter = new CurrencyFilter();
		filter.SetCurrencyCode("EUR");
		query.SetCurrencyFilter(filter);
		ICurrency currency = Assert.Single(Run<ICurrencyResponse>(session, query).GetCurrencyList());
		Assert.Equal("EUR Euro", currency.GetCode() + " " + currency.GetName());
	}

	/// <summary>
	/// Builds a usmf invoice against PO-0001's BOLT-10 line, with quantity 100 times rate 0.25
	/// giving amount 25. withLine false sends an empty array, not null.
	/// </summary>
	static IParkInvoiceQuery Invoice(ISession session, string vendor, bool withLine)
	{
		IParkInvoiceQuery query = session.CreateParkInvoiceQuery();
		query.SetCompanyCode("usmf");
		query.SetInvoiceAccount(vendor);
		query.SetDocDate("06012024");
		query.SetPostingDate("06022024");
		ParkILineItem line = new ParkILineItem();
		line.SetPONumber("PO-0001");
		line.SetPOItemID("BOLT-10");
		line.SetQuantity(100);
		line.SetRate(0.25f);
		line.SetAmount(25);
		query.SetLineItemList(withLine ? new IParkILineItem[] { line } : new IParkILineItem[0]);
		return query;
	}

	[Fact]
	public void ParkInvoice_AnswersANewNumber_FaultsAndNoLinesAreErrors()
	{
		IParkInvoiceResponse parked = Run<IParkInvoiceResponse>(session, Invoice(session, "V1001", true));
		// create numbers invoices VI- plus a six-digit count of everything stored since the server
		// started. Only the prefix stays the same whatever ran before.
		Assert.StartsWith("VI-", parked.GetParkedInvoiceNumber());

		// V9999 is not a vendor in the data, and create's fault text names the account it rejects,
		// which is what Contains looks for.
		IResponse unknownVendor = session.Execute(Invoice(session, "V9999", true));
		Assert.Equal(StatusCode.Error, unknownVendor.GetStatusCode());
		Assert.Contains("V9999", unknownVendor.GetStatusMessage());

		// An empty line list must give an Error status with this exact message.
		IResponse noLines = session.Execute(Invoice(session, "V1001", false));
		Assert.Equal(StatusCode.Error, noLines.GetStatusCode());
		Assert.Equal("There are no lines to be invoiced.", noLines.GetStatusMessage());
	}
}
