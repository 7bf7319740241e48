namespace localhost1.Units {
  /// <summary>
  /// The unit localhost1.WebService1. Its class constructor is the unit's initialization, which
  /// TWebService1 runs before first use; the unit has nothing to initialize.
  /// </summary>
  public sealed class WebService1 {
  }
}
