using System;

namespace Borland.Delphi
{
	/// <summary>
	/// Names the unit a class was declared in.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class TUnitNameAttribute : Attribute
	{
		public TUnitNameAttribute(string UnitName)
		{
			this.UnitName = UnitName;
		}

		public readonly string UnitName;
	}

	/// <summary>
	/// Marks a double parameter that stands for an Extended value.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	public sealed class ExtendedAttribute : Attribute
	{
	}

	/// <summary>
	/// Marks a parameter whose declared type is an alias of AliasType.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter)]
	public sealed class TAliasTypeAttribute : Attribute
	{
		public TAliasTypeAttribute(Type AliasType)
		{
			this.AliasType = AliasType;
		}

		public readonly Type AliasType;
	}

	/// <summary>
	/// The metaclass base: each class's MetaClass names the type it makes instances of.
	/// </summary>
	public class TClass
	{
		protected RuntimeTypeHandle FInstanceTypeHandle;

		public Type InstanceType()
		{
			return Type.GetTypeFromHandle(FInstanceTypeHandle);
		}
	}

	/// <summary>
	/// A single-byte string, its characters held as bytes of the system's ANSI code page.
	/// </summary>
	public struct AnsiString
	{
		public byte[] Data;
	}

	/// <summary>
	/// A fixed-point amount with four decimal places.
	/// </summary>
	public struct Currency
	{
		private readonly decimal FValue;

		public Currency(double Value)
		{
			FValue = Math.Round((decimal) Value, 4);
		}

		public string ToString(string Format, IFormatProvider Provider)
		{
			return FValue.ToString(Format, Provider);
		}
	}

	/// <summary>
	/// A 32-bit boolean: zero is false, anything else true.
	/// </summary>
	public struct LongBool
	{
		private readonly int FValue;

		private LongBool(int Value)
		{
			FValue = Value;
		}

		public static implicit operator LongBool(bool Value)
		{
			return new LongBool(Value ? -1 : 0);
		}

		public static implicit operator int(LongBool Value)
		{
			return Value.FValue;
		}
	}
}
