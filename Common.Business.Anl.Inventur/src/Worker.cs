/*
 * Holds one connection to the asset project of a client number and exposes the inventory
 * operations of that project's current fiscal year. Each call resolves the project again through
 * the connection and reads the current fiscal year from it, so each public method works on the
 * state at the time of the call. The connection is released in Dispose. Exports write a template
 * of the project and then store the export date. The CSV import reads a template, checks the
 * client and fiscal year, and writes labelled rows and then unlabelled rows into the first
 * inventory, creating one if none exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dorrinex.BusinessModel.Anl.AnlConnect;
using Dorrinex.Framework.Base;

namespace Common.Business.Anl.Inventur
{
    public class Worker : IDisposable
    {
        #region private field

        /// <summary>
        /// Created once per worker in the constructor; every project lookup goes through it
        /// together with MandantNr.
        /// </summary>
        private readonly IAnlConnection _anlConnection;

        #endregion

        #region ctor

        public Worker(uint mandantNr)
        {
            // MandantNr must be set before GetAnlProject is called on the next lines, because that
            // lookup reads it.
            MandantNr = mandantNr;
            _anlConnection = AnlConnectionManager.CreateConnection();
            // The null-conditional leaves MandantBezeichnung null when no project exists for the
            // client number instead of throwing; the other members call GetAnlProject without such
            // a check.
            MandantBezeichnung = GetAnlProject()?.GetMandatenBezeichnung();
        }

        #endregion

        #region public properties

        public uint MandantNr { get; }
        public string MandantBezeichnung { get; }

        #endregion

        #region public Methoden

        public void Dispose()
        {
            _anlConnection.Dispose();
        }
        
        public IAnlWirtschaftsjahr GetWirtschaftsjahr()
        {
            // Not cached: each call asks the project again for its current fiscal year. Some
            // callers check the returned year for null and others use it directly.
            return GetAnlProject().GetAktWj();
        }

        #endregion

        #region private Methoden

        private IAnlProject GetAnlProject()
        {
            // Looked up on each call rather than stored, so the project always matches the
            // connection's current state for MandantNr.
            return _anlConnection.GetAnlProject(MandantNr);
        }

        #endregion

        public void ExecuteWgAction(BindInventur inventur, BindInventurEntry entry, BindInventur.WgActionType action)
        {
            // Passes the current project along so BindInventur can apply the action to the entry;
            // the worker adds no checks of its own.
            inventur.WgAction(entry, GetAnlProject(), action);
        }

        public bool BulkExecuteWgAction(BindInventur inventur, List<BindInventurEntry> entryList, out int wgCount, out int entryCount)
        {
            // The counts of processed assets and entries come back through the out parameters as
            // WgActionAll sets them, along with its result.
            return inventur.WgActionAll(entryList, GetAnlProject(), out wgCount, out entryCount);
        }

        public void GetWjRange(out DateTime beginn, out DateTime ende)
        {
            // Reads the fiscal year once, so both bounds come from the same object.
            var wj = GetWirtschaftsjahr();
            beginn = wj.Beginn;
            ende = wj.Ende;
        }

        public void ExportToCsv(string path)
        {
            var project = GetAnlProject();
            var template = new DataInventarTemplate(project);
            template.ToCsv(path);
            // The export date is stored only after ToCsv returns, so if writing the file throws,
            // the stored date stays unchanged.
            UpdateLastInventarDatenExportDate();
        }

        public void ExportToJson(string path)
        {
            var project = GetAnlProject();
            var template = new DataInventarTemplate(project);
            template.ToJson(path);
            // As with the CSV export, the date is stored only after the JSON file has been
            // written.
            UpdateLastInventarDatenExportDate();
        }

        private void UpdateLastInventarDatenExportDate()
        {
            // Uses local time. ClearWjInventurData resets the same value to DateTime.MinValue.
            GetWirtschaftsjahr().InventurVerwaltung.SetLastInventarDatenExportDate(DateTime.Now);
        }

        /// <summary>
        /// Letzter Export für Inventurdaten
        /// </summary>
        /// <returns> Wir null zurückgegeben, wenn kein Zeitpunkt ermittelt werden kann</returns>
        public DateTime? GetLastInventarDatenExportDate()
        {
            return GetWirtschaftsjahr().InventurVerwaltung.GetLastPortalUploadDate(true);
        }

        public List<InventurFilterItem> GetInventurFilterItems()
        {
            // The list starts with a default item built without arguments, so callers get at least
            // one item even when there is no fiscal year or inventory management.
            var items = new List<InventurFilterItem> { new InventurFilterItem() };

            var wj = GetWirtschaftsjahr();

            // The null-conditional covers a missing fiscal year as well as a missing management
            // object; in both cases only the default item is returned.
            if (wj?.InventurVerwaltung == null) 
                return items;

            // Adds one item per inventory, in the collection's enumeration order, after the
            // default item.
            foreach (IAnlInventur inventur in wj.InventurVerwaltung)
            {
                var item = new InventurFilterItem(
                    inventur.GetMitarbeiter(), 
                    inventur.GetBezeichnung(), 
                    inventur.GetUUIDFromApp(), 
                    inventur.GetDatumErfasst(), 
                    inventur.GetStandort());
                items.Add(item);
            }

            return items;
        }

        public BindInventur RefreshInventurAuswertung()
        {
            BindInventur bindInventur = null;
            var wj = GetWirtschaftsjahr();
            // Returns null when there is no current fiscal year, so callers must check the result.
            // Otherwise the evaluation is rebuilt from scratch on each call.
            if (wj != null)
            {
                bindInventur = new BindInventur(wj, this);
            }

            return bindInventur;
        }

        public void ClearWjInventurData()
        {
            // Expects a current fiscal year; a null year throws here before anything is deleted.
            var verwaltung = GetWirtschaftsjahr().InventurVerwaltung;
            foreach (IAnlInventur inventur in verwaltung)
            {
                // Each inventory is opened, deleted and committed on its own, so an exception
                // part-way leaves the earlier deletions in place.
                inventur.BeginUpdate(inventur.GetContext());
                inventur.DeleteInventur();
                inventur.CommitUpdate();
            }
            
            // Default Inventur löschen
            verwaltung.DefaultInventur.BeginUpdate(verwaltung.DefaultInventur.GetContext());
            // The default inventory is handled by its own update cycle after the loop.
            verwaltung.DefaultInventur.DeleteInventur();
            verwaltung.DefaultInventur.CommitUpdate();

            // MinValue marks the export date as reset once the data has been cleared.
            verwaltung.SetLastInventarDatenExportDate(DateTime.MinValue);
        }

        public void ShowWirtschaftsgutInDorrinex(BindInventurEntry entry)
        {
            string beginn = "";
            // The inventory number captured by the app takes precedence; the stored number is used
            // only when the app value is null or empty.
            string invNr = entry.InventurInventarnummer;
            if (string.IsNullOrEmpty(invNr))
            {
                invNr = entry.DorrinexInventarnummer;
            }
            var wj = GetWirtschaftsjahr();
            if (wj != null)
            {
                // The start date stays an empty string when no fiscal year exists, and the link is
                // still built.
                beginn = wj.Beginn.ToString("dd.MM.yyyy");
            }

            string link = "";
            // Without any inventory number, the asset is addressed by its assigned id instead. For
            // example, client 5 with id 42 and no numbers puts wgid=42 in place of inventarnummer.
            if (string.IsNullOrEmpty(invNr))
            {
                link = string.Format("anl://wgut?mandant={0}?von={1}?wgid={2}?afavar=1", MandantNr, beginn, entry.ZugeordnetesWgId);
            }
            else
            {
                link = string.Format("anl://wgut?mandant={0}?von={1}?inventarnummer={2}?afavar=1", MandantNr, beginn, invNr);
            }

            // The application handles the link; the worker neither waits for nor checks a result.
            ApplicationFactory.Application.HandleLink(link);
        }

        public bool Lock()
        {
            // Returns the lock result of the inventory management; a successful Lock is meant to
            // be followed by UnLock.
            return GetWirtschaftsjahr().InventurVerwaltung.LockInventurVerwaltung();
        }

        public void UnLock()
        {
            GetWirtschaftsjahr().InventurVerwaltung.UnLockInventurVerwaltung();
        }

        /// <summary>
        /// With entryOffenesWg set, assigns that open asset to the unlabelled entry and moves it
        /// from NichtErfassteWg to ErfassteWg. With null, it removes the entry's current assignment
        /// and puts the old asset back into NichtErfassteWg. A missing inventory, entry or asset,
        /// or a failed update, throws. A missing fiscal year returns without any change.
        /// </summary>
        public bool WgZuordnen(BindInventur bindInventur, BindInventurEntry entryOhneEtikett, BindInventurEntry entryOffenesWg)
        {
            var ret = false;
            var wj = GetWirtschaftsjahr();
            if (wj != null)
            {
                // The inventory is found by the id stored on the bind entry, and the stored entry
                // within it by the bind entry's key.
                var inventur = wj.InventurVerwaltung.Find(entryOhneEtikett.DorrinexInventurId);
                if (inventur != null)
                {
                    var inventarEintrag = inventur.FindByKey(entryOhneEtikett.Key);
                    if (inventarEintrag != null)
                    {
                        if (entryOffenesWg != null)
                        {
                            // The asset is looked up by the account, number and additional number
                            // of the open-asset entry.
                            var newWg = wj.WirtschaftsgutVerwaltung.FindWirtschaftsgut(entryOffenesWg.DorrinexFibukonto, entryOffenesWg.DorrinexAnlNummer, entryOffenesWg.DorrinexZusatzNummer);
                            if (newWg != null)
                            {
                                // The assignment is written only if both the inventory and the
                                // entry enter update mode; the commit still runs either way, and
                                // an assignment not written fails like a failed commit.
                                var zugeordnet = false;
                                if (inventur.BeginUpdate(inventur.GetContext()) == 0)
                                {
                                    if (inventarEintrag.BeginUpdate(inventur.GetContext()) == 0)
                                    {
                                        inventarEintrag.SetZugeordnetesWg(newWg);
                                        zugeordnet = true;
                                    }
                                }

                                if (inventur.CommitUpdate() != 0 || !zugeordnet)
                                {
                                    throw new Exception("Fehler bei der Zuordnung des Wirtschaftsgutes");
                                }

                                // The bind lists are changed only after the commit succeeds, so an
                                // exception leaves them as they were.
                                entryOhneEtikett.RefreshDorrinexData(newWg, wj);
                                entryOhneEtikett.IsDorrinexErfasst = true;

                                // The open entry is dropped, and a new bind entry is built for the
                                // stored entry with its newly assigned asset instead of reusing
                                // entryOhneEtikett.
                                bindInventur.NichtErfassteWg.Remove(entryOffenesWg);
                                var newWs = new BindInventurEntry(inventur, inventarEintrag, wj, newWg, null, this);
                                newWs.RefreshData(wj, newWg, null, inventarEintrag, this);
                                bindInventur.ErfassteWg.Add(newWs);

                                return ret;
                            }

                            throw new Exception(string.Format("Wirtschaftsgut konnte nicht ermittelt werden: {0}-{1}", 
                                                                entryOffenesWg.DorrinexFibukonto, 
                                                                entryOffenesWg.DorrinexAnlagennummer));
                        }

                        // Zuordnung aufheben
                        var wgId = inventarEintrag.GetZugeordnetesWgId();
                        var aufgehoben = false;
                        if (inventur.BeginUpdate(inventur.GetContext()) == 0)
                        {
                            if (inventarEintrag.BeginUpdate(inventur.GetContext()) == 0)
                            {
                                inventarEintrag.SetZugeordnetesWg((IWirtschaftsgut)null);
                                aufgehoben = true;
                            }
                        }

                        if (inventur.CommitUpdate() != 0 || !aufgehoben)
                        {
                            throw new Exception("Fehler bei der Aufhebung der Wirtschaftsgutzuordnung");
                        }

                        entryOhneEtikett.RefreshDorrinexData(null, wj);
                        entryOhneEtikett.IsDorrinexErfasst = false;
                        // If the old asset still exists, its own stored entry in this inventory is
                        // unchecked and a new open entry for it goes back into NichtErfassteWg.
                        // The stored entry may be null and is passed on as such.
                        var oldWg = wj.WirtschaftsgutVerwaltung.FindWirtschaftsgutById(wgId);
                        if (oldWg != null)
                        {
                            var entry = inventur.Find(oldWg.FibuKonto, oldWg.Nummer, oldWg.ZusatzNummer);
                            if (entry != null)
                            {
                                entry.SetGeprueft(false);
                            }
                            var newWs = new BindInventurEntry(inventur, entry, wj, oldWg, null, this);
                            newWs.IsNichtInAppErfasst = true;
                            bindInventur.NichtErfassteWg.Add(newWs);
                        }

                        // Removes the unlabelled entry from the captured list by key. If no entry
                        // with that key is there, control falls through to the final return.
                        var delEntry = bindInventur.ErfassteWg.Find(iter => iter.Key == entryOhneEtikett.Key);
                        if (delEntry != null)
                        {
                            bindInventur.ErfassteWg.Remove(delEntry);
                            return ret;
                        }
                    }
                    else
                    {
                        throw new Exception("Der Inventureintrag konnte nicht ermittelt werden");
                    }
                }
                else
                {
                    throw new Exception("Inventur konnte nicht ermittelt werden");
                }
            }

            return ret;
        }

        public int ImportCsv(string path)
        {
            // Returns the number of errors Import reported. Rows are written to the database only
            // when a fiscal year exists.
            var project = GetAnlProject();
            var importData = new DataInventarTemplate(project);
            // Reads the file first; the error count is returned even when no fiscal year exists and
            // nothing is imported.
            var errors = importData.Import(path);
            var wj = GetWirtschaftsjahr();
            if (wj != null)
            {
                // ImportInventur also checks client and fiscal year for a file with only
                // unlabelled rows.
                if (importData.WgListe.Count > 0 || importData.WgListeOhneEtikett.Count > 0)
                {
                    ImportInventur(importData, wj);
                }

                // Unlabelled rows are written in a second, separate update cycle after
                // ImportInventur has committed its own.
                if (importData.WgListeOhneEtikett.Count > 0)
                {
                    ImportWgsOhneEtikett(importData.WgListeOhneEtikett, wj);
                }
            }

            return errors.Count();
        }

        private static uint CreateRandomId()
        {
            // Next with bounds 0 and int.MaxValue yields 0 to int.MaxValue - 1, so the cast to
            // uint keeps the value unchanged.
            return (uint)rnd.Next(0, int.MaxValue);
        }

        private void ImportInventur(DataInventarTemplate importData, IAnlWirtschaftsjahr wj)
        {
            if (wj != null)
            {
                // The file must belong to this worker's client and match the fiscal year bounds
                // exactly. Either mismatch throws before anything is written.
                if (MandantNr != importData.MandantNummer)
                {
                    throw new Exception(string.Format("Falscher Mandant. Die Datei enthält Daten für den Mandanten {0}", importData.MandantNummer));
                }

                if (wj.Beginn != importData.WirtschaftsjahrBeginn || wj.Ende != importData.WirtschaftsjahrEnde)
                {
                    throw new Exception(
                        string.Format(
                            "Falsches Wirtschaftsjahr. Die Datei enhält Daten für das Wirtschaftsjahr {0:dd.MM.yyy} - {1:dd.MM.yyyy}",
                            importData.WirtschaftsjahrBeginn,
                            importData.WirtschaftsjahrEnde));
                }

                // Uses the first inventory in the collection, or creates one when the collection
                // is empty; all imported rows go into that inventory.
                var inventur = wj.InventurVerwaltung.Any() ? wj.InventurVerwaltung.First() : wj.InventurVerwaltung.CreateInventur();
                if (inventur.BeginUpdate(inventur.GetContext()) == 0)
                {
                    // Only an empty name is replaced, so an existing name is kept.
                    if (inventur.GetBezeichnung() == string.Empty)
                    {
                        inventur.SetBezeichnung("Inventur");
                    }

                    inventur.SetStatus(InventurStatusEnum.Offen);
                    foreach (var wg in importData.WgListe)
                    {
                        // Rows already in the inventory are updated in place. Otherwise an entry
                        // is created only if the asset exists in the fiscal year, and rows for
                        // unknown assets are skipped without an error.
                        var entry = inventur.Find(wg.Fibukonto, wg.Anlagennummer, wg.Zusatznummer);
                        var isNewEintrag = false;
                        if (entry == null)
                        {
                            var addWg = wj.WirtschaftsgutVerwaltung.FindWirtschaftsgut(wg.Fibukonto, wg.Anlagennummer, wg.Zusatznummer);
                            if (addWg != null)
                            {
                                entry = inventur.CreateEintrag();
                                entry.SetZugeordnetesWg(addWg);
                                isNewEintrag = true;
                            }
                        }

                        if (entry != null)
                        {
                            // An entry whose BeginUpdate fails is skipped, and the loop continues
                            // with the next row.
                            if (entry.BeginUpdate(inventur.GetContext()) == 0)
                            {
                                entry.SetStatus(InventurEintragStatusEnum.Vorhanden);
                                if (wg.ErfassungsDatum != null)
                                {
                                    entry.SetDatumErfasst((DateTime)wg.ErfassungsDatum);
                                }

                                if (isNewEintrag)
                                {
                                    // A new entry gets a random key, drawn again until FindByKey
                                    // on this inventory finds no entry with it.
                                    var key = CreateRandomId();
                                    while (inventur.FindByKey(key) != null)
                                    {
                                        key = CreateRandomId();
                                    }
                                    entry.SetEintragKey(key);
                                }

                                // Comment and quantity are always overwritten with the file
                                // values; date and location are set only when the row has one.
                                entry.SetKommentar(wg.Kommentar);
                                entry.SetMenge(wg.Menge);
                                if (wg.Standortnummer != null)
                                {
                                    entry.SetStandortnummer((uint)wg.Standortnummer);
                                }
                            }
                        }
                    }

                    // Only a commit result of zero counts as success; anything else throws with
                    // the file's client number.
                    if (inventur.CommitUpdate() != 0)
                    {
                        throw new Exception(string.Format("Fehler beim Schreiben in die Datenbank: Mandant - {0}",
                            importData.MandantNummer));
                    }
                }
            }
        }

        /// <summary>
        /// Each unlabelled row creates two objects, an entry without a label and a regular entry,
        /// linked through the same random key.
        /// </summary>
        private void ImportWgsOhneEtikett(IEnumerable<DataWirtschaftsgut> wgOhneEtikettListe, IAnlWirtschaftsjahr wj)
        {
            // Picks the inventory the same way as ImportInventur: the first in the collection, or
            // a new one.
            var inventur = wj.InventurVerwaltung.Any() ? wj.InventurVerwaltung.First() : wj.InventurVerwaltung.CreateInventur();
            if (inventur.BeginUpdate(inventur.GetContext()) == 0)
            {
                if (inventur.GetBezeichnung() == string.Empty)
                {
                    inventur.SetBezeichnung("Inventur");
                }

                inventur.SetStatus(InventurStatusEnum.Offen);
                foreach (var wg in wgOhneEtikettListe)
                {
                    var eintrag = inventur.CreateWgOhneEtikett();
                    var entry = inventur.CreateEintrag();
                    // The short-circuit opens the regular entry for update only when the
                    // unlabelled object exists and its BeginUpdate succeeded; rows failing any of
                    // these checks are skipped.
                    if (eintrag != null && eintrag.BeginUpdate(inventur.GetContext()) == 0 && entry.BeginUpdate(inventur.GetContext()) == 0)
                    {
                        var key = CreateRandomId();
                        while (inventur.FindByKey(key) != null)
                        {
                            key = CreateRandomId();
                        }
                        entry.SetEintragKey(key);
                        entry.SetMenge(wg.Menge);
                        entry.SetKommentar(wg.Kommentar);
                        entry.SetStatus(InventurEintragStatusEnum.Vorhanden);
                        if (wg.ErfassungsDatum != null)
                        {
                            entry.SetDatumErfasst((DateTime) wg.ErfassungsDatum);
                        }

                        eintrag.SetInventurEintragKey(key);
                        eintrag.SetBezeichnung(wg.Kurzbezeichnung);
                        // GetValueOrDefault turns a missing location number into 0 for the lookup.
                        // The location is set only when one is found and the row has a number, so
                        // an unknown number is dropped without an error.
                        var standort = wj.StandortVerwaltung.FindStandort(wg.Standortnummer.GetValueOrDefault());
                        if (standort != null)
                        { 
                            if (wg.Standortnummer != null)
                            {
                                eintrag.SetStandort((uint)wg.Standortnummer);
                                entry.SetStandortnummer((uint)wg.Standortnummer);
                            }
                        }
                    }
                }

                // The message uses this worker's client number. When this method runs,
                // ImportInventur has already checked that it matches the file's client number.
                if (inventur.CommitUpdate() != 0)
                {
                    throw new Exception(string.Format("Fehler beim Schreiben in die Datenbank: Mandant - {0}",
                        MandantNr));
                }
            }
        }
        #region private fields

        /// <summary>
        /// A single generator for all Worker instances, used only by CreateRandomId.
        /// </summary>
        private static Random rnd = new Random();

        #endregion
    }
}
