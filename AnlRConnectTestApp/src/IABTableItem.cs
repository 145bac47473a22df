/*
 * Copies one record read through IInvestitionsabzugsbetrag, and each of its Belege, into plain
 * properties that a grid can bind. Dates become "dd.MM.yyyy" strings, and a date equal to
 * DateTime.MinValue is left unformatted. Per-year values are read into lists indexed from 0, with
 * the count capped by VollstaendigeAufloesungWJ when that is set. Belege are wrapped one by one as
 * IABBelegTableItem, and a Beleg that cannot be read becomes a null entry. BaseTableItem is the
 * abstract row base whose Bold flag MainForm's row-style handler reads.
 */
using System;
using System.Collections.Generic;
using RConnect.Definitions.Anl;

namespace AnlRConnectTestApp
{
    #region Table

    /// <summary>
    /// Rows derived from this base can be drawn bold by MainForm's RowStyle handler; subclasses
    /// supply GetSubItem, which returns the item for row nRow.
    /// </summary>
    internal abstract class BaseTableItem
    {
        #region member
        protected int _level;
        #endregion
        #region item utilities
        internal bool Bold { get; set; }
        public abstract BaseTableItem GetSubItem(int nRow);
        #endregion
    }

    #region IAB
    /// <summary>
    /// Built once per source record in MainForm.Laden; the grid shows the scalar properties, and
    /// the detail grid shows IABBelege for the focused row.
    /// </summary>
    internal class IABTableItem
    {
        #region constructor
        public IABTableItem(IInvestitionsabzugsbetrag iab)
        {
            // Allgemein
            EindeutigeID = iab.GetEindeutigeID();
            Bezeichnung = iab.GetBezeichnung();
            DateTime dateValue;
            dateValue = iab.GetBildungsdatum();
            // Only a date later than DateTime.MinValue is formatted; for MinValue, Bildungsdatum
            // stays null and its grid cell stays empty.
            if (dateValue > DateTime.MinValue)
            {
                Bildungsdatum = dateValue.ToString("dd.MM.yyyy");
            }
            // Read before any per-year list because it caps the count for the Bildung and
            // Rückgängigmachung lists below.
            VollstaendigeAufloesungWJ = iab.GetVollstaendigeAufloesungWJ();
            uint maxCount;
            // Bildung
            maxCount = iab.GetBildungAnzahlWirtschaftsjahre();
            // Worked example: with a source count of 5, a cap of 3 gives 3 entries, a cap of 0
            // gives 5, and a cap of 7 also gives 5, because a cap above the count is ignored.
            if (VollstaendigeAufloesungWJ > 0 && VollstaendigeAufloesungWJ <= maxCount)
            {
                maxCount = VollstaendigeAufloesungWJ;
            }
            VoraussichtlicheAKHK = new List<decimal>();
            // Both Bildung lists use the same maxCount, so index i in VoraussichtlicheAKHK and
            // BildungBetrag refers to the same year entry.
            for (uint i = 0; i < maxCount; i++)
            {
                VoraussichtlicheAKHK.Add(iab.GetVoraussichtlicheAKHK(i));
            }
            BildungBetrag = new List<decimal>();
            for (uint i = 0; i < maxCount; i++)
            {
                BildungBetrag.Add(iab.GetBildungBetrag(i));
            }
            // Anschaffung
            maxCount = iab.GetAnschaffungAnzahlWirtschaftsjahre();
            if (VollstaendigeAufloesungWJ > 0 && VollstaendigeAufloesungWJ <= maxCount)
            {
                maxCount = VollstaendigeAufloesungWJ;
            }
            AnschaffungDatum = new List<string>();
            AnschaffungAKHK = new List<decimal>();
            AnschaffungBetrag = new List<decimal>();
            HinterlegtesWirtschaftsgut = new List<string>();
            AnschaffungBewegungAmWirtschaftsgutBetrag = new List<decimal>();
            AnschaffungBewegungAmWirtschaftsgutHinterlegen = new List<bool>();
            // Rückgängigmachung
            maxCount = iab.GetRueckgaengigmachungAnzahlWirtschaftsjahre();
            if (VollstaendigeAufloesungWJ > 0 && VollstaendigeAufloesungWJ <= maxCount)
            {
                maxCount = VollstaendigeAufloesungWJ;
            }
            RueckgaengigmachungDatum = new List<string>();
            // All three Rückgängigmachung lists loop to the same maxCount, so index i matches
            // across RueckgaengigmachungDatum, RueckgaengigmachungAKHK and
            // RueckgaengigmachungBetrag.
            for (uint i = 0; i < maxCount; i++)
            {
                DateTime date = iab.GetRueckgaengigmachungDatum(i);
                if (date > DateTime.MinValue)
                {
                    RueckgaengigmachungDatum.Add(date.ToString("dd.MM.yyyy"));
                }
                else
                {
                    // An empty string is added instead of skipping the entry, which keeps the date
                    // list the same length as the two amount lists filled below.
                    RueckgaengigmachungDatum.Add("");
                }
            }
            RueckgaengigmachungAKHK = new List<decimal>();
            for (uint i = 0; i < maxCount; i++)
            {
                RueckgaengigmachungAKHK.Add(iab.GetRueckgaengigmachungAKHK(i));
            }
            RueckgaengigmachungBetrag = new List<decimal>();
            for (uint i = 0; i < maxCount; i++)
            {
                RueckgaengigmachungBetrag.Add(iab.GetRueckgaengigmachungBetrag(i));
            }
            // Korrekturen
            dateValue = iab.GetAltbestandAngelegtInWJVon();
            if (dateValue > DateTime.MinValue)
            {
                AltbestandAngelegtInWJVon = dateValue.ToString("dd.MM.yyyy");
            }
            // Datensatz
            Erfasser = iab.GetErfasser();
            dateValue = iab.GetErfassungDatum();
            if (dateValue > DateTime.MinValue)
            {
                ErfassungsDatum = dateValue.ToString("dd.MM.yyyy");
            }
            LetzterAenderer = iab.GetLetzterAenderer();
            dateValue = iab.GetLetzteAenderungDatum();
            if (dateValue > DateTime.MinValue)
            {
                LetzteAenderungDatum = dateValue.ToString("dd.MM.yyyy");
            }
            // IAB-Belege
            IABBelege = new List<IABBelegTableItem>();
            // GetAnzahlIABBelege is called again on every pass, so the loop bound is whatever the
            // source reports at each check.
            for (uint i = 0; i < iab.GetAnzahlIABBelege(); i++)
            {
                // Declared inside the loop, so each pass starts from null before GetIABBeleg fills
                // it through the ref argument.
                IInvestitionsabzugsbetragBeleg iabBeleg = null;
                int result = iab.GetIABBeleg(i, ref iabBeleg);
                // A return value of 0 is the only case treated as success; any other value counts
                // as a failed read.
                if (result == 0)
                {
                    IABBelege.Add(new IABBelegTableItem(iabBeleg));
                }
                else
                {
                    // A null entry keeps each Beleg at the same index as in the source, so code
                    // that reads IABBelege must allow null items.
                    IABBelege.Add(null);
                }
            }
        }
        #endregion
        #region member

