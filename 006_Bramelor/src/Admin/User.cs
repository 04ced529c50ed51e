/*
 * Holds one user row for BLToolkit, whose attributes tie each property to a database column.
 */
using BLToolkit.Mapping;
using BLToolkit.DataAccess;

namespace Bramelor.Admin
{
	public class User
	{
        private string _UserName;
		/// <summary>
		/// Marked as primary key, so BLToolkit's key-based lookups and updates pick the row by
		/// USERNAME.
		/// </summary>
		[MapField("USERNAME"), PrimaryKey]
		public string UserName { get { return _UserName; } set { _UserName = value; } }

        private string _Password;
		/// <summary>
		/// Has no MapField, so it binds under its own property name.
		/// </summary>
		public string Password { get { return _Password; } set { _Password = value; } }

		private string _HasObjects;
		[MapField("HAVE_OBJECTS")]
		public string HasObjects { get { return _HasObjects; } set { _HasObjects = value; } }

		private string _LockStatus;
		[MapField("LOCK_STATUS")]
		public string LockStatus { get { return _LockStatus; } set { _LockStatus = value; } }
	}
}
