using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using Dot.StreamObject;
using Mono.Data.Sqlite;

namespace Ixlelin.Framework.DA
{
	/// <summary>
	/// One record of named values. Its text form is a query string, so it can travel with a page.
	/// </summary>
	public class VContexts
	{
		public NameValueCollection Values;

		public VContexts(string cText)
		{
			Values = HttpUtility.ParseQueryString(cText ?? "");
		}

		public string getValue(string cName)
		{
			return Values[cName] ?? "";
		}

		public int getInteger(string cName)
		{
			int i;
			int.TryParse(getValue(cName), out i);
			return i;
		}

		public bool getBoolean(string cName)
		{
			string cValue = getValue(cName).ToUpper();
			return cValue == "YES" || cValue == "Y" || cValue == "TRUE" || cValue == "1";
		}

		public override string ToString()
		{
			return Values.ToString();
		}

		/// <summary>
		/// The rows of a query on Trans, values given as @p0, @p1, ...
		/// </summary>
		public static List<VContexts> Query(StreamContext Trans, string cSql, params object[] oValues)
		{
			List<VContexts> _Rows = new List<VContexts>();
			using (SqliteCommand objCommand = Trans.Command(cSql, oValues))
			using (SqliteDataReader objReader = objCommand.ExecuteReader())
			{
				while (objReader.Read())
				{
					VContexts o = new VContexts("");
					for (int i = 0; i < objReader.FieldCount; i++)
					{
						o.Values[objReader.GetName(i)] = Convert.ToString(objReader.GetValue(i));
					}
					_Rows.Add(o);
				}
			}
			return _Rows;
		}
	}
}
