// Stand-in for the Dot.StreamObject ORM library, which cannot be had: a small replacement over
// SQLite (Mono.Data.Sqlite) with only the members the screen calls.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
	/// <summary>
	/// A WHERE group: its terms are ANDed, its children are ORed together and that group is ANDed
	/// with the terms. An empty column name or an empty child adds nothing. Values are parameters.
	/// </summary>
	public class Condition
	{
		private CriteriaRetrieve _Criteria;
		private List<object[]> _Terms = new List<object[]>();
		private List<Condition> _Conditions = new List<Condition>();

		internal Condition(CriteriaRetrieve objCriteria)
		{
			_Criteria = objCriteria;
		}

		public Condition NewCondition()
		{
			Condition objCondition = new Condition(_Criteria);
			_Conditions.Add(objCondition);
			return objCondition;
		}

		public void Equals(string cColumn, object oValue)
		{
			Add(cColumn, "{0} = {1}", oValue);
		}

		public void GreaterThan(string cColumn, object oValue)
		{
			Add(cColumn, "{0} > {1}", oValue);
		}

		public void LessThan(string cColumn, object oValue)
		{
			Add(cColumn, "{0} < {1}", oValue);
		}

		/// <summary>
		/// The lookup match: the column contains the text.
		/// </summary>
		public void Expression(string cColumn, object oValue)
		{
			Add(cColumn, "{0} LIKE '%' || {1} || '%'", oValue);
		}

		private void Add(string cColumn, string cFormat, object oValue)
		{
			if (!string.IsNullOrEmpty(cColumn))
			{
				_Terms.Add(new object[] { _Criteria.Column(cColumn), cFormat, oValue });
			}
		}

		internal string ToSql(SqliteCommand objCommand)
		{
			List<string> _And = new List<string>();
			foreach (object[] o in _Terms)
			{
				_And.Add(string.Format((string) o[1], o[0], StreamContext.Parameter(objCommand, o[2])));
			}
			List<string> _Or = new List<string>();
			foreach (Condition o in _Conditions)
			{
				string cSql = o.ToSql(objCommand);
				if (cSql != "")
				{
					_Or.Add(cSql);
				}
			}
			if (_Or.Count > 0)
			{
				_And.Add("(" + string.Join(" OR ", _Or) + ")");
			}
			return _And.Count == 0 ? "" : "(" + string.Join(" AND ", _And) + ")";
		}
	}
}
