using Dot.StreamObject;
using Ixlelin.Framework.DA;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// Loads the buttons of the ';' list of button sets BTNS_CODE, of the class BTN_CLASS_CODE when
	/// one is given, that fit the entity's DATA_STATUS_CODE.
	/// </summary>
	public class ZZBTNS
	{
		public string BTNS_CODE = "";
		public string UID_CODE = "";
		public string BTN_CLASS_CODE = "";
		public string VIEW_STAGEU_CODE = "";
		public StreamContext Trans;
		public string DATA_STATUS_CODE = "";
		public WebBTNS BTNS;

		public void Process()
		{
			BTNS = new WebBTNS();
			foreach (string o in BTNS_CODE.Split(';'))
			{
				BTNS.AddRange(VContexts.Query(Trans, "SELECT CAPTION, EVENT_ARGS, EVENT_STATUS, STATUS_CODE FROM ZZBTNS WHERE BTNS_CODE = @p0"
					+ " AND (@p1 = '' OR BTN_CLASS_CODE = @p1) AND DATA_STATUS_CODE IN ('', @p2) ORDER BY ORDINAL", o, BTN_CLASS_CODE, DATA_STATUS_CODE));
			}
		}
	}
}
