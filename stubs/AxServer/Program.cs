// Stand-in for the ERP server (stubs/AxServer): hosts the query service and the vendor-invoice service on net.tcp at
// 127.0.0.1 and the port given on the command line, over the tables of AxData.txt beside it.
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Threading.Tasks;
using AXFrameworkLibrary.VendInvoiceInfoService;
using AXFrameworkLibrary.QueryService;

namespace AxServer
{
	// One service object answers both contracts, so that both endpoints share the one port.
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
	public partial class AxService : IQueryService
	{
		readonly AxData data;

		public AxService(AxData data)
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
		// Opens both services on 127.0.0.1:port. Each service listens on a port of its own behind a relay on `port`, since
		// Mono's net.tcp listener takes a whole port for one binding and ends a streamed connection after one reply.
		public static Relay Start(int port, string dataFile)
		{
			AxData data = AxData.Load(dataFile);
			string root = "net.tcp://127.0.0.1:" + port + "/DynamicsAx/Services/";
			int queryPort = FreePort(), invoicePort = FreePort();

			NetTcpBinding queryBinding = new NetTcpBinding();
			queryBinding.TransferMode = TransferMode.Streamed;
			queryBinding.Security.Transport.ClientCredentialType = TcpClientCredentialType.Windows;
			ServiceHost host = new ServiceHost(new AxService(data));
			host.AddServiceEndpoint(typeof(IQueryService), queryBinding, root + "QueryService",
				new Uri("net.tcp://127.0.0.1:" + queryPort + "/DynamicsAx/Services/QueryService"));
			host.AddServiceEndpoint(typeof(VendInvoiceAXService), new NetTcpBinding(), root + "VendInfoiceInfoAXService",
				new Uri("net.tcp://127.0.0.1:" + invoicePort + "/DynamicsAx/Services/VendInfoiceInfoAXService"));
			host.Open();
			return new Relay(port, via => via.Contains("VendInfoiceInfoAXService") ? invoicePort : queryPort, host);
		}

		// A loopback port that nothing listens on now.
		public static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		static int Main(string[] args)
		{
			if (args.Length < 1 || !int.TryParse(args[0], out int port))
			{
				Console.Error.WriteLine("usage: AxServer.exe PORT [DATAFILE]");
				return 2;
			}
			string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AxData.txt");
			Start(port, dataFile);
			Console.WriteLine("AxServer listening on net.tcp://127.0.0.1:" + port + "/DynamicsAx/Services/ (stop with Ctrl+C)");
			System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
			return 0;
		}
	}

	// Relays each client connection to the service its preamble's via names. A client that sends a new preamble on the
	// same connection (Mono's streamed client does so for every call) is relayed to a new service connection.
	public class Relay : IDisposable
	{
		readonly TcpListener listener;
		readonly Func<string, int> route;
		readonly ServiceHost host;

		public Relay(int port, Func<string, int> route, ServiceHost host)
		{
			this.route = route;
			this.host = host;
			listener = new TcpListener(IPAddress.Loopback, port);
			listener.Start();
			Task.Run(() =>
			{
				try
				{
					while (true)
					{
						TcpClient client = listener.AcceptTcpClient();
						Task.Run(() => Serve(client));
					}
				}
				catch (SocketException) { }
				catch (ObjectDisposedException) { }
			});
		}

		void Serve(TcpClient client)
		{
			TcpClient service = null;
			Task replies = null;
			byte[] buffer = new byte[65536];
			try
			{
				NetworkStream fromClient = client.GetStream();
				int read;
				while ((read = fromClient.Read(buffer, 0, buffer.Length)) > 0)
				{
					// A preamble starts with the version record 0x00 1 0, then the mode record, then the via record.
					if (read > 6 && buffer[0] == 0 && buffer[1] == 1 && buffer[2] == 0 && buffer[5] == 2)
					{
						replies?.Wait(10000);
						service?.Close();
						string via = System.Text.Encoding.UTF8.GetString(buffer, 7, Math.Min(buffer[6], read - 7));
						service = new TcpClient("127.0.0.1", route(via));
						NetworkStream toService = service.GetStream();
						replies = Task.Run(() => { try { toService.CopyTo(fromClient); } catch (Exception) { } });
					}
					service.GetStream().Write(buffer, 0, read);
				}
			}
			catch (Exception) { }
			service?.Close();
			client.Close();
		}

		public void Dispose()
		{
			listener.Stop();
			host.Close();
		}
	}
}
