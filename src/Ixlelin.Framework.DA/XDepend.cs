/*
 * Loads the ZZDEPEND rules of one screen as Depend objects, each pairing a control with its blur
 * script.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Rule;

namespace Ixlelin.Framework.DA
{
	/// <summary>
	/// The interaction rules of a screen's controls, from ZZDEPEND.
	/// </summary>
	public class XDepend
	{
		public string UID_CODE = "";
		public StreamContext Trans;
		public List<Depend> Depends = new List<Depend>();

		public void Process()
		{
			// The query has no ORDER BY, so the rules come back in no set order.
			foreach (VContexts o in VContexts.Query(Trans, "SELECT CONTROL_NAME, BLUR_EVENTS FROM ZZDEPEND WHERE UID_CODE = @p0", UID_CODE))
			{
				Depend objDepend = new Depend();
				objDepend.CONTROL_NAME = o.getValue("CONTROL_NAME");
				objDepend.OnBlurEvents = o.getValue("BLUR_EVENTS");
				Depends.Add(objDepend);
			}
		}
	}
}
