using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.DA;

namespace Ixlelin.Framework
{
	/// <summary>
	/// The captions of the labels of each screen, from table ZZCAPTION.
	/// </summary>
	public class ZZCaptions
	{
		public string DbName = "";
		private Dictionary<string, string> _Captions = new Dictionary<string, string>();

		public void LoadCaption()
		{
			StreamContext Trans = new StreamContext(DbName);
			foreach (VContexts o in VContexts.Query(Trans, "SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
			{
				_Captions[o.getValue("UID_CODE") + "/" + o.getValue("LABEL_ID")] = o.getValue("CAPTION");
			}
			Trans.Close();
		}

		/// <summary>
		/// The caption of a label, or the label id itself when it has none.
		/// </summary>
		public string Caption(string cUID_CODE, string cLABEL_ID)
		{
			string cCaption;
			return _Captions.TryGetValue(cUID_CODE + "/" + cLABEL_ID, out cCaption) ? cCaption : cLABEL_ID;
		}
	}
}
