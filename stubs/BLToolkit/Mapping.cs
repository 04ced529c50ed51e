// Stand-in for the BLToolkit data-access library: mapping between objects and between data rows
// and objects. A member maps under its MapField name, else its own name; MapIgnore leaves it out.
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using BLToolkit.EditableObjects;
using BLToolkit.Reflection;

namespace BLToolkit.Mapping
{
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class MapFieldAttribute : Attribute
	{
		public MapFieldAttribute(string mapName)
		{
			MapName = mapName;
		}

		public string MapName { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class MapIgnoreAttribute : Attribute
	{
	}

	public static class Map
	{
		/// <summary>Copies the members both objects map under the same name; returns dest.</summary>
		public static object ObjectToObject(object source, object dest)
		{
			TypeAccessor from = TypeAccessor.GetAccessor(source.GetType());
			TypeAccessor to = TypeAccessor.GetAccessor(dest.GetType());
			BeginMapping(dest);
			foreach (MemberAccessor member in from.Mapped.Values)
			{
				MemberAccessor target;
				if (to.Mapped.TryGetValue(member.MapName, out target))
					target.SetValue(dest, ConvertTo(member.GetValue(source), target.Type));
			}
			EndMapping(dest);
			return dest;
		}

		/// <summary>A new object of destType with source's values.</summary>
		public static object ObjectToObject(object source, Type destType)
		{
			return ObjectToObject(source, TypeAccessor.CreateInstance(destType));
		}

		public static T ObjectToObject<T>(object source)
		{
			return (T)ObjectToObject(source, typeof(T));
		}

		/// <summary>Adds to dest a copy of each item of source, made as destObjectType.</summary>
		public static IList ListToList(ICollection source, IList dest, Type destObjectType)
		{
			foreach (object item in source)
				dest.Add(ObjectToObject(item, destObjectType));
			return dest;
		}

		internal static object RecordToObject(IDataRecord record, Type type)
		{
			object result = TypeAccessor.CreateInstance(type);
			TypeAccessor accessor = TypeAccessor.GetAccessor(result.GetType());
			BeginMapping(result);
			for (int i = 0; i < record.FieldCount; i++)
			{
				MemberAccessor member;
				if (accessor.Mapped.TryGetValue(record.GetName(i), out member))
					member.SetValue(result, ConvertTo(record.GetValue(i), member.Type));
			}
			EndMapping(result);
			return result;
		}

		private static void BeginMapping(object dest)
		{
			var editable = dest as EditableObject;
			if (editable != null)
				editable.IsInMapping = true;
		}

		/// <summary>Mapped values are the object's accepted state.</summary>
		private static void EndMapping(object dest)
		{
			var editable = dest as EditableObject;
			if (editable != null)
			{
				editable.IsInMapping = false;
				editable.AcceptChanges();
			}
		}

		/// <summary>
		/// A database or member value as type: null and DBNull give null or the type's default,
		/// other values are converted (e.g. an Oracle NUMBER's decimal to int).
		/// </summary>
		internal static object ConvertTo(object value, Type type)
		{
			if (value == null || value is DBNull)
				return type.IsValueType && !TypeHelper.IsNullable(type) ? Activator.CreateInstance(type) : null;
			Type underlying = Nullable.GetUnderlyingType(type) ?? type;
			if (underlying.IsInstanceOfType(value))
				return value;
			if (underlying.IsEnum)
				return Enum.ToObject(underlying, System.Convert.ChangeType(value, Enum.GetUnderlyingType(underlying), CultureInfo.InvariantCulture));
			return System.Convert.ChangeType(value, underlying, CultureInfo.InvariantCulture);
		}
	}
}