        #region Allgemein 
        public string EindeutigeID { get; set; }
        public string Bezeichnung { get; set; }
        public string Bildungsdatum { get; set; }
        // Nur bei Erstmals hinterlegung von Altbestand (IAB wurde nicht direkt in der gleichen Anlage erfasst und bereits mit einem Wirtschaftsgut verrechnet)
        public string AltbestandAngelegtInWJVon { get; set; }        
        /// <summary>
        /// A nonzero value caps how many per-year entries the constructor reads, but only when it
        /// does not exceed the source count; zero means no cap.
        /// </summary>
        public uint VollstaendigeAufloesungWJ { get; set; }
        #endregion
        #region Bildung 
        // Voraussichtliche Nutzung
        public List<decimal> VoraussichtlicheAKHK { get; set; }
        public List<decimal> BildungBetrag { get; set; } 
        #endregion
        #region Anschaffung 
        public List<string> AnschaffungDatum { get; set; }
        public List<decimal> AnschaffungAKHK { get; set; }
        public List<decimal> AnschaffungBetrag { get; set; }
        public List<string> HinterlegtesWirtschaftsgut { get; set; }
        // Bewegung am Wirtschaftsgut 
        public List<decimal> AnschaffungBewegungAmWirtschaftsgutBetrag { get; set; }
        public List<bool> AnschaffungBewegungAmWirtschaftsgutHinterlegen { get; set; }
        #endregion
        #region Rückgängigmachung 
        public List<string> RueckgaengigmachungDatum { get; set; }
        public List<decimal> RueckgaengigmachungAKHK { get; set; }
        public List<decimal> RueckgaengigmachungBetrag { get; set; }
        #endregion
        #region Private Nutzung 
        public bool PrivateNutzung { get; set; }
        #endregion
        #region Korrekturen 
        public bool KorrekturenVorgenommen { get; set; }
        #endregion
        #region Datensatz 
        public string Erfasser { get; set; }
        public string ErfassungsDatum { get; set; }
        public string LetzterAenderer { get; set; }
        public string LetzteAenderungDatum { get; set; }
        #endregion

