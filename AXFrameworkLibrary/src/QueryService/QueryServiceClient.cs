namespace AXFrameworkLibrary.QueryService {
    using System.Data;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class QueryServiceClient : System.ServiceModel.ClientBase<IQueryService>, IQueryService {
        
        public QueryServiceClient() {
        }
        
        public QueryServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public QueryServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public QueryServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public QueryServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Data.DataSet GetQuerySchema(AXFrameworkLibrary.QueryService.QueryMetadata queryMetadata) {
            return base.Channel.GetQuerySchema(queryMetadata);
        }
        
        public long GetQueryRowCount(AXFrameworkLibrary.QueryService.QueryMetadata queryMetadata, long rowCountLimit) {
            return base.Channel.GetQueryRowCount(queryMetadata, rowCountLimit);
        }
        
        public long GetQueryRowCountWithExternalContext(AXFrameworkLibrary.QueryService.QueryMetadata queryMetadata, long rowCountLimit, AXFrameworkLibrary.QueryService.ExternalContext externalContext) {
            return base.Channel.GetQueryRowCountWithExternalContext(queryMetadata, rowCountLimit, externalContext);
        }
        
        public System.Data.DataSet ExecuteQuery(AXFrameworkLibrary.QueryService.QueryMetadata queryMetadata, ref AXFrameworkLibrary.QueryService.Paging paging) {
            return base.Channel.ExecuteQuery(queryMetadata, ref paging);
        }
        
        public System.Data.DataSet ExecuteQueryWithExternalContext(AXFrameworkLibrary.QueryService.QueryMetadata queryMetadata, ref AXFrameworkLibrary.QueryService.Paging paging, out long rowCount, long rowCountLimit, AXFrameworkLibrary.QueryService.ExternalContext externalContext) {
            return base.Channel.ExecuteQueryWithExternalContext(queryMetadata, ref paging, out rowCount, rowCountLimit, externalContext);
        }
        
        public System.Data.DataSet GetStaticQuerySchema(string queryName) {
            return base.Channel.GetStaticQuerySchema(queryName);
        }
        
        public long GetStaticQueryRowCount(string queryName, long rowCountLimit) {
            return base.Channel.GetStaticQueryRowCount(queryName, rowCountLimit);
        }
        
        public System.Data.DataSet ExecuteStaticQuery(string queryName, ref AXFrameworkLibrary.QueryService.Paging paging) {
            return base.Channel.ExecuteStaticQuery(queryName, ref paging);
        }
        
        public AXFrameworkLibrary.QueryService.QueryMetadata GetDynamicQueryMetadata(string queryBuilderName, AXFrameworkLibrary.QueryService.QueryBuilderArgs queryBuilderArgs) {
            return base.Channel.GetDynamicQueryMetadata(queryBuilderName, queryBuilderArgs);
        }
        
        public System.Data.DataSet GetDynamicQuerySchema(string queryBuilderName, AXFrameworkLibrary.QueryService.QueryBuilderArgs queryBuilderArgs) {
            return base.Channel.GetDynamicQuerySchema(queryBuilderName, queryBuilderArgs);
        }
        
        public long GetDynamicQueryRowCount(string queryBuilderName, AXFrameworkLibrary.QueryService.QueryBuilderArgs queryBuilderArgs, long rowCountLimit) {
            return base.Channel.GetDynamicQueryRowCount(queryBuilderName, queryBuilderArgs, rowCountLimit);
        }
        
        public System.Data.DataSet ExecuteDynamicQuery(string queryBuilderName, AXFrameworkLibrary.QueryService.QueryBuilderArgs queryBuilderArgs, ref AXFrameworkLibrary.QueryService.Paging paging) {
            return base.Channel.ExecuteDynamicQuery(queryBuilderName, queryBuilderArgs, ref paging);
        }
        
        public System.IO.Stream ExecuteStreamedStaticQuery(string queryName, AXFrameworkLibrary.QueryService.Paging paging) {
            return base.Channel.ExecuteStreamedStaticQuery(queryName, paging);
        }
        
        public System.IO.Stream ExecuteStreamedQuery(AXFrameworkLibrary.QueryService.QueryMetadata queryMetadata, AXFrameworkLibrary.QueryService.Paging paging) {
            return base.Channel.ExecuteStreamedQuery(queryMetadata, paging);
        }
        
        public System.IO.Stream ExecuteStreamedDynamicQuery(string queryBuilderName, AXFrameworkLibrary.QueryService.QueryBuilderArgs queryBuilderArgs, AXFrameworkLibrary.QueryService.Paging paging) {
            return base.Channel.ExecuteStreamedDynamicQuery(queryBuilderName, queryBuilderArgs, paging);
        }
    }
}
