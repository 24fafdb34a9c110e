using System;
using System.Globalization;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
	/// <summary>
	/// Converts between entity values and the text of the controls.
	/// </summary>
	public class XConvert
	{
		public string ZZLiveBlock = "";
		public StreamContext Trans;

		public string ToString(string cValue)
		{
			return cValue ?? "";
		}

		public string ToString(decimal nValue)
		{
			return nValue.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Empty or bad text gives 0.
		/// </summary>
		public decimal ToDecimal(string cText)
		{
			decimal n;
			decimal.TryParse(cText, NumberStyles.Number, CultureInfo.InvariantCulture, out n);
			return n;
		}

		/// <summary>
		/// A date never set gives "".
		/// </summary>
		public string ToDateTimeString(DateTime dValue)
		{
			return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy/MM/dd HH:mm:ss");
		}
	}
}
