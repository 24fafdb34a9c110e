namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// A caption: text shown, not posted.
	/// </summary>
	public class WebCaption : AComponent
	{
		public WebCaption()
		{
			InputType = "caption";
		}
	}
}
