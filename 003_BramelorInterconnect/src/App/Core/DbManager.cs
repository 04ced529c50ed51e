namespace Bramelor.Interconnect.App.Core
{
	/// <summary>
	/// What the program's database work is done under.
	/// </summary>
	public static class DbManager
	{
		private static readonly HeaderContext _headerContext = new HeaderContext();

		public static HeaderContext HeaderContext
		{
			get { return _headerContext; }
		}
	}

	public class HeaderContext
	{
		/// <summary>
		/// The user the program was started as (the start's LoginInfo/User); who submits the rates.
		/// </summary>
		public string UserName { get; set; }
	}
}
