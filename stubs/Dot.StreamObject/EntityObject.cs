// Stand-in for the Dot.StreamObject ORM library, which cannot be had: a small replacement over
// SQLite (Mono.Data.Sqlite) with only the members the screen calls.
namespace Dot.StreamObject
{
	/// <summary>
	/// Base of every mapped entity. Mapped columns are public fields carrying AttributeMapping.
	/// </summary>
	public class EntityObject
	{
		/// <summary>
		/// True when the row was read from or written to the table.
		/// </summary>
		public bool Verified;
	}
}
