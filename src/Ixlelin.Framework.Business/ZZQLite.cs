using System;
using System.Collections.Generic;
using System.Linq;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// Builds the SELECT of a ZZUSQL query: its columns in order, the where clauses added, ordered
	/// by the columns. Values go to the Parameters of Trans, which QueryRows binds.
	/// </summary>
	public class ZZQLite
	{
		public List<AttributeMapping> AttributeMappings = new List<AttributeMapping>();
		public string SQLStatement = "";
		internal StreamContext Trans;
		internal int Restrict;
		private List<string> _Where = new List<string>();

		/// <summary>
		/// The column contains the value; mode "ZZLOOKUP_ANY_COLUMN" takes a ';' list of columns,
		/// any of which may contain it. An empty column or value adds nothing.
		/// </summary>
		public void AddXWhereClause(string cMode, object oColumns, object oValue)
		{
			string cColumns = Convert.ToString(oColumns);
			string cValue = Convert.ToString(oValue);
			if (cColumns == "" || cValue == "")
			{
				return;
			}
			string cParameter = Parameter(cValue);
			List<string> _Or = new List<string>();
			foreach (string o in cMode == "ZZLOOKUP_ANY_COLUMN" ? cColumns.Split(';') : new string[] { cColumns })
			{
				if (o != "")
				{
					_Or.Add(Column(o) + " LIKE '%' || " + cParameter + " || '%'");
				}
			}
			if (_Or.Count > 0)
			{
				_Where.Add("(" + string.Join(" OR ", _Or) + ")");
			}
		}

		/// <summary>
		/// The column equals the value, even an empty one.
		/// </summary>
		public void AddSimpleWhereClause(string cTable, string cColumn, string cValue)
		{
			_Where.Add(Column(cTable + "." + cColumn) + " = " + Parameter(cValue ?? ""));
		}

		/// <summary>
		/// Rows of the table whose ZSECURITY_RIGHT is at most nRight.
		/// </summary>
		internal void AddRightClause(string cTable, int nRight)
		{
			_Where.Add(cTable + ".ZSECURITY_RIGHT <= " + Parameter(nRight));
		}

		public void Make()
		{
			string cColumns = string.Join(", ", AttributeMappings.Select(o => o.TableName + "." + o.ColumnName));
			SQLStatement = "SELECT " + cColumns + " FROM " + string.Join(", ", AttributeMappings.Select(o => o.TableName).Distinct());
			if (_Where.Count > 0)
			{
				SQLStatement += " WHERE " + string.Join(" AND ", _Where);
			}
			SQLStatement += " ORDER BY " + cColumns + (Restrict > 0 ? " LIMIT " + Restrict : "");
		}

		private string Parameter(object oValue)
		{
			string cParameter = "@q" + Trans.Parameters.Count;
			Trans.Parameters[cParameter] = oValue;
			return cParameter;
		}

		/// <summary>
		/// A column of the query, with or without its table; names come from the request, so any
		/// other name is refused.
		/// </summary>
		private string Column(string cName)
		{
			foreach (AttributeMapping o in AttributeMappings)
			{
				if (cName == o.ColumnName || cName == o.TableName + "." + o.ColumnName)
				{
					return o.TableName + "." + o.ColumnName;
				}
			}
			throw new ArgumentException("Not a column of the query: " + cName);
		}
	}
}
