/*
 * Each test fills one ERP query's filter, sends it through Send, and checks the serialized request
 * for the strings each filter turns into. The expected strings are wrapped in > and < so each has
 * to be the whole text of an element, not part of one. Capture both installs itself on the client
 * endpoint and inspects the outgoing message. It records the message and then throws, so the test
 * can also check that Execute turns the thrown error into the returned Response's status and
 * message.
 */
using System.Collections.Generic;
using System.Globalization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Threading;
using AXFrameworkLibrary;
using AXFrameworkLibrary.QueryService;
using Xunit;

// The range strings that the ERP queries send, read from the request that Execute hands to the
// query service client (the request is caught before it leaves, so no server is needed).
public class ErpRangeTests
{
	/// <summary>
	/// One object is both the endpoint behaviour and the message inspector: ApplyClientBehavior
	/// adds this same instance to the client runtime, so whatever BeforeSendRequest stores is
	/// visible on the object the test holds.
	/// </summary>
	class Capture : IEndpointBehavior, IClientMessageInspector
	{
		/// <summary>
		/// The full SOAP message as text, or null if BeforeSendRequest was not reached.
		/// </summary>
		public string Sent;
		public object BeforeSendRequest(ref Message request, IClientChannel channel)
		{
			// CreateBufferedCopy reads the message; ToString is taken from a fresh copy made from
			// the buffer.
			MessageBuffer buffer = request.CreateBufferedCopy(int.MaxValue);
			Sent = buffer.CreateMessage().ToString();
			// The exception stops the call before anything goes on the wire; the tests expect
			// Execute to catch it and report "no server" as the response's status message.
			throw new CommunicationException("no server");
		}
		public void AfterReceiveReply(ref Message reply, object state) { }
		public void ApplyClientBehavior(ServiceEndpoint e, ClientRuntime runtime) { runtime.MessageInspectors.Add(this); }
		public void AddBindingParameters(ServiceEndpoint e, BindingParameterCollection p) { }
		public void ApplyDispatchBehavior(ServiceEndpoint e, EndpointDispatcher d) { }
		public void Validate(ServiceEndpoint e) { }
	}

	static string Send(Query query, out Response response)
	{
		// The loopback address is not contacted, because Capture throws first.
		QueryServiceClient client = new QueryServiceClient(new BasicHttpBinding(), new EndpointAddress("http://127.0.0.1:9/q"));
		Capture capture = new Capture();
		// The behaviour is added before Execute opens the channel, which is when WCF applies
		// endpoint behaviours.
		client.Endpoint.EndpointBehaviors.Add(capture);
		response = query.Execute(client);
		// Execute has returned by now, so Sent holds the captured request while the failed result
		// comes back through response.
		return capture.Sent;
	}

	static NameFilter Name(string name, NameFilter.matchCriterion kind)
	{
		NameFilter f = new NameFilter();
		f.SetName(name);
		f.SetMatchCriterion(kind);
		return f;
	}

	[Fact]
	public void VendorQuery_SendsNameCodeRangeAndCurrencyRanges_ErrorComesBackAsStatus()
	{
		VendorQuery query = new DAXSession().CreateVendorQuery();
		VendorFilter filter = new VendorFilter();
		filter.SetNameFilter(Name("ACME", NameFilter.matchCriterion.MatchStartWith));
		NameRangeFilter range = new NameRangeFilter();
		range.SetFromName("A");
		range.SetToName("M");
		filter.SetNameRangeFilter(range);
		filter.SetCurrencyFilter(new List<string> { "USD", "EUR" });
		filter.SetCompanyCode("USMF");
		query.SetVendorFilter(filter);
		string sent = Send(query, out Response response);
		// MatchStartWith becomes a trailing *, a name range becomes "from..to", and the currency
		// list is joined with commas.
		Assert.Contains(">ACME*<", sent);
		Assert.Contains(">A..M<", sent);
		Assert.Contains(">USD,EUR<", sent);
		Assert.Contains(">USMF<", sent);
		Assert.Equal(Response.StatusCodeEnum.Error, response.statusCode);
		Assert.Equal("no server", response.StatusMessage);
	}

	[Fact]
	public void PurchaseOrderQuery_MatchKindsDateRangeAndType_SameStringsInAnyCulture()
	{
		// de-DE writes dates day-first with dots, so matching "3/5/2020 14:00:00" shows that the
		// query formats dates without using the thread culture.
		CultureInfo culture = Thread.CurrentThread.CurrentCulture;
		Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			PurchaseOrderQuery query = new DAXSession().CreatePurchaseOrderQuery();
			PurchaseOrderFilter filter = new PurchaseOrderFilter();
			filter.SetVendorFilter(Name("ACME", NameFilter.matchCriterion.MatchContains));
			filter.SetRefNumberFilter(Name("017", NameFilter.matchCriterion.MatchEndsWith));
			DateRangeFilter dates = new DateRangeFilter();
			dates.SetFromDate(new System.DateTime(2020, 3, 5, 14, 0, 0));
			dates.SetToDate(new System.DateTime(2020, 3, 6));
			filter.SetDateRangeFilter(dates);
			filter.SetPurchaseTypeFilter(PurchaseOrderFilter.purchaseType.ReturnOrder);
			query.SetPOFilter(filter);
			string sent = Send(query, out Response response);
			Assert.Contains(">*ACME*<", sent);
			Assert.Contains(">*017<", sent);
			Assert.Contains(">3/5/2020 14:00:00..3/6/2020 00:00:00<", sent);
			Assert.Contains(">4<", sent);
			// The less-than sign is escaped as &lt; in the serialized XML.
			Assert.Contains(">&lt; 3<", sent);
		}
		finally
		{
			// Restoring the culture in finally keeps a failed assert from leaving de-DE on the
			// thread for later tests.
			Thread.CurrentThread.CurrentCulture = culture;
		}
	}

	[Fact]
	public void AccountQuery_TypeListGoesByName()
	{
		AccountQuery query = new DAXSession().CreateAccountQuery();
		AccountFilter filter = new AccountFilter();
		// The types are sent by their enum names, spelled as declared, and not by their numeric
		// values.
		filter.SetTypeFilter(new List<Account.AccountType> { Account.AccountType.Revenue, Account.AccountType.Expence });
		query.SetAccountFilter(filter);
		Assert.Contains(">Revenue,Expence<", Send(query, out Response response));
	}
}
