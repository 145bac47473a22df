/*
 * Fills one comparison row from three sources. RefreshData copies the stocktake entry values and
 * decides the row status, RefreshDorrinexData copies the asset's register values at the start of
 * the fiscal year, and a no-label record from the app overrides name, quantity and location. The
 * constructor sets Mitarbeiter before calling RefreshData, which appends it to the capture date,
 * and sets Key and the checked state only afterwards. The Diff checks compare the private original
 * register values with the stocktake values for Erfasst rows only, and GetGeprueftStatus turns
 * status, differences and checked state into a grid group and sort order.
 */
using Dorrinex.BusinessModel.Anl.AnlConnect;
using Dorrinex.Diagnostics;
using System;



namespace Common.Business.Anl.Inventur
{
    /// <summary>
    /// One grid row holding register values (Dorrinex…) next to stocktake values (Inventur…), with
    /// flags deciding which differences are taken over.
    /// </summary>
    public class BindInventurEntry
    {
        /// <summary>
        /// Set by RefreshData; only Erfasst rows are compared field by field.
        /// </summary>
        public enum InventurStatusEnum
        {
            Erfasst,
            WgOhneEtikett,
            NichtErfasst,
        }

        /// <summary>
        /// The stocktake entry key, which WgActionAll uses to find the entry again; it stays 0 when
        /// the row has no entry.
        /// </summary>
        public UInt64 Key { get; set; }
        public UInt64 DorrinexInventurId { get; private set; }
        public UInt64 ZugeordnetesWgId { get; set; }
        public InventurStatusEnum InvStatus { get; set; }
        private DataInventurEntry.StatusEnum EntryStatus { get; set; }

        /// <summary>
        /// The register value as read, which the Diff checks compare; the public property shows the
        /// pending value instead while the take-over flag is set.
        /// </summary>
        private string dorrinexOriginalInventarnummer;
        public string DorrinexInventarnummer
        {
            get
            {
                // With the flag set, the stocktake value is shown with a "*" prefix. For example,
                // register "A-1" and stocktake "A-2" show "*A-2".
                if (this.InventarnummerUebernehmen)
                {
                    return "*" + InventurInventarnummer;
                }
                return this.dorrinexOriginalInventarnummer;
            }
        }
        private string dorrinexOriginalStandort;
        public string DorrinexStandort
        {
            get
            {
                if (this.StandortUebernehmen)
                {
                    return "*" + InventurStandort;
                }
                return this.dorrinexOriginalStandort;
            }
        }
        public UInt64 DorrinexStandortNummer { get; set; }
        public string DorrinexStandortBezeichnung { get; set; }
        private int dorrinexOriginalMenge;

        public string DorrinexMenge {
            get 
            {
                // For example, register quantity 3 and stocktake quantity 5 show "*5" while the
                // flag is set, and "3" otherwise.
                if (this.MengeUebernehmen)
                {
                    return "*" + InventurMenge.ToString();
                }
                return this.dorrinexOriginalMenge.ToString();
            }
        }

        /// <summary>
        /// Fibukonto - Bezeichnung
        /// </summary>
        public string FibuKontoBezeichnung { get; set; }
        public UInt64 DorrinexFibukonto { get; set; }
        public UInt64 DorrinexAnlNummer { get; set; }
        public UInt64 DorrinexZusatzNummer { get; set; }
        public string DorrinexKontoUndNummer
        {
            get
            {
                // Returns an empty string while no asset has been loaded. Account 4800, number 12,
                // suffix 3 and name "Regal" give "4800-12/3 Regal".
                if (this.DorrinexFibukonto > 0)
                {
                    return string.Format("{0}-{1} {2}", DorrinexFibukonto, DorrinexAnlagennummer, DorrinexBezeichnung);
                }

                return "";
            }
        }
        /// <summary>
        /// Anlagennr/Zusatznr
        /// </summary>
        public string DorrinexAnlagennummer
        {
            get
            {
                // The suffix is shown only when it is above 0: 12 with suffix 3 gives "12/3", and
                // 12 with suffix 0 gives "12".
                string sAnlagennummer = DorrinexAnlNummer.ToString();
                if (DorrinexZusatzNummer > 0)
                {
                    sAnlagennummer += "/";
                    sAnlagennummer += DorrinexZusatzNummer.ToString();
                }
                return sAnlagennummer;
            }
        }
        public string DorrinexBezeichnung { get; set; }
        public string DorrinexQuelle
        {
            get { return "Dorrinex"; }
        }
        /// <summary>
        /// True when the asset's disposal date lies before the end of the fiscal year; this turns
        /// off IsAbgangErfassenEnabled.
        /// </summary>
        private bool DorrinexHasVollabgang { get; set; }

