// Stand-in: the DevExpress editors (XtraForm, buttons, TextEdit, ButtonEdit, ComboBoxEdit, CheckEdit, RadioGroup, labels, panels, dialogs), each on the WinForms control that does the same work.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
  #region Formulare

  /// <summary>
  /// IconOptions.Image is only stored and never becomes the window icon, unlike a DevExpress
  /// XtraForm, which shows that image in its title bar.
  /// </summary>
  public class FormIconOptions
  {
    public Image Image { get; set; }
  }

  public class XtraForm : Form
  {
    public FormIconOptions IconOptions { get; } = new FormIconOptions();

    /// <summary>
    /// True while this form is the active window of the application.
    /// </summary>
    public bool IsActive => Form.ActiveForm == this;
  }

  public class XtraUserControl : UserControl
  {
  }

  #endregion

  #region Buttons

  public enum ImageLocation
  {
    Default,
    MiddleCenter
  }

  /// <summary>
  /// Nothing here reaches the screen: the button draws no image from Image, or from ImageList with
  /// ImageIndex, and ignores Location, while a DevExpress SimpleButton shows its image where
  /// Location puts it.
  /// </summary>
  public class SimpleButtonImageOptions
  {
    public int ImageIndex { get; set; } = -1;
    public object ImageList { get; set; }
    public ImageLocation Location { get; set; }
    public Image Image { get; set; }
  }

  public class SimpleButton : Button
  {
    public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
    public DefaultBoolean ShowFocusRectangle { get; set; }

    public ImageLocation ImageLocation
    {
      get { return ImageOptions.Location; }
      set { ImageOptions.Location = value; }
    }

    /// <summary>
    /// Hides Button.ImageIndex, so an index set here never gives the underlying WinForms button an
    /// image.
    /// </summary>
    public new int ImageIndex
    {
      get { return ImageOptions.ImageIndex; }
      set { ImageOptions.ImageIndex = value; }
    }

    public new object ImageList
    {
      get { return ImageOptions.ImageList; }
      set { ImageOptions.ImageList = value; }
    }
  }

  /// <summary>
  /// A button with an arrow part on its right: a click on the arrow shows DropDownControl (a
  /// PopupMenu) below the button, any other click raises Click.
  /// </summary>
  public class DropDownButton : SimpleButton
  {
    private const int PfeilBreite = 16;
    private bool _klickAufPfeil;

    public object DropDownControl { get; set; }

    protected override void OnMouseDown(MouseEventArgs mevent)
    {
      _klickAufPfeil = mevent.X >= Width - PfeilBreite;
      base.OnMouseDown(mevent);
    }

    protected override void OnClick(EventArgs e)
    {
      if (_klickAufPfeil)
      {
        _klickAufPfeil = false;
        ShowDropDown();
        return;
      }
      base.OnClick(e);
    }

    public void ShowDropDown()
    {
      (DropDownControl as XtraBars.PopupMenu)?.ShowPopup(PointToScreen(new Point(0, Height)));
    }

    protected override void OnPaint(PaintEventArgs pevent)
    {
      base.OnPaint(pevent);
      int x = Width - PfeilBreite;
      int y = Height / 2;
      pevent.Graphics.DrawLine(SystemPens.ControlDark, x, 4, x, Height - 5);
      pevent.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText,
        new[] { new Point(x + 4, y - 2), new Point(x + 12, y - 2), new Point(x + 8, y + 2) });
    }
  }

  #endregion

  #region Editoren

  /// <summary>
  /// A text box whose EditValue is the object it shows: set EditValue and the text shows it;
  /// type and EditValue becomes the text.
  /// </summary>
  public class TextEdit : TextBox
  {
    private object _editValue;
    private bool _setzeText;

    public TextEdit()
    {
      Properties = CreateProperties();
    }

    protected virtual RepositoryItemTextEdit CreateProperties()
    {
      return new RepositoryItemTextEdit();
    }

    public RepositoryItemTextEdit Properties { get; }

    public bool EnterMoveNextControl { get; set; }

    public object EditValue
    {
      get { return _editValue; }
      set
      {
        _setzeText = true;
        try
        {
          Text = value?.ToString() ?? "";
        }
        finally
        {
          _setzeText = false;
        }
        _editValue = value;
      }
    }

    protected override void OnTextChanged(EventArgs e)
    {
      if (!_setzeText)
      {
        _editValue = Text;
      }
      base.OnTextChanged(e);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      if (EnterMoveNextControl && e.KeyCode == Keys.Enter && Parent != null)
      {
        Parent.SelectNextControl(this, true, true, true, true);
        e.Handled = e.SuppressKeyPress = true;
        return;
      }
      base.OnKeyDown(e);
    }
  }

  /// <summary>
  /// A TextEdit with buttons (Properties.Buttons) on its right; clicking one raises ButtonClick.
  /// </summary>
  public class ButtonEdit : TextEdit
  {
    public ButtonEdit()
    {
      Properties.Buttons.CollectionChanged += (s, e) => ButtonsAnlegen();
    }

    protected override RepositoryItemTextEdit CreateProperties()
    {
      return new RepositoryItemButtonEdit();
    }

    public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

    public event ButtonPressedEventHandler ButtonClick;

    public void PerformClick(EditorButton button)
    {
      ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button));
    }

    private void ButtonsAnlegen()
    {
      foreach (Control alt in Controls.OfType<Button>().ToList())
      {
        Controls.Remove(alt);
        alt.Dispose();
      }
      foreach (EditorButton editorButton in Properties.Buttons)
      {
        // The button is as high as the text line; its sign is drawn by hand, since a button's
        // own text does not fit.
        string zeichen = editorButton.Kind == ButtonPredefines.Combo ? "\u25BE" : "...";
        Button button = new Button
        {
          Dock = DockStyle.Right,
          Width = 22,
          FlatStyle = FlatStyle.Flat,
          Padding = Padding.Empty,
          BackColor = SystemColors.Control,
          Cursor = Cursors.Default,
          TabStop = false
        };
        button.FlatAppearance.BorderColor = SystemColors.ControlDark;
        button.Paint += (s, e) => TextRenderer.DrawText(e.Graphics, zeichen, Font, ((Control)s).ClientRectangle, SystemColors.ControlText,
          TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
        EditorButton eb = editorButton;
        button.Click += (s, e) => PerformClick(eb);
        Controls.Add(button);
      }
    }
  }

  /// <summary>
  /// A combo box offering Properties.Items. EditValue is the chosen item, or the typed text.
  /// </summary>
  public class ComboBoxEdit : ComboBox
  {
    private object _editValue;
    private bool _setzeWert;

    public ComboBoxEdit()
    {
      // Properties.Buttons, inherited from the button editor settings, is never read here, so
      // buttons added to it do not appear, while a DevExpress combo box shows them beside its
      // drop-down button.
      Properties = new RepositoryItemComboBox();
      Properties.Items.CollectionChanged += (s, e) =>
      {
        BeginUpdate();
        Items.Clear();
        Items.AddRange(Properties.Items.ToArray());
        EndUpdate();
      };
    }

    public RepositoryItemComboBox Properties { get; }

    public event EventHandler EditValueChanged;

    public object EditValue
    {
      get { return _editValue; }
      set
      {
        _setzeWert = true;
        try
        {
          int index = value == null ? -1 : Items.IndexOf(value);
          SelectedIndex = index;
          if (index < 0)
          {
            Text = value?.ToString() ?? "";
          }
        }
        finally
        {
          _setzeWert = false;
        }
        WertSetzen(value);
      }
    }

    private void WertSetzen(object wert)
    {
      if (!Equals(_editValue, wert))
      {
        _editValue = wert;
        EditValueChanged?.Invoke(this, EventArgs.Empty);
      }
    }

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
      if (!_setzeWert && SelectedIndex >= 0)
      {
        WertSetzen(SelectedItem);
      }
      base.OnSelectedIndexChanged(e);
    }

    protected override void OnTextChanged(EventArgs e)
    {
      if (!_setzeWert)
      {
        if (SelectedIndex >= 0 && Text == GetItemText(SelectedItem))
        {
          WertSetzen(SelectedItem);
        }
        else
        {
          WertSetzen(Text);
        }
      }
      base.OnTextChanged(e);
    }
  }

  /// <summary>
  /// A check box showing Properties.Caption.
  /// </summary>
  public class CheckEdit : CheckBox
  {
    public CheckEdit()
    {
      Properties = new RepositoryItemCheckEdit(this);
    }

    public RepositoryItemCheckEdit Properties { get; }
  }

  /// <summary>
  /// A panel of radio buttons, one for each of Properties.Items.
  /// </summary>
  public class RadioGroup : Panel
  {
    private int _selectedIndex = -1;
    private bool _setzeAuswahl;

    public RadioGroup()
    {
      Properties = new RepositoryItemRadioGroup();
      Properties.Items.CollectionChanged += (s, e) => ButtonsAnlegen();
    }

    public RepositoryItemRadioGroup Properties { get; }

    public int SelectedIndex
    {
      get { return _selectedIndex; }
      set
      {
        if (value < -1 || value >= Properties.Items.Count || value == _selectedIndex)
        {
          return;
        }
        _selectedIndex = value;
        _setzeAuswahl = true;
        for (int i = 0; i < Controls.Count; i++)
        {
          ((RadioButton)Controls[i]).Checked = i == value;
        }
        _setzeAuswahl = false;
      }
    }

    private void ButtonsAnlegen()
    {
      SuspendLayout();
      Controls.Clear();
      foreach (RadioGroupItem item in Properties.Items)
      {
        RadioButton button = new RadioButton { Text = item.Description, AutoSize = false };
        button.CheckedChanged += (s, e) =>
        {
          RadioButton rb = (RadioButton)s;
          if (!_setzeAuswahl && rb.Checked)
          {
            SelectedIndex = Controls.IndexOf(rb);
          }
        };
        Controls.Add(button);
      }
      int index = _selectedIndex;
      _selectedIndex = -1;
      SelectedIndex = index < Properties.Items.Count ? index : -1;
      ResumeLayout(false);
      PerformLayout();
    }

    protected override void OnLayout(LayoutEventArgs levent)
    {
      base.OnLayout(levent);
      int anzahl = Controls.Count;
      if (anzahl == 0)
      {
        return;
      }
      int hoehe = ClientSize.Height / anzahl;
      for (int i = 0; i < anzahl; i++)
      {
        Controls[i].SetBounds(4, i * hoehe, Math.Max(0, ClientSize.Width - 8), hoehe);
      }
    }
  }

  /// <summary>
  /// A label that sizes itself to its text.
  /// </summary>
  public class LabelControl : Label
  {
    public LabelControl()
    {
      AutoSize = true;
    }

    /// <summary>
    /// Appearance is kept but not applied, so a font or colors set there leave the label unchanged,
    /// unlike the DevExpress LabelControl.
    /// </summary>
    public AppearanceObject Appearance { get; } = new AppearanceObject();
  }

  public class GroupControl : GroupBox, ISupportInitialize
  {
    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }
  }

  public class PanelControl : Panel, ISupportInitialize
  {
    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }
  }

  #endregion

  #region Dialoge

  /// <summary>
  /// Lets the user pick a folder, through the WinForms folder dialog.
  /// </summary>
  public class XtraFolderBrowserDialog : CommonDialog
  {
    public XtraFolderBrowserDialog(IContainer container)
    {
      container?.Add(this);
    }

    public string SelectedPath { get; set; } = "";
    public string Description { get; set; } = "";

    public override void Reset()
    {
      SelectedPath = "";
      Description = "";
    }

    protected override bool RunDialog(IntPtr hwndOwner)
    {
      using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = SelectedPath, Description = Description })
      {
        if (dialog.ShowDialog() != DialogResult.OK)
        {
          return false;
        }
        SelectedPath = dialog.SelectedPath;
        return true;
      }
    }
  }

  #endregion
}

