// Stand-in: the maker's help provider, which opens the help of a control in the PDF manual.
using System.Windows.Forms;

namespace Dorrinex.Framework.Windows.MFCUIBase
{
  /// <summary>
  /// Hilfe-Provider der Module: eine WinForms-Hilfe, deren Themen in der XML-Datei HelpNamespaceXml stehen.
  /// </summary>
  public class PDFHelpProvider : HelpProvider
  {
    /// <summary>
    /// Name der XML-Datei, die die Hilfe-Ids den Seiten des Handbuchs zuordnet.
    /// </summary>
    public string HelpNamespaceXml { get; set; }
  }
}
