// Stand-in: the printing bricks (positioned text cells with their style) that a printable control hands to a report.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraPrinting
{
  /// <summary>
  /// Stil eines Bausteins: Schrift, Farben, Rahmen und Ausrichtung.
  /// </summary>
  public class BrickStyle
  {
    public Font Font { get; set; }
    public Color BackColor { get; set; } = Color.Empty;
    public Color ForeColor { get; set; } = Color.Black;
    public bool Borders { get; set; }
    public HorzAlignment HAlignment { get; private set; } = HorzAlignment.Near;
    public VertAlignment VAlignment { get; private set; } = VertAlignment.Center;

    public void SetAlignment(HorzAlignment horzAlignment, VertAlignment vertAlignment)
    {
      HAlignment = horzAlignment;
      VAlignment = vertAlignment;
    }
  }

  /// <summary>
  /// Ein sichtbarer Baustein des Drucks; Rect in Pixeln des druckenden Steuerelements.
  /// </summary>
  public class VisualBrick
  {
    public BrickStyle Style { get; set; } = new BrickStyle();
    public RectangleF Rect { get; set; }
  }

  public class TextBrick : VisualBrick
  {
    public string Text { get; set; } = "";
  }

  /// <summary>
  /// Nimmt die Bausteine eines Drucks mit ihrer Lage auf.
  /// </summary>
  public class BrickGraphics
  {
    public List<VisualBrick> Bricks { get; } = new List<VisualBrick>();

    public void DrawBrick(VisualBrick brick, RectangleF rect)
    {
      brick.Rect = rect;
      Bricks.Add(brick);
    }
  }

  /// <summary>
  /// Ein Steuerelement, das sich als Bausteine drucken kann.
  /// </summary>
  public interface IPrintable
  {
    void CreateArea(BrickGraphics graph);
  }
}
