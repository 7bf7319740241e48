namespace WebForm1.Units {
  /// <summary>
  /// The unit WebForm1. Its class constructor is the unit's initialization, which TWebForm1 runs
  /// before first use; the unit has nothing to initialize.
  /// </summary>
  public sealed class WebForm1 {
  }
}
