using Dot.StreamObject;
using Ixlelin.Framework.UI;

namespace Ixlelin.Framework.DA
{
	/// <summary>
	/// The tab of a screen and the panels whose values travel with its page.
	/// </summary>
	public class dbTab
	{
		public string UID_CODE = "";
		public StreamContext Trans;
		public WebPanels Panels;

		public void Create()
		{
			Panels = new WebPanels();
		}
	}
}