        public string InventurInventarnummer { get; set; }

        public string InventurStandort { get; set; }

        public UInt64 InventurStandortNummer { get; set; }

        public int InventurMenge { get; set; }

        public UInt64 InventurFibukonto { get; set; }

        public UInt64 InventurAnlNummer { get; set; }

        public UInt64 InventurZusatzNummer { get; set; }

        public string InventurAnlagennummer { get; set; }

        public string InventurWgBezeichnung { get; set; }

        public string InventurStatus { get; set; }

        public string InventurNotiz { get; set; }

        public string InventurErfasst { get; set; }

        public string InventurQuelle
        {
            get { return "Inventur"; }
        }

        /// <summary>
        /// Gruppierung
        /// </summary>
        public string Group { get; set; }
        /// <summary>
        /// Gruppierung
        /// </summary>
        public string GroupFibuKonto { get; set; }
        /// <summary>
        /// Gruppierung
        /// </summary>
        public string GroupAnlNummer { get; set; }
        /// <summary>
        /// Gruppierung
        /// </summary>
        public string GroupStandort { get; set; }
        /// <summary>
        /// Gruppierung
        /// </summary>
        public string GroupGeprueft
        {
            // Uses the same text as GetGeprueftStatus and discards the sort order.
            get
            {
                int gridOrder;
                return GetGeprueftStatus(out gridOrder);
            }
        }
        /// <param name="gridOrder">used to sort GroupRows</param>
        public string GetGeprueftStatus(out int gridOrder)
        {
            // No-label rows are checked first, then not-recorded rows, then all others, and
            // gridOrder sorts the groups within each branch. For a not-recorded row,
            // HasDifferenzen is true through IsAbgangErfassenEnabled unless the asset already has
            // a full disposal. So a disposed asset lands in "Vollabgang bereits angelegt" with
            // order 1, and an undisposed one gets order 0, or 2 once checked.
            gridOrder = 0;
            if (this.IsWgOhneEtikett)
            {
                if (!this.IsDorrinexErfasst)
                {
                    if (this.Geprueft)
                    {
                        gridOrder = 2;
                        return "Wirtschaftsgüter ohne Etikett (geprüft)";
                    }
                    gridOrder = 0;
                    return "Wirtschaftsgüter ohne Etikett";
                }
                else
                {
                    gridOrder = 1;
                    return "Wirtschaftsgüter ohne Etikett (zugeordnet)";
                }
                
            }
            else if (this.IsNichtInAppErfasst)
            {
                    if(this.HasDifferenzen())
                    {
                        if(this.Geprueft)
                        {
                            gridOrder = 2;
                            return "Nicht erfasste Wirtschaftsgüter (geprüft)";
                        }
                        gridOrder = 0;
                        return "Nicht erfasste Wirtschaftsgüter";
                    }
                        gridOrder = 1;
                        return "Nicht erfasste Wirtschaftsgüter (Vollabgang bereits angelegt)";
            }
            else
            {
                if (this.HasDifferenzen())
                {
                    if (this.Geprueft)
                    {
                        gridOrder = 1;
                        return "Abweichungen (geprüft)";
                    }
                    gridOrder = 0;
                    return "Abweichungen (ungeprüft)";
                }
                gridOrder = 2;
                return "keine Abweichungen";
            }
        }

