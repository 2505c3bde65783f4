/// <summary>
/// Each test starts the program's own _Main, as _Start does, with a map file it writes beside the
/// program, does a user's steps in the real window once it is idle, then closes the window.
/// </summary>
public sealed class ProgramTests
{
  private static readonly string directory = System.IO.Path.GetDirectoryName(typeof(_SmallBasicProgram).Assembly.Location);
  private static readonly string mapFile = System.IO.Path.Combine(ProgramTests.directory, "gesture_map.txt");

  [Xunit.Fact]
  public void StartShowsTheMainPage()
  {
    ProgramTests.WriteMap("s", "a", "d", "w");
    ProgramTests.Run(form =>
    {
      Xunit.Assert.Equal("Hand gesture recogination", form.Text);
      Xunit.Assert.Equal(new System.Drawing.Size(600, 400), form.ClientSize);
      System.Windows.Forms.Control heading = form.Controls[0];
      Xunit.Assert.Equal("Hand gesture recogination system", heading.Text);
      Xunit.Assert.Equal(System.Drawing.Color.Blue, heading.ForeColor);
      Xunit.Assert.Equal(new System.Drawing.Rectangle(200, 133, 200, 40), ProgramTests.Button(form, "Run", 0).Bounds);
      Xunit.Assert.Equal(new System.Drawing.Rectangle(200, 267, 200, 40), ProgramTests.Button(form, "Settings", 0).Bounds);
    });
  }

  [Xunit.Fact]
  public void SettingsShowsTheKeysOfTheMapFile()
  {
    ProgramTests.WriteMap("s", "a", "d", "w");
    ProgramTests.Run(form =>
    {
      ProgramTests.Click(form, "Settings", 0);
      Xunit.Assert.Equal("Settings", form.Text);
      Xunit.Assert.Equal(new[] { "Configure hand gestures", "Press key and click set", "Gesture:   Action", "Down:      s", "Left:         a", "Right:       d", "Up:           w", "Set", "Set", "Set", "Set", "   Ok   ", "Cancel" }, ProgramTests.Texts(form));
      // The hint is drawn at the rows' width on the very first opening.
      Xunit.Assert.Equal(300, form.Controls[1].Width);
    });
  }

  [Xunit.Fact]
  public void SetShowsTheLastKeyInItsRowOnly()
  {
    ProgramTests.WriteMap("s", "a", "d", "w");
    ProgramTests.Run(form =>
    {
      ProgramTests.Click(form, "Settings", 0);
      ProgramTests.PressKey(form, System.Windows.Forms.Keys.A);
      ProgramTests.Click(form, "Set", 0);
      Xunit.Assert.Equal("Down:      a", form.Controls[3].Text);
      // An arrow key pressed while a button has the focus is taken too.
      ProgramTests.Button(form, "Set", 1).Focus();
      ProgramTests.PressKey(form, System.Windows.Forms.Keys.Left);
      ProgramTests.Click(form, "Set", 1);
      Xunit.Assert.Equal(new[] { "Down:      a", "Left:         left", "Right:       d", "Up:           w" }, ProgramTests.Texts(form).GetRange(3, 4));
    });
  }

  [Xunit.Fact]
  public void OkWritesTheKeysAndReturnsToTheMainPage()
  {
    ProgramTests.WriteMap("s", "a", "d", "w");
    ProgramTests.Run(form =>
    {
      ProgramTests.Click(form, "Settings", 0);
      ProgramTests.PressKey(form, System.Windows.Forms.Keys.Space);
      ProgramTests.Click(form, "Set", 3);
      ProgramTests.Click(form, "   Ok   ", 0);
      Xunit.Assert.Equal(new[] { "s", "a", "d", "space" }, System.IO.File.ReadAllLines(ProgramTests.mapFile));
      Xunit.Assert.Equal("Hand gesture recogination", form.Text);
    });
  }

  [Xunit.Fact]
  public void CancelLeavesTheFileAndReturnsToTheMainPage()
  {
    ProgramTests.WriteMap("s", "a", "d", "w");
    ProgramTests.Run(form =>
    {
      ProgramTests.Click(form, "Settings", 0);
      ProgramTests.PressKey(form, System.Windows.Forms.Keys.Space);
      ProgramTests.Click(form, "Set", 3);
      ProgramTests.Click(form, "Cancel", 0);
      Xunit.Assert.Equal(new[] { "s", "a", "d", "w" }, System.IO.File.ReadAllLines(ProgramTests.mapFile));
      Xunit.Assert.Equal(new[] { "Hand gesture recogination system", "Run", "Settings" }, ProgramTests.Texts(form));
      // The cancelled key is not shown when the page opens again.
      ProgramTests.Click(form, "Settings", 0);
      Xunit.Assert.Equal("Up:           w", form.Controls[6].Text);
    });
  }

