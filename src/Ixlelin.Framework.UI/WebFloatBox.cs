namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// A box for a number.
	/// </summary>
	public class WebFloatBox : AComponent
	{
		public WebFloatBox()
		{
			InputType = "number";
		}
	}
}
