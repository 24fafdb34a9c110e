namespace Ixlelin.Framework.Rule
{
	/// <summary>
	/// One interaction rule: the script a control runs when it loses the focus.
	/// </summary>
	public class Depend
	{
		public string CONTROL_NAME = "";
		public string OnBlurEvents = "";
	}
}
