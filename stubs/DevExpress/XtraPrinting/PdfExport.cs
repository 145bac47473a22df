// Stand-in: the PDF renderer, plainly: pages with text in the standard Helvetica fonts, filled and framed rectangles.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using DevExpress.Utils;

namespace DevExpress.XtraPrinting
{
  /// <summary>
  /// Schreibt ein PDF aus Seiten mit Bausteinen. Maße in Punkt, Ursprung oben links.
  /// </summary>
  internal class PdfExport
  {
    /// <summary>
    /// Breiten der Zeichen 32 bis 126 in Helvetica (1/1000 der Schriftgröße).
    /// </summary>
    private static readonly int[] _zeichenbreiten =
    {
      278, 278, 355, 556, 556, 889, 667, 191, 333, 333, 389, 584, 278, 333, 278, 278,
      556, 556, 556, 556, 556, 556, 556, 556, 556, 556, 278, 278, 584, 584, 584, 556,
      1015, 667, 667, 722, 722, 667, 611, 778, 722, 278, 500, 667, 556, 833, 722, 778,
      667, 778, 722, 667, 611, 722, 667, 944, 667, 667, 611, 278, 278, 278, 469, 556,
      333, 556, 556, 500, 556, 556, 278, 556, 556, 222, 222, 500, 222, 833, 556, 556,
      556, 556, 333, 500, 278, 556, 500, 722, 500, 500, 500, 334, 260, 334, 584
    };

    private readonly float _breite;
    private readonly float _hoehe;
    private readonly List<StringBuilder> _seiten = new List<StringBuilder>();
    private StringBuilder _seite;

    public PdfExport(float breite, float hoehe)
    {
      _breite = breite;
      _hoehe = hoehe;
    }

    public void NeueSeite()
    {
      _seite = new StringBuilder();
      _seiten.Add(_seite);
    }

    /// <summary>
    /// Zeichnet einen Baustein: Hintergrund, Rahmen und Text (Zeilen bei CRLF) im Rechteck beschnitten.
    /// </summary>
    public void Zeichne(RectangleF rect, BrickStyle style, string text)
    {
      float unten = _hoehe - rect.Bottom;
      if (!style.BackColor.IsEmpty && style.BackColor.A > 0)
      {
        _seite.AppendFormat("{0} rg {1} re f\n", Farbe(style.BackColor), Rechteck(rect.X, unten, rect.Width, rect.Height));
      }
      if (style.Borders)
      {
        _seite.AppendFormat("0.5 w 0 0 0 RG {0} re S\n", Rechteck(rect.X, unten, rect.Width, rect.Height));
      }
      if (string.IsNullOrEmpty(text))
      {
        return;
      }

      bool fett = style.Font != null && style.Font.Bold;
      float groesse = style.Font != null ? style.Font.SizeInPoints : 10f;
      float zeilenhoehe = groesse * 1.15f;
      string[] zeilen = text.Replace("\r\n", "\n").Split('\n');
      float oben = rect.Top + 1;
      if (style.VAlignment == VertAlignment.Center || style.VAlignment == VertAlignment.Default)
        oben = rect.Top + (rect.Height - zeilen.Length * zeilenhoehe) / 2;
      else if (style.VAlignment == VertAlignment.Bottom)
        oben = rect.Bottom - 1 - zeilen.Length * zeilenhoehe;

      _seite.AppendFormat("q {0} re W n {1} rg\n", Rechteck(rect.X, unten, rect.Width, rect.Height), Farbe(style.ForeColor));
      for (int i = 0; i < zeilen.Length; i++)
      {
        float breite = Textbreite(zeilen[i], fett) * groesse / 1000f;
        float x = rect.X + 2;
        if (style.HAlignment == HorzAlignment.Center)
          x = rect.X + (rect.Width - breite) / 2;
        else if (style.HAlignment == HorzAlignment.Far)
          x = rect.Right - 2 - breite;
        float grundlinie = oben + i * zeilenhoehe + groesse * 0.9f;
        // All text is set in Helvetica or Helvetica-Bold, whatever family, italic or underline the
        // style's font names. Only its Bold flag and size are used, and widths come from a fixed
        // table. DevExpress's own PDF export draws with the brick's actual font.
        _seite.AppendFormat("BT /{0} {1} Tf {2} {3} Td ({4}) Tj ET\n", fett ? "F2" : "F1", Zahl(groesse), Zahl(x), Zahl(_hoehe - grundlinie), Maskiere(zeilen[i]));
      }
      _seite.Append("Q\n");
    }

