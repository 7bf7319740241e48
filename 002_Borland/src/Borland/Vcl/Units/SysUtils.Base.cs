using System;
using System.IO;
using System.Text;
using System.Globalization;
using System.Runtime.InteropServices;
using Borland.Vcl;

namespace Borland.Vcl.Units
{
	/// <summary>
	/// The globals of SysUtils, the conversions between numbers and text, and the wide string
	/// routines that the path and case calls rest on.
	/// </summary>
	public sealed partial class SysUtils
	{
		public static char PathDelim;
		public static char DriveDelim;
		public static char PathSep;

		public static string DecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
		public static string ThousandSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;

		public static int Win32Platform;
		public static int Win32MajorVersion;
		public static int Win32MinorVersion;
		public static int Win32BuildNumber;
		public static string Win32CSDVersion = "";

		internal static TLanguages FLanguages;

		static SysUtils()
		{
			InitFileChars();
			InitPlatformId();
		}

		/// <summary>
		/// Reads S with DecimalSeparator as its decimal point. Empty or non-numeric text throws
		/// FormatException.
		/// </summary>
		public static double StrToFloat([In] string S)
		{
			NumberFormatInfo formatInfo = CultureInfo.CurrentCulture.NumberFormat.Clone() as NumberFormatInfo;
			formatInfo.NumberDecimalSeparator = DecimalSeparator;
			formatInfo.NumberGroupSeparator = ThousandSeparator;
			return double.Parse(S, NumberStyles.Float, formatInfo);
		}

		/// <summary>
		/// ffGeneral: the shortest form with up to Precision significant digits, so 2.5 gives
		/// "2.5". Digits is not used by ffGeneral.
		/// </summary>
		public static string FloatToStrF([Borland.Delphi.Extended] double Value, TFloatFormat Format, int Precision, int Digits)
		{
			NumberFormatInfo formatInfo = CultureInfo.CurrentCulture.NumberFormat.Clone() as NumberFormatInfo;
			formatInfo.NumberDecimalSeparator = DecimalSeparator;
			return Value.ToString("G" + Precision.ToString(CultureInfo.InvariantCulture), formatInfo);
		}

		/// <summary>
		/// Returns 0 on success, else the HRESULT of the failure.
		/// </summary>
		public static int FileSetAttr([In] string FileName, int Attr)
		{
			int result = 0;
			try
			{
				File.SetAttributes(FileName, (FileAttributes) Attr);
			}
			catch (System.Exception E)
			{
				result = Marshal.GetHRForException(E);
			}
			return result;
		}

		public static int WideCompareStr([In] string S1, [In] string S2)
		{
			return string.Compare(S1, S2, false);
		}

		public static string WideLowerCase([In] string S)
		{
			return S.ToLower();
		}

		public static string WideUpperCase([In] string S)
		{
			return S.ToUpper();
		}

		/// <summary>
		/// Each '%' and the letter after it stand for the next of Args as text; "%%" is a percent
		/// sign.
		/// </summary>
		public static string Format([In] string Format, object[] Args)
		{
			StringBuilder result = new StringBuilder();
			int arg = 0;
			for (int i = 0; i < Format.Length; i++)
			{
				if (Format[i] == '%' && i + 1 < Format.Length)
				{
					i = i + 1;
					result.Append(Format[i] == '%' ? "%" : Convert.ToString(Args[arg++]));
				}
				else
				{
					result.Append(Format[i]);
				}
			}
			return result.ToString();
		}
	}
}
