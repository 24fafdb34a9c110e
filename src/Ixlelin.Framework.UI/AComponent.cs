namespace Ixlelin.Framework.UI
{
	/// <summary>
	/// A control of a form. STATUS_CODE lists the view statuses in which it is editable; "HIDDEN"
	/// makes it a hidden input.
	/// </summary>
	public class AComponent
	{
		public string Name = "";
		public string Text = "";
		public string Caption = "";
		public string STATUS_CODE = "";
		public string OnBlurEvents = "";
		public int Length;
		public int Height;
		public int Decimal_Point;
		public int COLSPAN;
		public int ROWSPAN;
		public int Index;
		public bool Compulsory;
		public bool NEW_LINE;
		public bool NEW_CELL;
		public bool LINE_REVEAL;
		/// <summary>
		/// The HTML input type; "caption" is shown as text and not posted.
		/// </summary>
		internal string InputType = "text";
	}
}
