namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// A text box.
	/// </summary>
	public class WebTextBox : AComponent
	{
		public WebTextBox()
		{
			InputType = "text";
		}
	}
}
