using System.Collections.Generic;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// A list of choices: a select, or a hidden input holding the choice when STATUS_CODE is "HIDDEN".
	/// </summary>
	public class WebOption : AComponent
	{
		public string VIEW_STATUS_CODE = "";
		public string VIEW_STAGEU_CODE = "";
		public List<KeyValuePair<string, string>> Items = new List<KeyValuePair<string, string>>();

		public void Add(string cKey, string cCaption)
		{
			Items.Add(new KeyValuePair<string, string>(cKey, cCaption));
		}
	}
}
