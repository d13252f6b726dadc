// Stand-in for the ERP server's query engine (stubs/AxServer): evaluates a QueryMetadata over the tables of AxData.txt.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AXFrameworkLibrary.QueryService;

namespace AxServer
{
	public class AxData
	{
		public readonly Dictionary<string, DataTable> Tables = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase);
		// "Parent>Child" -> (parent field, child field)
		readonly Dictionary<string, string[]> relations = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
		// "Table.Field" -> symbol names in value order
		readonly Dictionary<string, string[]> enums = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);

		public static AxData Load(string path)
		{
			AxData data = new AxData();
			string section = null;
			DataTable table = null;
			foreach (string raw in File.ReadAllLines(path))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#"))
					continue;
				if (line.StartsWith("["))
				{
					section = line.Trim('[', ']');
					table = null;
				}
				else if (section == "relations")
				{
					string[] sides = line.Split('=');
					string[] parent = sides[0].Split('.'), child = sides[1].Split('.');
					data.relations[parent[0] + ">" + child[0]] = new[] { parent[1], child[1] };
				}
				else if (section == "enums")
				{
					string[] sides = line.Split('=');
					data.enums[sides[0]] = sides[1].Split(',');
				}
				else if (table == null)
				{
					table = new DataTable(section);
					foreach (string column in line.Split('|'))
						table.Columns.Add(column, typeof(string));
					data.Tables[section] = table;
				}
				else
					table.Rows.Add(line.Split('|'));
			}
			return data;
		}

		public DataSet Execute(QueryMetadata query, Paging paging)
		{
			DataSet result = new DataSet("QueryResult");
			// Only a value-based page's record limit is applied. Other paging is ignored, and the
			// caller's paging comes back unchanged, whereas the server moves it on for the next
			// page.
			int limit = paging is ValueBasedPaging valuePaging ? (int)valuePaging.RecordLimit : 0;
			foreach (QueryDataSourceMetadata ds in Enabled(query.DataSources))
			{
				IEnumerable<DataRow> rows = Select(ds, null, null, query).Where(r => ChildrenJoin(r, ds, query));
				if (limit > 0)
					rows = rows.Take(limit);
				Emit(result, ds, rows.ToList(), query);
			}
			return result;
		}

		static IEnumerable<QueryDataSourceMetadata> Enabled(QueryDataSourceMetadata[] list)
		{
			return (list ?? new QueryDataSourceMetadata[0]).Where(d => d != null && d.Enabled);
		}

		DataTable TableOf(QueryDataSourceMetadata ds)
		{
			if (!Tables.TryGetValue(ds.Table, out DataTable table))
				throw new InvalidOperationException("Table " + ds.Table + " does not exist.");
			return table;
		}

		// The rows of ds that pass its ranges and the company ranges and, under a parent row, join it.
		IEnumerable<DataRow> Select(QueryDataSourceMetadata ds, QueryDataSourceMetadata parent, DataRow parentRow, QueryMetadata query)
		{
			DataTable table = TableOf(ds);
			string[] relation = null;
			if (parent != null && !relations.TryGetValue(parent.Table + ">" + ds.Table, out relation))
				throw new InvalidOperationException("No relation between " + parent.Table + " and " + ds.Table + ".");
			bool companySpecific = table.Columns.Contains("DataAreaId");
			foreach (DataRow row in table.Rows)
			{
				if (companySpecific && query.CompanyRanges != null && query.CompanyRanges.Length > 0
					&& !query.CompanyRanges.Any(c => string.Equals(c, (string)row["DataAreaId"], StringComparison.OrdinalIgnoreCase)))
					continue;
				if (parentRow != null)
				{
					if ((string)parentRow[relation[0]] != (string)row[relation[1]])
						continue;
					if (companySpecific && parentRow.Table.Columns.Contains("DataAreaId") && (string)parentRow["DataAreaId"] != (string)row["DataAreaId"])
						continue;
				}
				bool pass = true;
				foreach (QueryRangeMetadata range in (ds.Ranges ?? new QueryRangeMetadata[0]).Where(r => r != null && r.Enabled))
				{
					string field = ((QueryDataRangeMetadata)range).FieldName;
					if (!table.Columns.Contains(field))
						throw new InvalidOperationException("Field " + field + " does not exist in table " + ds.Table + ".");
					enums.TryGetValue(ds.Table + "." + field, out string[] symbols);
					if (!RangeMatches(range.Value, (string)row[field], symbols))
					{
						pass = false;
						break;
					}
				}
				if (pass)
					yield return row;
			}
		}

		// Inner and exists joins keep a row only where each such child has a joining row.
		bool ChildrenJoin(DataRow row, QueryDataSourceMetadata ds, QueryMetadata query)
		{
			foreach (QueryDataSourceMetadata child in Enabled(ds.DataSources))
			{
				bool any = Select(child, ds, row, query).Any(c => ChildrenJoin(c, child, query));
				if ((child.JoinMode == JoinMode.InnerJoin || child.JoinMode == JoinMode.ExistJoin) && !any)
					return false;
				if (child.JoinMode == JoinMode.NotExistJoin && any)
					return false;
			}
			return true;
		}

		void Emit(DataSet result, QueryDataSourceMetadata ds, List<DataRow> rows, QueryMetadata query)
		{
			DataTable source = TableOf(ds);
			string[] fields = ds.Fields != null && ds.Fields.Length > 0
				? ds.Fields.OfType<QueryDataFieldMetadata>().Select(f => f.FieldName).ToArray()
				: source.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
			DataTable table = new DataTable(result.Tables.Contains(ds.Name) ? ds.Name + "." + ds.Table : ds.Name);
			foreach (string field in fields)
				table.Columns.Add(table.Columns.Contains(field) ? field + table.Columns.Count : field, typeof(string));
			foreach (DataRow row in rows)
				table.Rows.Add(fields.Select(f => (object)row[f]).ToArray());
			result.Tables.Add(table);
			foreach (QueryDataSourceMetadata child in Enabled(ds.DataSources))
			{
				List<DataRow> childRows = rows.SelectMany(r => Select(child, ds, r, query))
					.Where(c => ChildrenJoin(c, child, query)).Distinct().ToList();
				Emit(result, child, childRows, query);
			}
		}

		// The query range syntax: alternatives split by ',', each one of "!x", "a..b", "<x", ">x", "<=x", ">=x",
		// a pattern with '*' or '?', or a plain value; an empty range or "*" matches everything.
		public static bool RangeMatches(string range, string value, string[] symbols = null)
		{
			if (string.IsNullOrEmpty(range))
				return true;
			foreach (string alternative in range.Split(','))
			{
				string term = alternative.Trim();
				bool negate = term.StartsWith("!");
				if (negate)
					term = term.Substring(1);
				if (TermMatches(term, value, symbols) != negate)
					return true;
			}
			return false;
		}

		static bool TermMatches(string term, string value, string[] symbols)
		{
			int dots = term.IndexOf("..", StringComparison.Ordinal);
			if (dots >= 0)
			{
				string from = term.Substring(0, dots), to = term.Substring(dots + 2);
				return (from.Length == 0 || Compare(value, from, symbols) >= 0) && (to.Length == 0 || Compare(value, to, symbols) <= 0);
			}
			foreach (string op in new[] { "<=", ">=", "<", ">" })
				if (term.StartsWith(op))
				{
					int c = Compare(value, term.Substring(op.Length).Trim(), symbols);
					return op == "<=" ? c <= 0 : op == ">=" ? c >= 0 : op == "<" ? c < 0 : c > 0;
				}
			if (term.IndexOfAny(new[] { '*', '?' }) >= 0)
				return Regex.IsMatch(value, "^" + Regex.Escape(term).Replace("\\*", ".*").Replace("\\?", ".") + "$", RegexOptions.IgnoreCase);
			return Compare(value, term, symbols) == 0;
		}

		// Compares a stored value with a range bound: as enum values, numbers or dates where both read as such, else as text.
		static int Compare(string value, string bound, string[] symbols)
		{
			if (symbols != null)
			{
				int index = Array.FindIndex(symbols, s => string.Equals(s, bound, StringComparison.OrdinalIgnoreCase));
				if (index >= 0)
					bound = index.ToString(CultureInfo.InvariantCulture);
			}
			if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal a)
				&& decimal.TryParse(bound, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal b))
				return a.CompareTo(b);
			if (ReadDate(value, out DateTime d1) && ReadDate(bound, out DateTime d2))
				return d1.CompareTo(d2);
			return string.Compare(value, bound, StringComparison.OrdinalIgnoreCase);
		}

		static bool ReadDate(string text, out DateTime date)
		{
			return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
				|| DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out date);
		}
	}
}
