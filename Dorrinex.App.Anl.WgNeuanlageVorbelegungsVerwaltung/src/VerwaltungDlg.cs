/*
 * Shows per-account depreciation presets (account, type, useful life in years) in a grid and lets
 * the user create, edit and delete them through VorbelegungDlg and save, load or delete a template
 * file. The constructor reduces the granted right to a single access level, fills the grid from
 * the Worker and then sets the button states. Every change to a preset follows the same order: a
 * Worker call, then VorbelegungenEinlesen to rebind the grid, then UpdateUiState. Template actions
 * first ask the Worker for the file path and check File.Exists before asking the user to confirm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using Dorrinex.Resources.ImageCollections;
using System.IO;
using DevExpress.LookAndFeel;

using Dorrinex.App.Anl.WgNeuanlageVorbelegungsVerwaltung.Business;
using Dorrinex.App.Anl.WgNeuanlageVorbelegungsVerwaltung.ModelView;
using Dorrinex.Framework.Base;

namespace Dorrinex.App.Anl.WgNeuanlageVorbelegungsVerwaltung
{
  public class VerwaltungDlg : XtraForm
  {
    /// <summary>
    /// After the constructor this holds exactly one of Vollzugriff, LesendAendern, Lesen or
    /// KeinZugriff. UpdateUiState and the double-click handler compare it with ==, so any other
    /// flag combination stored here would disable editing.
    /// </summary>
    private ObjectAccess _fensarexAccessPermission;

    public VerwaltungDlg()
    {
      InitializeComponent();

      Dorrinex.Framework.Windows.MFCUIBase.PDFHelpProvider helpProvider = new Dorrinex.Framework.Windows.MFCUIBase.PDFHelpProvider();

      helpProvider.HelpNamespaceXml = @"Anlagenbuchhaltung.xml";
      helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
      helpProvider.SetHelpString(this, @"HID_ANLAGENBUCHHALTUNG_AFA2DVORBELEGUNG");

      _fensarexAccessPermission = ApplicationFactory.Application.GetRight(@"ANL", @"Stammdaten | Anlagenbuchhaltung | AfA-Vorbelegung");
      // The levels are tested from highest to lowest, so a right that carries several bits keeps
      // only the highest one. Mandant counts as full access.
      if ((_fensarexAccessPermission & ObjectAccess.Vollzugriff) == ObjectAccess.Vollzugriff || (_fensarexAccessPermission & ObjectAccess.Mandant) == ObjectAccess.Mandant)
      {
        _fensarexAccessPermission = ObjectAccess.Vollzugriff;
      }
      else if ((_fensarexAccessPermission & ObjectAccess.LesendAendern) == ObjectAccess.LesendAendern)
      {
        _fensarexAccessPermission = ObjectAccess.LesendAendern;
      }
      else if ((_fensarexAccessPermission & ObjectAccess.Lesen) == ObjectAccess.Lesen)
      {
        _fensarexAccessPermission = ObjectAccess.Lesen;
      }
      else
      {
        _fensarexAccessPermission = ObjectAccess.KeinZugriff;
      }

      // This must run before UpdateUiState, which reads worker.Vorbelegungen.Count.
      VorbelegungenEinlesen();

      UpdateUiState(true);
    }

    /// <summary>
    /// Field initializers run before the constructor body, so the worker already exists when the
    /// constructor loads the presets.
    /// </summary>
    private Worker worker = new Worker();

    public void ShowDlg()
    {
      this.ShowDialog();
    }

    /// <summary>
    /// Clearing DataSource first makes the grid drop its old binding and rebind, even when the
    /// Worker hands back the same list object. It always returns 0.
    /// </summary>
    public int VorbelegungenEinlesen()
    {
      gridVorbelegungen.DataSource = null;
      worker.VorbelegungenEinlesen();
      gridVorbelegungen.DataSource = worker.Vorbelegungen;
      return 0;
    }

    /// <summary>
    /// Passes an empty list of taken accounts, whereas btnNew_Click passes every existing account.
    /// On OK only Art and Nutzungsdauer are copied back, so the account number is not changed here.
    /// A form shown with ShowDialog is not disposed when it closes, which is why Dispose is called
    /// explicitly.
    /// </summary>
    protected int EditVorbelegung(Vorbelegung vorbelegung)
    {
      List<uint> schonVorbelegteKonten = new List<uint>();
      VorbelegungDlg dlg = new VorbelegungDlg(worker.AfAArten, schonVorbelegteKonten, vorbelegung);

      if (dlg.ShowDialog() == DialogResult.OK)
      {
        vorbelegung.Art = dlg.afaArt;
        vorbelegung.Nutzungsdauer = dlg.nutzungsdauer;
        worker.VorbelegungAktualisieren(vorbelegung);
      }
      dlg.Dispose();

      return 0;
    }

    /// <summary>
    /// Setting the flag re-reads the template path and checks the file on disk. Callers pass false
    /// after grid edits, because those do not touch the template file. Example: LesendAendern with
    /// three presets and an existing template gives Laden on, Speichern and Löschen off, and Edit
    /// and Delete on.
    /// </summary>
    protected int UpdateUiState(bool updateVorlageDateipfad)
    {
      if (_fensarexAccessPermission == ObjectAccess.Vollzugriff)
      {
        if (updateVorlageDateipfad)
        {
          string dateipfad = null;
          if (worker.GetVorbelegungenKontenrahmenVorlageDateipfad(out dateipfad) == 0)
          {
            buttonVorlageLaden.Enabled = buttonVorlageLoeschen.Enabled = File.Exists(dateipfad);
          }
          else
          {
            buttonVorlageLaden.Enabled = buttonVorlageLoeschen.Enabled = false;
          }
        }

        // Saving a template only makes sense when at least one preset exists.
        buttonVorlageSpeichern.Enabled = worker.Vorbelegungen.Count > 0;
      }
      else
      {
        buttonVorlageSpeichern.Enabled = buttonVorlageLoeschen.Enabled = false;
      }

      // Read-and-change users may load a template but never save or delete one.
      if (_fensarexAccessPermission == ObjectAccess.LesendAendern)
      {
        if (updateVorlageDateipfad)
        {
          string dateipfad = null;
          if (worker.GetVorbelegungenKontenrahmenVorlageDateipfad(out dateipfad) == 0)
          {
            buttonVorlageLaden.Enabled = File.Exists(dateipfad);
          }
          else
          {
            buttonVorlageLaden.Enabled = false;
          }
        }
      }

      if (_fensarexAccessPermission == ObjectAccess.Vollzugriff || _fensarexAccessPermission == ObjectAccess.LesendAendern)
      {
        btnEdit.Enabled = btnDelete.Enabled = worker.Vorbelegungen.Count > 0;
      }
      else
      {
        // For Lesen and KeinZugriff this also turns off Laden and btnNew. btnNew is never switched
        // on here, so it keeps its designer state in the other cases.
        btnNew.Enabled = btnEdit.Enabled = btnDelete.Enabled = buttonVorlageLaden.Enabled = false;
      }

      return 0;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.OK;
      Close();
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    /// <summary>
    /// Every existing account number is collected and passed to the dialog, together with null in
    /// place of an existing preset.
    /// </summary>
    private void btnNew_Click(object sender, EventArgs e)
    {
      List<uint> schonVorbelegteKonten = new List<uint>();

      foreach (Vorbelegung vb in worker.Vorbelegungen)
      {
        schonVorbelegteKonten.Add(vb.KontoNummer);
      }

      VorbelegungDlg dlg = new VorbelegungDlg(worker.AfAArten, schonVorbelegteKonten, null);

      if (dlg.ShowDialog() == DialogResult.OK)
      {
        Vorbelegung neueVorbelegung = new Vorbelegung("");
        neueVorbelegung.KontoNummer = dlg.kontoNummer;
        neueVorbelegung.Art = dlg.afaArt;
        neueVorbelegung.Nutzungsdauer = dlg.nutzungsdauer;
        worker.VorbelegungAnlegen(neueVorbelegung);

        // The list is re-read from the Worker so the grid shows the stored state rather than the
        // local object.
        VorbelegungenEinlesen();

        UpdateUiState(false);
      }
      dlg.Dispose();
    }

    private void btnDelete_Click(object sender, EventArgs e)
    {
      // There is no focused row when the grid is empty, so the handler then returns without doing
      // anything.
      Vorbelegung zuLoeschen = GetVorbelegungEintragByRowHandle(gridVorbelegungenView.FocusedRowHandle);
      if (zuLoeschen == null)
      {
        return;
      }

      if (MessageBox.Show(@"Soll die Vorbelegung wirklich verworfen werden?", @"Vorbelegung", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
      {
        return;
      }

      worker.VorbelegungLoeschen(zuLoeschen);

      VorbelegungenEinlesen();

      UpdateUiState(false);
    }

    /// <summary>
    /// Row handles are positions in the view, and because the auto-filter row can filter and sort,
    /// they can differ from list indexes. For example, a filter that leaves one row visible can map
    /// handle 0 to list index 4. It returns null for an invalid handle or an index outside the
    /// list.
    /// </summary>
    private Vorbelegung GetVorbelegungEintragByRowHandle(int rowHandle)
    {
      if (rowHandle == DevExpress.XtraGrid.GridControl.InvalidRowHandle)
      {
        return null;
      }

      Vorbelegung eintrag = null;

      List<Vorbelegung> eintraege = gridVorbelegungen.DataSource as List<Vorbelegung>;

      int dataSourceIndex = gridVorbelegungenView.GetDataSourceRowIndex(rowHandle);

      if (dataSourceIndex >= 0 && dataSourceIndex < eintraege.Count)
      {
        eintrag = eintraege[dataSourceIndex];
      }

      return eintrag;
    }

    private void btnEdit_Click(object sender, EventArgs e)
    {
      Vorbelegung zuEditieren = GetVorbelegungEintragByRowHandle(gridVorbelegungenView.FocusedRowHandle);
      if (zuEditieren == null)
      {
        return;
      }

      // The Id is captured before the grid is rebound, so that the same preset can be focused
      // again afterwards.
      string vorbelegungId = zuEditieren.Id;

      EditVorbelegung(zuEditieren);

      VorbelegungenEinlesen();

      UpdateUiState(false);

      if (gridVorbelegungen.DataSource != null)
      {
        List<Vorbelegung> vorbelegungen = gridVorbelegungen.DataSource as List<Vorbelegung>;

        if (vorbelegungen != null)
        {
          int focusVorbelegungsIndex = vorbelegungen.FindIndex(iter => iter.Id == vorbelegungId);

          if (focusVorbelegungsIndex >= 0)
          {
            // GetRowHandle converts the list index back into a view handle, which respects the
            // current sorting and filter.
            int focusVorbelegungsHandle = gridVorbelegungenView.GetRowHandle(focusVorbelegungsIndex);

            gridVorbelegungenView.FocusedRowHandle = focusVorbelegungsHandle;
          }
        }
      }
    }

    private void gridVorbelegungen_DoubleClick(object sender, EventArgs e)
    {
      // Double-clicking bypasses the disabled buttons, so the access level is checked here. Unlike
      // btnEdit_Click, this handler does not restore the focus afterwards.
      if (_fensarexAccessPermission != ObjectAccess.Vollzugriff && _fensarexAccessPermission != ObjectAccess.LesendAendern)
      {
        return;
      }

      Vorbelegung zuEditieren = GetVorbelegungEintragByRowHandle(gridVorbelegungenView.FocusedRowHandle);
      if (zuEditieren == null)
      {
        return;
      }

      EditVorbelegung(zuEditieren);

      VorbelegungenEinlesen();

      UpdateUiState(false);
    }

    private void buttonVorlageSpeichern_Click(object sender, EventArgs e)
    {
      string dateipfad = null;

      List<Vorbelegung> vorbelegungen = gridVorbelegungen.DataSource as List<Vorbelegung>;

      // It does nothing when there are no presets, when the path lookup returns a non-zero value,
      // or when the user refuses to overwrite.
      if (vorbelegungen.Count <= 0)
      {
        return;
      }

      if (worker.GetVorbelegungenKontenrahmenVorlageDateipfad(out dateipfad) != 0)
      {
        return;
      }

      if (File.Exists(dateipfad))
      {
        // Es liegt bereits eine Vorlagendatei vor. Jetzt erst einmal fragen, ob die überschrieben werden soll.
        if (MessageBox.Show(@"Eine frühere Vorlage existiert bereits. Soll diese verworfen und überschrieben werden?", @"Vorlage", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
        {
          return;
        }
      }

      worker.VorbelegungenKontenrahmenVorlageOperation(Worker.VorlageOperation.speichern);

      // It passes true because the file may now exist, which lets Laden and Löschen be enabled.
      UpdateUiState(true);
    }

    private void buttonVorlageLaden_Click(object sender, EventArgs e)
    {
      string dateipfad = null;

      if (worker.GetVorbelegungenKontenrahmenVorlageDateipfad(out dateipfad) != 0)
      {
        return;
      }

      if (!File.Exists(dateipfad))
      {
        MessageBox.Show(@"Es liegt bisher noch keine Vorlage zum Kontenrahmen vor, die geladen werden könnte.", @"Vorlage", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }

      List<Vorbelegung> vorbelegungen = gridVorbelegungen.DataSource as List<Vorbelegung>;

      // Confirmation is asked only when presets already exist, because an empty list has nothing
      // to lose.
      if (vorbelegungen.Count > 0)
      {
        // Bei Vorlageneinlesen die immer einlesen, wenn es zu dem Kontenrahmen noch nicht (auch nicht leere) Vorbelegungen gibt.
        if (MessageBox.Show(@"Die bestehenden AfA-Vorbelegungen werden verworfen und mit denen der Vorlage überschrieben. Fortfahren?", @"Vorlage laden", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
        {
          return;
        }
      }

      worker.VorbelegungenKontenrahmenVorlageOperation(Worker.VorlageOperation.laden);
      VorbelegungenEinlesen();

      // Loading does not change the template file, so there is no need to check the path again.
      UpdateUiState(false);
    }

    private void buttonVorlageLoeschen_Click(object sender, EventArgs e)
    {
      string dateipfad = null;

      if (worker.GetVorbelegungenKontenrahmenVorlageDateipfad(out dateipfad) != 0)
      {
        return;
      }

      if (!File.Exists(dateipfad))
      {
        return;
      }

      if (MessageBox.Show(@"Soll die Vorlage wirklich gelöscht werden?", @"Vorlage löschen", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
      {
        return;
      }

      worker.VorbelegungenKontenrahmenVorlageOperation(Worker.VorlageOperation.loeschen);

      // The file is gone now, so checking the path again disables Laden and Löschen.
      UpdateUiState(true);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Grid columns bind by FieldName to the KontoNummer, KontoBezeichnung, ArtCaption and
    /// Nutzungsdauer properties and are all read-only, so every edit goes through the dialogs.
    /// AcceptButton and CancelButton map Enter and Escape to OK and Cancel.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VerwaltungDlg));
      this.gridVorbelegungen = new DevExpress.XtraGrid.GridControl();
      this.gridVorbelegungenView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.gridColumnKontoNummer = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnFibuKontoBezeichnung = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnAfAArt = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumnNutzungsdauer = new DevExpress.XtraGrid.Columns.GridColumn();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
      this.dorrinexImageCollection24 = new Dorrinex.Resources.ImageCollections.ResourceImageCollection();
      this.btnNew = new DevExpress.XtraEditors.SimpleButton();
      this.btnCancel = new System.Windows.Forms.Button();
      this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
      this.buttonVorlageSpeichern = new System.Windows.Forms.Button();
      this.buttonVorlageLaden = new System.Windows.Forms.Button();
      this.buttonVorlageLoeschen = new System.Windows.Forms.Button();

      ((System.ComponentModel.ISupportInitialize)(this.gridVorbelegungen)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridVorbelegungenView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dorrinexImageCollection24)).BeginInit();

      this.SuspendLayout();
      // 
      // gridVorbelegungen
      // 
      this.gridVorbelegungen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.gridVorbelegungen.Location = new System.Drawing.Point(12, 12);
      this.gridVorbelegungen.MainView = this.gridVorbelegungenView;
      this.gridVorbelegungen.Name = "gridVorbelegungen";
      this.gridVorbelegungen.ShowOnlyPredefinedDetails = true;
      this.gridVorbelegungen.Size = new System.Drawing.Size(727, 345);
      this.gridVorbelegungen.TabIndex = 1;
      this.gridVorbelegungen.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridVorbelegungenView});
      this.gridVorbelegungen.DoubleClick += new System.EventHandler(this.gridVorbelegungen_DoubleClick);
      // 
      // gridVorbelegungenView
      // 
      this.gridVorbelegungenView.Appearance.HeaderPanel.Options.UseTextOptions = true;
      this.gridVorbelegungenView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnKontoNummer,
            this.gridColumnFibuKontoBezeichnung,
            this.gridColumnAfAArt,
            this.gridColumnNutzungsdauer});
      this.gridVorbelegungenView.DetailHeight = 284;
      this.gridVorbelegungenView.GridControl = this.gridVorbelegungen;
      this.gridVorbelegungenView.Name = "gridVorbelegungenView";
      this.gridVorbelegungenView.OptionsCustomization.AllowFilter = false;
      this.gridVorbelegungenView.OptionsCustomization.AllowGroup = false;
      this.gridVorbelegungenView.OptionsMenu.EnableColumnMenu = false;
      this.gridVorbelegungenView.OptionsMenu.EnableFooterMenu = false;
      this.gridVorbelegungenView.OptionsMenu.EnableGroupPanelMenu = false;
      this.gridVorbelegungenView.OptionsView.ShowAutoFilterRow = true;
      this.gridVorbelegungenView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
      this.gridVorbelegungenView.OptionsView.ShowGroupPanel = false;
      this.gridVorbelegungenView.OptionsView.ShowIndicator = false;
      // 
      // gridColumnKontoNummer
      // 
      this.gridColumnKontoNummer.AppearanceCell.Options.UseTextOptions = true;
      this.gridColumnKontoNummer.AppearanceHeader.Options.UseTextOptions = true;
      this.gridColumnKontoNummer.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.gridColumnKontoNummer.Caption = "Konto";
      this.gridColumnKontoNummer.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.gridColumnKontoNummer.FieldName = "KontoNummer";
      this.gridColumnKontoNummer.MinWidth = 17;
      this.gridColumnKontoNummer.Name = "gridColumnKontoNummer";
      this.gridColumnKontoNummer.OptionsColumn.AllowEdit = false;
      this.gridColumnKontoNummer.OptionsColumn.AllowMove = false;
      this.gridColumnKontoNummer.OptionsColumn.FixedWidth = true;
      this.gridColumnKontoNummer.OptionsColumn.ReadOnly = true;
      this.gridColumnKontoNummer.Visible = true;
      this.gridColumnKontoNummer.VisibleIndex = 0;
      this.gridColumnKontoNummer.Width = 50;
      // 
      // gridColumnFibuKontoBezeichnung
      // 
      this.gridColumnFibuKontoBezeichnung.AppearanceCell.Options.UseTextOptions = true;
      this.gridColumnFibuKontoBezeichnung.AppearanceHeader.Options.UseTextOptions = true;
      this.gridColumnFibuKontoBezeichnung.Caption = "Bezeichnung";
      this.gridColumnFibuKontoBezeichnung.FieldName = "KontoBezeichnung";
      this.gridColumnFibuKontoBezeichnung.MinWidth = 17;
      this.gridColumnFibuKontoBezeichnung.Name = "gridColumnFibuKontoBezeichnung";
      this.gridColumnFibuKontoBezeichnung.OptionsColumn.AllowEdit = false;
      this.gridColumnFibuKontoBezeichnung.OptionsColumn.AllowMove = false;
      this.gridColumnFibuKontoBezeichnung.OptionsColumn.FixedWidth = true;
      this.gridColumnFibuKontoBezeichnung.OptionsColumn.ReadOnly = true;
      this.gridColumnFibuKontoBezeichnung.Visible = true;
      this.gridColumnFibuKontoBezeichnung.VisibleIndex = 1;
      this.gridColumnFibuKontoBezeichnung.Width = 200;
      // 
      // gridColumnAfAArt
      // 
      this.gridColumnAfAArt.Caption = "Abschreibungsart";
      this.gridColumnAfAArt.FieldName = "ArtCaption";
      this.gridColumnAfAArt.MinWidth = 160;
      this.gridColumnAfAArt.Name = "gridColumnAfAArt";
      this.gridColumnAfAArt.OptionsColumn.AllowEdit = false;
      this.gridColumnAfAArt.OptionsColumn.AllowMove = false;
      this.gridColumnAfAArt.OptionsColumn.FixedWidth = true;
      this.gridColumnAfAArt.OptionsColumn.ReadOnly = true;
      this.gridColumnAfAArt.UnboundType = DevExpress.Data.UnboundColumnType.String;
      this.gridColumnAfAArt.Visible = true;
      this.gridColumnAfAArt.VisibleIndex = 2;
      this.gridColumnAfAArt.Width = 160;
      // 
      // gridColumnNutzungsdauer
      // 
      this.gridColumnNutzungsdauer.AppearanceCell.Options.UseTextOptions = true;
      this.gridColumnNutzungsdauer.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.gridColumnNutzungsdauer.AppearanceHeader.Options.UseTextOptions = true;
      this.gridColumnNutzungsdauer.Caption = "Nutzungsdauer (Jahre)";
      this.gridColumnNutzungsdauer.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      this.gridColumnNutzungsdauer.FieldName = "Nutzungsdauer";
      this.gridColumnNutzungsdauer.MinWidth = 85;
      this.gridColumnNutzungsdauer.Name = "gridColumnNutzungsdauer";
      this.gridColumnNutzungsdauer.OptionsColumn.AllowEdit = false;
      this.gridColumnNutzungsdauer.OptionsColumn.AllowMove = false;
      this.gridColumnNutzungsdauer.OptionsColumn.FixedWidth = true;
      this.gridColumnNutzungsdauer.OptionsColumn.ReadOnly = true;
      this.gridColumnNutzungsdauer.Visible = true;
      this.gridColumnNutzungsdauer.VisibleIndex = 3;
      this.gridColumnNutzungsdauer.Width = 85;
      // 
      // btnOK
      // 
      this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnOK.Location = new System.Drawing.Point(745, 12);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.TabIndex = 5;
      this.btnOK.Text = "&OK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnDelete
      // 
      this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnDelete.ImageOptions.ImageIndex = 59;
      this.btnDelete.ImageOptions.ImageList = this.dorrinexImageCollection24;
      this.btnDelete.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
      this.btnDelete.Location = new System.Drawing.Point(745, 134);
      this.btnDelete.Name = "btnDelete";
      this.btnDelete.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
      this.btnDelete.Size = new System.Drawing.Size(32, 27);
      this.btnDelete.TabIndex = 4;
      this.btnDelete.Text = "&Löschen";
      this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
      // 
      // dorrinexImageCollection24
      // 
      this.dorrinexImageCollection24.ImageSize = new System.Drawing.Size(24, 24);
      this.dorrinexImageCollection24.ImageStream = null;
      this.dorrinexImageCollection24.IsDpiAware = DevExpress.Utils.DefaultBoolean.True;
      this.dorrinexImageCollection24.ListKey = "Images24";
      // 
      // btnNew
      // 
      this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnNew.ImageOptions.ImageIndex = 53;
      this.btnNew.ImageOptions.ImageList = this.dorrinexImageCollection24;
      this.btnNew.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
      this.btnNew.Location = new System.Drawing.Point(745, 69);
      this.btnNew.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
      this.btnNew.Name = "btnNew";
      this.btnNew.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
      this.btnNew.Size = new System.Drawing.Size(32, 27);
      this.btnNew.TabIndex = 2;
      this.btnNew.Text = "&Neu";
      this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(745, 41);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      this.btnCancel.TabIndex = 6;
      this.btnCancel.Text = "&Abbrechen";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnEdit
      // 
      this.btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnEdit.ImageOptions.ImageIndex = 86;
      this.btnEdit.ImageOptions.ImageList = this.dorrinexImageCollection24;
      this.btnEdit.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
      this.btnEdit.Location = new System.Drawing.Point(745, 101);
      this.btnEdit.Name = "btnEdit";
      this.btnEdit.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
      this.btnEdit.Size = new System.Drawing.Size(32, 27);
      this.btnEdit.TabIndex = 3;
      this.btnEdit.Text = "&Bearbeiten";
      this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
      // 
      // buttonVorlageSpeichern
      // 
      this.buttonVorlageSpeichern.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonVorlageSpeichern.Location = new System.Drawing.Point(12, 363);
      this.buttonVorlageSpeichern.Name = "buttonVorlageSpeichern";
      this.buttonVorlageSpeichern.Size = new System.Drawing.Size(106, 23);
      this.buttonVorlageSpeichern.TabIndex = 7;
      this.buttonVorlageSpeichern.Text = "Vorlage &speichern";
      this.buttonVorlageSpeichern.UseVisualStyleBackColor = true;
      this.buttonVorlageSpeichern.Click += new System.EventHandler(this.buttonVorlageSpeichern_Click);
      // 
      // buttonVorlageLaden
      // 
      this.buttonVorlageLaden.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonVorlageLaden.Location = new System.Drawing.Point(124, 363);
      this.buttonVorlageLaden.Name = "buttonVorlageLaden";
      this.buttonVorlageLaden.Size = new System.Drawing.Size(106, 23);
      this.buttonVorlageLaden.TabIndex = 8;
      this.buttonVorlageLaden.Text = "Vorlage &laden";
      this.buttonVorlageLaden.UseVisualStyleBackColor = true;
      this.buttonVorlageLaden.Click += new System.EventHandler(this.buttonVorlageLaden_Click);
      // 
      // buttonVorlageLoeschen
      // 
      this.buttonVorlageLoeschen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonVorlageLoeschen.Location = new System.Drawing.Point(236, 363);
      this.buttonVorlageLoeschen.Name = "buttonVorlageLoeschen";
      this.buttonVorlageLoeschen.Size = new System.Drawing.Size(106, 23);
      this.buttonVorlageLoeschen.TabIndex = 9;
      this.buttonVorlageLoeschen.Text = "Vorlage l&öschen";
      this.buttonVorlageLoeschen.UseVisualStyleBackColor = true;
      this.buttonVorlageLoeschen.Click += new System.EventHandler(this.buttonVorlageLoeschen_Click);
      // 
      // VerwaltungDlg
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(832, 398);
      this.Controls.Add(this.buttonVorlageLoeschen);
      this.Controls.Add(this.buttonVorlageLaden);
      this.Controls.Add(this.buttonVorlageSpeichern);
      this.Controls.Add(this.btnEdit);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnDelete);
      this.Controls.Add(this.btnNew);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.gridVorbelegungen);
      this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("VerwaltungDlg.IconOptions.Image")));
      this.Margin = new System.Windows.Forms.Padding(2);
      this.Name = "VerwaltungDlg";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "AfA-Vorbelegung";

      ((System.ComponentModel.ISupportInitialize)(this.gridVorbelegungen)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridVorbelegungenView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dorrinexImageCollection24)).EndInit();

      this.ResumeLayout(false);
    }

    private DevExpress.XtraGrid.GridControl gridVorbelegungen;
    private DevExpress.XtraGrid.Views.Grid.GridView gridVorbelegungenView;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnAfAArt;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnFibuKontoBezeichnung;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnKontoNummer;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumnNutzungsdauer;


    private System.Windows.Forms.Button btnOK;
    private DevExpress.XtraEditors.SimpleButton btnDelete;
    private DevExpress.XtraEditors.SimpleButton btnNew;
    private System.Windows.Forms.Button btnCancel;
    private DevExpress.XtraEditors.SimpleButton btnEdit;

    /// <summary>
    /// Supplies the 24-pixel icons, chosen by ImageIndex, for the new, edit and delete buttons.
    /// </summary>
    private ResourceImageCollection dorrinexImageCollection24;

    private System.Windows.Forms.Button buttonVorlageSpeichern;
    private System.Windows.Forms.Button buttonVorlageLaden;
    private System.Windows.Forms.Button buttonVorlageLoeschen;
    private System.ComponentModel.IContainer components;
  }

}
