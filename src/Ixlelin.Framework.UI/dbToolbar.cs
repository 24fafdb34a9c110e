using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The toolbar of a screen: the buttons of its button sets.
	/// </summary>
	public class dbToolbar
	{
		public string BTNS_CODE = "";
		public string UID_CODE = "";
		public StreamContext Trans;
		public string DATA_STATUS_CODE = "";
		public WebBTNS XWebBTNS;

		public void Process()
		{
			ZZBTNS objButtons = new ZZBTNS();
			objButtons.BTNS_CODE = BTNS_CODE;
			objButtons.UID_CODE = UID_CODE;
			objButtons.Trans = Trans;
			objButtons.DATA_STATUS_CODE = DATA_STATUS_CODE;
			objButtons.Process();
			XWebBTNS = objButtons.BTNS;
		}
	}
}