        public bool MengeUebernehmen { get; set; }

        public bool StandortUebernehmen { get; set; }

        public bool InventarnummerUebernehmen { get; set; }

        /// <summary>
        /// Zwischenspeicher
        /// </summary>
        public bool MarkedGeprueft { get; set; }
        /// <summary>
        /// Original-Status des Inventureintrags
        /// </summary>
        public bool Geprueft { get; set; }

        /// <summary>
        /// Wg in App vorhanden => bei Inventur ohne Etikett
        /// </summary>
        public bool IsDorrinexErfasst { get; set; }

        public bool IsWgOhneEtikett { get; set; }

        public bool IsNichtInAppErfasst { get; set; }

        public string InventurUUID { get; set; }
        public string Mitarbeiter { get; set; }

        /// <summary>
        /// entry may be null for a not-recorded asset without a default-stocktake entry; Key then
        /// stays 0 and Geprueft stays false.
        /// </summary>
        public BindInventurEntry(IAnlInventur inventur, IAnlInventurEintrag entry, IAnlWirtschaftsjahr wj, IWirtschaftsgut wg, IAnlInventurWgOhneEtikett wgOhneEtikett, Worker worker)
        {
            this.InventurUUID = inventur.GetUUIDFromApp();
            this.Mitarbeiter = inventur.GetMitarbeiter();
            this.DorrinexInventurId = inventur.GetID();

            RefreshData(wj, wg, wgOhneEtikett, entry, worker);
            
            //new Entry
            if(entry != null)
            {
                this.Key = entry.GetEintragKey();
                this.Geprueft = entry.IsGeprueft();
                this.MarkedGeprueft = this.Geprueft;
            }
        }

