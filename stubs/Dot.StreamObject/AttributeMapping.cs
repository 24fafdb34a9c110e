// Stand-in for the Dot.StreamObject ORM library, which cannot be had: a small replacement over
// SQLite (Mono.Data.Sqlite) with only the members the screen calls.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Dot.StreamObject
{
	/// <summary>
	/// Maps a member to TableName.ColumnName. Name is the member (or query column) it belongs to.
	/// </summary>
	public class AttributeMapping : Attribute
	{
		public string TableName = "";
		public string ColumnName = "";
		public string Name = "";

		/// <summary>
		/// The mapped fields of an entity type, in declaration order, each with Name set to its field.
		/// </summary>
		internal static List<AttributeMapping> Of(Type objType)
		{
			List<AttributeMapping> _Mappings = new List<AttributeMapping>();
			foreach (FieldInfo o in objType.GetFields())
			{
				foreach (AttributeMapping a in o.GetCustomAttributes(typeof(AttributeMapping), true))
				{
					a.Name = o.Name;
					_Mappings.Add(a);
				}
			}
			return _Mappings;
		}
	}
}
