using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.DA;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// Settings of ZZSETTING: the user's own row, else the row for all users (LOGON_ID '').
	/// </summary>
	public class ZZSetting
	{
		public string ZZLOGON_ID = "";
		public StreamContext Trans;

		/// <summary>
		/// True when the setting, or the default when it is not set, is "YES".
		/// </summary>
		public bool getBoolean(string cName, string cDefault)
		{
			VContexts o = VContexts.Query(Trans, "SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_NAME = @p0 AND LOGON_ID IN (@p1, '') ORDER BY LOGON_ID DESC",
				cName, ZZLOGON_ID ?? "").FirstOrDefault();
			return (o == null ? cDefault : o.getValue("SETTING_VALUE")) == CommonData.ZZ_ATTRIB_YES;
		}
	}
}
