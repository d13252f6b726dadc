// Stand-in for the ERP server (stubs/AxServer): hosts the query service and the vendor-invoice service on net.tcp at
// 127.0.0.1 and the port given on the command line, over the tables of AxData.txt beside it.
using System;
using System.Data;
using System.IO;
using System.ServiceModel;
using AXFrameworkLibrary.QueryService;

namespace AxServer
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
	public class QueryService : IQueryService
	{
		readonly AxData data;

		public QueryService(AxData data)
		{
			this.data = data;
		}

		// The connection check: a static query's schema, one empty table named after the query.
		public DataSet GetStaticQuerySchema(string queryName)
		{
			DataSet schema = new DataSet(queryName);
			schema.Tables.Add(queryName);
			return schema;
		}

		public DataSet ExecuteQuery(QueryMetadata queryMetadata, ref Paging paging)
		{
			lock (data)
				return data.Execute(queryMetadata, paging);
		}

		public DataSet GetQuerySchema(QueryMetadata queryMetadata) => throw new NotSupportedException();
		public long GetQueryRowCount(QueryMetadata queryMetadata, long rowCountLimit) => throw new NotSupportedException();
		public long GetQueryRowCountWithExternalContext(QueryMetadata queryMetadata, long rowCountLimit, ExternalContext externalContext) => throw new NotSupportedException();
		public DataSet ExecuteQueryWithExternalContext(QueryMetadata queryMetadata, ref Paging paging, out long rowCount, long rowCountLimit, ExternalContext externalContext) => throw new NotSupportedException();
		public long GetStaticQueryRowCount(string queryName, long rowCountLimit) => throw new NotSupportedException();
		public DataSet ExecuteStaticQuery(string queryName, ref Paging paging) => throw new NotSupportedException();
		public QueryMetadata GetDynamicQueryMetadata(string queryBuilderName, QueryBuilderArgs queryBuilderArgs) => throw new NotSupportedException();
		public DataSet GetDynamicQuerySchema(string queryBuilderName, QueryBuilderArgs queryBuilderArgs) => throw new NotSupportedException();
		public long GetDynamicQueryRowCount(string queryBuilderName, QueryBuilderArgs queryBuilderArgs, long rowCountLimit) => throw new NotSupportedException();
		public DataSet ExecuteDynamicQuery(string queryBuilderName, QueryBuilderArgs queryBuilderArgs, ref Paging paging) => throw new NotSupportedException();
		public Stream ExecuteStreamedStaticQuery(string queryName, Paging paging) => throw new NotSupportedException();
		public Stream ExecuteStreamedQuery(QueryMetadata queryMetadata, Paging paging) => throw new NotSupportedException();
		public Stream ExecuteStreamedDynamicQuery(string queryBuilderName, QueryBuilderArgs queryBuilderArgs, Paging paging) => throw new NotSupportedException();
	}

	public static class Server
	{
		// Opens both services on 127.0.0.1:port; the caller closes the hosts.
		public static ServiceHost[] Start(int port, string dataFile)
		{
			AxData data = AxData.Load(dataFile);
			string root = "net.tcp://127.0.0.1:" + port + "/DynamicsAx/Services/";

			NetTcpBinding queryBinding = new NetTcpBinding();
			queryBinding.TransferMode = TransferMode.Streamed;
			queryBinding.Security.Transport.ClientCredentialType = TcpClientCredentialType.Windows;
			ServiceHost queryHost = new ServiceHost(new QueryService(data));
			queryHost.AddServiceEndpoint(typeof(IQueryService), queryBinding, root + "QueryService");

			ServiceHost invoiceHost = new ServiceHost(new VendInvoiceService(data));
			invoiceHost.AddServiceEndpoint(typeof(AXFrameworkLibrary.VendInvoiceInfoService.VendInvoiceAXService), new NetTcpBinding(), root + "VendInfoiceInfoAXService");

			queryHost.Open();
			invoiceHost.Open();
			return new[] { queryHost, invoiceHost };
		}

		static int Main(string[] args)
		{
			if (args.Length < 1 || !int.TryParse(args[0], out int port))
			{
				Console.Error.WriteLine("usage: AxServer.exe PORT [DATAFILE]");
				return 2;
			}
			string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AxData.txt");
			ServiceHost[] hosts = Start(port, dataFile);
			Console.WriteLine("AxServer listening on net.tcp://127.0.0.1:" + port + "/DynamicsAx/Services/ (stop with Ctrl+C)");
			System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
			return 0;
		}
	}
}
