/*
 * Builds display rows for a fixed-asset depreciation preview and for the accounting assignments of
 * a report position. ProgrammVerbindungItem queries the fiscal year's assignment manager once per
 * booking type and keeps each found account pair as a Zuordnung. VorschauTableItem copies one
 * position's values into properties: the current year's depreciation, up to five following years
 * and their monthly amounts. Its two-argument constructor then walks all subpositions recursively
 * and appends them to its own SubItems as one flat list. The depth of each row is shown by leading
 * dashes in Nummer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RConnect.Definitions;
using RConnect.Definitions.Anl;

namespace AnlRConnectTestApp
{
    /// <summary>
    /// One booking assignment, holding the booking type, account, contra account and booking text
    /// returned by the assignment lookup.
    /// </summary>
    class Zuordnung
    {
        public Zuordnung(BuchungTyp buchTyp, ulong konto, ulong gegenKonto, string buchText)
        {
            BuchungsTyp = buchTyp;
            Konto = konto;
            GegenKonto = gegenKonto;
            BuchungsText = buchText;
        }

        public BuchungTyp BuchungsTyp { get; set; }
        public ulong Konto { get; set; }
        public ulong GegenKonto { get; set; }
        public string BuchungsText { get; set; }
    }

    class ProgrammVerbindungItem
    {
        public ProgrammVerbindungItem(IAuswPosition position, IAnlWirtschaftsjahr wj)
        {
            _subItems = new List<Zuordnung>();

            Bezeichnung = position.Bezeichnung;
            Nummer = position.Nummer.ToString();

            // These ref targets are reused for every booking type and are not reset between calls.
            // Only results whose GetZuordnung call returned 0 are copied into a Zuordnung.
            ulong konto = 0, gegenKonto = 0;
            string buchtext = "";

            // Enum.GetValues covers every BuchungTyp value, so SubItems holds at most one entry
            // per type. Each lookup uses the fiscal year's start date.
            foreach (BuchungTyp tBuchTyp in Enum.GetValues(typeof(BuchungTyp)))
            {
                if (wj.FibuZuordnungsVerwaltung.GetZuordnung(position.Nummer, tBuchTyp, wj.Beginn, 0, ref konto, ref gegenKonto, ref buchtext) == 0)
                {
                    _subItems.Add(new Zuordnung(tBuchTyp, konto, gegenKonto, buchtext));
                }
            }
        }

        private List<Zuordnung> _subItems;
        public List<Zuordnung> SubItems
        {
            get { return _subItems; }
        }

        public string Bezeichnung { get; set; }
        public string Nummer { get; set; }
    }

    class VorschauTableItem : BaseTableItem
    {
        public List<VorschauTableItem> SubItems
        {
            get { return _subItems; }
        }

        private List<VorschauTableItem> _subItems = new List<VorschauTableItem>();

        /// <summary>
        /// Root constructor, which builds this row and then fills SubItems with the whole subtree.
        /// Bold is not set on this path.
        /// </summary>
        public VorschauTableItem(IAnlAfAVorschau auswertung, IAuswPosition position)
        {
            Init(auswertung, position);

            FillSubItems(auswertung, position, _level);
        }

        /// <summary>
        /// Child constructor used by FillSubItems. It builds only this row and does not descend
        /// into Unterpositionen, because the root collects all descendants itself. Non-sum
        /// positions are shown bold and sum positions are not.
        /// </summary>
        public VorschauTableItem(IAnlAfAVorschau auswertung, IAuswPosition position, int level)
        {
            _level = level;

            if (position.PosArt != PositionsArt.Summe)
            {
                Bold = true;
            }
            else
            {
                Bold = false;
            }

            Init(auswertung, position);
        }

        private void Init(IAnlAfAVorschau auswertung, IAuswPosition position)
        {
            Nummer = "";

            // _level must be set before Init runs, which is why the child constructor assigns it
            // first. For example, level 2 and number 105 give "--105".
            for (int i = 0; i < _level; ++i)
            {
                Nummer += "-";
            }

            Nummer += position.Nummer.ToString();
            Bezeichnung = position.Bezeichnung;

            // Only asset positions carry an acquisition date and a depreciation type. For any
            // other position both strings stay null.
            IAuswPositionWirtschaftsgut auswPosition = position as IAuswPositionWirtschaftsgut;

            if (auswPosition != null)
            {
                Anschaffungsdatum = auswPosition.AnschaffungsDatum.ToString("dd.MM.yyyy");
                AfAArt = auswPosition.AbschreibungsArt.ToString();
            }

            Buchwert_EndeVorjahr = position.GetWert(AnlWert.BW);

            AfAJahrAktuellMonate = new List<decimal>();
            AfAJahr1Monate = new List<decimal>();
            AfAJahr2Monate = new List<decimal>();
            AfAJahr3Monate = new List<decimal>();
            AfAJahr4Monate = new List<decimal>();
            AfAJahr5Monate = new List<decimal>();

            // The entries are taken in the collection's enumeration order. Entry 0 fills the
            // current year and entries 1 to 5 fill the following years, and each entry's date key
            // fetches its monthly values. Entries past the sixth are ignored. A missing entry
            // leaves its amount at 0 and its month list empty.
            var afaJahre = auswertung.GetWerte(position, AnlWert.AfAJahr);

            if (afaJahre.Count > 0)
            {
                AfAJahrAktuell = afaJahre.ElementAt(0).Value;

                DateTime Key = afaJahre.Keys.ElementAt(0);

                AfAJahrAktuellMonate.AddRange(
                    auswertung.GetMonatsWerte(position, Key, AnlWert.AfAJahr));
            }

            if (afaJahre.Count > 1)
            {
                AfAJahr1 = afaJahre.ElementAt(1).Value;

                DateTime Key = afaJahre.Keys.ElementAt(1);

                AfAJahr1Monate.AddRange(
                    auswertung.GetMonatsWerte(position, Key, AnlWert.AfAJahr));
            }

            if (afaJahre.Count > 2)
            {
                AfAJahr2 = afaJahre.ElementAt(2).Value;

                DateTime Key = afaJahre.Keys.ElementAt(2);

                AfAJahr2Monate.AddRange(
                    auswertung.GetMonatsWerte(position, Key, AnlWert.AfAJahr));
            }

            if (afaJahre.Count > 3)
            {
                AfAJahr3 = afaJahre.ElementAt(3).Value;

                DateTime Key = afaJahre.Keys.ElementAt(3);

                AfAJahr3Monate.AddRange(
                    auswertung.GetMonatsWerte(position, Key, AnlWert.AfAJahr));
            }

            if (afaJahre.Count > 4)
            {
                AfAJahr4 = afaJahre.ElementAt(4).Value;

                DateTime Key = afaJahre.Keys.ElementAt(4);

                AfAJahr4Monate.AddRange(
                    auswertung.GetMonatsWerte(position, Key, AnlWert.AfAJahr));
            }

            if (afaJahre.Count > 5)
            {
                AfAJahr5 = afaJahre.ElementAt(5).Value;

                DateTime Key = afaJahre.Keys.ElementAt(5);

                AfAJahr5Monate.AddRange(
                    auswertung.GetMonatsWerte(position, Key, AnlWert.AfAJahr));
            }

            // Only the sixth book value, which lines up with AfAJahr5, is used. With fewer than
            // six entries, BW_EndeJahr5 stays 0.
            var buchwerte = auswertung.GetWerte(position, AnlWert.BW);

            if (buchwerte.Count > 5)
            {
                BW_EndeJahr5 = buchwerte.ElementAt(5).Value;
            }
        }

        /// <summary>
        /// Each subposition is added to this item's list, then the method recurses on the same
        /// list, so the tree is flattened in pre-order. Example: the root has children A and C, and
        /// A has child B. SubItems becomes A, B, C, with B one level deeper.
        /// </summary>
        protected void FillSubItems(IAnlAfAVorschau auswertung, IAuswPosition position, int level)
        {
            foreach (IAuswPosition p in position.Unterpositionen)
            {
                SubItems.Add(new VorschauTableItem(auswertung, p, level));

                FillSubItems(auswertung, p, level + 1);
            }
        }

        /// <summary>
        /// nRow indexes the flattened list. A value outside 0 to SubItems.Count-1 makes the List
        /// indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public override BaseTableItem GetSubItem(int nRow)
        {
            return SubItems[nRow];
        }

        public string Nummer { get; set; }
        public string Bezeichnung { get; set; }
        public string Anschaffungsdatum { get; set; }
        public string AfAArt { get; set; }

        public decimal Buchwert_EndeVorjahr { get; set; }
        public decimal AfAJahrAktuell { get; set; }
        public decimal AfAJahr1 { get; set; }
        public decimal AfAJahr2 { get; set; }
        public decimal AfAJahr3 { get; set; }
        public decimal AfAJahr4 { get; set; }
        public decimal AfAJahr5 { get; set; }

        public List<decimal> AfAJahrAktuellMonate { get; set; }
        public List<decimal> AfAJahr1Monate { get; set; }
        public List<decimal> AfAJahr2Monate { get; set; }
        public List<decimal> AfAJahr3Monate { get; set; }
        public List<decimal> AfAJahr4Monate { get; set; }
        public List<decimal> AfAJahr5Monate { get; set; }

        public decimal BW_EndeJahr5 { get; set; }
    }
}
