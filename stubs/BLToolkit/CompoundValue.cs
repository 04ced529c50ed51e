// Stand-in for the BLToolkit data-access library: a key made of several values, equal to
// another when all its values are equal; a key of nulls has hash code 0.
using System;

namespace BLToolkit.Common
{
	public class CompoundValue
	{
		private readonly object[] _values;

		public CompoundValue(params object[] values)
		{
			_values = values;
		}

		public override bool Equals(object obj)
		{
			var other = obj as CompoundValue;
			if (other == null || other._values.Length != _values.Length)
				return false;
			for (int i = 0; i < _values.Length; i++)
				if (!Equals(_values[i], other._values[i]))
					return false;
			return true;
		}

		public override int GetHashCode()
		{
			int hash = 0;
			foreach (object value in _values)
				hash = hash * 31 + (value == null ? 0 : value.GetHashCode());
			return hash;
		}
	}
}
