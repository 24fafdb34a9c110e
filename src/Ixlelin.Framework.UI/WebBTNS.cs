using System.Collections.Generic;
using Ixlelin.Framework.DA;

namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// Buttons, each a row of ZZBTNS: CAPTION, EVENT_ARGS, EVENT_STATUS and STATUS_CODE (the view
	/// statuses that show it).
	/// </summary>
	public class WebBTNS : List<VContexts>
	{
	}
}
