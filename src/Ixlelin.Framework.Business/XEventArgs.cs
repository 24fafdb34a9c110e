using System.Collections;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// What an event hands to the business object. Data reads null for a missing key.
	/// </summary>
	public class XEventArgs
	{
		public string UDEF_CODE = "";
		public string Events = "";
		public string STATUS_CODE = "";
		public string Sender = "";
		public int Top;
		public Hashtable Data = new Hashtable();
	}
}
