// Stand-in: the report (bands with labels and a container for a printable control) and its PDF export.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraPrinting;

namespace DevExpress.Utils
{
  public struct PointFloat
  {
    public PointFloat(float x, float y)
    {
      X = x;
      Y = y;
    }

    public float X { get; set; }
    public float Y { get; set; }
  }
}

namespace DevExpress.XtraReports.UI
{
  /// <summary>
  /// Ein Bericht auf A4 aus Bändern. Maße in 1/100 Zoll.
  /// </summary>
  public class XtraReport : Component
  {
    public List<Band> Bands { get; } = new List<Band>();
    public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
    public int PageWidth { get; set; } = 827;
    public int PageHeight { get; set; } = 1169;

    /// <summary>
    /// Schreibt den Bericht als PDF: der Seitenkopf auf jeder Seite, darunter der Detailbereich,
    /// umbrochen vor dem ersten Baustein, der nicht mehr auf die Seite passt.
    /// </summary>
    public void ExportToPdf(Stream stream)
    {
      const float punkt = 0.72f;
      var pdf = new PdfExport(PageWidth * punkt, PageHeight * punkt);
      // Only the first PageHeaderBand and the DetailBands are printed here. DevExpress reports
      // also print their other bands, such as report headers and page footers.
      Band kopf = Bands.OfType<PageHeaderBand>().FirstOrDefault();
      float kopfHoehe = kopf != null ? kopf.HeightF : 0;
      float verfuegbar = PageHeight - Margins.Top - Margins.Bottom - kopfHoehe;

      var bausteine = new List<VisualBrick>();
      float y = 0;
      foreach (Band band in Bands.OfType<DetailBand>())
      {
        List<VisualBrick> inhalt = Bausteine(band, y);
        bausteine.AddRange(inhalt);
        y = inhalt.Select(b => b.Rect.Bottom).Concat(new[] { y + band.HeightF }).Max();
      }

      float seitenStart = 0;
      NeueSeite(pdf, kopf, punkt);
      foreach (VisualBrick baustein in bausteine.OrderBy(b => b.Rect.Top))
      {
        if (baustein.Rect.Bottom - seitenStart > verfuegbar && baustein.Rect.Top > seitenStart)
        {
          seitenStart = baustein.Rect.Top;
          NeueSeite(pdf, kopf, punkt);
        }
        Zeichne(pdf, baustein, Margins.Left, Margins.Top + kopfHoehe - seitenStart, punkt);
      }
      pdf.Speichere(stream);
    }

    private void NeueSeite(PdfExport pdf, Band kopf, float punkt)
    {
      pdf.NeueSeite();
      if (kopf != null)
      {
        foreach (VisualBrick baustein in Bausteine(kopf, 0))
        {
          Zeichne(pdf, baustein, Margins.Left, Margins.Top, punkt);
        }
      }
    }

    private static void Zeichne(PdfExport pdf, VisualBrick baustein, float x, float y, float punkt)
    {
      RectangleF r = baustein.Rect;
      TextBrick text = baustein as TextBrick;
      pdf.Zeichne(new RectangleF((r.X + x) * punkt, (r.Y + y) * punkt, r.Width * punkt, r.Height * punkt), baustein.Style, text != null ? text.Text : null);
    }

    /// <summary>
    /// Die Bausteine der Steuerelemente eines Bandes, ab y. Ein druckbares Steuerelement bekommt
    /// die Breite seines Containers und liefert seine Bausteine in Pixeln (96 je Zoll).
    /// </summary>
    private static List<VisualBrick> Bausteine(Band band, float y)
    {
      var bausteine = new List<VisualBrick>();
      foreach (XRControl control in band.Controls)
      {
        // Only XRLabel and PrintableComponentContainer produce output here. A label passes on just
        // its text and font, so its own colors, borders and text alignment are not printed as they
        // are in DevExpress.
        var label = control as XRLabel;
        if (label != null)
        {
          var brick = new TextBrick { Text = label.Text };
          brick.Style.Font = label.Font;
          brick.Rect = new RectangleF(label.LocationFloat.X, y + label.LocationFloat.Y, label.SizeF.Width, label.SizeF.Height);
          bausteine.Add(brick);
        }
        var container = control as PrintableComponentContainer;
        IPrintable printable = container != null ? container.PrintableComponent as IPrintable : null;
        if (printable != null)
        {
          Control steuerelement = printable as Control;
          if (steuerelement != null)
          {
            steuerelement.Width = (int)(container.SizeF.Width * 0.96f);
          }
          var graph = new BrickGraphics();
          printable.CreateArea(graph);
          foreach (VisualBrick brick in graph.Bricks)
          {
            RectangleF r = brick.Rect;
            brick.Rect = new RectangleF(container.LocationFloat.X + r.X / 0.96f, y + container.LocationFloat.Y + r.Y / 0.96f, r.Width / 0.96f, r.Height / 0.96f);
            bausteine.Add(brick);
          }
        }
      }
      return bausteine;
    }
  }

  #region Bänder und Steuerelemente

  public class Band : Component
  {
    public string Name { get; set; }
    public float HeightF { get; set; }
    public List<XRControl> Controls { get; } = new List<XRControl>();
  }

  /// <summary>
  /// Kopf jeder Seite.
  /// </summary>
  public class PageHeaderBand : Band
  {
  }

  public class DetailBand : Band
  {
  }

  public class XRControl : Component
  {
    public string Name { get; set; }
    public Utils.PointFloat LocationFloat { get; set; }
    public SizeF SizeF { get; set; }
    public Font Font { get; set; } = new Font(FontFamily.GenericSansSerif, 9.75f);
  }

  public class XRLabel : XRControl
  {
    public string Text { get; set; } = "";
  }

  /// <summary>
  /// Hält ein druckbares Steuerelement; es wächst mit dessen Inhalt.
  /// </summary>
  public class PrintableComponentContainer : XRControl
  {
    public object PrintableComponent { get; set; }
  }

  #endregion
}
