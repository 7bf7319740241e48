using System;

namespace Borland.Vcl
{
	/// <summary>
	/// The format FloatToStrF writes: ffGeneral gives the shortest form with up to Precision
	/// significant digits.
	/// </summary>
	public enum TFloatFormat
	{
		ffGeneral
	}

	/// <summary>
	/// How ExpandFileNameCase found a name. The order counts: callers compare with &lt; and &gt;.
	/// </summary>
	public enum TFilenameCaseMatch
	{
		mkNone,
		mkExactMatch,
		mkSingleMatch,
		mkAmbiguous
	}

	/// <summary>
	/// Separators handed to one call in place of the global ones.
	/// </summary>
	public struct TFormatSettings
	{
		public string DecimalSeparator;
		public string ThousandSeparator;
	}

	/// <summary>
	/// The silent exception that Abort raises.
	/// </summary>
	public class EAbort : Exception
	{
		public EAbort(string Message) : base(Message)
		{
		}
	}

	/// <summary>
	/// The languages of this system, as SysUtils.Languages returns them.
	/// </summary>
	public class TLanguages
	{
	}

	/// <summary>
	/// Marks an int return value that is an HRESULT.
	/// </summary>
	[AttributeUsage(AttributeTargets.ReturnValue)]
	public sealed class HRESULTAttribute : Attribute
	{
	}

	/// <summary>
	/// Marks an int return value that is a module handle.
	/// </summary>
	[AttributeUsage(AttributeTargets.ReturnValue)]
	public sealed class HMODULEAttribute : Attribute
	{
	}
}
