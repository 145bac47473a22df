// Stand-in: the parts of the host's settings dialog that a plug-in page uses (provider interface, tree nodes, page template, SettingsBO).
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTab;
using RConnect.Daten;

namespace Dorrinex.App.Global.IniSettings
{
  /// <summary>
  /// Ein Modul, das dem Einstellungsdialog seine Knoten im Baum und seine Seite liefert.
  /// </summary>
  public interface ISettingsTabControlProvider
  {
    /// <summary>
    /// Die Knoten des Moduls; absoluteId ist der laufende Zähler über den ganzen Baum.
    /// </summary>
    TreeNodeCategory GetTreeNodes(int parentNodeId, ref int absoluteId);

    SettingsUserControlTemplate GetUserControl(bool showLocal, bool showGlobal);
  }

  /// <summary>
  /// Knoten im Baum des Einstellungsdialogs. Id nennt die Seite innerhalb des Moduls,
  /// AbsoluteId den Knoten im ganzen Baum.
  /// </summary>
  public class TreeNodeCategory
  {
    public TreeNodeCategory(TreeNodeCategory parent, string text, int id, int absoluteId)
    {
      Parent = parent;
      Text = text;
      Id = id;
      AbsoluteId = absoluteId;
    }

    public TreeNodeCategory Parent { get; private set; }
    public string Text { get; private set; }
    public int Id { get; private set; }
    public int AbsoluteId { get; private set; }
    public List<TreeNodeCategory> Children { get; } = new List<TreeNodeCategory>();
  }

  /// <summary>
  /// Vorlage der Seite eines Moduls: Reiter Global und Lokal, jeder mit eigenen Reitern für die
  /// Seiten des Moduls und einer leeren Seite.
  /// </summary>
  public class SettingsUserControlTemplate : UserControl
  {
    public enum SettingsPageType
    {
      Global,
      Local
    }

    protected XtraTabControl xtraTabControlOptions;
    protected XtraTabPage xtraTabPageGlobal;
    protected XtraTabPage xtraTabPageLocal;
    protected XtraTabControl xtraTabControlGlobalTabs;
    protected XtraTabControl xtraTabControlLocalTabs;
    protected XtraTabPage xtraTabPageEmpty;
    protected XtraTabPage xtraTabPageEmptyInd;

    protected bool _isModified;
    protected bool _isEnabled = true;

    public SettingsUserControlTemplate(bool showLocal, bool showGlobal)
    {
      xtraTabControlOptions = new XtraTabControl { Name = "xtraTabControlOptions", Dock = DockStyle.Fill };
      xtraTabPageGlobal = new XtraTabPage { Name = "xtraTabPageGlobal", Text = "Global" };
      xtraTabPageLocal = new XtraTabPage { Name = "xtraTabPageLocal", Text = "Lokal" };
      xtraTabControlGlobalTabs = new XtraTabControl { Name = "xtraTabControlGlobalTabs", Dock = DockStyle.Fill };
      xtraTabControlLocalTabs = new XtraTabControl { Name = "xtraTabControlLocalTabs", Dock = DockStyle.Fill };
      xtraTabPageEmpty = new XtraTabPage { Name = "xtraTabPageEmpty" };
      xtraTabPageEmptyInd = new XtraTabPage { Name = "xtraTabPageEmptyInd" };

      xtraTabControlGlobalTabs.TabPages.Add(xtraTabPageEmpty);
      xtraTabControlLocalTabs.TabPages.Add(xtraTabPageEmptyInd);
      xtraTabPageGlobal.Controls.Add(xtraTabControlGlobalTabs);
      xtraTabPageLocal.Controls.Add(xtraTabControlLocalTabs);
      if (showGlobal)
        xtraTabControlOptions.TabPages.Add(xtraTabPageGlobal);
      if (showLocal)
        xtraTabControlOptions.TabPages.Add(xtraTabPageLocal);
      Controls.Add(xtraTabControlOptions);
    }

    /// <summary>
    /// Ob die Seite seit dem Laden oder Speichern geändert wurde.
    /// </summary>
    public bool IsModified
    {
      get { return _isModified; }
    }

    /// <summary>
    /// Liest die Einstellungen; die frisch geladene Seite gilt als unverändert.
    /// </summary>
    public void LoadPage()
    {
      LoadSettings();
      _isModified = false;
    }

    /// <summary>
    /// Zeigt die Seite zum gewählten Knoten.
    /// </summary>
    public void SelectPage(TreeNodeCategory node)
    {
      SelectPages(node);
    }

    protected virtual void LoadSettings()
    {
    }

    public virtual bool Save()
    {
      _isModified = false;
      return true;
    }

    protected virtual void SelectPages(TreeNodeCategory node)
    {
    }

    public virtual void EnableControls(bool enable)
    {
      _isEnabled = enable;
    }

    public virtual void Reset()
    {
      _isModified = false;
    }

    /// <summary>
    /// Meldet, dass ein Bereich nicht in den Konfigurationsordner geschrieben werden konnte.
    /// </summary>
    protected void SaveError(string bereich, string ordner)
    {
      MessageBox.Show(this, "Die " + bereich + " konnten nicht in " + ordner + " gespeichert werden.", "Einstellungen",
        MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
  }

  /// <summary>
  /// Vor dem Verlassen eines Reiters; Cancel lässt den Benutzer auf dem Reiter.
  /// </summary>
  public class PageChangingEventArgs : CancelEventArgs
  {
    public PageChangingEventArgs(SettingsUserControlTemplate.SettingsPageType pageType)
    {
      PageType = pageType;
    }

    /// <summary>
    /// Der Reiter, der verlassen wird.
    /// </summary>
    public SettingsUserControlTemplate.SettingsPageType PageType { get; private set; }
  }

  /// <summary>
  /// Geschäftsobjekt des Einstellungsdialogs.
  /// </summary>
  public class SettingsBO
  {
    public static SettingsBO Instance { get; } = new SettingsBO();

    /// <summary>
    /// Ordner der Konfigurationsdateien: der Ordner der Hostdaten.
    /// </summary>
    public static string ConfigFolder
    {
      get { return Hostdaten.Aktuell.Ordner; }
    }

    /// <summary>
    /// Der Dialog entscheidet hier, ob ein Reiter verlassen werden darf.
    /// </summary>
    public event System.EventHandler<PageChangingEventArgs> PageChanging;

    /// <summary>
    /// Fragt, ob der Reiter pageType verlassen werden darf.
    /// </summary>
    public bool OnPageChanging(SettingsUserControlTemplate.SettingsPageType pageType)
    {
      PageChangingEventArgs e = new PageChangingEventArgs(pageType);
      PageChanging?.Invoke(this, e);
      return !e.Cancel;
    }
  }
}
