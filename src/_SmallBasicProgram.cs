/// <summary>
/// Runs a two-page graphics-window app that maps four gestures (down, left, right and up) to
/// keyboard keys and launches an external batch script. _Main builds the settings file path, calls
/// loadsettings to fill the four gesture fields from that file, draws the main window, and then
/// hooks onbuttonclick to every button click. onbuttonclick is the only event handler and the hub
/// between pages. Run starts runapp.bat, Settings opens the settings page, Set stores the last key
/// pressed, Ok saves and returns, and Cancel reloads and returns. The gesture fields are the shared
/// state that the load, save and drawing methods all read or write. The file keeps one key per
/// line, in the order down, left, right, up.
/// </summary>
internal sealed class _SmallBasicProgram
{
  /// <summary>
  /// Full path of the mapping file, built once in _Main. loadsettings and savesettings both read
  /// it, so they must not run before it is set.
  /// </summary>
  private static Microsoft.SmallBasic.Library.Primitive settings_file;
  /// <summary>
  /// Window width, which the settings page also uses to lay itself out. drawmainwindow sets it, so
  /// drawsettings depends on the main window having been drawn first.
  /// </summary>
  private static Microsoft.SmallBasic.Library.Primitive w;
  /// <summary>
  /// Window height, set by drawmainwindow and reused as the vertical base of the settings layout.
  /// </summary>
  private static Microsoft.SmallBasic.Library.Primitive h;
  private static Microsoft.SmallBasic.Library.Primitive button_w;
  private static Microsoft.SmallBasic.Library.Primitive button_h;
  /// <summary>
  /// Holds the name string that AddButton returned. onbuttonclick identifies a click by comparing
  /// against these stored button names.
  /// </summary>
  private static Microsoft.SmallBasic.Library.Primitive button_run;
  private static Microsoft.SmallBasic.Library.Primitive button_setting;
  private static Microsoft.SmallBasic.Library.Primitive button_pressed;
  private static Microsoft.SmallBasic.Library.Primitive button_record_down;
  private static Microsoft.SmallBasic.Library.Primitive down_gesture;
  private static Microsoft.SmallBasic.Library.Primitive button_record_left;
  private static Microsoft.SmallBasic.Library.Primitive left_gesture;
  private static Microsoft.SmallBasic.Library.Primitive button_record_right;
  private static Microsoft.SmallBasic.Library.Primitive right_gesture;
  private static Microsoft.SmallBasic.Library.Primitive button_record_up;
  private static Microsoft.SmallBasic.Library.Primitive up_gesture;
  private static Microsoft.SmallBasic.Library.Primitive button_ok_settings;
  private static Microsoft.SmallBasic.Library.Primitive button_cancel_settings;
  /// <summary>
  /// Label column width on the settings page. The Set buttons start exactly where this column ends.
  /// </summary>
  private static Microsoft.SmallBasic.Library.Primitive lw;
  /// <summary>
  /// Row height on the settings page; each gesture row is placed a whole multiple of it below the
  /// header.
  /// </summary>
  private static Microsoft.SmallBasic.Library.Primitive lh;
  internal static void _Main()
  {
    Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
    // The path is the program's folder joined with a forward slash. A missing or moved folder
    // affects both the load and the save.
    _SmallBasicProgram.settings_file = (Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.Program.Directory+(Microsoft.SmallBasic.Library.Primitive)"/gesture_map.txt";
    // Loading comes before any drawing, so the settings page never shows fields that were left
    // unfilled.
    _SmallBasicProgram.loadsettings();
    _SmallBasicProgram.drawmainwindow();
    // The handler is attached only after the main buttons exist. From here on, all navigation
    // happens inside onbuttonclick.
    Microsoft.SmallBasic.Library.Controls.ButtonClicked += new Microsoft.SmallBasic.Library.SmallBasicCallback(_SmallBasicProgram.onbuttonclick);
    // Waits for a key only if the text window is visible. The graphics window and its click
    // handler stay active through the event callback.
    Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
    Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
  }
  
  internal static void drawmainwindow()
  {
    Microsoft.SmallBasic.Library.GraphicsWindow.Show();
    // Clearing first removes the settings page's drawing before the main page is redrawn. Ok and
    // Cancel both route back through here.
    Microsoft.SmallBasic.Library.GraphicsWindow.Clear();
    Microsoft.SmallBasic.Library.GraphicsWindow.Title = (Microsoft.SmallBasic.Library.Primitive)"Hand gesture recogination";
    _SmallBasicProgram.w = (Microsoft.SmallBasic.Library.Primitive)600.0;
    _SmallBasicProgram.h = (Microsoft.SmallBasic.Library.Primitive)400.0;
    Microsoft.SmallBasic.Library.GraphicsWindow.Width = _SmallBasicProgram.w;
    Microsoft.SmallBasic.Library.GraphicsWindow.Height = _SmallBasicProgram.h;
    Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = (Microsoft.SmallBasic.Library.Primitive)"Blue";
    Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = (Microsoft.SmallBasic.Library.Primitive)30.0;
    // The title is bound to the full window width of 600, so a longer title wraps rather than
    // running off the edge.
    Microsoft.SmallBasic.Library.GraphicsWindow.DrawBoundText((Microsoft.SmallBasic.Library.Primitive)0.0, (Microsoft.SmallBasic.Library.Primitive)0.0, _SmallBasicProgram.w, (Microsoft.SmallBasic.Library.Primitive)"Hand gesture recogination system");
    _SmallBasicProgram.button_w = (Microsoft.SmallBasic.Library.Primitive)200.0;
    _SmallBasicProgram.button_h = (Microsoft.SmallBasic.Library.Primitive)40.0;
    Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = (Microsoft.SmallBasic.Library.Primitive)24.0;
    // The button is centred horizontally: 600/2 − 200/2 = 200. It sits one third of the way down,
    // at 400/3 ≈ 133.3.
    _SmallBasicProgram.button_run = (Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.Controls.AddButton((Microsoft.SmallBasic.Library.Primitive)"Run", (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)(_SmallBasicProgram.w/(Microsoft.SmallBasic.Library.Primitive)2.0))-(Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)(_SmallBasicProgram.button_w/(Microsoft.SmallBasic.Library.Primitive)2.0)), (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)(_SmallBasicProgram.h/(Microsoft.SmallBasic.Library.Primitive)3.0)));
    Microsoft.SmallBasic.Library.Controls.SetSize(_SmallBasicProgram.button_run, _SmallBasicProgram.button_w, _SmallBasicProgram.button_h);
    // Same x of 200 as Run, but two thirds down: 400×2/3 ≈ 266.7. The two buttons are about 133
    // pixels apart, well clear of the 40-pixel button height.
    _SmallBasicProgram.button_setting = (Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.Controls.AddButton((Microsoft.SmallBasic.Library.Primitive)"Settings", (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)(_SmallBasicProgram.w/(Microsoft.SmallBasic.Library.Primitive)2.0))-(Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)(_SmallBasicProgram.button_w/(Microsoft.SmallBasic.Library.Primitive)2.0)), (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)(_SmallBasicProgram.h*(Microsoft.SmallBasic.Library.Primitive)2.0))/(Microsoft.SmallBasic.Library.Primitive)3.0));
    Microsoft.SmallBasic.Library.Controls.SetSize(_SmallBasicProgram.button_setting, _SmallBasicProgram.button_w, _SmallBasicProgram.button_h);
  }
  
  /// <summary>
  /// Reads the clicked button's name once and tests it against every stored name. The first chain
  /// covers the main page buttons, and a second, separate chain covers the settings page buttons.
  /// </summary>
  internal static void onbuttonclick()
  {
    _SmallBasicProgram.button_pressed = (Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.Controls.LastClickedButton;
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.button_pressed==_SmallBasicProgram.button_run)))
    {
      // Starts the batch file found next to the program and passes the program folder as the
      // second argument. The window stays on the main page.
      LitDev.LDProcess.Start((Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.Program.Directory+(Microsoft.SmallBasic.Library.Primitive)"/runapp.bat", (Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.Program.Directory);
    }
    else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.button_pressed==_SmallBasicProgram.button_setting)))
    {
      // Switches to the settings page, which shows the mappings currently held in the fields.
      _SmallBasicProgram.drawsettings();
    }
    // This is a new if, not a continuation of the chain above, so every click is checked against
    // the settings buttons as well.
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.button_pressed==_SmallBasicProgram.button_record_down)))
    {
      // Takes whatever key was last pressed in the graphics window and lowercases it. Pressing A
      // then clicking the Down row's Set stores "a". The page is redrawn so the new value appears
      // at once. Nothing is written to disk until Ok.
      _SmallBasicProgram.down_gesture = (Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.Text.ConvertToLowerCase((Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.GraphicsWindow.LastKey);
      _SmallBasicProgram.drawsettings();
    }
    else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.button_pressed==_SmallBasicProgram.button_record_left)))
    {
      // Same capture as the Down row, but into the left mapping. The change stays in memory until
      // Ok saves it or Cancel discards it.
      _SmallBasicProgram.left_gesture = (Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.Text.ConvertToLowerCase((Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.GraphicsWindow.LastKey);
      _SmallBasicProgram.drawsettings();
    }
    else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.button_pressed==_SmallBasicProgram.button_record_right)))
    {
      // Stores the lowercased last key as the right mapping, then redraws to show it.
      _SmallBasicProgram.right_gesture = (Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.Text.ConvertToLowerCase((Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.GraphicsWindow.LastKey);
      _SmallBasicProgram.drawsettings();
    }
    else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.button_pressed==_SmallBasicProgram.button_record_up)))
    {
      // Stores the lowercased last key as the up mapping, then redraws to show it.
      _SmallBasicProgram.up_gesture = (Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.Text.ConvertToLowerCase((Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.GraphicsWindow.LastKey);
      _SmallBasicProgram.drawsettings();
    }
    else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.button_pressed==_SmallBasicProgram.button_ok_settings)))
    {
      // The save runs before the main window is redrawn, so the file already holds the accepted
      // mappings when the user can next press Run.
      _SmallBasicProgram.savesettings();
      _SmallBasicProgram.drawmainwindow();
    }
    else if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.button_pressed==_SmallBasicProgram.button_cancel_settings)))
    {
      // Cancel writes nothing to the file. It reloads the saved mappings, so keys set since the page
      // opened are dropped, and returns to the main window.
      _SmallBasicProgram.loadsettings();
      _SmallBasicProgram.drawmainwindow();
    }
  }
  
  /// <summary>
  /// Clears the window and lays out the header, instructions, the four gesture rows with their Set
  /// buttons, and Ok and Cancel. It is called again after each Set, so the page is rebuilt from the
  /// current fields every time. It depends on w and h having been set by drawmainwindow.
  /// </summary>
  internal static void drawsettings()
  {
    Microsoft.SmallBasic.Library.GraphicsWindow.Clear();
    Microsoft.SmallBasic.Library.GraphicsWindow.Title = (Microsoft.SmallBasic.Library.Primitive)"Settings";
    Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = (Microsoft.SmallBasic.Library.Primitive)"Blue";
    Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = (Microsoft.SmallBasic.Library.Primitive)24.0;
    // Page heading, bound to the full window width, like the main title.
    Microsoft.SmallBasic.Library.GraphicsWindow.DrawBoundText((Microsoft.SmallBasic.Library.Primitive)0.0, (Microsoft.SmallBasic.Library.Primitive)0.0, _SmallBasicProgram.w, (Microsoft.SmallBasic.Library.Primitive)"Configure hand gestures");
    Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = (Microsoft.SmallBasic.Library.Primitive)18.0;
    _SmallBasicProgram.lw = (Microsoft.SmallBasic.Library.Primitive)300.0;
    _SmallBasicProgram.lh = (Microsoft.SmallBasic.Library.Primitive)30.0;
    // Instruction line at y=50, bound to the 300-pixel label width, so it may wrap inside that
    // column.
    Microsoft.SmallBasic.Library.GraphicsWindow.DrawBoundText((Microsoft.SmallBasic.Library.Primitive)0.0, (Microsoft.SmallBasic.Library.Primitive)50.0, _SmallBasicProgram.lw, (Microsoft.SmallBasic.Library.Primitive)"Press key and click set");
    Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = (Microsoft.SmallBasic.Library.Primitive)"Black";
    // Rows start at x = 600/16 = 37.5 and y = 400/4 = 100. This header row is the fixed origin of
    // all rows below it.
    Microsoft.SmallBasic.Library.GraphicsWindow.DrawBoundText((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.w/(Microsoft.SmallBasic.Library.Primitive)16.0), (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.h/(Microsoft.SmallBasic.Library.Primitive)4.0), _SmallBasicProgram.lw, (Microsoft.SmallBasic.Library.Primitive)"Gesture:   Action");
    // The Down row sits at 100 + 2×30 = 160, leaving an empty 30-pixel row under the header. The
    // padding spaces in each label roughly align the values across the rows.
    Microsoft.SmallBasic.Library.GraphicsWindow.DrawBoundText((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.w/(Microsoft.SmallBasic.Library.Primitive)16.0), (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.h/(Microsoft.SmallBasic.Library.Primitive)4.0)+(Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)(2.0*_SmallBasicProgram.lh))), _SmallBasicProgram.lw, (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)"Down:      ")+(Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.down_gesture);
    // Left row at 100 + 3×30 = 190.
    Microsoft.SmallBasic.Library.GraphicsWindow.DrawBoundText((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.w/(Microsoft.SmallBasic.Library.Primitive)16.0), (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.h/(Microsoft.SmallBasic.Library.Primitive)4.0)+(Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)(3.0*_SmallBasicProgram.lh))), _SmallBasicProgram.lw, (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)"Left:         ")+(Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.left_gesture);
    // Right row at 100 + 4×30 = 220.
    Microsoft.SmallBasic.Library.GraphicsWindow.DrawBoundText((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.w/(Microsoft.SmallBasic.Library.Primitive)16.0), (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.h/(Microsoft.SmallBasic.Library.Primitive)4.0)+(Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)(4.0*_SmallBasicProgram.lh))), _SmallBasicProgram.lw, (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)"Right:       ")+(Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.right_gesture);
    // Up row at 100 + 5×30 = 250, the last gesture row.
    Microsoft.SmallBasic.Library.GraphicsWindow.DrawBoundText((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.w/(Microsoft.SmallBasic.Library.Primitive)16.0), (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.h/(Microsoft.SmallBasic.Library.Primitive)4.0)+(Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)(5.0*_SmallBasicProgram.lh))), _SmallBasicProgram.lw, (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)"Up:           ")+(Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.up_gesture);
    Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = (Microsoft.SmallBasic.Library.Primitive)14.0;
    // Each Set button sits at x = 37.5 + 300 = 337.5, on the same y as its row. The Down button
    // shares 160 with the Down label, so the button and its label line up.
    _SmallBasicProgram.button_record_down = (Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.Controls.AddButton((Microsoft.SmallBasic.Library.Primitive)"Set", (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)(_SmallBasicProgram.w/(Microsoft.SmallBasic.Library.Primitive)16.0))+(Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.lw, (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.h/(Microsoft.SmallBasic.Library.Primitive)4.0)+(Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)(2.0*_SmallBasicProgram.lh))));
    _SmallBasicProgram.button_record_left = (Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.Controls.AddButton((Microsoft.SmallBasic.Library.Primitive)"Set", (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)(_SmallBasicProgram.w/(Microsoft.SmallBasic.Library.Primitive)16.0))+(Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.lw, (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.h/(Microsoft.SmallBasic.Library.Primitive)4.0)+(Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)(3.0*_SmallBasicProgram.lh))));
    _SmallBasicProgram.button_record_right = (Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.Controls.AddButton((Microsoft.SmallBasic.Library.Primitive)"Set", (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)(_SmallBasicProgram.w/(Microsoft.SmallBasic.Library.Primitive)16.0))+(Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.lw, (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.h/(Microsoft.SmallBasic.Library.Primitive)4.0)+(Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)(4.0*_SmallBasicProgram.lh))));
    _SmallBasicProgram.button_record_up = (Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.Controls.AddButton((Microsoft.SmallBasic.Library.Primitive)"Set", (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)(_SmallBasicProgram.w/(Microsoft.SmallBasic.Library.Primitive)16.0))+(Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.lw, (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.h/(Microsoft.SmallBasic.Library.Primitive)4.0)+(Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)(5.0*_SmallBasicProgram.lh))));
    // Ok sits at x = 337.5 − 80 = 257.5 and y = 400×3/4 = 300, below the last row at 250.
    _SmallBasicProgram.button_ok_settings = (Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.Controls.AddButton((Microsoft.SmallBasic.Library.Primitive)"   Ok   ", (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)(_SmallBasicProgram.w/(Microsoft.SmallBasic.Library.Primitive)16.0))+(Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.lw)-(Microsoft.SmallBasic.Library.Primitive)80.0, (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.h*(Microsoft.SmallBasic.Library.Primitive)3.0)/(Microsoft.SmallBasic.Library.Primitive)4.0));
    // Cancel sits at x = 337.5 − 20 = 317.5, to the right of Ok at the same y of 300.
    _SmallBasicProgram.button_cancel_settings = (Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.Controls.AddButton((Microsoft.SmallBasic.Library.Primitive)"Cancel", (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)(_SmallBasicProgram.w/(Microsoft.SmallBasic.Library.Primitive)16.0))+(Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.lw)-(Microsoft.SmallBasic.Library.Primitive)20.0, (Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.h*(Microsoft.SmallBasic.Library.Primitive)3.0)/(Microsoft.SmallBasic.Library.Primitive)4.0));
  }
  
  /// <summary>
  /// Reads the four mappings by line number. The order 1 to 4 must match the order savesettings
  /// writes, or gestures would swap keys.
  /// </summary>
  internal static void loadsettings()
  {
    _SmallBasicProgram.down_gesture = (Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.File.ReadLine((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.settings_file, (Microsoft.SmallBasic.Library.Primitive)1.0);
    _SmallBasicProgram.left_gesture = (Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.File.ReadLine((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.settings_file, (Microsoft.SmallBasic.Library.Primitive)2.0);
    _SmallBasicProgram.right_gesture = (Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.File.ReadLine((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.settings_file, (Microsoft.SmallBasic.Library.Primitive)3.0);
    _SmallBasicProgram.up_gesture = (Microsoft.SmallBasic.Library.Primitive)Microsoft.SmallBasic.Library.File.ReadLine((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.settings_file, (Microsoft.SmallBasic.Library.Primitive)4.0);
  }
  
  /// <summary>
  /// Writes the four in-memory mappings to their fixed line numbers. The layout is the same one
  /// loadsettings reads, so a save then a load returns the same values.
  /// </summary>
  internal static void savesettings()
  {
    Microsoft.SmallBasic.Library.File.WriteLine((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.settings_file, (Microsoft.SmallBasic.Library.Primitive)1.0, (Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.down_gesture);
    Microsoft.SmallBasic.Library.File.WriteLine((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.settings_file, (Microsoft.SmallBasic.Library.Primitive)2.0, (Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.left_gesture);
    Microsoft.SmallBasic.Library.File.WriteLine((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.settings_file, (Microsoft.SmallBasic.Library.Primitive)3.0, (Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.right_gesture);
    Microsoft.SmallBasic.Library.File.WriteLine((Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.settings_file, (Microsoft.SmallBasic.Library.Primitive)4.0, (Microsoft.SmallBasic.Library.Primitive)_SmallBasicProgram.up_gesture);
  }
}