        public void RefreshData(IAnlWirtschaftsjahr wj, IWirtschaftsgut wg, IAnlInventurWgOhneEtikett wgOhneEtikett, IAnlInventurEintrag entry, Worker worker)
        {
            // The status defaults to Erfasst but keeps WgOhneEtikett from an earlier call, so a
            // refresh after WgNeuanlage does not demote a no-label row. The later assignments in
            // this method override this default.
            if (this.InvStatus != InventurStatusEnum.WgOhneEtikett)
            {
                this.InvStatus = InventurStatusEnum.Erfasst;
            }


            if (wgOhneEtikett != null && wg != null)
            {
                this.IsDorrinexErfasst = true;
                this.InvStatus = InventurStatusEnum.WgOhneEtikett;
            }
            

            if (entry != null)
            {
                
                this.ZugeordnetesWgId = entry.GetZugeordnetesWgId();
                this.InventurInventarnummer = entry.GetInventarnummer();

                // A no-label row with an asset takes the asset's inventory number on both sides.
                if (this.InvStatus == InventurStatusEnum.WgOhneEtikett && wg != null)
                {
                    //IDT-7114: Standort/Invnr verwenden aus App
                    this.dorrinexOriginalInventarnummer = this.InventurInventarnummer = wg.InventarNummer;
                }

                // Location 0 means none. When the location number is unknown, InventurStandort
                // keeps its earlier value while the number is still stored.
                UInt64 standortNr = entry.GetStandortnummer();
                if (standortNr > 0)
                {
                    IAnlStandort standort = wj.StandortVerwaltung.FindStandort(standortNr);
                    if (standort != null)
                    {
                        this.InventurStandort = string.Format("{0} - {1}", standort.Nummer, standort.Bezeichnung);
                    }

                    this.InventurStandortNummer = standortNr;
                }

                this.InventurMenge = entry.GetMenge();
                
                // Any other status leaves InventurStatus unchanged.
                switch(entry.GetStatus())
                {
                    case InventurEintragStatusEnum.Vorhanden:
                        this.InventurStatus = "Vorhanden";
                        break;
                    case InventurEintragStatusEnum.Verschrottet:
                        this.InventurStatus = "Verschrottet";
                        break;
                }

                this.InventurNotiz = entry.GetKommentar();
                // DateTime.MinValue means the entry was not captured. Otherwise the date is shown
                // as day.month.year, followed by a line break and the employee when one is set.
                if (entry.GetDatumErfasst().Equals(DateTime.MinValue))
                {
                    this.InventurErfasst = null;
                }
                else
                {
                    this.InventurErfasst = entry.GetDatumErfasst().ToString("dd.MM.yyyy");
                    if (!string.IsNullOrWhiteSpace(this.Mitarbeiter))
                    {
                        this.InventurErfasst += "\n";
                        this.InventurErfasst += this.Mitarbeiter;
                    }
                }

                this.InventurFibukonto = entry.GetFibukonto();
                this.InventurAnlNummer = entry.GetAnlagennummer();
                this.InventurZusatzNummer = entry.GetZusatznummer();
                this.InventurAnlagennummer = this.InventurAnlNummer.ToString();
                if (this.InventurZusatzNummer > 0)
                {
                    this.InventurAnlagennummer += "/";
                    this.InventurAnlagennummer += this.InventurZusatzNummer.ToString();
                }
            }
            else
            {
                // Without an entry the row is NichtErfasst, although a missing asset below
                // overrides this with WgOhneEtikett.
                this.InvStatus = InventurStatusEnum.NichtErfasst;
            }




            if (wg != null)
            {
                RefreshDorrinexData(wg, wj);
            }
            else
            {
                // Without an asset the register side stays empty, and the row is grouped by the
                // stocktake location.
                this.InvStatus = InventurStatusEnum.WgOhneEtikett;
                this.GroupStandort = this.InventurStandort;

                
            }

            if (wgOhneEtikett != null)
            {
                // The app's no-label record supplies the name on both sides, the register quantity
                // from the entry, and the register location, replacing the values loaded from the
                // asset above.
                this.IsWgOhneEtikett = true;

                this.DorrinexBezeichnung = wgOhneEtikett.GetBezeichnung();

                this.InventurWgBezeichnung = this.DorrinexBezeichnung;

                //Menge
                if(entry != null)
                {
                    this.dorrinexOriginalMenge = entry.GetMenge();
                }

                //IDT-7114: Standort/Invnr verwenden aus App
               
                UInt64 standortNr = wgOhneEtikett.GetStandort();
                if (standortNr > 0)
                {
                    IAnlStandort standort = wj.StandortVerwaltung.FindStandort(standortNr);
                    if (standort != null)
                    {
                        this.dorrinexOriginalStandort = string.Format("{0} - {1}", standort.Nummer, standort.Bezeichnung);
                    }

                    this.DorrinexStandortNummer = standortNr;
                    // This stays null when the location number is unknown, while the number itself
                    // is still kept.
                    this.DorrinexStandortBezeichnung = standort?.Bezeichnung;
                }

                // Built through DorrinexInventarnummer, so it carries a "*" prefix if the
                // inventory-number flag is set.
                this.Group = string.Format("{0} - {1}", this.DorrinexInventarnummer, this.DorrinexBezeichnung);
            }


        }

