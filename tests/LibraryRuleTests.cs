/// <summary>
/// The rules of the Small Basic library replacement that the program rests on.
/// </summary>
public sealed class LibraryRuleTests
{
  [Xunit.Fact]
  public void PlusAddsNumbersAndJoinsAnythingElse()
  {
    // A default Primitive holds null text, so it prints as empty text and fails the number parse;
    // + then joins it as text.
    Microsoft.SmallBasic.Library.Primitive unset = default(Microsoft.SmallBasic.Library.Primitive);
    // Both sides parse as numbers, so 37.5 + 300 adds to 337.5, printed with invariant culture.
    Xunit.Assert.Equal("337.5", ((Microsoft.SmallBasic.Library.Primitive)37.5 + (Microsoft.SmallBasic.Library.Primitive)"300").ToString());
    Xunit.Assert.Equal("Down:      a", ((Microsoft.SmallBasic.Library.Primitive)"Down:      " + (Microsoft.SmallBasic.Library.Primitive)"a").ToString());
    Xunit.Assert.Equal("Up:  ", ((Microsoft.SmallBasic.Library.Primitive)"Up:  " + unset).ToString());
    // Minus reads unset as 0: 30 - 0 = 30, then 2 * 30 = 60.
    Xunit.Assert.Equal("60", ((Microsoft.SmallBasic.Library.Primitive)2.0 * ((Microsoft.SmallBasic.Library.Primitive)30.0 - unset)).ToString());
  }

  [Xunit.Fact]
  public void WriteLineCreatesAMissingFileAndOverwritesOneLineInPlace()
  {
    string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid() + ".txt");
    Microsoft.SmallBasic.Library.File.WriteLine(path, 3.0, "right");
    Xunit.Assert.Equal(new[] { "", "", "right" }, System.IO.File.ReadAllLines(path));
    Microsoft.SmallBasic.Library.File.WriteLine(path, 1.0, "down");
    Microsoft.SmallBasic.Library.File.WriteLine(path, 4.0, "up");
    Xunit.Assert.Equal(new[] { "down", "", "right", "up" }, System.IO.File.ReadAllLines(path));
    Xunit.Assert.Equal("", Microsoft.SmallBasic.Library.File.ReadLine(path, 5.0).ToString());
    System.IO.File.Delete(path);
  }
}
