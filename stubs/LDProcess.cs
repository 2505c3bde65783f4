// Replacement for the LitDev extension's LDProcess, which no package registry serves: only Start,
// the one member that src/_SmallBasicProgram.cs calls.
namespace LitDev
{
  public static class LDProcess
  {
    /// <summary>
    /// Starts the file at path with workingDirectory as its working directory, and returns without
    /// waiting for it to end.
    /// </summary>
    public static void Start(Microsoft.SmallBasic.Library.Primitive path, Microsoft.SmallBasic.Library.Primitive workingDirectory)
    {
      System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo(path.ToString());
      start.WorkingDirectory = workingDirectory.ToString();
      start.UseShellExecute = false;
      System.Diagnostics.Process.Start(start);
    }
  }
}
