/// <summary>
/// Starts the program, as the Small Basic compiler's own start does.
/// </summary>
internal static class _Start
{
  [System.STAThread]
  internal static void Main()
  {
    _SmallBasicProgram._Main();
  }
}
