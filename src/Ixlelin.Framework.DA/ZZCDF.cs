using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework.DA
{
	/// <summary>
	/// The custom fields configured for a screen in ZZCDF, in ORDINAL order.
	/// </summary>
	public class ZZCDF
	{
		public string UID_CODE = "";
		public StreamContext Trans;
		public List<VContexts> ZZCDFS = new List<VContexts>();

		public void Process()
		{
			ZZCDFS = VContexts.Query(Trans, "SELECT CDF_CODE, CDF_TP_CODE, CDF_LENGTH, DECIMAL_POINT, STATUS_CODE, COLUMN_NULLABLE, LABEL_ID, CDF_NAME01, ORDINAL"
				+ " FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
		}
	}
}
