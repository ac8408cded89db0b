/*
 * Marks a property or field with a type and an optional field name; it may appear several times on
 * one member and is not inherited.
 */
using System;

namespace Ixvirex
{
	/// <summary>
	/// 宣告一個欄位或變數其型別是工廠型別
	/// </summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
	public sealed class FactoryTypeAttribute : Attribute
	{
		public FactoryTypeAttribute(Type type, string fieldName = "")
		{
		}
	}
}
