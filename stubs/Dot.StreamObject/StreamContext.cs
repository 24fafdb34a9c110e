// Stand-in for the Dot.StreamObject ORM library, which cannot be had: a small replacement over
// SQLite (Mono.Data.Sqlite) with only the members the screen calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
	/// <summary>
	/// One connection to the database file DbName. Writeable work runs in a transaction that
	/// Commit and RollBack end and open anew; Close loses what was not committed.
	/// </summary>
	public class StreamContext
	{
		/// <summary>
		/// Values for the next QueryRows.Open on this context, by parameter name.
		/// </summary>
		public Hashtable Parameters = new Hashtable();
		private SqliteConnection _Connection;
		private SqliteTransaction _Transaction;

		public StreamContext(string DbName)
		{
			_Connection = new SqliteConnection("Data Source=" + DbName + ";FailIfMissing=True;Default Timeout=10");
			_Connection.Open();
		}

		public bool Writeable
		{
			get
			{
				return _Transaction != null;
			}
			set
			{
				if (value && _Transaction == null)
				{
					_Transaction = _Connection.BeginTransaction();
				}
			}
		}

		public void Commit()
		{
			_Transaction.Commit();
			_Transaction = _Connection.BeginTransaction();
		}

		public void RollBack()
		{
			_Transaction.Rollback();
			_Transaction = _Connection.BeginTransaction();
		}

		public void Close()
		{
			if (_Transaction != null)
			{
				_Transaction.Dispose();
				_Transaction = null;
			}
			_Connection.Close();
		}

		/// <summary>
		/// A command on this connection, inside the open transaction, with values as @p0, @p1, ...
		/// </summary>
		public SqliteCommand Command(string cSql, params object[] oValues)
		{
			SqliteCommand objCommand = _Connection.CreateCommand();
			objCommand.CommandText = cSql;
			objCommand.Transaction = _Transaction;
			foreach (object o in oValues)
			{
				Parameter(objCommand, o);
			}
			return objCommand;
		}

		public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject
		{
			return Retrieve(objCriteria).Cast<T>().ToList();
		}

		public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria)
		{
			return Retrieve(objCriteria).FirstOrDefault();
		}

		/// <summary>
		/// Reads the row with the entity's key into it and sets Verified when there is one.
		/// </summary>
		public void RetrieveEntity(EntityObject objEntity)
		{
			CriteriaRetrieve objCriteria = new CriteriaRetrieve(objEntity.GetType());
			Condition objCondition = objCriteria.NewCondition();
			foreach (AttributeMapping o in Keys(objCriteria.Mappings))
			{
				objCondition.Equals(o.ColumnName, Value(objEntity, o));
			}
			EntityObject objFound = RetrieveEntity(objCriteria);
			if (objFound != null)
			{
				foreach (AttributeMapping o in objCriteria.Mappings)
				{
					objEntity.GetType().GetField(o.Name).SetValue(objEntity, Value(objFound, o));
				}
				objEntity.Verified = true;
			}
		}

		/// <summary>
		/// Updates the row by its key when the entity is Verified, else inserts it.
		/// </summary>
		public void SaveChanges(EntityObject objEntity)
		{
			List<AttributeMapping> _Mappings = AttributeMapping.Of(objEntity.GetType());
			List<AttributeMapping> _Keys = Keys(_Mappings);
			using (SqliteCommand objCommand = Command(""))
			{
				List<string> _Parameters = _Mappings.ConvertAll(o => Parameter(objCommand, Value(objEntity, o)));
				List<string> _Columns = _Mappings.ConvertAll(o => o.ColumnName);
				if (objEntity.Verified)
				{
					objCommand.CommandText = "UPDATE " + _Mappings[0].TableName + " SET "
						+ string.Join(", ", _Columns.Select((o, i) => o + " = " + _Parameters[i]))
						+ " WHERE " + KeySql(objCommand, objEntity, _Keys);
				}
				else
				{
					objCommand.CommandText = "INSERT INTO " + _Mappings[0].TableName
						+ " (" + string.Join(", ", _Columns) + ") VALUES (" + string.Join(", ", _Parameters) + ")";
				}
				objCommand.ExecuteNonQuery();
			}
			objEntity.Verified = true;
		}

		public void DeleteEntity(EntityObject objEntity)
		{
			List<AttributeMapping> _Mappings = AttributeMapping.Of(objEntity.GetType());
			using (SqliteCommand objCommand = Command(""))
			{
				objCommand.CommandText = "DELETE FROM " + _Mappings[0].TableName + " WHERE " + KeySql(objCommand, objEntity, Keys(_Mappings));
				objCommand.ExecuteNonQuery();
			}
			objEntity.Verified = false;
		}

		private List<EntityObject> Retrieve(CriteriaRetrieve objCriteria)
		{
			List<EntityObject> _Entitys = new List<EntityObject>();
			using (SqliteCommand objCommand = Command(""))
			{
				objCommand.CommandText = objCriteria.ToSql(objCommand);
				using (SqliteDataReader objReader = objCommand.ExecuteReader())
				{
					while (objReader.Read())
					{
						EntityObject objEntity = (EntityObject) Activator.CreateInstance(objCriteria.EntityType);
						for (int i = 0; i < objCriteria.Mappings.Count; i++)
						{
							if (!objReader.IsDBNull(i))
							{
								System.Reflection.FieldInfo objField = objCriteria.EntityType.GetField(objCriteria.Mappings[i].Name);
								objField.SetValue(objEntity, Convert.ChangeType(objReader.GetValue(i), objField.FieldType, CultureInfo.InvariantCulture));
							}
						}
						objEntity.Verified = true;
						_Entitys.Add(objEntity);
					}
				}
			}
			return _Entitys;
		}

		/// <summary>
		/// The key columns among the mappings, as the table itself declares them.
		/// </summary>
		private List<AttributeMapping> Keys(List<AttributeMapping> _Mappings)
		{
			List<string> _Keys = new List<string>();
			using (SqliteCommand objCommand = Command("PRAGMA table_info(" + _Mappings[0].TableName + ")"))
			using (SqliteDataReader objReader = objCommand.ExecuteReader())
			{
				while (objReader.Read())
				{
					if (Convert.ToInt32(objReader["pk"]) > 0)
					{
						_Keys.Add((string) objReader["name"]);
					}
				}
			}
			return _Mappings.FindAll(o => _Keys.Contains(o.ColumnName));
		}

		private string KeySql(SqliteCommand objCommand, EntityObject objEntity, List<AttributeMapping> _Keys)
		{
			return string.Join(" AND ", _Keys.ConvertAll(o => o.ColumnName + " = " + Parameter(objCommand, Value(objEntity, o))));
		}

		internal static string Parameter(SqliteCommand objCommand, object oValue)
		{
			string cParameter = "@p" + objCommand.Parameters.Count;
			objCommand.Parameters.AddWithValue(cParameter, oValue);
			return cParameter;
		}

		private static object Value(EntityObject objEntity, AttributeMapping o)
		{
			return objEntity.GetType().GetField(o.Name).GetValue(objEntity);
		}
	}
}
