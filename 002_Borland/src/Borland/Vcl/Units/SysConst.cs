namespace Borland.Vcl.Units
{
	/// <summary>
	/// Resource strings of the unit Borland.Vcl.SysConst, looked up by
	/// Borland.Delphi.Units.System.ResourceString.
	/// </summary>
	public sealed class SysConst
	{
		public const string SOperationAborted = "Operation aborted";
		public const string SThreadingModel = "The current thread is not in the %s threading model";
	}
}
