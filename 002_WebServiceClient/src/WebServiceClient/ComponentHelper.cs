/*
 * Reads attributes through reflection: the first attribute of a given kind on a type, and the
 * attributes or Description text of the enum field whose numeric value equals a given enum value.
 * The enum lookups convert both the value and each public static field to Int64 and compare, so
 * every member sharing that value matches. A design-mode flag is computed once when the class is
 * initialized.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WebServiceClient
{
	[ComVisible(false)]
	public static class ComponentHelper
	{
		/// <summary>
		/// Set once by GetIsInDesignMode during type initialization and never recomputed
		/// afterwards.
		/// </summary>
		public readonly static bool IsInDesignMode = GetIsInDesignMode ();

		/// <summary>
		/// 指定された属性を取得します。
		/// </summary>
		/// <typeparam name="TAttribute">属性の型を表すATTribute型を継承した型。</typeparam>
		/// <param name="type">属性を取得するオブジェクトの型。</param>
		/// <returns>指定した属性が使用された場合はその属性。他の場合は null。</returns>
		public static TAttribute GetAttribute<TAttribute> (Type type) where TAttribute : Attribute
		{
			return GetAttribute<TAttribute> (type, false);
		}

		/// <summary>
		/// 指定された属性を取得します。
		/// </summary>
		/// <typeparam name="TAttribute">属性の型を表すATTribute型を継承した型。</typeparam>
		/// <param name="type">属性を取得するオブジェクトの型。</param>
		/// <param name="inherit">継承チェーンを検索する場合は true、検索しない場合は false。</param>
		/// <returns>指定した属性が使用された場合はその属性。他の場合は null。</returns>
		public static TAttribute GetAttribute<TAttribute> (Type type, bool inherit) where TAttribute : Attribute
		{
			// When several attributes match, only the first element of the returned array is used.
			object[] objs = type.GetCustomAttributes (typeof (TAttribute), inherit);
			if (objs != null && objs.Length > 0)
				return objs[0] as TAttribute;
			return null;
		}

		/// <summary>
		/// 指定されたEnum値を持つフィールドの属性を取得します。
		/// </summary>
		/// <param name="value">属性を取得するEnum値。</param>
		/// <returns>指定された値を持つフィールドの属性が使用された場合はその属性リスト。他の場合は null。</returns>
		public static List<Attribute> GetEnumFieldAttributes (Enum value)
		{
			return GetEnumFieldAttributes (value, false);
		}

		/// <summary>
		/// 指定されたEnum値を持つフィールドの属性を取得します。
		/// </summary>
		/// <param name="value">属性を取得するEnum値。</param>
		/// <param name="inherit">継承チェーンを検索する場合は true、検索しない場合は false。</param>
		/// <returns>指定された値を持つフィールドの属性が使用された場合はその属性リスト。他の場合は null。</returns>
		public static List<Attribute> GetEnumFieldAttributes (Enum value, bool inherit)
		{
			List<Attribute> attrs = new List<Attribute> ();
			Type type = value.GetType ();
			// ToString then Parse turns the value back into a boxed enum, and Int64 gives a common
			// type for enums with any underlying integer type; a ulong value above Int64.MaxValue
			// makes Convert.ToInt64 throw OverflowException.
			Int64 enumValue = Convert.ToInt64 (Enum.Parse (type, value.ToString ()));
			// An enum's public static fields are exactly its named members, so the instance field
			// that holds the value is not visited.
			foreach (FieldInfo field in type.GetFields (BindingFlags.Public | BindingFlags.Static | BindingFlags.GetField))
			{
				Int64 fieldValue = Convert.ToInt64 (field.GetValue (null));
				// For an enum with A = 1 and B = 1, passing either value matches both fields, and
				// the attributes of both are collected.
				if (enumValue == fieldValue)
				{
					string name = Enum.GetName (type, value);
					foreach (Attribute attr in field.GetCustomAttributes (inherit))
					{
						attrs.Add (attr);
					}
				}
			}
			// A value that matches no field, such as an unnamed flag combination, yields an empty
			// list.
			return attrs;
		}

		/// <summary>
		/// 指定されたEnum値を持つフィールドの DescriptionAttribute に書かれた説明を取得します。
		/// </summary>
		/// <param name="value">属性を取得するEnum値。</param>
		/// <returns>指定された値を持つフィールドの DescriptionAttribute が使用された場合はその説明文。他の場合は null。</returns>
		public static string GetEnumFieldDescription (Enum value)
		{
			return GetEnumFieldDescription (value, false);
		}

		/// <summary>
		/// 指定されたEnum値を持つフィールドの DescriptionAttribute に書かれた説明を取得します。
		/// </summary>
		/// <param name="value">属性を取得するEnum値。</param>
		/// <param name="inherit">継承チェーンを検索する場合は true、検索しない場合は false。</param>
		/// <returns>指定された値を持つフィールドの DescriptionAttribute が使用された場合はその説明文。他の場合は null。</returns>
		public static string GetEnumFieldDescription (Enum value, bool inherit)
		{
			Type type = value.GetType ();
			Int64 enumValue = Convert.ToInt64 (Enum.Parse (type, value.ToString ()));
			foreach (FieldInfo field in type.GetFields (BindingFlags.Public | BindingFlags.Static | BindingFlags.GetField))
			{
				Int64 fieldValue = Convert.ToInt64 (field.GetValue (null));
				if (enumValue == fieldValue)
				{
					string name = Enum.GetName (type, value);
					// The first DescriptionAttribute returns at once; a matching field without one
					// lets the search go on to later members with the same value.
					foreach (DescriptionAttribute attr in field.GetCustomAttributes (typeof (DescriptionAttribute), inherit))
						return attr.Description;
				}
			}
			// Reached when no field matches or no matching field has a DescriptionAttribute.
			return null;
		}

		private static bool GetIsInDesignMode ()
		{
			bool isInDesignMode = false;
			// The process-name check covers the case where the usage mode reports runtime while
			// the code is hosted inside the IDE process named DEVENV.
			if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
				isInDesignMode = true;
			else if (Process.GetCurrentProcess ().ProcessName.ToUpper ().Equals ("DEVENV"))
				isInDesignMode = true;
			return isInDesignMode;
		}
	}
}