namespace DevExpress.XtraEditors.Controls
{
  public enum ButtonPredefines
  {
    Ellipsis,
    Combo
  }

  public class EditorButton
  {
    public EditorButton()
      : this(ButtonPredefines.Ellipsis)
    {
    }

    public EditorButton(ButtonPredefines kind)
    {
      Kind = kind;
    }

    public ButtonPredefines Kind { get; set; }
  }

  public class EditorButtonCollection : ObservableCollection<EditorButton>
  {
    public void AddRange(EditorButton[] buttons)
    {
      foreach (EditorButton button in buttons)
      {
        Add(button);
      }
    }
  }

  public class ButtonPressedEventArgs : EventArgs
  {
    public ButtonPressedEventArgs(EditorButton button)
    {
      Button = button;
    }

    public EditorButton Button { get; }
  }

  public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

  public class ComboBoxItemCollection : ObservableCollection<object>
  {
    public void AddRange(object[] items)
    {
      foreach (object item in items)
      {
        Add(item);
      }
    }
  }

  public class RadioGroupItem
  {
    public RadioGroupItem(object value, string description)
    {
      Value = value;
      Description = description;
    }

    public object Value { get; set; }
    public string Description { get; set; }
  }

  public class RadioGroupItemCollection : ObservableCollection<RadioGroupItem>
  {
    public void AddRange(RadioGroupItem[] items)
    {
      foreach (RadioGroupItem item in items)
      {
        Add(item);
      }
    }
  }
}

