using Dot.StreamObject;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// The quick lookup: the text to find and the option naming where to find it.
	/// </summary>
	public class WebLookup
	{
		public string Text = "";
		public string UGET_CODE = "";
		public StreamContext Trans;
		public string DbName = "";
		public WebOption XWebOption;
	}
}
