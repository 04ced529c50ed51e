namespace Bramelor.Application.Menu
{
	using BLToolkit.Mapping;

	/// <summary>
	/// A group of the menu read from the database; ParentCode is empty for a top-level group.
	/// </summary>
	public class MenuCommandGroup
	{
		private string _code;
		private string _name;
		private string _parentCode;

		[MapField("CODE")]
		public string Code
		{
			get { return _code; }
			set { _code = value; }
		}

		[MapField("NAME")]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		[MapField("PARENT_CODE")]
		public string ParentCode
		{
			get { return _parentCode; }
			set { _parentCode = value; }
		}
	}
}
