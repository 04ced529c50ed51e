namespace Bramelor.Application.Menu
{
	using BLToolkit.Mapping;

	/// <summary>
	/// A command of the menu read from the database: its entry point "type, assembly" and the code
	/// of the group holding it.
	/// </summary>
	public class MenuCommand
	{
		private string _entryPoint;
		private string _groupCode;

		[MapField("ENTRY_POINT")]
		public string EntryPoint
		{
			get { return _entryPoint; }
			set { _entryPoint = value; }
		}

		[MapField("GROUP_CODE")]
		public string GroupCode
		{
			get { return _groupCode; }
			set { _groupCode = value; }
		}
	}
}
