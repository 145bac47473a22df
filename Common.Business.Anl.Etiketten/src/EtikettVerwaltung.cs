/*
 * Collects the labels for one client into itself, since the class is a List<Etikett>, and holds
 * the settings the labels share. AnalyzeContent connects to the library, locks a context, loads
 * the client, resolves the evaluation circle by its id and hands the Anl and Fibu projects to
 * AnalyzeProject. AnalyzeProject picks the Anl fiscal year for AuswBeginn and the Fibu year with
 * the same start. AnalyzeWj then builds the evaluation parameters, including the position filter,
 * and adds one Etikett per Wirtschaftsgut position. Filter, AfA variant and Freies Feld properties
 * must be set before AnalyzeContent, which reports success as a bool and traces failures.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;

using RConnect.Definitions;
using RConnect.Definitions.Anl;
using RConnect.Definitions.Fibu;

namespace Common.Business.Anl.Etiketten
{
  public class EtikettVerwaltung : List<Etikett>
  {
    public DateTime AuswBeginn { get; set; }

    public DateTime AuswEnde { get; set; }

    public DateTime DruckDatum { get; set; }

    public bool IsDruckDatumDrucken { get; set; }

    public PositionsArt GliederungNach { get; set; }
    public string FilterVon { get; set; }
    public string FilterBis { get; set; }
    public string FilterListe { get; set; }

    public uint MandantNummer { get; set; }

    public int NummerAfAVariante { get; set; }
    public string BezeichnungAfAVariante { get; set; }

    public string FreiesFeldKategorie { get; set; }
    public string FreiesFeld { get; set; }

    /// <summary>
    /// Stays null until AnalyzeContent resolves it from _auswertungsKreisId; AnalyzeWj needs it to
    /// build the parameters.
    /// </summary>
    private int _auswertungsKreisId;
    private Auswertungskreis _auswertungsKreis;

    public EtikettVerwaltung(uint mandantNummer, DateTime auswBeginn, DateTime auswEnde, int auswertungsKreisId)
    {
      AuswBeginn = auswBeginn;
      AuswEnde = auswEnde;
      MandantNummer = mandantNummer;
      _auswertungsKreisId = auswertungsKreisId;
    }

    /// <summary>
    /// Returns true whenever it completes. Labels are appended to the existing list without
    /// clearing it.
    /// </summary>
    protected virtual bool AnalyzeWj(IAnlWirtschaftsjahr wj, IWirtschaftsjahr fibuWj)
    {
      bool retVal = true;

      AuswertungsParameter parameter = new AuswertungsParameter(wj, _auswertungsKreis);
      parameter.AfAVariante = NummerAfAVariante;

      parameter.FilterNach = GliederungNach;

      // A non-empty FilterListe takes precedence over FilterVon/FilterBis. All three must be
      // non-null, because Length is read before anything else.
      if (FilterListe.Length > 0)
      {
        ParseSelectListe(parameter);
      }
      else
      {
        UInt64 filterVonNummer;
        UInt64 filterBisNummer;
        // The range filter is added only if both bounds are non-empty and parse as unsigned
        // numbers; otherwise no position filter is added here.
        if ((FilterVon.Length > 0) && (FilterBis.Length > 0)
            && UInt64.TryParse(FilterVon, out filterVonNummer)
            && UInt64.TryParse(FilterBis, out filterBisNummer))
        {
          PositionFilterItem filter = new PositionFilterItem(filterVonNummer, filterBisNummer);
          parameter.PositionenFilter.Add(filter);
        }
      }

      // The loops below treat the root's children as account positions and their children as
      // Wirtschaftsgut positions.
      parameter.GliederungsEbenen.Add(PositionsArt.WirtschaftsgutPosition);
      parameter.GliederungsEbenen.Add(PositionsArt.Wirtschaftsgut);

      IAuswPosition wurzelPos = wj.LoadAuswertung(parameter).WurzelPosition;

      foreach (IAuswPosition kontoPos in wurzelPos.Unterpositionen)
      {
        foreach (IAuswPosition unterPos in kontoPos.Unterpositionen)
        {
          // Children that are not Wirtschaftsgut positions are skipped.
          IAuswPositionWirtschaftsgut wgPos = unterPos as IAuswPositionWirtschaftsgut;

          if (wgPos != null)
          {
            // Convert.ToUInt32 throws OverflowException for a negative NummerAfAVariante. wg may
            // be null, in which case the Etikett fills only the position-based fields.
            IWirtschaftsgut wg = wj.WirtschaftsgutVerwaltung.FindWirtschaftsgut(kontoPos.Nummer, wgPos.Nummer, wgPos.ZusatzNummer,
                                 Convert.ToUInt32(NummerAfAVariante));

            Etikett etikett = new Etikett(wgPos, kontoPos, wg, parameter, this, fibuWj);
            Add(etikett);
          }
        }
      }

        return retVal;
    }
    /// <summary>
    /// Returns false when no Anl fiscal year is found for AuswBeginn. The Fibu year may be null,
    /// and supplier names then stay empty.
    /// </summary>
    protected virtual bool AnalyzeProject(IAnlProject anlProject, IFibuProject fibuProject)
    {
      bool retVal = false;

      IAnlWirtschaftsjahr wj = anlProject.FindWJ(AuswBeginn);
      IWirtschaftsjahr fibuWj = null;
      if (fibuProject != null && wj != null)
      {
        // The Fibu year is matched by the Anl year's start date.
        fibuWj = fibuProject.GetWJ(wj.Beginn);
      }      

      if (wj != null)
      {
        retVal = AnalyzeWj(wj, fibuWj);
      }
      else
      {
        Tracing.Trace.TraceEvent(TraceEventType.Error, 0, $"Kein Wirtschaftsjahr zum {AuswBeginn} gefunden.");
      }

      return retVal;
    }

    public bool AnalyzeContent()
    {
      bool retVal = false;

      // The using blocks dispose both the library connection and the locked context, also when the
      // analysis throws.
      using (IBOLibrary boLibrary = ResourceConnection.ConnectToLibrary(ResourceConnection.ConnectionType.WithoutRootLocking))
      {
        if (boLibrary != null)
        {
          using (IContext context = boLibrary.Lock())
          {
            if (context != null)
            {
              IMandant mandant = boLibrary.GetMandant(MandantNummer, false);
              if (mandant != null)
              {
                List<Auswertungskreis> auswertungsKreisList = mandant.LoadAuswertungskreise();

                // Single throws if no evaluation circle, or more than one, has the configured id.
                _auswertungsKreis = auswertungsKreisList.Single(iter => iter.AuswertungskreisID == _auswertungsKreisId);

                // Index 0 selects the project for each subject area.
                IAnlProject anlProject = mandant.GetProject(ProjektSachgebiet.Anlagenbuchhaltung, 0) as IAnlProject;
                IFibuProject fibuProject = mandant.GetProject(ProjektSachgebiet.Finanzbuchhaltung, 0) as IFibuProject;

                if (anlProject != null)
                {
                  retVal = AnalyzeProject(anlProject, fibuProject);
                }
                else
                {
                    Tracing.Trace.TraceEvent(TraceEventType.Error, 0, "Anl-Projekt konnte nicht geladen werden.");
                }
              }
              else
              {
                  Tracing.Trace.TraceEvent(TraceEventType.Error, 0, $"Konnte Mandant {MandantNummer} nicht laden.");
              }
            }
            else
            {
                Tracing.Trace.TraceEvent(TraceEventType.Error, 0, "Konnte Kontext nicht erstellen");
            }
          }
        }
        else
        {
            Tracing.Trace.TraceEvent(TraceEventType.Error, 0, "Konnte nicht mit BOLibrary verbinden");
        }
      }
      return retVal;
    }

    /// <summary>
    /// Splits FilterListe at ';' and adds one filter per non-empty segment. A segment containing
    /// '-' is a range split at the first '-'; any other segment is a single number. Example:
    /// "100;200-299;;300" gives (100,100), (200,299) and (300,300). A bound that does not convert,
    /// such as the empty left side of "-5", makes Convert.ToUInt64 throw.
    /// </summary>
    private void ParseSelectListe(AuswertungsParameter parameter)
    {
      string filterListeStr = FilterListe;

      do {
        string searchStrg;

        int indexOf = filterListeStr.IndexOf(';');

        if (indexOf < 0)
        {
          searchStrg = filterListeStr;
          filterListeStr = "";
        }
        else
        {
          searchStrg = filterListeStr.Substring(0, indexOf);
          filterListeStr = filterListeStr.Remove(0, indexOf + 1);
        }

        if (!searchStrg.Equals(string.Empty))
        {
          string vonString, bisString;

          // Wenn wir ein '-' finden, dann gibt es einen Bereich
          int iSep = searchStrg.IndexOf('-');
          if (iSep < 0)
          {
            vonString = bisString = searchStrg;
          }
          else
          {
            vonString = searchStrg.Substring(0, iSep);
            bisString = searchStrg.Substring(iSep + 1);
          }

          PositionFilterItem filterItem = new PositionFilterItem(Convert.ToUInt64(vonString), Convert.ToUInt64(bisString));
          parameter.PositionenFilter.Add(filterItem);
        }
      } while (filterListeStr.Length > 0);
    }
  }
}
