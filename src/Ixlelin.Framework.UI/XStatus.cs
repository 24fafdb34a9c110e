using System.Collections.Generic;
using System.Web;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The status data of a page: what was set, else the request's value, else "". Every value
	/// read or set is kept, and the window posts them back with the page.
	/// </summary>
	public class XStatus
	{
		public Dictionary<string, string> Values = new Dictionary<string, string>();
		private HttpContext _Context;

		public void OnInit(HttpContext objHttpContext)
		{
			_Context = objHttpContext;
		}

		public string this[string cKey]
		{
			get
			{
				string cValue;
				if (!Values.TryGetValue(cKey, out cValue))
				{
					cValue = _Context.Request[cKey] ?? "";
					Values[cKey] = cValue;
				}
				return cValue;
			}
			set
			{
				Values[cKey] = value ?? "";
			}
		}
	}
}
