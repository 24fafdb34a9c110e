using Dot.StreamObject;
using Ixlelin.Framework.DA;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// The rights of a user on a screen: a row of ZZDOCSPERMISSION grants one.
	/// </summary>
	public class ZZDocsPermission
	{
		public string ZZLiveBlock = "";
		public StreamContext Trans;

		public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cATTRIB_CODE)
		{
			return VContexts.Query(Trans, "SELECT 1 FROM ZZDOCSPERMISSION WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND ATTRIB_CODE = @p2",
				cUID_CODE, cLOGON_ID, cATTRIB_CODE).Count > 0;
		}
	}
}