namespace DevExpress.XtraEditors.Repository
{
  /// <summary>
  /// The settings of an editor (its Properties).
  /// </summary>
  public class RepositoryItem : Component, ISupportInitialize
  {
    /// <summary>
    /// Nothing reads this in the stub, so an editor's Properties.Appearance leaves its font and
    /// colors as they are, unlike DevExpress editors, which draw with it.
    /// </summary>
    public AppearanceObject Appearance { get; } = new AppearanceObject();

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }
  }

  public class RepositoryItemTextEdit : RepositoryItem
  {
  }

  public class RepositoryItemButtonEdit : RepositoryItemTextEdit
  {
    public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
  }

  public class RepositoryItemComboBox : RepositoryItemButtonEdit
  {
    public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
  }

  public class RepositoryItemCheckEdit : RepositoryItem
  {
    private readonly CheckEdit _owner;

    internal RepositoryItemCheckEdit(CheckEdit owner)
    {
      _owner = owner;
    }

    /// <summary>
    /// The text the check box shows.
    /// </summary>
    public string Caption
    {
      get { return _owner.Text; }
      set { _owner.Text = value; }
    }

    /// <summary>
    /// Stored only; the check mark stays where the WinForms check box puts it, whereas DevExpress
    /// aligns the glyph vertically by this value.
    /// </summary>
    public VertAlignment GlyphVAlignment { get; set; }
  }

  public class RepositoryItemRadioGroup : RepositoryItem
  {
    public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
  }
}