  [Xunit.Fact]
  public void RunStartsTheGestureAppInTheProgramFolder()
  {
    ProgramTests.WriteMap("s", "a", "d", "w");
    ProgramTests.Run(form =>
    {
      ProgramTests.Click(form, "Run", 0);
    });
    Xunit.Assert.Equal(new[] { "down: s", "left: a", "right: d", "up: w" }, ProgramTests.ReadLog());
  }

  [Xunit.Fact]
  public void MissingMapFileGivesEmptyKeys()
  {
    System.IO.File.Delete(ProgramTests.mapFile);
    ProgramTests.Run(form =>
    {
      ProgramTests.Click(form, "Run", 0);
      ProgramTests.Click(form, "Settings", 0);
      Xunit.Assert.Equal(new[] { "Down:      ", "Left:         ", "Right:       ", "Up:           " }, ProgramTests.Texts(form).GetRange(3, 4));
    });
    Xunit.Assert.Equal(new[] { "down: ", "left: ", "right: ", "up: " }, ProgramTests.ReadLog());
  }

  [Xunit.Fact]
  public void ClosingTheWindowEndsTheProgram()
  {
    ProgramTests.WriteMap("s", "a", "d", "w");
    ProgramTests.Run(form =>
    {
    });
  }

  private static void WriteMap(params string[] keys)
  {
    System.IO.File.WriteAllLines(ProgramTests.mapFile, keys);
  }

  /// <summary>
  /// Runs _Main on a thread of its own, with its fields unset as at a fresh start, does the steps
  /// once the window is idle, then closes the window, and fails unless _Main then returns.
  /// </summary>
  private static void Run(System.Action<System.Windows.Forms.Form> steps)
  {
    foreach (System.Reflection.FieldInfo field in typeof(_SmallBasicProgram).GetFields(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static))
    {
      field.SetValue(null, null);
    }
    System.IO.File.Delete(System.IO.Path.Combine(ProgramTests.directory, "runapp.log"));
    System.Exception failure = null;
    System.EventHandler idle = null;
    idle = (sender, e) =>
    {
      System.Windows.Forms.Application.Idle -= idle;
      try
      {
        steps(Microsoft.SmallBasic.Library.GraphicsWindow.form);
      }
      catch (System.Exception exception)
      {
        failure = exception;
      }
      Microsoft.SmallBasic.Library.GraphicsWindow.form.Close();
    };
    System.Threading.Thread thread = new System.Threading.Thread(() =>
    {
      System.Windows.Forms.Application.Idle += idle;
      _SmallBasicProgram._Main();
    });
    thread.SetApartmentState(System.Threading.ApartmentState.STA);
    thread.Start();
    bool ended = thread.Join(30000);
    Microsoft.SmallBasic.Library.Controls.ButtonClicked -= _SmallBasicProgram.onbuttonclick;
    if (failure != null)
    {
      System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
    }
    Xunit.Assert.True(ended, "the program did not end when its window was closed");
  }

  /// <summary>
  /// Waits for the gesture app stand-in to write its log, and gives its lines.
  /// </summary>
  private static string[] ReadLog()
  {
    string log = System.IO.Path.Combine(ProgramTests.directory, "runapp.log");
    for (int wait = 0; wait < 100 && (!System.IO.File.Exists(log) || System.IO.File.ReadAllLines(log).Length < 4); wait++)
    {
      System.Threading.Thread.Sleep(100);
    }
    return System.IO.File.ReadAllLines(log);
  }

  private static System.Windows.Forms.Button Button(System.Windows.Forms.Form form, string text, int index)
  {
    return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Where(System.Linq.Enumerable.OfType<System.Windows.Forms.Button>(form.Controls), button => button.Text == text))[index];
  }

  /// <summary>
  /// Clicks the button as the mouse does, which first gives it the focus.
  /// </summary>
  private static void Click(System.Windows.Forms.Form form, string text, int index)
  {
    System.Windows.Forms.Button button = ProgramTests.Button(form, text, index);
    button.Focus();
    button.PerformClick();
  }

  private static System.Collections.Generic.List<string> Texts(System.Windows.Forms.Form form)
  {
    return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(System.Linq.Enumerable.OfType<System.Windows.Forms.Control>(form.Controls), control => control.Text));
  }

  /// <summary>
  /// Hands a key press, as the message loop does, to the window or to the button in it that has
  /// the focus; while the focus is anywhere else, the key does not reach the window.
  /// </summary>
  private static void PressKey(System.Windows.Forms.Form form, System.Windows.Forms.Keys key)
  {
    foreach (System.Windows.Forms.Control focused in System.Linq.Enumerable.Concat(new System.Windows.Forms.Control[] { form }, System.Linq.Enumerable.OfType<System.Windows.Forms.Control>(form.Controls)))
    {
      if (focused.Focused)
      {
        System.Windows.Forms.Message message = System.Windows.Forms.Message.Create(focused.Handle, 0x100, (System.IntPtr)key, System.IntPtr.Zero);
        focused.PreProcessMessage(ref message);
      }
    }
  }
}
