// Stand-in: the tab control of DevExpress.XtraTab (XtraTabControl, XtraTabPage), on the WinForms TabControl and TabPage.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraTab
{
  public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

  /// <summary>
  /// Vor dem Wechsel der Seite; Cancel lässt die bisherige Seite ausgewählt.
  /// </summary>
  public class TabPageChangingEventArgs : CancelEventArgs
  {
    public TabPageChangingEventArgs(XtraTabPage page)
    {
      Page = page;
    }

    /// <summary>
    /// Die Seite, die ausgewählt werden soll.
    /// </summary>
    public XtraTabPage Page { get; private set; }
  }

  public class XtraTabPage : TabPage
  {
  }

  public class XtraTabControl : TabControl, ISupportInitialize
  {
    private bool _initialisierung;
    private XtraTabPage _vorgemerkteSeite;

    public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

    public event TabPageChangingEventHandler SelectedPageChanging;

    /// <summary>
    /// Zwischen BeginInit und EndInit wird die Seite nur vorgemerkt: der Designer setzt sie, bevor er
    /// die Seiten hinzufügt und ordnet.
    /// </summary>
    public XtraTabPage SelectedTabPage
    {
      get { return SelectedTab as XtraTabPage; }
      set
      {
        if (_initialisierung)
          _vorgemerkteSeite = value;
        else
          SelectedTab = value;
      }
    }

    protected override void OnSelecting(TabControlCancelEventArgs e)
    {
      if (SelectedPageChanging != null)
      {
        TabPageChangingEventArgs args = new TabPageChangingEventArgs(e.TabPage as XtraTabPage);
        SelectedPageChanging(this, args);
        e.Cancel = args.Cancel;
      }
      base.OnSelecting(e);
    }

    #region ISupportInitialize

    public void BeginInit()
    {
      _initialisierung = true;
    }

    public void EndInit()
    {
      _initialisierung = false;
      if (_vorgemerkteSeite != null && TabPages.Contains(_vorgemerkteSeite))
        SelectedTab = _vorgemerkteSeite;
      _vorgemerkteSeite = null;
    }

    #endregion
  }
}
