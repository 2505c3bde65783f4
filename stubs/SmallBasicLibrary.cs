// Replacement for the Small Basic library, which no package registry serves: only the members that
// src/_SmallBasicProgram.cs calls, written from those calls, on a real Windows Forms window.
namespace Microsoft.SmallBasic.Library
{
  /// <summary>
  /// The method that an event such as Controls.ButtonClicked calls.
  /// </summary>
  public delegate void SmallBasicCallback();

  /// <summary>
  /// A value that is text, read as a number wherever the text is one. An unset value is empty text
  /// and reads as 0.
  /// </summary>
#pragma warning disable 660, 661 // == gives a Primitive for ConvertToBoolean; Equals is never called.
  public struct Primitive
#pragma warning restore 660, 661
  {
    private readonly string text;

    private Primitive(string text)
    {
      this.text = text;
    }

    public static implicit operator Primitive(string text)
    {
      return new Primitive(text);
    }

    public static implicit operator Primitive(double number)
    {
      return new Primitive(number.ToString(System.Globalization.CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Adds two numbers, and joins anything else as text.
    /// </summary>
    public static Primitive operator +(Primitive left, Primitive right)
    {
      double x;
      double y;
      if (left.TryGetNumber(out x) && right.TryGetNumber(out y))
      {
        return x + y;
      }
      return left.ToString() + right.ToString();
    }

    public static Primitive operator -(Primitive left, Primitive right)
    {
      return left.ToNumber() - right.ToNumber();
    }

    public static Primitive operator *(Primitive left, Primitive right)
    {
      return left.ToNumber() * right.ToNumber();
    }

    public static Primitive operator /(Primitive left, Primitive right)
    {
      return left.ToNumber() / right.ToNumber();
    }

    /// <summary>
    /// Gives "True" when both values hold the same text, else "False".
    /// </summary>
    public static Primitive operator ==(Primitive left, Primitive right)
    {
      return left.ToString() == right.ToString() ? "True" : "False";
    }

    public static Primitive operator !=(Primitive left, Primitive right)
    {
      return left.ToString() != right.ToString() ? "True" : "False";
    }

    public static bool ConvertToBoolean(Primitive value)
    {
      return string.Equals(value.ToString(), "True", System.StringComparison.OrdinalIgnoreCase);
    }

    public override string ToString()
    {
      return this.text ?? "";
    }

    internal double ToNumber()
    {
      double number;
      this.TryGetNumber(out number);
      return number;
    }

    private bool TryGetNumber(out double number)
    {
      return double.TryParse(this.text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number);
    }
  }

  public static class Program
  {
    /// <summary>
    /// The folder that holds the program, wherever it is started from.
    /// </summary>
    public static Primitive Directory
    {
      get
      {
        return System.IO.Path.GetDirectoryName(typeof(Program).Assembly.Location);
      }
    }
  }

  public static class Text
  {
    public static Primitive ConvertToLowerCase(Primitive text)
    {
      return text.ToString().ToLowerInvariant();
    }
  }

  /// <summary>
  /// Reads and writes text files one numbered line at a time; line 1 is the first.
  /// </summary>
  public static class File
  {
    /// <summary>
    /// Gives the line, or empty text when the file or the line is missing.
    /// </summary>
    public static Primitive ReadLine(Primitive filePath, Primitive lineNumber)
    {
      string[] lines = System.IO.File.Exists(filePath.ToString()) ? System.IO.File.ReadAllLines(filePath.ToString()) : new string[0];
      int index = (int)lineNumber.ToNumber() - 1;
      return index < lines.Length ? lines[index] : "";
    }

    /// <summary>
    /// Overwrites the line in place, and creates the file or the lines before it as needed.
    /// </summary>
    public static void WriteLine(Primitive filePath, Primitive lineNumber, Primitive contents)
    {
      System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
      if (System.IO.File.Exists(filePath.ToString()))
      {
        lines.AddRange(System.IO.File.ReadAllLines(filePath.ToString()));
      }
      int index = (int)lineNumber.ToNumber() - 1;
      while (lines.Count <= index)
      {
        lines.Add("");
      }
      lines[index] = contents.ToString();
      System.IO.File.WriteAllLines(filePath.ToString(), lines);
    }
  }

  public static class TextWindow
  {
    /// <summary>
    /// Waits for a key only while the text window is shown. This program never shows it, so this
    /// returns at once.
    /// </summary>
    public static void PauseIfVisible()
    {
    }
  }

  /// <summary>
  /// The one graphics window: text drawn in it is a label, and Controls adds its buttons.
  /// </summary>
  public static class GraphicsWindow
  {
    internal static Window form;
    private static System.Drawing.Color brushColor = System.Drawing.Color.SlateBlue;
    private static float fontSize = 12;
    private static Primitive lastKey;

    public static Primitive Title
    {
      set
      {
        GraphicsWindow.form.Text = value.ToString();
      }
    }

    /// <summary>
    /// The width of the window's drawing area.
    /// </summary>
    public static Primitive Width
    {
      set
      {
        GraphicsWindow.form.ClientSize = new System.Drawing.Size(GraphicsWindow.ToPixels(value), GraphicsWindow.form.ClientSize.Height);
      }
    }

    /// <summary>
    /// The height of the window's drawing area.
    /// </summary>
    public static Primitive Height
    {
      set
      {
        GraphicsWindow.form.ClientSize = new System.Drawing.Size(GraphicsWindow.form.ClientSize.Width, GraphicsWindow.ToPixels(value));
      }
    }

    /// <summary>
    /// The colour, by name, of the text drawn from now on.
    /// </summary>
    public static Primitive BrushColor
    {
      set
      {
        GraphicsWindow.brushColor = System.Drawing.Color.FromName(value.ToString());
      }
    }

    /// <summary>
    /// The size, in pixels, of the text and buttons drawn from now on.
    /// </summary>
    public static Primitive FontSize
    {
      set
      {
        GraphicsWindow.fontSize = (float)value.ToNumber();
      }
    }

    /// <summary>
    /// The name of the last key pressed anywhere in the window.
    /// </summary>
    public static Primitive LastKey
    {
      get
      {
        return GraphicsWindow.lastKey;
      }
    }

    public static void Show()
    {
      if (GraphicsWindow.form == null || GraphicsWindow.form.IsDisposed)
      {
        GraphicsWindow.form = new Window();
      }
      GraphicsWindow.form.Show();
    }

    /// <summary>
    /// Removes all text and buttons. They are not disposed, since the button whose click handler
    /// calls this is still at work, and the window takes back the focus that button had, so the
    /// keys pressed next still reach the window.
    /// </summary>
    public static void Clear()
    {
      GraphicsWindow.form.Controls.Clear();
      GraphicsWindow.form.Focus();
    }

    /// <summary>
    /// Draws the text at x, y, wrapped within width; a width of 0 shows nothing.
    /// </summary>
    public static void DrawBoundText(Primitive x, Primitive y, Primitive width, Primitive text)
    {
      System.Windows.Forms.Label label = new System.Windows.Forms.Label();
      label.Text = text.ToString();
      label.ForeColor = GraphicsWindow.brushColor;
      label.Font = GraphicsWindow.Font();
      label.Location = new System.Drawing.Point(GraphicsWindow.ToPixels(x), GraphicsWindow.ToPixels(y));
      System.Drawing.Size bounds = new System.Drawing.Size(GraphicsWindow.ToPixels(width), 0);
      label.Size = new System.Drawing.Size(bounds.Width, System.Windows.Forms.TextRenderer.MeasureText(label.Text, label.Font, bounds, System.Windows.Forms.TextFormatFlags.WordBreak).Height);
      GraphicsWindow.form.Controls.Add(label);
    }

    internal static System.Drawing.Font Font()
    {
      return new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, GraphicsWindow.fontSize, System.Drawing.GraphicsUnit.Pixel);
    }

    internal static int ToPixels(Primitive value)
    {
      return (int)System.Math.Round(value.ToNumber());
    }

    /// <summary>
    /// Takes every key before any button does, so arrow keys are seen too.
    /// </summary>
    internal sealed class Window : System.Windows.Forms.Form
    {
      internal Window()
      {
        this.BackColor = System.Drawing.Color.White;
      }

      protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
      {
        GraphicsWindow.lastKey = (keyData & System.Windows.Forms.Keys.KeyCode).ToString();
        return base.ProcessCmdKey(ref msg, keyData);
      }
    }
  }

  public static class Controls
  {
    private static int buttonCount;

    /// <summary>
    /// The name of the button clicked last.
    /// </summary>
    public static Primitive LastClickedButton { get; private set; }

    public static event SmallBasicCallback ButtonClicked;

    /// <summary>
    /// Puts a button with that caption at left, top, and gives its name. No name is used twice,
    /// not even after GraphicsWindow.Clear.
    /// </summary>
    public static Primitive AddButton(Primitive caption, Primitive left, Primitive top)
    {
      Controls.buttonCount++;
      System.Windows.Forms.Button button = new System.Windows.Forms.Button();
      button.Name = "Button" + Controls.buttonCount;
      button.Text = caption.ToString();
      button.Font = GraphicsWindow.Font();
      button.AutoSize = true;
      button.BackColor = System.Drawing.SystemColors.Control;
      button.Location = new System.Drawing.Point(GraphicsWindow.ToPixels(left), GraphicsWindow.ToPixels(top));
      button.Click += Controls.OnClick;
      GraphicsWindow.form.Controls.Add(button);
      return button.Name;
    }

    public static void SetSize(Primitive control, Primitive width, Primitive height)
    {
      System.Windows.Forms.Control button = GraphicsWindow.form.Controls[control.ToString()];
      button.AutoSize = false;
      button.Size = new System.Drawing.Size(GraphicsWindow.ToPixels(width), GraphicsWindow.ToPixels(height));
    }

    private static void OnClick(object sender, System.EventArgs e)
    {
      Controls.LastClickedButton = ((System.Windows.Forms.Control)sender).Name;
      Controls.ButtonClicked();
    }
  }

  namespace Internal
  {
    public static class SmallBasicApplication
    {
      /// <summary>
      /// Nothing needs setting up before the program's first line.
      /// </summary>
      public static void BeginProgram()
      {
      }

      /// <summary>
      /// Keeps the program running until its window is closed.
      /// </summary>
      public static void EndProgram()
      {
        System.Windows.Forms.Application.Run(GraphicsWindow.form);
      }
    }
  }
}
