using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// Base of the business objects: the live block, the transaction and the signed-in user.
	/// </summary>
	public class BLogic
	{
		public string ZZLiveBlock = "";
		public StreamContext Trans;
		public string ZZLOGON_ID = "";
	}
}
