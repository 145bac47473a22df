/*
 * Manages a list of Vorbelegung entries, each holding an account number, an AfA kind and a useful
 * life, together with a fixed catalog of AfA kinds and their German captions. Every public
 * operation opens its own connection through AnlConnectionManager.CreateConnection, gets the
 * project and its GetAktWj year, and then calls the matching method on the object returned by
 * GetWgNeuanlageVorbelegungsVerwaltung. The connection is disposed when its using block ends.
 * Results are int codes: 0 for success, -1 when there is no project, -2 when there is no year, and
 * -3 when the store call fails; the template operation maps its codes differently.
 * VorbelegungenEinlesen fills the shared Vorbelegungen list and takes each caption from
 * AfAArtenCaptions, which is built lazily from AfAArten. The create, delete and update methods
 * leave the list as it is, so callers must read again to see their changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dorrinex.BusinessModel.Anl.AnlConnect;
using Dorrinex.Diagnostics;
using RConnect.Definitions.Anl;
using Dorrinex.App.Anl.WgNeuanlageVorbelegungsVerwaltung.ModelView;
using AfAArt = Dorrinex.App.Anl.WgNeuanlageVorbelegungsVerwaltung.ModelView.AfAArt;
using AfAArtTyp = RConnect.Definitions.Anl.AfAArt;
using IAnlWirtschaftsjahr = Dorrinex.BusinessModel.Anl.AnlConnect.IAnlWirtschaftsjahr;

namespace Dorrinex.App.Anl.WgNeuanlageVorbelegungsVerwaltung.Business
{
    public class Worker
    {
        #region Properties
        /// <summary>
        /// Built on first access and cached in _afaArten, so every later call returns the same list
        /// instance. The first seven entries rely on the AfAArt constructor defaults for the prompt
        /// flag and the suggested duration.
        /// </summary>
        public List<AfAArt> AfAArten
        {
            get
            {
                if (_afaArten == null)
                {
                    _afaArten = new List<AfAArt>();

                    _afaArten.Add(new AfAArt(AfAArtTyp.linear, "linear"));
                    _afaArten.Add(new AfAArt(AfAArtTyp.linearFAfaProz, "linear mit freiem %-Satz"));
                    _afaArten.Add(new AfAArt(AfAArtTyp.degressivAutomUeberg, "degressiv mit automatischem Übergang"));
                    _afaArten.Add(new AfAArt(AfAArtTyp.degressivManUeberg, "degressiv mit manuellem Übergang"));
                    _afaArten.Add(new AfAArt(AfAArtTyp.degressivArithmetisch, "arithmetisch-degressiv"));
                    _afaArten.Add(new AfAArt(AfAArtTyp.keineAfa, "keine Abschreibung"));
                    _afaArten.Add(new AfAArt(AfAArtTyp.vollAfa, "volle Abschreibung (im 1. Jahr)"));
                    // The suggested durations of the linear building kinds match their
                    // percentages: 100/3 ≈ 33, 100/4 = 25, 100/2 = 50 and 100/2.5 = 40. These
                    // kinds pass bitteZeitMonatAngeben as false.
                    _afaArten.Add(new AfAArt(AfAArtTyp.gebLAfa33, "lineare Gebäude-AfA 3%", bitteZeitMonatAngeben: false, vorgeschlNutzungsdauerfuerNeuanlage: 33));
                    _afaArten.Add(new AfAArt(AfAArtTyp.gebLAfa25, "lineare Gebäude-AfA 4%", bitteZeitMonatAngeben: false, vorgeschlNutzungsdauerfuerNeuanlage: 25));
                    _afaArten.Add(new AfAArt(AfAArtTyp.gebLAfa50, "lineare Gebäude-AfA 2%", bitteZeitMonatAngeben: false, vorgeschlNutzungsdauerfuerNeuanlage: 50));
                    _afaArten.Add(new AfAArt(AfAArtTyp.gebLAfa40, "lineare Gebäude-AfA 2,5%", bitteZeitMonatAngeben: false, vorgeschlNutzungsdauerfuerNeuanlage: 40));
                    // Unlike the linear building kinds, the degressive ones and the two GWG kinds
                    // set bitteZeitMonatAngeben to true.
                    _afaArten.Add(new AfAArt(AfAArtTyp.gebDAfaEidg, "degressive Gebäude-AfA 3,5%/2%/1%", bitteZeitMonatAngeben: true, vorgeschlNutzungsdauerfuerNeuanlage: 50));
                    _afaArten.Add(new AfAArt(AfAArtTyp.gebDAfaBelg, "degressive Gebäude-AfA 5%/2,5%/1,25%", bitteZeitMonatAngeben: true, vorgeschlNutzungsdauerfuerNeuanlage: 50));
                    _afaArten.Add(new AfAArt(AfAArtTyp.gebDAfaBsp2, "degressive Gebäude-AfA 10%/5%/2,5%", bitteZeitMonatAngeben: true, vorgeschlNutzungsdauerfuerNeuanlage: 25));
                    _afaArten.Add(new AfAArt(AfAArtTyp.gebDAfaDK, "degressive Gebäude-AfA 7%/5%/2%/1,25%", bitteZeitMonatAngeben: true, vorgeschlNutzungsdauerfuerNeuanlage: 40));
                    _afaArten.Add(new AfAArt(AfAArtTyp.gebDAfaSchweden, "degressive Gebäude-AfA 4%/2,5%/1,25%", bitteZeitMonatAngeben: true, vorgeschlNutzungsdauerfuerNeuanlage: 50));
                    _afaArten.Add(new AfAArt(AfAArtTyp.gwgSofortAfa, "GWG", bitteZeitMonatAngeben: true, vorgeschlNutzungsdauerfuerNeuanlage: 1));
                    _afaArten.Add(new AfAArt(AfAArtTyp.gwgPoolAfa, "Poolabschreibung GWG", bitteZeitMonatAngeben: true, vorgeschlNutzungsdauerfuerNeuanlage: 5));
                }

                return _afaArten;
            }
        }

        /// <summary>
        /// Built once from AfAArten in list order and cached in _afaArtenCaptions. If a kind occurs
        /// twice, its first caption is kept and the duplicate is only logged. In the current
        /// catalog each kind appears once, so the log branch is not reached.
        /// </summary>
        public Dictionary<AfAArtTyp, string> AfAArtenCaptions
        {
            get
            {
                if (_afaArtenCaptions == null)
                {
                    _afaArtenCaptions = new Dictionary<AfAArtTyp, string>();

                    for (int i = 0, ii = AfAArten.Count(); i < ii; i++)
                    {
                        if (!_afaArtenCaptions.ContainsKey(AfAArten[i].Art))
                            _afaArtenCaptions.Add(AfAArten[i].Art, AfAArten[i].Caption);
                        else
                            Static.ANLINTERNALLOG("Unerwartetes Ereignis.");
                    }
                }

                return _afaArtenCaptions;
            }
        }

        /// <summary>
        /// The setter is private and the same list instance is kept. Only VorbelegungenEinlesen
        /// changes its contents, by clearing the list and refilling it.
        /// </summary>
        public List<Vorbelegung> Vorbelegungen { get; private set; } = new List<Vorbelegung>();
        #endregion

        #region Methods - VorbelegungAendern { Delegate }

        /// <summary>
        /// Clearing happens before the connection opens, so a -1 or -2 return leaves the list empty
        /// rather than stale. An empty store also returns 0, with an empty list.
        /// </summary>
        public int VorbelegungenEinlesen()
        {
            Vorbelegungen.Clear();

            using (IAnlConnection c = AnlConnectionManager.CreateConnection())
            {
                IAnlProject prj = c.GetAnlProject();
                if (prj == null)
                {
                    Static.ANLINTERNALLOG("Unerwartetes Ereignis.");
                    return -1;
                }

                IAnlWirtschaftsjahr wj = prj.GetAktWj();
                if (wj == null)
                {
                    Static.ANLINTERNALLOG("Unerwartetes Ereignis.");
                    return -2;
                }

                IAnlWgNeuanlageVorbelegungsVerwaltung v = prj.GetWgNeuanlageVorbelegungsVerwaltung(wj);

                foreach (IAnlWgNeuanlageVorbelegung eintrag in v)
                {
                    Vorbelegung vorbelegung = new Vorbelegung(eintrag.Id);
                    vorbelegung.KontoNummer       = eintrag.KontoNummer;
                    vorbelegung.Art               = eintrag.Art;
                    vorbelegung.Nutzungsdauer     = eintrag.Nutzungsdauer;

                    // A kind missing from the caption table gets "?" instead of the dictionary
                    // indexer throwing KeyNotFoundException.
                    if (AfAArtenCaptions.ContainsKey(vorbelegung.Art))
                        vorbelegung.ArtCaption = AfAArtenCaptions[vorbelegung.Art];
                    else
                    {
                        Static.ANLINTERNALLOG("Unerwartetes Ereignis.");
                        vorbelegung.ArtCaption = "?";
                    }

                    // KontoBezeichnung is set only when the lookup returns 0. Otherwise it keeps
                    // whatever value the Vorbelegung constructor gave it.
                    if (v.GetFibuKontoNummerBezeichnung(vorbelegung.KontoNummer, out string bezeichnung) == 0)
                        vorbelegung.KontoBezeichnung = bezeichnung;

                    Vorbelegungen.Add(vorbelegung);
                }
            }

            return 0;
        }

        /// <summary>
        /// Only KontoNummer, Art and Nutzungsdauer are passed to the store. The Id of the argument
        /// is neither used nor updated with the new entry's Id, and Vorbelegungen stays unchanged
        /// until it is read again.
        /// </summary>
        public int VorbelegungAnlegen(Vorbelegung vorbelegung)
        {
            using (IAnlConnection c = AnlConnectionManager.CreateConnection())
            {
                IAnlProject prj = c.GetAnlProject();
                if (prj == null)
                {
                    Static.ANLINTERNALLOG("Unerwartetes Ereignis.");
                    return -1;
                }

                IAnlWirtschaftsjahr wj = prj.GetAktWj();
                if (wj == null)
                {
                    Static.ANLINTERNALLOG("Unerwartetes Ereignis.");
                    return -2;
                }

                IAnlWgNeuanlageVorbelegung v = prj.GetWgNeuanlageVorbelegungsVerwaltung(wj).CreateVorbelegung(vorbelegung.KontoNummer, vorbelegung.Art, vorbelegung.Nutzungsdauer);
                // A null result from CreateVorbelegung is the only failure reported, as -3.
                if (v == null)
                    return -3;
            }

            return 0;
        }
        /// <summary>
        /// The entry is identified only by its Id. Any non-zero result from DeleteVorbelegung,
        /// whatever its value, becomes -3.
        /// </summary>
        public int VorbelegungLoeschen(Vorbelegung vorbelegung)
        {
            using (IAnlConnection c = AnlConnectionManager.CreateConnection())
            {
                IAnlProject prj = c.GetAnlProject();
                if (prj == null)
                {
                    Static.ANLINTERNALLOG("Unerwartetes Ereignis.");
                    return -1;
                }

                IAnlWirtschaftsjahr wj = prj.GetAktWj();
                if (wj == null)
                {
                    Static.ANLINTERNALLOG("Unerwartetes Ereignis.");
                    return -2;
                }

                int r = prj.GetWgNeuanlageVorbelegungsVerwaltung(wj).DeleteVorbelegung(vorbelegung.Id);
                if (r != 0)
                    return -3;
            }

            return 0;
        }

        /// <summary>
        /// Sends Id, Art and Nutzungsdauer. KontoNummer is not sent, so a changed account number on
        /// the argument is not stored by this call.
        /// </summary>
        public int VorbelegungAktualisieren(Vorbelegung vorbelegung)
        {
            using (IAnlConnection c = AnlConnectionManager.CreateConnection())
            {
                IAnlProject prj = c.GetAnlProject();
                if (prj == null)
                {
                    Static.ANLINTERNALLOG("Unerwartetes Ereignis.");
                    return -1;
                }

                IAnlWirtschaftsjahr wj = prj.GetAktWj();
                if (wj == null)
                {
                    Static.ANLINTERNALLOG("Unerwartetes Ereignis.");
                    return -2;
                }

                int r = prj.GetWgNeuanlageVorbelegungsVerwaltung(wj).UpdateVorbelegung(vorbelegung.Id, vorbelegung.Art, vorbelegung.Nutzungsdauer);
                if (r != 0)
                    return -3;
            }

            return 0;
        }
        #endregion

        /// <summary>
        /// Selects the action of VorbelegungenKontenrahmenVorlageOperation. keine makes that method
        /// return at once without opening a connection.
        /// </summary>
        public enum VorlageOperation
        {
            keine     = 0,
            speichern = 1,
            laden     = 2,
            loeschen  = 3
        }

        #region Methods - VorbelegungenKontenrahmenVorlage { Delegate }
        /// <summary>
        /// Return codes: keine gives 0 after a log entry. speichern gives 0 or -1. laden and
        /// loeschen pass 0 and 1 through unchanged and map any other result to -1. Because of this,
        /// -1 can mean either a missing project or a failed store call, while -2 still means a
        /// missing year.
        /// </summary>
        public int VorbelegungenKontenrahmenVorlageOperation(VorlageOperation operation)
        {
            if (operation == VorlageOperation.keine)
            {
                Static.ANLINTERNALLOG("Unerwartetes Ereignis.");
                return 0;
            }

            using (IAnlConnection c = AnlConnectionManager.CreateConnection())
            {
                IAnlProject prj = c.GetAnlProject();
                if (prj == null)
                {
                    Static.ANLINTERNALLOG("Unerwartetes Ereignis.");
                    return -1;
                }

                IAnlWirtschaftsjahr wj = prj.GetAktWj();
                if (wj == null)
                {
                    Static.ANLINTERNALLOG("Unerwartetes Ereignis.");
                    return -2;
                }

                IAnlWgNeuanlageVorbelegungsVerwaltung v = prj.GetWgNeuanlageVorbelegungsVerwaltung(wj);

                if (operation == VorlageOperation.speichern)
                {
                    // Unlike laden and loeschen, a result of 1 here is not passed through and
                    // becomes -1.
                    int r = v.SaveVorbelegungenKontenrahmenVorlage();
                    if (r == 0)
                        return 0;
                    else
                    {
                        return -1;
                    }
                }
                else if (operation == VorlageOperation.laden)
                {
                    int r = v.LoadVorbelegungenKontenrahmenVorlage();
                    if (r == 0)
                        return 0;
                    else if (r == 1)
                        return 1;
                    else
                        return -1;
                }
                else if (operation == VorlageOperation.loeschen)
                {
                    int r = v.DeleteVorbelegungenKontenrahmenVorlage();
                    if (r == 0)
                        return 0;
                    else if (r == 1)
                        return 1;
                    else
                        return -1;
                }
                else
                {
                    // Reached only for values outside the four named members, for example a cast
                    // such as (VorlageOperation)7.
                    Static.ANLINTERNALLOG("Operation wird nicht unterstützt.");
                    return -1;
                }
            }
        }
        /// <summary>
        /// Uses the same -1, -2 and -3 codes as the entry methods.
        /// </summary>
        public int GetVorbelegungenKontenrahmenVorlageDateipfad(out string dateipfad)
        {
            // Assigning null first gives the out parameter a defined value on the -1 and -2 early
            // returns. On -3 it holds whatever the store call wrote.
            dateipfad = null;

            using (IAnlConnection c = AnlConnectionManager.CreateConnection())
            {
                IAnlProject prj = c.GetAnlProject();
                if (prj == null)
                {
                    Static.ANLINTERNALLOG("Unerwartetes Ereignis.");
                    return -1;
                }

                IAnlWirtschaftsjahr wj = prj.GetAktWj();
                if (wj == null)
                {
                    Static.ANLINTERNALLOG("Unerwartetes Ereignis.");
                    return -2;
                }

                int r = prj.GetWgNeuanlageVorbelegungsVerwaltung(wj).GetVorbelegungenKontenrahmenVorlageDateipfad(out dateipfad);
                if (r != 0)
                    return -3;
            }

            return 0;
        }
        #endregion


        #region Fields
        /// <summary>
        /// Backing fields of the lazy catalog properties. They stay null until their property is
        /// first read.
        /// </summary>
        private List<AfAArt>                  _afaArten;
        private Dictionary<AfAArtTyp, string> _afaArtenCaptions;
        #endregion
    }
}
