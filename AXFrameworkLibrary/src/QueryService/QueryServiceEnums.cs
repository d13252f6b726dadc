namespace AXFrameworkLibrary.QueryService {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// Represents aggregate functions for SQL queries.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="AggregateFunction", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Me" +
        "tadata.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum AggregateFunction : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Avg = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sum = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Min = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Max = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Count = 4,
    }
    
    /// <summary>
    /// Concurrency model used by the query.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ConcurrencyModel", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Me" +
        "tadata.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum ConcurrencyModel : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Auto = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Optimistic = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pessimistic = 2,
    }
    
    /// <summary>
    /// Indicates the expansion type that was produced during query execution.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ExpansionType", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Me" +
        "tadata.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum ExpansionType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Original = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SurrogateForeignKeyExpansion = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TypeExpansion = 2,
    }
    
    /// <summary>
    /// Types of joins between two data sources.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="JoinMode", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Me" +
        "tadata.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum JoinMode : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InnerJoin = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OuterJoin = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExistJoin = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotExistJoin = 3,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="LeanKanbanJobStatus", Namespace="http://schemas.datacontract.org/2004/07/XppClasses")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum LeanKanbanJobStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotPlanned = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Planned = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Prepared = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InProgress = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Completed = 4,
    }
    
    /// <summary>
    /// Represents whether literals are used in SQL queries.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="Literals", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Me" +
        "tadata.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum Literals : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Default = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ForceLiterals = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ForcePlaceholders = 2,
    }
    
    /// <summary>
    /// Represents a query type.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="QueryType", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Me" +
        "tadata.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum QueryType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Join = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Union = 1,
    }
    
    /// <summary>
    /// Represents the status of a field range for a query datasource field.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="RangeStatus", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Me" +
        "tadata.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum RangeStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Open = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Lock = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hidden = 2,
    }
    
    /// <summary>
    /// Value mappings for field selection strategies.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="SelectionField", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Me" +
        "tadata.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum SelectionField : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Average = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sum = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Min = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Max = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Count = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Database = 5,
    }
    
    /// <summary>
    /// Represents the time zone preferences.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="TimeZonePreference", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Me" +
        "tadata.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum TimeZonePreference : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unspecified = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Auto = 99,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        User = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoConversion = 2,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Types", Namespace="http://schemas.datacontract.org/2004/07/XppClasses")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum Types : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        String = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Integer = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Real = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Date = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Enum = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RString = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UtcDateTime = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Container = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VarString = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Record = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Class = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserType = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AnyType = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BLOB = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Void = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Guid = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Int64 = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Time = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        VarArg = 18,
    }
    
    /// <summary>
    /// Represents a types of union.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="UnionType", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Me" +
        "tadata.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum UnionType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Union = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UnionAll = 2,
    }
    
    /// <summary>
    /// Query types supported by a valid time state table.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="ValidTimeStateQueryType", Namespace="http://schemas.datacontract.org/2004/07/Microsoft.Dynamics.AX.Framework.Services.Me" +
        "tadata.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum ValidTimeStateQueryType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Current = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AsOf = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Range = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="QueryService.IQueryService")]
    public interface IQueryService {

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/GetQuerySchema", ReplyAction="http://tempuri.org/IQueryService/GetQuerySchemaResponse")]
        System.Data.DataSet GetQuerySchema(AXFrameworkLibrary.QueryService.QueryMetadata queryMetadata);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/GetQueryRowCount", ReplyAction="http://tempuri.org/IQueryService/GetQueryRowCountResponse")]
        long GetQueryRowCount(AXFrameworkLibrary.QueryService.QueryMetadata queryMetadata, long rowCountLimit);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/GetQueryRowCountWithExternalContext", ReplyAction="http://tempuri.org/IQueryService/GetQueryRowCountWithExternalContextRespo" +
            "nse")]
        long GetQueryRowCountWithExternalContext(AXFrameworkLibrary.QueryService.QueryMetadata queryMetadata, long rowCountLimit, AXFrameworkLibrary.QueryService.ExternalContext externalContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/ExecuteQuery", ReplyAction="http://tempuri.org/IQueryService/ExecuteQueryResponse")]
        System.Data.DataSet ExecuteQuery(AXFrameworkLibrary.QueryService.QueryMetadata queryMetadata, ref AXFrameworkLibrary.QueryService.Paging paging);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/ExecuteQueryWithExternalContext", ReplyAction="http://tempuri.org/IQueryService/ExecuteQueryWithExternalContextRespo" +
            "nse")]
        System.Data.DataSet ExecuteQueryWithExternalContext(AXFrameworkLibrary.QueryService.QueryMetadata queryMetadata, ref AXFrameworkLibrary.QueryService.Paging paging, out long rowCount, long rowCountLimit, AXFrameworkLibrary.QueryService.ExternalContext externalContext);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/GetStaticQuerySchema", ReplyAction="http://tempuri.org/IQueryService/GetStaticQuerySchemaResponse")]
        System.Data.DataSet GetStaticQuerySchema(string queryName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/GetStaticQueryRowCount", ReplyAction="http://tempuri.org/IQueryService/GetStaticQueryRowCountResponse")]
        long GetStaticQueryRowCount(string queryName, long rowCountLimit);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/ExecuteStaticQuery", ReplyAction="http://tempuri.org/IQueryService/ExecuteStaticQueryResponse")]
        System.Data.DataSet ExecuteStaticQuery(string queryName, ref AXFrameworkLibrary.QueryService.Paging paging);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/GetDynamicQueryMetadata", ReplyAction="http://tempuri.org/IQueryService/GetDynamicQueryMetadataResponse")]
        AXFrameworkLibrary.QueryService.QueryMetadata GetDynamicQueryMetadata(string queryBuilderName, AXFrameworkLibrary.QueryService.QueryBuilderArgs queryBuilderArgs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/GetDynamicQuerySchema", ReplyAction="http://tempuri.org/IQueryService/GetDynamicQuerySchemaResponse")]
        System.Data.DataSet GetDynamicQuerySchema(string queryBuilderName, AXFrameworkLibrary.QueryService.QueryBuilderArgs queryBuilderArgs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/GetDynamicQueryRowCount", ReplyAction="http://tempuri.org/IQueryService/GetDynamicQueryRowCountResponse")]
        long GetDynamicQueryRowCount(string queryBuilderName, AXFrameworkLibrary.QueryService.QueryBuilderArgs queryBuilderArgs, long rowCountLimit);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/ExecuteDynamicQuery", ReplyAction="http://tempuri.org/IQueryService/ExecuteDynamicQueryResponse")]
        System.Data.DataSet ExecuteDynamicQuery(string queryBuilderName, AXFrameworkLibrary.QueryService.QueryBuilderArgs queryBuilderArgs, ref AXFrameworkLibrary.QueryService.Paging paging);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/ExecuteStreamedStaticQuery", ReplyAction="http://tempuri.org/IQueryService/ExecuteStreamedStaticQueryResponse")]
        System.IO.Stream ExecuteStreamedStaticQuery(string queryName, AXFrameworkLibrary.QueryService.Paging paging);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/ExecuteStreamedQuery", ReplyAction="http://tempuri.org/IQueryService/ExecuteStreamedQueryResponse")]
        System.IO.Stream ExecuteStreamedQuery(AXFrameworkLibrary.QueryService.QueryMetadata queryMetadata, AXFrameworkLibrary.QueryService.Paging paging);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IQueryService/ExecuteStreamedDynamicQuery", ReplyAction="http://tempuri.org/IQueryService/ExecuteStreamedDynamicQueryResponse")]
        System.IO.Stream ExecuteStreamedDynamicQuery(string queryBuilderName, AXFrameworkLibrary.QueryService.QueryBuilderArgs queryBuilderArgs, AXFrameworkLibrary.QueryService.Paging paging);
    }
}
