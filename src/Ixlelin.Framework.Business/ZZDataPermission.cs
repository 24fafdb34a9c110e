using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.DA;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// The rows of TABLE_NAME a user may see and change, from the user's row of ZZDATAPERMISSION.
	/// </summary>
	public class ZZDataPermission
	{
		public string ZZLiveBlock = "";
		public StreamContext Trans;
		public string TABLE_NAME = "";
		public string ZZLOGON_ID = "";
		/// <summary>
		/// SECURITY_CODE1..6 and SECURITY_RIGHT; a user with no row gets empty codes and right 0.
		/// </summary>
		public VContexts ACCESS_AUTH = new VContexts("");

		public void DataAccessRight()
		{
			ACCESS_AUTH = VContexts.Query(Trans, "SELECT SECURITY_CODE1, SECURITY_CODE2, SECURITY_CODE3, SECURITY_CODE4, SECURITY_CODE5, SECURITY_CODE6, SECURITY_RIGHT"
				+ " FROM ZZDATAPERMISSION WHERE TABLE_NAME = @p0 AND LOGON_ID = @p1", TABLE_NAME, ZZLOGON_ID).FirstOrDefault() ?? new VContexts("");
		}

		/// <summary>
		/// Rows whose ZSECURITY_RIGHT is at most the user's SECURITY_RIGHT.
		/// </summary>
		public void AccessCondition(Condition objCondition)
		{
			objCondition.LessThan("ZSECURITY_RIGHT", ACCESS_AUTH.getInteger("SECURITY_RIGHT") + 1);
		}

		/// <summary>
		/// The rows of AccessCondition whose ZSECURITY_CODE1 is the user's SECURITY_CODE1.
		/// </summary>
		public void UpdateCondition(Condition objCondition)
		{
			AccessCondition(objCondition);
			objCondition.Equals("ZSECURITY_CODE1", ACCESS_AUTH.getValue("SECURITY_CODE1"));
		}

		public void DeleteCondition(Condition objCondition)
		{
			UpdateCondition(objCondition);
		}
	}
}
