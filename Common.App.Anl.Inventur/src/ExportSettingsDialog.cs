/*
 * A modal form for picking an export file path, prefilled with the last used path. Its edit button
 * opens a folder picker and builds "<folder>\inventur.<type>". OK closes with Cancel when the text
 * is empty and warns when the directory is missing. It asks before overwriting an existing file,
 * then stores ExportPath and closes with OK.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace Common.App.Anl.Inventur;

public class ExportSettingsDialog : XtraForm
{
	private readonly string _fileEnding;

	private IContainer components;

	private ButtonEdit btnSaveFileDialog;

	private XtraFolderBrowserDialog xtraFolderBrowserDialog1;

	private LabelControl labelExportPath;

	private SimpleButton btnOk;

	public string ExportPath { get; private set; }

	public ExportSettingsDialog(string dataType, string lastUsedExportPath)
	{
		InitializeComponent();
		Text = "Exportpfad für " + dataType;
		// The lowercased data type becomes the file extension, so "CSV" gives "inventur.csv".
		_fileEnding = dataType.ToLower();
		btnSaveFileDialog.Text = lastUsedExportPath;
	}

	private void btnSaveFileDialog_ButtonClick(object sender, ButtonPressedEventArgs e)
	{
		if (((CommonDialog)xtraFolderBrowserDialog1).ShowDialog() == DialogResult.OK && xtraFolderBrowserDialog1.SelectedPath != string.Empty)
		{
			btnSaveFileDialog.Text = xtraFolderBrowserDialog1.SelectedPath + "\\inventur." + _fileEnding;
		}
	}

	private void btnOk_Click(object sender, EventArgs e)
	{
		// An empty path leaves ExportPath unset.
		if (btnSaveFileDialog.Text == string.Empty)
		{
			base.DialogResult = DialogResult.Cancel;
			Close();
		}
		else if (!Directory.Exists(Path.GetDirectoryName(btnSaveFileDialog.Text)))
		{
			MessageBox.Show("Kein Gültiger Pfad!", "Warnung", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
		else
		{
			// Answering No keeps the dialog open so another path can be chosen.
			if (File.Exists(btnSaveFileDialog.Text) && MessageBox.Show("Eine Datei mit den selben Namen ist schon vorhanden. Wollen Sie diese überschreiben?", "Warnung", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
			{
				return;
			}
			// ExportPath is set only here, so callers should read it only after DialogResult.OK.
			ExportPath = btnSaveFileDialog.Text;
			base.DialogResult = DialogResult.OK;
			Close();
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.btnSaveFileDialog = new DevExpress.XtraEditors.ButtonEdit();
		this.xtraFolderBrowserDialog1 = new DevExpress.XtraEditors.XtraFolderBrowserDialog(this.components);
		this.labelExportPath = new DevExpress.XtraEditors.LabelControl();
		this.btnOk = new DevExpress.XtraEditors.SimpleButton();
		((System.ComponentModel.ISupportInitialize)this.btnSaveFileDialog.Properties).BeginInit();
		base.SuspendLayout();
		this.btnSaveFileDialog.EditValue = "";
		this.btnSaveFileDialog.Location = new System.Drawing.Point(12, 24);
		this.btnSaveFileDialog.Name = "btnSaveFileDialog";
		this.btnSaveFileDialog.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1]
		{
			new DevExpress.XtraEditors.Controls.EditorButton()
		});
		this.btnSaveFileDialog.Size = new System.Drawing.Size(307, 20);
		this.btnSaveFileDialog.TabIndex = 0;
		this.btnSaveFileDialog.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(btnSaveFileDialog_ButtonClick);
		this.xtraFolderBrowserDialog1.SelectedPath = "xtraFolderBrowserDialog1";
		this.labelExportPath.Location = new System.Drawing.Point(12, 5);
		this.labelExportPath.Name = "labelExportPath";
		this.labelExportPath.Size = new System.Drawing.Size(58, 13);
		this.labelExportPath.TabIndex = 1;
		this.labelExportPath.Text = "Exportpfad:";
		this.btnOk.Location = new System.Drawing.Point(244, 65);
		this.btnOk.Name = "btnOk";
		this.btnOk.Size = new System.Drawing.Size(75, 23);
		this.btnOk.TabIndex = 2;
		this.btnOk.Text = "Ok";
		this.btnOk.Click += new System.EventHandler(btnOk_Click);
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(331, 100);
		base.Controls.Add(this.btnOk);
		base.Controls.Add(this.labelExportPath);
		base.Controls.Add(this.btnSaveFileDialog);
		base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
		base.Name = "ExportSettingsDialog";
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "Export Einstellungen";
		((System.ComponentModel.ISupportInitialize)this.btnSaveFileDialog.Properties).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
