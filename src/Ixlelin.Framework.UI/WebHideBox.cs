namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// A hidden input.
	/// </summary>
	public class WebHideBox : AComponent
	{
		public WebHideBox()
		{
			InputType = "hidden";
		}
	}
}
