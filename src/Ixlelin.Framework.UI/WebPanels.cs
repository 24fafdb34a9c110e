using System.Collections.Generic;
using Ixlelin.Framework.DA;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// Values of the window's panels, each posted with the page as the field "panel/key".
	/// </summary>
	public class WebPanels
	{
		public Dictionary<string, string> Values = new Dictionary<string, string>();

		public string this[string cPanel, string cKey]
		{
			get
			{
				string cValue;
				return Values.TryGetValue(cPanel + "/" + cKey, out cValue) ? cValue : "";
			}
			set
			{
				Values[cPanel + "/" + cKey] = value ?? "";
			}
		}

		public void setValue(string cPanel, string cKey, VContexts objValue)
		{
			this[cPanel, cKey] = objValue.ToString();
		}

		public VContexts getVContexts(string cPanel, string cKey)
		{
			return new VContexts(this[cPanel, cKey]);
		}
	}
}
