// Stand-in for the Dot.StreamObject ORM library, which cannot be had: a small replacement over
// SQLite (Mono.Data.Sqlite) with only the members the screen calls.
using System;

namespace Dot.StreamObject
{
	/// <summary>
	/// A business rule failure: the field Name, the rule code Logistic and an optional reference.
	/// </summary>
	public class LogisticException : Exception
	{
		public string Name;
		public string Logistic;
		public string Refx;

		public LogisticException(string name, string logistic) : this(name, logistic, "")
		{
		}

		public LogisticException(string name, string logistic, string refx) : base(name + ": " + logistic)
		{
			Name = name;
			Logistic = logistic;
			Refx = refx;
		}
	}
}
