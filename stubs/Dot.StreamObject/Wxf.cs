// Stand-in for the Dot.StreamObject ORM library, which cannot be had: a small replacement over
// SQLite (Mono.Data.Sqlite) with only the members the screen calls.
using System.Collections;
using System.Collections.Generic;

namespace Dot.StreamObject
{
	/// <summary>
	/// The rows of a grid: the declared columns, then rows added one at a time, each with the
	/// PK_DATA that picks its record.
	/// </summary>
	public class Wxf
	{
		public List<AttributeMapping> Columns = new List<AttributeMapping>();
		public List<Hashtable> Rows = new List<Hashtable>();
		private Hashtable _Row = new Hashtable();

		public void XDeclareStart()
		{
			Columns.Clear();
			Rows.Clear();
		}

		public void XDeclare(AttributeMapping objMapping)
		{
			Columns.Add(objMapping);
		}

		public void XDeclareFinal()
		{
		}

		public void AddNew()
		{
			_Row = new Hashtable();
		}

		public object this[string cName]
		{
			get
			{
				return _Row[cName];
			}
			set
			{
				_Row[cName] = value;
			}
		}

		public string PK_DATA
		{
			get
			{
				return (string) _Row["PK_DATA"];
			}
			set
			{
				_Row["PK_DATA"] = value;
			}
		}

		public void Update()
		{
			Rows.Add(_Row);
		}
	}
}
