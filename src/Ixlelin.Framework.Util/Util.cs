namespace Ixlelin.Framework.Util
{
	public class Util
	{
		public static bool IsNullOrEmpty(string cValue)
		{
			return string.IsNullOrEmpty(cValue);
		}

		/// <summary>
		/// Zero counts as empty.
		/// </summary>
		public static bool IsNullOrEmpty(decimal nValue)
		{
			return nValue == 0;
		}
	}
}
