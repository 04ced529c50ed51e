/*
 * Holds one stored setting as four plain strings, each bound through BLToolkit's MapField to a
 * VST_* field so a mapper can fill it from a data source.
 */
namespace Bramelor.Application.Settings
{
	using BLToolkit.Mapping;

	public class SelnetecSetting
	{
		private string _name;
		private string _user;
		private string _namespace;
		private string _value;

		[MapField("VST_NAME")]
		public string Name
		{
			get { return _name;}
			set { _name = value; }
		}

		[MapField("VST_USER")]
		public string User
		{
			get { return _user;}
			set { _user = value; }
		}

		/// <summary>
		/// Namespace is filled from VST_ASSEMBLY_ID, not from a field matching its own name.
		/// </summary>
		[MapField("VST_ASSEMBLY_ID")]
		public string Namespace
		{
			get { return _namespace;}
			set { _namespace = value; }
		}

		[MapField("VST_VALUE")]
		public string Value
		{
			get { return _value;}
			set { _value = value; }
		}
	}
}