        public void RefreshDorrinexData(IWirtschaftsgut wg, IAnlWirtschaftsjahr wj)
        {

            // Accepts a null asset and then clears the register values to null, 0 or an empty
            // string.
            this.DorrinexBezeichnung = wg?.Bezeichnung;
            this.DorrinexFibukonto = wg?.FibuKonto ?? 0;
            this.DorrinexAnlNummer = wg?.Nummer ?? 0;
            this.DorrinexZusatzNummer = wg?.ZusatzNummer ?? 0;
            this.FibuKontoBezeichnung = wg?.FibuKontoKurzBezeichnung ?? "";
            this.dorrinexOriginalInventarnummer = wg?.InventarNummer;
            if (this.InvStatus == InventurStatusEnum.WgOhneEtikett)
            {
                this.InventurInventarnummer = this.dorrinexOriginalInventarnummer;
            }
            
            this.dorrinexOriginalMenge = wg?.Menge ?? 0;

            UInt64? standortNr;
            standortNr = null;
            string sStandortBezeichnung = "";

            if (wg != null)
            {
                // The location is read at the start of the fiscal year. If it cannot be resolved,
                // an error is traced and the previous location number and text stay in place.
                standortNr = wg.GetStandort(wj.Beginn);


                if (standortNr.HasValue)
                {
                    IAnlStandort standort = wj.StandortVerwaltung.FindStandort(standortNr.Value);

                    if (standort != null)
                    {
                        this.DorrinexStandortNummer = standortNr.Value;
                        sStandortBezeichnung = this.DorrinexStandortBezeichnung = standort.Bezeichnung;
                        this.dorrinexOriginalStandort = string.Format("{0} - {1}", this.DorrinexStandortNummer, this.DorrinexStandortBezeichnung);
                    }
                    else
                    {
                        Trace.Error("Standort " + standortNr.Value.ToString() + " konnte nicht gefunden werden");
                    }
                }
            }



            //Zusätzliche Informationen
            this.DorrinexHasVollabgang = false;
            DateTime? abgangsDatum = wg?.AbgangsDatum;
            if (abgangsDatum.HasValue 
                && abgangsDatum.Value < wj.Ende
                )
            {
                this.DorrinexHasVollabgang = true;
            }

            //gruppierung

            string fibuKontoStr = string.Format("{0} - {1}", this.DorrinexFibukonto, this.DorrinexAnlagennummer);

            // For example, 4800, "12/3" and "Regal" give the Group "4800 - 12/3 - Regal" and
            // "Konto 4800".
            this.Group = string.Format("{0} - {1}", fibuKontoStr, this.DorrinexBezeichnung);
            this.GroupFibuKonto = string.Format("Konto {0}", this.DorrinexFibukonto.ToString());
            this.GroupAnlNummer = string.Format("{0} - {1}", this.DorrinexAnlagennummer, this.DorrinexBezeichnung);
            if (standortNr.HasValue)
            {
                // Uses the number even when its name was not found, for example "7 - ".
                this.GroupStandort = string.Format("{0} - {1}", standortNr, sStandortBezeichnung);
            }
            else
            {
                this.GroupStandort = "ohne Standort";
            }
        }

        public bool HasDifferenzen()
        {
            bool rv = false;

            // A row counts as different when an Erfasst field differs, when a disposal can be
            // recorded for a non-Erfasst row, or when it is a no-label row without an asset.
            if (this.IsStandortDiff()
                || this.IsInventarnummerDiff()
                || this.IsMengeDiff()
                || (this.IsAbgangErfassenEnabled() && this.InvStatus != InventurStatusEnum.Erfasst)
                || (this.InvStatus == InventurStatusEnum.WgOhneEtikett && !this.IsDorrinexErfasst)
                )
            {
                rv = true;
            }

            return rv;
        }

        public bool IsStandortDiff()
        {
            // Uses the static string.Equals, so null and an empty string count as different.
            return this.InvStatus == InventurStatusEnum.Erfasst && !string.Equals(this.dorrinexOriginalStandort, this.InventurStandort);
        }

        public bool IsInventarnummerDiff()
        {
            return this.InvStatus == InventurStatusEnum.Erfasst && !string.Equals(this.dorrinexOriginalInventarnummer, this.InventurInventarnummer);
        }

        public bool IsMengeDiff()
        {
            return this.InvStatus == InventurStatusEnum.Erfasst && !(this.dorrinexOriginalMenge == this.InventurMenge);
        }

        public bool IsAbgangErfassenEnabled()
        {
            // True for NichtErfasst and Erfasst rows and false for WgOhneEtikett rows, and always
            // false once the asset has a full disposal in the fiscal year.
            bool rv = false;

            if (this.InvStatus == InventurStatusEnum.NichtErfasst)
            {
                rv = true;
            }
            else if (this.InvStatus == InventurStatusEnum.Erfasst)
            {
                rv = true;
            }

            if(rv == true && this.DorrinexHasVollabgang == true)
            {
                rv = false;
            }

            return rv;
        }
    }
}
