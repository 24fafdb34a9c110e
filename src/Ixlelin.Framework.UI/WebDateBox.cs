namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// A box for a date.
	/// </summary>
	public class WebDateBox : AComponent
	{
		public WebDateBox()
		{
			InputType = "date";
		}
	}
}
