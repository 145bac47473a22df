/*
 * Builds a new asset from the text fields and combo boxes and writes it through the fiscal year's
 * asset management. Numeric fields are parsed leniently, and failures fall back to zero or a
 * default. The asset is then changed in three BeginUpdate/CommitUpdate batches. The first sets the
 * date, names, acquisition cost movement, useful life and display mode, then carries settings
 * forward and recalculates. The second sets the special depreciation kind and its details. The
 * third runs one more recalculation.
 */
using RConnect.Definitions.Anl;
using System;
using System.Windows.Forms;

namespace AnlRConnectTestApp
{
    public partial class DlgNewWG : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Fiscal year from the caller; it supplies the asset management, the date range for the
        /// movement filter and the start date for carrying settings forward.
        /// </summary>
        private IAnlWirtschaftsjahr _wj;

        public DlgNewWG(IAnlWirtschaftsjahr wj)
        {
            this._wj = wj;

            InitializeComponent();

            // The enum values themselves are the combo items, so EditValue can be cast straight
            // back to the enum in btnOK_Click.
            comboSonderAfA.Properties.Items.Add(SonderAfAArt.SonderAfAArtKeine);
            comboSonderAfA.Properties.Items.Add(SonderAfAArt.SonderAfAArtVoll);
            comboSonderAfA.Properties.Items.Add(SonderAfAArt.SonderAfAArtFest);
            comboSonderAfA.Properties.Items.Add(SonderAfAArt.SonderAfAArtDegressiv);

            comboAfAAusweis.Properties.Items.Add(AfAAusweis.AfAAusweisSaldiert);
            comboAfAAusweis.Properties.Items.Add(AfAAusweis.AfAAusweisBrutto);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // TryParse sets the out value to 0 on failure, so the designer's placeholder text,
            // such as "Fibukonto", yields account 0.
            ulong fibuKonto = 0;
            ulong.TryParse(txtFibuKonto.Text, out fibuKonto);

            ulong nummer = 0;
            ulong.TryParse(txtAnlNummer.Text, out nummer);

            ulong zusatznummer = 0;
            ulong.TryParse(txtZusatznummer.Text, out zusatznummer);

            uint bkVariante = 0;
            uint.TryParse(txtBKVariante.Text, out bkVariante);

            IWirtschaftsgut wg = null;
            // If no asset comes back, every setting step is skipped, but the dialog still closes
            // with OK.
            this._wj.WirtschaftsgutVerwaltung.CreateWirtschaftsgut(fibuKonto, nummer, zusatznummer, bkVariante, out wg);
            if (wg != null)
            {
                wg.BeginUpdate();

                // Anschaffungsdatum setzen

                DateTime anschaffungsDatum;
                // If parsing fails, the date stays DateTime.MinValue, and no cost movement is
                // created below.
                if (DateTime.TryParse(txtAnschaffung.Text, out anschaffungsDatum))
                    wg.SetAnschaffungsDatum(anschaffungsDatum);

                // Bezeichnung setzen

                wg.SetBezeichnung(txtBezeichnung.Text);
                // The same text serves as both the long and the short description.
                wg.SetKurzBezeichnung(txtBezeichnung.Text);

                // AKHK
                decimal akhk = 0;
                // Both parses must succeed, so the placeholder "AKHK" or an unparsed date means no
                // acquisition movement is created.
                if (anschaffungsDatum != DateTime.MinValue && decimal.TryParse(txtAKHK.Text, out akhk))
                {
                    // The movement view is limited to the fiscal year's begin and end.
                    BewegungenFilter filter = new BewegungenFilter(this._wj.Beginn, this._wj.Ende);
                    IBewegungenVerwaltung bverw = wg.GetBewegungenVerwaltung(filter);
                    IBewegung anschaffungsBewegung = null;
                    // The new movement comes back through the ref parameter; the amount is set
                    // before it is saved.
                    bverw.CreateBewegung(BuchungTyp.BuchungTypAnschHK, anschaffungsDatum, ref anschaffungsBewegung);
                    anschaffungsBewegung.BetragAKHK = akhk;
                    bverw.SaveBewegung(anschaffungsBewegung);
                }

                // NDak
                uint ndAk = 0;
                if (uint.TryParse(txtNutzungsdauer.Text, out ndAk))
                    wg.SetNutzdauer(ndAk);

                // Afa-Ausweis
                AfAAusweis ausweis = AfAAusweis.AfAAusweisSaldiert;

                // EditValue is null when nothing was picked, which keeps the Saldiert default.
                if (comboAfAAusweis.EditValue != null)
                    ausweis = (AfAAusweis)comboAfAAusweis.EditValue;

                wg.SetAfAAusweis(ausweis);

                // Settings are carried into later years from the fiscal year start, before
                // recalculating within the same batch.
                wg.TrageEinstellungenInFolgejahreVor(this._wj.Beginn);

                wg.BerechneNeu(null, null);

                wg.CommitUpdate();

                // SonderAfA

                SonderAfAArt SAfAArt = SonderAfAArt.SonderAfAArtKeine;

                if (comboSonderAfA.EditValue != null)
                    SAfAArt = (SonderAfAArt)comboSonderAfA.EditValue;

                // The special depreciation is set in its own batch, after the base settings are
                // committed.
                wg.BeginUpdate();
                wg.SetSonderAfAArt(SAfAArt);


                // The details are written only when wg.SonderAfA is non-null after the kind is set
                // and the BGZ field holds a value.
                if (wg.SonderAfA != null && txtBGZ.EditValue != null)
                {
                    wg.SonderAfA.SetBeschreibung("Testbeschreibung");
                    wg.SonderAfA.SetName(txtSAfABezeichnung.Text);
                    // Unparseable text, an empty field included, leaves the value at 0, as above.
                    int bgz = 0;
                    int.TryParse(Convert.ToString(txtBGZ.EditValue), out bgz);
                    wg.SonderAfA.SetBGZ(bgz);
                    double satz = 0;
                    double.TryParse(Convert.ToString(txtSAfASatz.EditValue), out satz);
                    wg.SonderAfA.SetSonderAfASatz(satz);
                    // The five yearly amounts are dated at the acquisition date and its next four
                    // anniversaries, so for year Y they cover Y through Y+4.
                    DateTime safaDatum = wg.GetAnschaffungsDatum();
                    decimal jahr = 0;
                    decimal.TryParse(txtSAfA1.Text, out jahr);
                    wg.SonderAfA.SetJahr(jahr, safaDatum);
                    safaDatum = safaDatum.AddYears(1);
                    // The variable jahr is reused, but a failed parse resets it to 0, so a blank
                    // field never repeats the previous year's amount.
                    decimal.TryParse(txtSAfA2.Text, out jahr);
                    wg.SonderAfA.SetJahr(jahr, safaDatum);
                    safaDatum = safaDatum.AddYears(1);
                    decimal.TryParse(txtSAfA3.Text, out jahr);
                    wg.SonderAfA.SetJahr(jahr, safaDatum);
                    safaDatum = safaDatum.AddYears(1);
                    decimal.TryParse(txtSAfA4.Text, out jahr);
                    wg.SonderAfA.SetJahr(jahr, safaDatum);
                    safaDatum = safaDatum.AddYears(1);
                    decimal.TryParse(txtSAfA5.Text, out jahr);
                    wg.SonderAfA.SetJahr(jahr, safaDatum);

                    
                }



                wg.CommitUpdate();

                // This recalculation runs after the special depreciation batch is committed, so it
                // includes those values.
                wg.BeginUpdate();
                wg.BerechneNeu(null, null);
                wg.CommitUpdate();
            }


            // OK is returned whether or not an asset was created.
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
