namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// A check box, "Y" when checked.
	/// </summary>
	public class WebCheckBox : AComponent
	{
		public WebCheckBox()
		{
			InputType = "checkbox";
		}
	}
}