    public void Speichere(Stream stream)
    {
      var objekte = new List<string>();
      var kinder = new StringBuilder();
      for (int i = 0; i < _seiten.Count; i++)
      {
        kinder.AppendFormat("{0} 0 R ", 5 + 2 * i);
      }
      objekte.Add("<< /Type /Catalog /Pages 2 0 R >>");
      objekte.Add(string.Format("<< /Type /Pages /Kids [ {0}] /Count {1} >>", kinder, _seiten.Count));
      objekte.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
      objekte.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>");
      for (int i = 0; i < _seiten.Count; i++)
      {
        objekte.Add(string.Format("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /Font << /F1 3 0 R /F2 4 0 R >> >> /Contents {2} 0 R >>",
          Zahl(_breite), Zahl(_hoehe), 6 + 2 * i));
        string inhalt = _seiten[i].ToString();
        objekte.Add(string.Format("<< /Length {0} >>\nstream\n{1}endstream", inhalt.Length, inhalt));
      }

      long start = stream.Position;
      var offsets = new List<long>();
      Schreibe(stream, "%PDF-1.4\n");
      for (int i = 0; i < objekte.Count; i++)
      {
        offsets.Add(stream.Position - start);
        Schreibe(stream, string.Format("{0} 0 obj\n{1}\nendobj\n", i + 1, objekte[i]));
      }
      long xref = stream.Position - start;
      var tabelle = new StringBuilder();
      tabelle.AppendFormat("xref\n0 {0}\n0000000000 65535 f \n", objekte.Count + 1);
      foreach (long offset in offsets)
      {
        tabelle.AppendFormat("{0:D10} 00000 n \n", offset);
      }
      tabelle.AppendFormat("trailer\n<< /Size {0} /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", objekte.Count + 1, xref);
      Schreibe(stream, tabelle.ToString());
    }

    #region Hilfen

    private static int Textbreite(string text, bool fett)
    {
      int breite = 0;
      foreach (char c in text)
      {
        breite += c >= 32 && c <= 126 ? _zeichenbreiten[c - 32] : 556;
      }
      return fett ? breite * 21 / 20 : breite;
    }

    /// <summary>
    /// Text als PDF-String; Zeichen außerhalb von Latin-1 (außer €) werden zu '?'.
    /// </summary>
    private static string Maskiere(string text)
    {
      // Characters outside Latin-1, apart from the euro sign, come out as '?' here. DevExpress's
      // PDF export can write Unicode text.
      var sb = new StringBuilder();
      foreach (char c in text)
      {
        if (c == '\\' || c == '(' || c == ')')
          sb.Append('\\').Append(c);
        else if (c == '€')
          sb.Append('\x80');
        else
          sb.Append(c < 32 || c > 255 ? '?' : c);
      }
      return sb.ToString();
    }

    private static void Schreibe(Stream stream, string text)
    {
      byte[] bytes = new byte[text.Length];
      for (int i = 0; i < text.Length; i++)
      {
        bytes[i] = (byte)text[i];
      }
      stream.Write(bytes, 0, bytes.Length);
    }

    private static string Zahl(float wert)
    {
      return wert.ToString("0.##", CultureInfo.InvariantCulture);
    }

    private static string Rechteck(float x, float y, float breite, float hoehe)
    {
      return string.Format("{0} {1} {2} {3}", Zahl(x), Zahl(y), Zahl(breite), Zahl(hoehe));
    }

    private static string Farbe(Color farbe)
    {
      return string.Format("{0} {1} {2}", Zahl(farbe.R / 255f), Zahl(farbe.G / 255f), Zahl(farbe.B / 255f));
    }

    #endregion
  }
}
