// Stand-in for the Dot.StreamObject ORM library, which cannot be had: a small replacement over
// SQLite (Mono.Data.Sqlite) with only the members the screen calls.
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
	/// <summary>
	/// A SELECT over the table of an entity type: one root condition, the ORDER BY terms and a row
	/// limit (Top, 0 = no limit).
	/// </summary>
	public class CriteriaRetrieve
	{
		public int Top;
		internal Type EntityType;
		internal List<AttributeMapping> Mappings;
		private Condition _Condition;
		private List<string> _OrderBy = new List<string>();

		public CriteriaRetrieve(Type objType)
		{
			EntityType = objType;
			Mappings = AttributeMapping.Of(objType);
		}

		public Condition NewCondition()
		{
			_Condition = new Condition(this);
			return _Condition;
		}

		public void OrderBy(string cColumn, bool bAsc)
		{
			_OrderBy.Add(Column(cColumn) + (bAsc ? " ASC" : " DESC"));
		}

		/// <summary>
		/// The mapped column a name stands for, with or without its "TABLE." prefix. Names come
		/// from the request, so any other name is refused.
		/// </summary>
		internal string Column(string cName)
		{
			foreach (AttributeMapping o in Mappings)
			{
				if (cName == o.ColumnName || cName == o.TableName + "." + o.ColumnName)
				{
					return o.ColumnName;
				}
			}
			throw new ArgumentException("Not a column of " + EntityType.Name + ": " + cName);
		}

		internal string ToSql(SqliteCommand objCommand)
		{
			List<string> _Columns = Mappings.ConvertAll(o => o.ColumnName);
			string cSql = "SELECT " + string.Join(", ", _Columns) + " FROM " + Mappings[0].TableName;
			string cWhere = _Condition == null ? "" : _Condition.ToSql(objCommand);
			if (cWhere != "")
			{
				cSql += " WHERE " + cWhere;
			}
			if (_OrderBy.Count > 0)
			{
				cSql += " ORDER BY " + string.Join(", ", _OrderBy);
			}
			if (Top > 0)
			{
				cSql += " LIMIT " + Top;
			}
			return cSql;
		}
	}
}
