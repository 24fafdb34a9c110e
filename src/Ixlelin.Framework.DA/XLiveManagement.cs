using System.Linq;
using Dot.StreamObject;

namespace Ixlelin.Framework.DA
{
	/// <summary>
	/// The signed-in sessions, one row of ZZLIVEBLOCK a live block. Signing in is a sign-in
	/// service and is not part of this program: the rows are seeded.
	/// </summary>
	public class XLiveManagement
	{
		private static XLiveManagement _Instance = new XLiveManagement();
		public string DbName = "";

		public static XLiveManagement getInstance()
		{
			return _Instance;
		}

		/// <summary>
		/// LOGON_ID and LOGON_LANG of a live block; empty for an unknown one.
		/// </summary>
		public VContexts this[string cLiveBlock]
		{
			get
			{
				StreamContext Trans = new StreamContext(DbName);
				VContexts o = VContexts.Query(Trans, "SELECT LOGON_ID, LOGON_LANG FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @p0", cLiveBlock).FirstOrDefault();
				Trans.Close();
				return o ?? new VContexts("");
			}
		}
	}
}
