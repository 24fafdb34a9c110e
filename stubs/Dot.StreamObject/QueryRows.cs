// Stand-in for the Dot.StreamObject ORM library, which cannot be had: a small replacement over
// SQLite (Mono.Data.Sqlite) with only the members the screen calls.
using System.Collections;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
	/// <summary>
	/// Runs CommandText on a context, with the context's Parameters, and steps through at most Top
	/// rows (0 = all), reading values by position.
	/// </summary>
	public class QueryRows
	{
		public string CommandText = "";
		public int Top;
		public bool EOF = true;
		private StreamContext _Trans;
		private SqliteCommand _Command;
		private SqliteDataReader _Reader;
		private int _Count;

		public QueryRows(StreamContext Trans)
		{
			_Trans = Trans;
		}

		public void Open()
		{
			_Command = _Trans.Command(CommandText);
			foreach (DictionaryEntry o in _Trans.Parameters)
			{
				_Command.Parameters.AddWithValue((string) o.Key, o.Value);
			}
			_Trans.Parameters.Clear();
			_Reader = _Command.ExecuteReader();
			_Count = 0;
			MoveNext();
		}

		public object this[int i]
		{
			get
			{
				return _Reader.GetValue(i);
			}
		}

		public void MoveNext()
		{
			EOF = (Top > 0 && _Count >= Top) || !_Reader.Read();
			_Count++;
		}

		public void Close()
		{
			_Reader.Close();
			_Command.Dispose();
		}
	}
}
