// Stand-in for the BLToolkit data-access library: builds at run time, with Reflection.Emit, the
// subclass of an abstract type. An abstract property gets a field behind it (an EditableObject
// hears of each change through OnPropertyChanged); an abstract method of a DataAccessor gets a
// body that hands its arguments to DataAccessor.ExecuteMethod and takes back the result and the
// out/ref values.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using BLToolkit.DataAccess;
using BLToolkit.EditableObjects;

namespace BLToolkit.Reflection
{
	internal static class TypeFactory
	{
		private static readonly Dictionary<Type, Type> _types = new Dictionary<Type, Type>();
		private static ModuleBuilder _module;

		public static Type GetImplementation(Type type)
		{
			lock (_types)
			{
				Type result;
				if (!_types.TryGetValue(type, out result))
					_types.Add(type, result = Build(type));
				return result;
			}
		}

		private static Type Build(Type baseType)
		{
			if (_module == null)
				_module = AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("BLToolkit.Generated"), AssemblyBuilderAccess.Run)
					.DefineDynamicModule("BLToolkit.Generated");
			TypeBuilder type = _module.DefineType("BLToolkit.Generated." + baseType.Name + "_" + _types.Count,
				TypeAttributes.Public | TypeAttributes.Class, baseType);

			ConstructorInfo baseCtor = baseType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			ILGenerator ctor = type.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, Type.EmptyTypes).GetILGenerator();
			ctor.Emit(OpCodes.Ldarg_0);
			ctor.Emit(OpCodes.Call, baseCtor);
			ctor.Emit(OpCodes.Ret);

			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			foreach (PropertyInfo property in baseType.GetProperties(all))
				if ((property.GetGetMethod(true) ?? property.GetSetMethod(true)).IsAbstract)
					ImplementProperty(type, property);

			// Other abstract methods are left as they are, and building the type fails.
			List<MethodInfo> methods = !typeof(DataAccessor).IsAssignableFrom(baseType) ? new List<MethodInfo>()
				: baseType.GetMethods(all).Where(m => m.IsAbstract && !m.IsSpecialName).ToList();
			FieldBuilder methodsField = type.DefineField("_methods", typeof(MethodInfo[]), FieldAttributes.Private | FieldAttributes.Static);
			for (int i = 0; i < methods.Count; i++)
				ImplementMethod(type, methods[i], methodsField, i);

			Type result = type.CreateType();
			result.GetField("_methods", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, methods.ToArray());
			return result;
		}

		private static MethodBuilder DefineOverride(TypeBuilder type, MethodInfo method)
		{
			MethodAttributes access = method.Attributes & MethodAttributes.MemberAccessMask;
			if (access == MethodAttributes.FamORAssem)
				access = MethodAttributes.Family;
			MethodBuilder result = type.DefineMethod(method.Name, access | MethodAttributes.Virtual | MethodAttributes.HideBySig,
				method.ReturnType, method.GetParameters().Select(p => p.ParameterType).ToArray());
			type.DefineMethodOverride(result, method);
			// The override keeps the parameters' names, as callers find its arguments by them.
			foreach (ParameterInfo parameter in method.GetParameters())
				result.DefineParameter(parameter.Position + 1, parameter.Attributes, parameter.Name);
			return result;
		}

		private static void ImplementProperty(TypeBuilder type, PropertyInfo property)
		{
			FieldBuilder field = type.DefineField("_" + property.Name, property.PropertyType, FieldAttributes.Private);
			MethodInfo getter = property.GetGetMethod(true);
			if (getter != null)
			{
				ILGenerator il = DefineOverride(type, getter).GetILGenerator();
				il.Emit(OpCodes.Ldarg_0);
				il.Emit(OpCodes.Ldfld, field);
				il.Emit(OpCodes.Ret);
			}
			MethodInfo setter = property.GetSetMethod(true);
			if (setter != null)
			{
				ILGenerator il = DefineOverride(type, setter).GetILGenerator();
				Label end = il.DefineLabel();
				bool notify = typeof(EditableObject).IsAssignableFrom(type.BaseType);
				if (notify)
				{
					// An unchanged value is no change.
					il.Emit(OpCodes.Ldarg_0);
					il.Emit(OpCodes.Ldfld, field);
					il.Emit(OpCodes.Box, property.PropertyType);
					il.Emit(OpCodes.Ldarg_1);
					il.Emit(OpCodes.Box, property.PropertyType);
					il.Emit(OpCodes.Call, typeof(object).GetMethod("Equals", new[] { typeof(object), typeof(object) }));
					il.Emit(OpCodes.Brtrue, end);
				}
				il.Emit(OpCodes.Ldarg_0);
				il.Emit(OpCodes.Ldarg_1);
				il.Emit(OpCodes.Stfld, field);
				if (notify)
				{
					il.Emit(OpCodes.Ldarg_0);
					il.Emit(OpCodes.Ldstr, property.Name);
					il.Emit(OpCodes.Callvirt, typeof(EditableObject).GetMethod("OnPropertyChanged", BindingFlags.Instance | BindingFlags.NonPublic));
				}
				il.MarkLabel(end);
				il.Emit(OpCodes.Ret);
			}
		}

		private static void ImplementMethod(TypeBuilder type, MethodInfo method, FieldInfo methodsField, int index)
		{
			ParameterInfo[] parameters = method.GetParameters();
			ILGenerator il = DefineOverride(type, method).GetILGenerator();
			LocalBuilder args = il.DeclareLocal(typeof(object[]));
			il.Emit(OpCodes.Ldc_I4, parameters.Length);
			il.Emit(OpCodes.Newarr, typeof(object));
			il.Emit(OpCodes.Stloc, args);
			for (int i = 0; i < parameters.Length; i++)
			{
				Type parameterType = parameters[i].ParameterType;
				Type valueType = parameterType.IsByRef ? parameterType.GetElementType() : parameterType;
				il.Emit(OpCodes.Ldloc, args);
				il.Emit(OpCodes.Ldc_I4, i);
				il.Emit(OpCodes.Ldarg, i + 1);
				if (parameterType.IsByRef)
					il.Emit(OpCodes.Ldobj, valueType);
				il.Emit(OpCodes.Box, valueType);
				il.Emit(OpCodes.Stelem_Ref);
			}
			il.Emit(OpCodes.Ldarg_0);
			il.Emit(OpCodes.Ldsfld, methodsField);
			il.Emit(OpCodes.Ldc_I4, index);
			il.Emit(OpCodes.Ldelem_Ref);
			il.Emit(OpCodes.Ldloc, args);
			il.Emit(OpCodes.Call, typeof(DataAccessor).GetMethod("ExecuteMethod", BindingFlags.Instance | BindingFlags.NonPublic));
			for (int i = 0; i < parameters.Length; i++)
			{
				if (!parameters[i].ParameterType.IsByRef)
					continue;
				Type valueType = parameters[i].ParameterType.GetElementType();
				il.Emit(OpCodes.Ldarg, i + 1);
				il.Emit(OpCodes.Ldloc, args);
				il.Emit(OpCodes.Ldc_I4, i);
				il.Emit(OpCodes.Ldelem_Ref);
				il.Emit(OpCodes.Unbox_Any, valueType);
				il.Emit(OpCodes.Stobj, valueType);
			}
			if (method.ReturnType == typeof(void))
				il.Emit(OpCodes.Pop);
			else
				il.Emit(OpCodes.Unbox_Any, method.ReturnType);
			il.Emit(OpCodes.Ret);
		}
	}
}
