using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.DA;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
	/// <summary>
	/// The defaults of ZZDEFAULT for the columns of the screen UID_CODE.
	/// </summary>
	public class ZZDefault
	{
		public string UID_CODE = "";
		public string ZZLiveBlock = "";
		public StreamContext Trans;
		public string ZZLOGON_ID = "";

		/// <summary>
		/// The configured default when the value is empty, else the value.
		/// </summary>
		public string getDefault(string cColumn, string cValue)
		{
			return Util.Util.IsNullOrEmpty(cValue) ? Configured(cColumn) ?? cValue : cValue;
		}

		public decimal getDefault(string cColumn, decimal nValue)
		{
			return Util.Util.IsNullOrEmpty(nValue) ? new XConvert().ToDecimal(Configured(cColumn)) : nValue;
		}

		private string Configured(string cColumn)
		{
			VContexts o = VContexts.Query(Trans, "SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, cColumn).FirstOrDefault();
			return o == null ? null : o.getValue("DEFAULT_VALUE");
		}
	}
}
