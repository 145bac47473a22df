/*
 * Builds the stocktake comparison for one fiscal year and writes the accepted results back. The
 * constructor indexes the year's assets by an account-number-suffix key and by inventory number.
 * It then walks every stocktake entry and matches it to an asset by key, then by inventory number,
 * then by assigned asset id, and sorts the rows into recorded, no-label and not-recorded lists.
 * Assets that no entry claimed become not-recorded rows of the default stocktake. WgActionAll
 * applies the take-over flags of chosen rows through WgAction and saves changed checked states,
 * while WgNeuanlage starts asset creation for a row and reloads it.
 */
using Dorrinex.BusinessModel.Anl.AnlConnect;
using Dorrinex.Diagnostics;
using Dorrinex.Framework.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Business.Anl.Inventur
{
    /// <summary>
    /// Holds the three row lists that the constructor fills in one pass, along with the fiscal year
    /// start that WgAction uses when setting locations.
    /// </summary>
    public class BindInventur
    {
        /// <summary>
        /// Wirtschaftsjahr Beginn
        /// </summary>
        public DateTime WjBeginn { get; set; }

        /// <summary>
        /// Wirtschaftsgutdaten, die auf jeden Fall bereits erfasst wurden
        /// </summary>
        public List<BindInventurEntry> ErfassteWg { get; set; }

        /// <summary>
        /// Wirtschaftsgüter ohne Etikett in der Inventur
        /// </summary>
        public List<BindInventurEntry> WgOhneEtikett { get; set; }

        /// <summary>
        /// Wirtschaftsgüter, die in der App nicht erfasst wurden von den zugrundeliegenden BindInventurEntry Objekten
        /// </summary>
        public List<BindInventurEntry> NichtErfassteWg { get; set; }

        /// <summary>
        /// Mandant: Nummer - Bezeichnung
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Reads all assets and all stocktakes of wj up front, so the three lists are complete once
        /// construction returns; worker is only passed on to each row.
        /// </summary>
        public BindInventur(IAnlWirtschaftsjahr wj, Worker worker)
        {
            WjBeginn = wj.Beginn;
            
            // wgMap shrinks as entries match, and whatever remains after all stocktakes becomes
            // the not-recorded list. With duplicate keys or inventory numbers, the first asset in
            // the year's order is kept and the later ones cannot be reached through the maps.
            Dictionary<string, IWirtschaftsgut> wgMap = new Dictionary<string, IWirtschaftsgut>();
            Dictionary<string, IWirtschaftsgut> inventarNummerMap = new Dictionary<string, IWirtschaftsgut>();

            ProgressEventArgs progress = new ProgressEventArgs("", "", "Wirtschaftsgüter laden...");

            // Progress is raised before Current is incremented, so reports run from 0 to Count-1.
            // The phase then ends with a report whose MaxCount is 0, the same pattern used after
            // each stocktake and in WgActionAll.
            progress.MaxCount = (int)wj.WirtschaftsgutVerwaltung.Count();
            
            foreach (IWirtschaftsgut wg in wj.WirtschaftsgutVerwaltung)
            {
                Dorrinex.Framework.Base.ApplicationFactory.Application.OnRaiseProgress(this, progress);
                progress.Current++;
                
                // For example, account 4800, number 12 and suffix 0 give the key "4800-12/0".
                string key = GenerateWgKey(wg.FibuKonto, wg.Nummer, wg.ZusatzNummer);
                if(!wgMap.ContainsKey(key))
                {
                    wgMap.Add(key, wg);
                }
                
                string inventarNr = wg.InventarNummer;
                // Assets with an empty or null inventory number are left out of this map, so they
                // can only be matched by key or by id.
                if (!string.IsNullOrEmpty(inventarNr) && !inventarNummerMap.ContainsKey(inventarNr))
                {
                    inventarNummerMap.Add(inventarNr, wg);
                }
            }

            progress.MaxCount = 0;
            Dorrinex.Framework.Base.ApplicationFactory.Application.OnRaiseProgress(this, progress);

            ErfassteWg = new List<BindInventurEntry>();
            WgOhneEtikett = new List<BindInventurEntry>();
            NichtErfassteWg = new List<BindInventurEntry>();
            
            // Created only when the first scrapped entry appears and stays null otherwise, which
            // the not-recorded loop checks before using it.
            Dictionary<string, List<BindInventurEntry>> dicVerschrottet = null;

            IAnlInventurVerwaltung inventurVw = wj.InventurVerwaltung;

            if (inventurVw != null)
            {
                foreach (IAnlInventur inventur in inventurVw)
                {
                    // The as-cast yields null when the result is not a List, and then no entry of
                    // this stocktake is checked against a no-label record.
                    IEnumerable<IAnlInventurWgOhneEtikett> objsWgOhneEtikett = inventur.GetWgListOhneEtikett();
                    List<IAnlInventurWgOhneEtikett> listWgOhneEtikett = objsWgOhneEtikett as List<IAnlInventurWgOhneEtikett>;

                    progress = new ProgressEventArgs("", "", string.Format("Lade {0}...", inventur.GetBezeichnung()));
                    // One more than the entry count, leaving room for the report raised before the
                    // loop starts.
                    progress.MaxCount = inventur.Count() + 1;
                    progress.Current = 0;

                    Dorrinex.Framework.Base.ApplicationFactory.Application.OnRaiseProgress(this, progress);

                    foreach (IAnlInventurEintrag entry in inventur)
                    {
                        Dorrinex.Framework.Base.ApplicationFactory.Application.OnRaiseProgress(this, progress);
                        progress.Current++;

                        // Scrapped entries are not matched to an asset here. They are grouped by
                        // key so that their notes can be appended to the not-recorded row of the
                        // same asset, and they never remove that asset from wgMap.
                        if (entry.GetStatus() == InventurEintragStatusEnum.Verschrottet)
                        {
                            string key = GenerateWgKey(entry.GetFibukonto(), entry.GetAnlagennummer(), entry.GetZusatznummer());

                            if (dicVerschrottet == null)
                            {
                                dicVerschrottet = new Dictionary<string, List<BindInventurEntry>>();
                            }
                            List<BindInventurEntry> verschrottetListe = null;
                            if (!dicVerschrottet.TryGetValue(key, out verschrottetListe))
                            {
                                verschrottetListe = new List<BindInventurEntry>();
                                dicVerschrottet.Add(key, verschrottetListe);
                            }
                            verschrottetListe.Add(new BindInventurEntry(inventur, entry, wj, null, null, worker));
                        }
                        else
                        {
                            //Dorrinex WgKey
                            string wgKey = GenerateWgKey(entry.GetFibukonto(), entry.GetAnlagennummer(), entry.GetZusatznummer());

                            bool isDorrinexErfasst = false;

                            IWirtschaftsgut wg;

                            //Wirtschaftsgüter wurde über die Nummer in der Inventur gefunden
                            if (wgMap.TryGetValue(wgKey, out wg))
                            {
                                // Removing the key keeps the asset off the not-recorded list and
                                // stops a later entry with the same key from matching it through
                                // this map again.
                                isDorrinexErfasst = true;
                                wgMap.Remove(wgKey);
                                BindInventurEntry invEntry = new BindInventurEntry(inventur, entry, wj, wg, null, worker);
                                
                                ErfassteWg.Add(invEntry);
                            }
                            //Wirtschaftsgüter wurde über die Inventarnummer in der Inventur gefunden
                            else if (inventarNummerMap.TryGetValue(entry.GetInventarnummer(), out wg))
                            {
                                isDorrinexErfasst = true;

                                string key = GenerateWgKey(wg.FibuKonto, wg.Nummer, wg.ZusatzNummer);

                                // The entry's own numbers did not match, so the asset is removed
                                // from wgMap under the numbers it is stored with.
                                wgMap.Remove(key);

                                BindInventurEntry invEntry = new BindInventurEntry(inventur, entry, wj, wg, null, worker);
                                ErfassteWg.Add(invEntry);
                            }
                            else
                            {
                                // This is the last resort: an asset id stored on the entry, where
                                // 0 means none. A match here sets wg and the flag but adds no row
                                // on its own. An entry that matches nothing and has no no-label
                                // record ends up in none of the lists.
                                ulong wgId = entry.GetZugeordnetesWgId();
                                if (wgId != 0)
                                {
                                    wg = wj.WirtschaftsgutVerwaltung.FindWirtschaftsgutById(wgId);
                                    if (wg != null)
                                    {
                                        isDorrinexErfasst = true;
                                    }
                                }
                            }

                            //Wg Ohne Etiketten
                            if (listWgOhneEtikett != null)
                            {
                                IAnlInventurWgOhneEtikett wgOhneEtikett = null;
                                ulong entryKey = entry.GetEintragKey();
                                // Does a linear search per entry for the no-label record with the
                                // same entry key; the first match wins.
                                wgOhneEtikett = listWgOhneEtikett.Find(iterWg => iterWg.GetInventurEintragKey() == entryKey);

                                if (wgOhneEtikett != null)
                                {
                                    // wg may be null here, in which case the row gets status
                                    // WgOhneEtikett with empty register fields. A row already
                                    // added to ErfassteWg above can be added to this list as well.
                                    BindInventurEntry invEntry = new BindInventurEntry(inventur, entry, wj, wg, wgOhneEtikett, worker);
                                    invEntry.IsDorrinexErfasst = isDorrinexErfasst;
                                    WgOhneEtikett.Add(invEntry);
                                    //Wgs die nun bereits als WG erfasst wurden -> aus der Liste entfernen
                                    if (wg != null)
                                    {
                                        // Removes by the asset's own key, which differs from the
                                        // entry's when the asset was found by inventory number or id.
                                        wgMap.Remove(GenerateWgKey(wg.FibuKonto, wg.Nummer, wg.ZusatzNummer));
                                    }
                                }
                            }
                        }
                    }

                    progress.MaxCount = 0;
                    Dorrinex.Framework.Base.ApplicationFactory.Application.OnRaiseProgress(this, progress);
                }
            }
            
            //nicht Erfasste WGs
            // Without a stocktake management there is no default stocktake to list them in.
            if (inventurVw != null)
            {
                // Every asset still in wgMap gets a row tied to the default stocktake. Find may
                // return null, and then the row has no entry, so its Key stays 0.
                foreach (IWirtschaftsgut wg in wgMap.Values)
                {
                    IAnlInventurEintrag dummyEntry = wj.InventurVerwaltung.DefaultInventur.Find(wg.FibuKonto, wg.Nummer, wg.ZusatzNummer);
                    BindInventurEntry invEntry = new BindInventurEntry(wj.InventurVerwaltung.DefaultInventur, dummyEntry, wj, wg, null, worker);

                    List<BindInventurEntry> verschrottetListe;
                    // Notes are joined with "\r\n", each prefixed by the employee when both the
                    // note and the employee are present. For example, "alt" by M followed by "weg"
                    // with no employee gives "M: alt\r\nweg".
                    if(dicVerschrottet != null && dicVerschrottet.TryGetValue(GenerateWgKey(wg.FibuKonto, wg.Nummer, wg.ZusatzNummer), out verschrottetListe))
                    {
                        foreach(BindInventurEntry verschrottetEntry in verschrottetListe)
                        {
                            if (!string.IsNullOrEmpty(invEntry.InventurNotiz))
                            {
                                invEntry.InventurNotiz += "\r\n";
                            }
                            if (!string.IsNullOrWhiteSpace(verschrottetEntry.InventurNotiz) && !string.IsNullOrWhiteSpace(verschrottetEntry.Mitarbeiter))
                            {
                                invEntry.InventurNotiz += verschrottetEntry.Mitarbeiter;
                                invEntry.InventurNotiz += ": ";
                            }
                            invEntry.InventurNotiz += verschrottetEntry.InventurNotiz;
                        }
                    }

                    // This flag, rather than InvStatus, puts the row into the not-recorded grid
                    // group. InvStatus is set after the row is built and overrides whatever
                    // RefreshData derived.
                    invEntry.IsNichtInAppErfasst = true;
                 
                    NichtErfassteWg.Add(invEntry);

                    invEntry.InvStatus = BindInventurEntry.InventurStatusEnum.NichtErfasst;
                }
            }
        }

        private string GenerateWgKey(ulong fibuKonto, ulong anlNummer, ulong zusatznummer)
        {
            // The suffix always appears, even when it is 0, so keys built from assets and keys
            // built from entries are equal for the same numbers.
            return string.Format("{0}-{1}/{2}", fibuKonto, anlNummer, zusatznummer);
        }

        /// <summary>
        /// Speichert Anderungen der Inventuren & Wirtschaftsgüter
        /// </summary>
        public bool WgActionAll(List<BindInventurEntry> entryList, IAnlProject anlProject, out int wgCount, out int entryCount)
        {
            // For each row, applies the taken-over location, inventory number and quantity in that
            // order, each only while the previous step succeeded, and then saves a changed checked
            // state. wgCount counts rows where at least one asset change was attempted; entryCount
            // counts rows whose checked state was handled. A failing row throws and stops the run
            // after the earlier rows have been processed. The return value is that of the last
            // row, and false for an empty list.
            wgCount = 0;
            entryCount = 0;

            bool rv = false;
            ProgressEventArgs progress = new ProgressEventArgs("", "", "Aktualisiere Wirtschaftsgüter...", 0, entryList.Count + 1);

            try
            { 
                // Stocktakes are looked up in the project's current fiscal year, the same year
                // WgAction uses to find assets.
                IAnlInventurVerwaltung inventurVw = anlProject.GetAktWj().InventurVerwaltung;
                foreach (BindInventurEntry entry in entryList)
                {
                    Dorrinex.Framework.Base.ApplicationFactory.Application.OnRaiseProgress(this, progress);
                    progress.Current++;
                    // rv is reset for each row, so one row's result never blocks the next row's
                    // steps.
                    rv = true;
                    bool bHasWgDiff = false;

                    if (rv && entry.StandortUebernehmen && entry.IsStandortDiff())
                    {
                        rv = WgAction(entry, anlProject, WgActionType.Standort);
                        bHasWgDiff = true;
                    }

                    if (rv && entry.InventarnummerUebernehmen && entry.IsInventarnummerDiff())
                    {
                        rv = WgAction(entry, anlProject, WgActionType.Inventarnummer);
                        bHasWgDiff = true;
                    }

                    if (rv && entry.MengeUebernehmen && entry.IsMengeDiff())
                    {
                        rv = WgAction(entry, anlProject, WgActionType.Menge);
                        bHasWgDiff = true;
                    }

                    if (bHasWgDiff)
                    {
                        ++wgCount;
                    }

                    //Geprüft Status
                    if (rv && entry.MarkedGeprueft != entry.Geprueft)
                    {
                        // If the stocktake cannot be found, nothing is written, but the row is
                        // still marked as saved and counted.
                        IAnlInventur anlInventur = inventurVw.Find(entry.DorrinexInventurId);
                        if(anlInventur != null)
                        {
                            ulong fibukonto = entry.DorrinexFibukonto;
                            ulong anlnummer = entry.DorrinexAnlNummer;

                            IAnlInventurEintrag anlInventurEintrag = anlInventur.FindByKey(entry.Key);

                            // When no entry with this key exists, for example for a not-recorded
                            // row without a stocktake entry, a new entry is created for the
                            // asset's numbers. A zero account or number throws instead and ends
                            // the whole run.
                            if(anlInventurEintrag == null)
                            {
                                //new Entry gets assigned to WG
                                if (fibukonto > 0 && anlnummer > 0)
                                {
                                    anlInventurEintrag = anlInventur.CreateEintrag();
                                    if (anlInventurEintrag.BeginUpdate(anlInventurEintrag.GetContext()) == 0)
                                    {
                                        anlInventurEintrag.SetFibukonto(fibukonto);
                                        anlInventurEintrag.SetAnlagennummer(anlnummer);
                                        anlInventurEintrag.SetZusatznummer(entry.DorrinexZusatzNummer);

                                        anlInventurEintrag.CommitUpdate();
                                    }
                                }
                                else
                                {
                                    throw new Exception("Kein Fibukonto und Anlagennummer");
                                }
                            }

                            // If BeginUpdate fails, the flag is not saved and the take-over stops
                            // before the entry is marked as saved.
                            if(anlInventurEintrag.BeginUpdate(anlInventurEintrag.GetContext()) == 0)
                            {
                                anlInventurEintrag.SetGeprueft(entry.MarkedGeprueft);

                                anlInventurEintrag.CommitUpdate();
                            }
                            else
                            {
                                throw new Exception("Inventureintrag konnte nicht gesperrt werden.");
                            }
                        }

                        // Copying the mark means a second run skips this row's checked state.
                        entry.Geprueft = entry.MarkedGeprueft;
                        ++entryCount;
                    }

                    if (!rv)
                    {
                        // Progress is ended before the throw; the finally block raises the same
                        // end report again.
                        progress.MaxCount = 0;
                        Dorrinex.Framework.Base.ApplicationFactory.Application.OnRaiseProgress(this, progress);

                        throw new Exception(string.Format("Beim Bearbeiten des Wirtschaftsgut {0}-{1} ist ein Fehler aufgetreten", entry.DorrinexFibukonto, entry.DorrinexAnlagennummer));
                    }
                }
            }
            finally
            {
                // Runs on success and on every exception, so progress always receives its end
                // report.
                progress.MaxCount = 0;
                Dorrinex.Framework.Base.ApplicationFactory.Application.OnRaiseProgress(this, progress);
            }

            return rv;
        }

        /// <summary>
        /// Gibt true zurück wenn Worker aktualisiert werden muss
        /// </summary>
        public bool WgNeuanlage(BindInventurEntry entry, Worker worker)
        {
            // Hands the host an application link carrying the row's register numbers, name,
            // stocktake location, inventory number, quantity, stocktake id and entry key, so that
            // asset entry can start. Only when the host handles the link is the row reloaded, from
            // the worker's fiscal year. Returns true whether or not anything changed.
            string link = null;
                        
            link = string.Format("dorrinex://?Anl?StarteWgErfassen?mandant={0}?fibukonto={1}?anlagennummer={2}?zusatznummer={3}?bezeichnung={4}?standort={5}?inventarnummer={6}?menge={7}?inventurid={8}?inventureintragkey={9}", worker.MandantNr, entry.DorrinexFibukonto, entry.DorrinexAnlNummer, entry.DorrinexZusatzNummer, entry.DorrinexBezeichnung, entry.InventurStandortNummer, entry.DorrinexInventarnummer, entry.InventurMenge, entry.DorrinexInventurId, entry.Key);

            if (ApplicationFactory.Application.HandleLink(link))
            {
                IAnlWirtschaftsjahr anlWj = worker.GetWirtschaftsjahr();
                
                if(anlWj != null)
                {
                    IAnlInventur inventur = anlWj.InventurVerwaltung.Find(entry.DorrinexInventurId);

                    if(inventur != null)
                    {
                        IAnlInventurEintrag anlInventurEintrag = inventur.FindByKey(entry.Key);
                        // The entry is looked up again because asset creation may have assigned an
                        // asset id to it; a row is refreshed only when that id now resolves to an
                        // existing asset.
                        if (anlInventurEintrag != null)
                        {
                            //WG Exist
                            IWirtschaftsgut wg = anlWj.WirtschaftsgutVerwaltung.FindWirtschaftsgutById(anlInventurEintrag.GetZugeordnetesWgId());
                            if (wg != null)
                            {
                                // Picks the no-label record for this entry key, or null when there
                                // is none, before the row is refreshed with both.
                                IAnlInventurWgOhneEtikett wgOhneEtikett = inventur.GetWgListOhneEtikett().Where(iter => iter.GetInventurEintragKey() == anlInventurEintrag.GetEintragKey()).FirstOrDefault();

                                //Update entry
                                entry.RefreshData(anlWj, wg, wgOhneEtikett, anlInventurEintrag, worker);
                            }
                        }
                    }
                }
            }
            
            return true;
        }

        /// <summary>
        /// WgActionAll uses only the first three values; VollabgangGUI opens a disposal entry in
        /// the host instead of setting a field.
        /// </summary>
        public enum WgActionType
        {
            Standort,
            Inventarnummer,
            Menge,
            VollabgangGUI,
        }

        /// <summary>
        /// Ausführung der WG änderung
        /// </summary>
        /// <param name="entry">WG Eintrag</param>
        public bool WgAction(BindInventurEntry entry, IAnlProject anlProject, WgActionType action)
        {
            // Finds the asset by the row's register numbers in the current fiscal year. An unknown
            // asset returns false without an error, which WgActionAll turns into an exception, and
            // a lock failure throws. After a field change the take-over flag is cleared and the
            // row reloaded from the asset, so the display properties drop their "*" prefix and the
            // Diff checks compare against the new value.
            bool rv = false;
            IAnlWirtschaftsjahr pYear;

            pYear = anlProject.GetAktWj();

            IWirtschaftsgut wg = pYear.WirtschaftsgutVerwaltung.FindWirtschaftsgut(entry.DorrinexFibukonto, entry.DorrinexAnlNummer, entry.DorrinexZusatzNummer);
            if(wg != null)
            {
                if (wg.BeginUpdate(wg.GetContext()) == 0)
                {
                    // iRes stays -1 when the link is not handled, so the row is not reloaded and
                    // false is returned.
                    int iRes = -1;

                    switch (action)
                    {
                        case WgActionType.Inventarnummer:
                            wg.SetInventarNummer(entry.InventurInventarnummer);
                            entry.InventarnummerUebernehmen = false;
                            iRes = 0;
                            break;
                        case WgActionType.Standort:
                            // The location is set from the start of the fiscal year, the same date
                            // RefreshDorrinexData reads it at.
                            wg.SetStandort(entry.InventurStandortNummer, WjBeginn);
                            entry.StandortUebernehmen = false;
                            iRes = 0;

                            break;
                        case WgActionType.Menge:
                            wg.SetMenge(entry.InventurMenge);
                            entry.MengeUebernehmen = false;
                            iRes = 0;
                            break;
                        case WgActionType.VollabgangGUI:
                            //source for custombuschllist: AnlAbgangDataFill.cs - enum BestellChanList
                            string link = string.Format("dorrinex://?Anl?StarteBewegungErfassen?mandant={0}?fibukonto={1}?anlagennummer={2}?zusatznummer={3}?custombuschllist=7,6", anlProject.GetMandantenNummer(), wg.FibuKonto, wg.Nummer, wg.ZusatzNummer);
                            if (ApplicationFactory.Application.HandleLink(link))
                            {
                                iRes = 0;
                            }
                            break;
                    }

                    if (iRes == 0)
                    {
                        entry.RefreshDorrinexData(wg, pYear);
                        rv = true;
                    }

                    // CommitUpdate follows every successful lock, including when the action did
                    // nothing.
                    wg.CommitUpdate();
                }
                else
                {
                    throw new Exception("Wirtschaftsgut konnte nicht gesperrt werden.");
                }
            }

            return rv;
        }
    }
}
