using BLToolkit.Mapping;

namespace Bramelor.Admin
{
	public class Role
	{
		private string _RoleName;
		/// <summary>
		/// The role procedures and the command query return the name in a ROLE column.
		/// </summary>
		[MapField("ROLE")]
		public string RoleName { get { return _RoleName; } set { _RoleName = value; } }
	}
}