        #region IAB-Belege
        /// <summary>
        /// Bound to MainForm's detail grid when an IAB row is focused; Zeigen hides this column in
        /// the main grid because List implements IList.
        /// </summary>
        public List<IABBelegTableItem> IABBelege { get; set; }
        #endregion

        #endregion
    }

    internal class IABBelegTableItem
    {
        #region constructor
        /// <summary>
        /// The same date rule as in IABTableItem applies: each date equal to DateTime.MinValue
        /// leaves its string property null.
        /// </summary>
        public IABBelegTableItem(IInvestitionsabzugsbetragBeleg iabBeleg)
        {
            // Ansehen + Ändern
            ID = iabBeleg.GetID();
            DateTime dateValue = iabBeleg.GetDatum();
            if (dateValue > DateTime.MinValue)
            {
                Datum = dateValue.ToString("dd.MM.yyyy");
            }
            Buchungsschluessel = iabBeleg.GetBuchungsschluessel();
            Betrag = iabBeleg.GetBetrag();
            Buchungstext = iabBeleg.GetBuchungstext();
            FibuKonto = iabBeleg.GetFibuKonto();
            FibuGegenkonto = iabBeleg.GetFibuGegenkonto();
            BelegStatus = iabBeleg.GetBelegStatus();

            // Änderung
            AenderungHauptbeleg = iabBeleg.GetAenderungHauptbeleg();
            AenderungHauptbelegID = iabBeleg.GetAenderungHauptbelegID();

            // Zusatzinformation
            BelegHerkunft = iabBeleg.GetBelegHerkunft();
            dateValue = iabBeleg.GetBuchDatum();
            if (dateValue > DateTime.MinValue)
            {
                BuchDatum = dateValue.ToString("dd.MM.yyyy");
            }
            dateValue = iabBeleg.GetFibuVerbuchtDatum();
            if (dateValue > DateTime.MinValue)
            {
                FibuVerbuchtDatum = dateValue.ToString("dd.MM.yyyy");
            }

            // Datensatz
            Erfasser = iabBeleg.GetErfasser();
            dateValue = iabBeleg.GetErfassungsdatum();
            if (dateValue > DateTime.MinValue)
            {
                Erfassungsdatum = dateValue.ToString("dd.MM.yyyy");
            }
            LetzterAenderer = iabBeleg.GetLetzterAenderer();
            dateValue = iabBeleg.GetLetzteAenderungDatum();
            if (dateValue > DateTime.MinValue)
            {
                LetzteAenderungDatum = dateValue.ToString("dd.MM.yyyy");
            }

            IABID = iabBeleg.GetIABID();
        }
        #endregion
        #region member

        #region Ansehen + Ändern
        public ulong ID { get; set; }
        public string Datum { get; set; }
        public IABBelegBuchungsschluessel Buchungsschluessel { get; set; }
        public decimal Betrag { get; set; }
        public string Buchungstext { get; set; }
        public decimal FibuKonto { get; set; }
        public decimal FibuGegenkonto { get; set; }
        public BewegungStatus BelegStatus { get; set; }
        #endregion
        #region Änderung
        public bool AenderungHauptbeleg { get; set; }
        public ulong AenderungHauptbelegID { get; set; }
        #endregion
        #region Zusatzinformation
        public BewegungHerkunft BelegHerkunft { get; set; }
        public string BuchDatum { get; set; }
        public string FibuVerbuchtDatum { get; set; }
        #endregion
        #region Datensatz
        public string Erfasser { get; set; }
        public string Erfassungsdatum { get; set; }
        public string LetzterAenderer { get; set; }
        public string LetzteAenderungDatum { get; set; }
        #endregion
        /// <summary>
        /// Read last from the Beleg; it is kept as a ulong, while the owning IABTableItem holds its
        /// ID as a string.
        /// </summary>
        public ulong IABID { get; set; }
        #endregion
    }
    #endregion

    #endregion
}
