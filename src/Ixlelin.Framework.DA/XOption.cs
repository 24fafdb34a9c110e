using Dot.StreamObject;

namespace Ixlelin.Framework.DA
{
	/// <summary>
	/// The view options of a screen.
	/// </summary>
	public class XOption
	{
		public string UID_CODE = "";
		public StreamContext Trans;
	}
}
