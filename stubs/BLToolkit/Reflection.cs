// Stand-in for the BLToolkit data-access library: member access by name. A TypeAccessor lists a
// type's public properties and fields; an abstract type is created as the subclass TypeFactory
// builds for it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using BLToolkit.Mapping;

namespace BLToolkit.Reflection
{
	public static class TypeHelper
	{
		public static bool IsNullable(Type type)
		{
			return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Nullable<>);
		}
	}

	public class MemberAccessor
	{
		private readonly MemberInfo _member;
		private readonly PropertyInfo _property;
		private readonly FieldInfo _field;

		internal MemberAccessor(MemberInfo member)
		{
			_member = member;
			_property = member as PropertyInfo;
			_field = member as FieldInfo;
			var mapField = GetAttribute<MapFieldAttribute>();
			MapName = mapField != null ? mapField.MapName : member.Name;
		}

		public string Name
		{
			get { return _member.Name; }
		}

		internal string MapName { get; private set; }

		internal Type Type
		{
			get { return _property != null ? _property.PropertyType : _field.FieldType; }
		}

		/// <summary>Public setter, not MapIgnore: the members mapping and change tracking use.</summary>
		internal bool IsMapped
		{
			get
			{
				bool writable = _property != null ? _property.GetSetMethod() != null : !_field.IsInitOnly;
				return writable && !IsDefined<MapIgnoreAttribute>();
			}
		}

		/// <summary>Null for a field.</summary>
		public PropertyDescriptor PropertyDescriptor
		{
			get { return _property == null ? null : TypeDescriptor.GetProperties(_property.DeclaringType)[Name]; }
		}

		public object GetValue(object obj)
		{
			return _property != null ? _property.GetValue(obj, null) : _field.GetValue(obj);
		}

		/// <summary>A property's non-public setter is used too.</summary>
		public void SetValue(object obj, object value)
		{
			if (_property != null)
				_property.GetSetMethod(true).Invoke(obj, new[] { value });
			else
				_field.SetValue(obj, value);
		}

		public bool IsDefined<T>() where T : Attribute
		{
			return Attribute.IsDefined(_member, typeof(T), true);
		}

		public T GetAttribute<T>() where T : Attribute
		{
			return (T)Attribute.GetCustomAttribute(_member, typeof(T), true);
		}
	}

	public class TypeAccessor : IEnumerable<MemberAccessor>
	{
		private static readonly Dictionary<Type, TypeAccessor> _accessors = new Dictionary<Type, TypeAccessor>();

		private readonly List<MemberAccessor> _members;
		private readonly Dictionary<string, MemberAccessor> _byName;

		private TypeAccessor(Type type)
		{
			const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance;
			_members = type.GetProperties(flags).Where(p => p.CanRead && p.GetIndexParameters().Length == 0)
				.Cast<MemberInfo>().Concat(type.GetFields(flags))
				.Select(m => new MemberAccessor(m)).ToList();
			_byName = new Dictionary<string, MemberAccessor>();
			Mapped = new Dictionary<string, MemberAccessor>(StringComparer.OrdinalIgnoreCase);
			foreach (MemberAccessor member in _members)
			{
				_byName[member.Name] = member;
				if (member.IsMapped)
					Mapped[member.MapName] = member;
			}
		}

		public static TypeAccessor GetAccessor(Type type)
		{
			lock (_accessors)
			{
				TypeAccessor accessor;
				if (!_accessors.TryGetValue(type, out accessor))
					_accessors.Add(type, accessor = new TypeAccessor(type));
				return accessor;
			}
		}

		/// <summary>An abstract type gives an instance of the subclass built for it.</summary>
		public static object CreateInstance(Type type)
		{
			if (type.IsAbstract)
				type = TypeFactory.GetImplementation(type);
			return Activator.CreateInstance(type, true);
		}

		public MemberAccessor this[string memberName]
		{
			get { return _byName[memberName]; }
		}

		/// <summary>The mapped members by mapped name, ignoring case.</summary>
		internal Dictionary<string, MemberAccessor> Mapped { get; private set; }

		public IEnumerator<MemberAccessor> GetEnumerator()
		{
			return _members.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
