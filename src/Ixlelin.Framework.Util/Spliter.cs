using System;
using System.Collections.Generic;
using System.Text;

namespace Ixlelin.Framework.Util
{
	/// <summary>
	/// Splits "name=value" parts joined by Separator (each Base64 when DecodeBase64), the PK_DATA
	/// format, and gives each value by its name ("" when absent).
	/// </summary>
	public class Spliter
	{
		public char Separator = '|';
		public char Separatorb = '=';
		public bool DecodeBase64;
		private string _Text;
		private Dictionary<string, string> _Values = new Dictionary<string, string>();

		public Spliter(string cText)
		{
			_Text = cText ?? "";
		}

		public void Split()
		{
			foreach (string o in _Text.Split(new char[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
			{
				string cPart = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(o)) : o;
				int i = cPart.IndexOf(Separatorb);
				if (i > 0)
				{
					_Values[cPart.Substring(0, i)] = cPart.Substring(i + 1);
				}
			}
		}

		public string this[string cName]
		{
			get
			{
				string cValue;
				return _Values.TryGetValue(cName, out cValue) ? cValue : "";
			}
		}
	}
}
