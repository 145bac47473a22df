// Stand-in: the DevExpress helper types the parts use (appearance, alignment and sort enums, look and feel), as plain values.
using System.Drawing;

namespace DevExpress.Utils
{
  public enum DefaultBoolean
  {
    Default,
    True,
    False
  }

  public enum HorzAlignment
  {
    Default,
    Near,
    Center,
    Far
  }

  public enum VertAlignment
  {
    Default,
    Top,
    Center,
    Bottom
  }

  public enum WordWrap
  {
    Default,
    Wrap,
    NoWrap
  }

  public enum FormatType
  {
    None,
    Numeric
  }

  /// <summary>
  /// Display format of a column; kept, not applied.
  /// </summary>
  public class FormatInfo
  {
    public FormatType FormatType { get; set; }
    public string FormatString { get; set; } = "";
  }

  public partial class TextOptions
  {
    public HorzAlignment HAlignment { get; set; }
    public VertAlignment VAlignment { get; set; }
    public WordWrap WordWrap { get; set; }
  }

  public partial class AppearanceOptions
  {
    public bool UseTextOptions { get; set; }
    public bool UseBackColor { get; set; }
    public bool UseFont { get; set; }
    public bool UseForeColor { get; set; }
  }

  /// <summary>
  /// Styling of a control part; kept as plain values.
  /// </summary>
  public partial class AppearanceObject
  {
    public AppearanceOptions Options { get; } = new AppearanceOptions();
    public TextOptions TextOptions { get; } = new TextOptions();
    public Font Font { get; set; } = SystemFonts.DefaultFont;
    public Color BackColor { get; set; }
    public Color ForeColor { get; set; }
  }
}

namespace DevExpress.Data
{
  public enum UnboundColumnType
  {
    Bound,
    String
  }

  public enum ColumnSortOrder
  {
    None,
    Ascending,
    Descending
  }
}

namespace DevExpress.LookAndFeel
{
  /// <summary>
  /// Skin selection of a control; kept as plain values.
  /// </summary>
  public partial class UserLookAndFeel
  {
    public string SkinName { get; set; } = "";
    public bool UseDefaultLookAndFeel { get; set; } = true;
  }
}
