using System;
using System.Collections.Generic;

namespace Dorrinex.BusinessModel.Anl.AnlConnect
{

  /// <summary>
  /// <para>Interface für eine Wirtschaftsgut-Variante</para>
  /// </summary>
  public interface IWgVariante : IAnlObject
  {
    /// <summary>
    /// <para>Erzeugt eine AwesomeAnlagen-Bewegung entsprechend der Daten aus <paramref name="siBewegung"/>
    /// Bewegung wird ins WG hinein verbucht und mit Commit-Operation!</para>
    /// </summary>
    /// <param name="date">Datum</param>
    /// <param name="buchungsSchl">Buchungsschlüssel der Bewegung</param>
    /// <param name="betrag">Bewegungsbetrag</param>
    /// <param name="status">Status der Bewegung</param>
    /// <param name="buchungsText">Buchungstext</param>
    /// <param name="stornoOriginalBelegLaufendeNummer">Falls Bewegung ein 'Storno' ist, sollte hier die Id der
    /// Ausgangsbewegung mitgegeben werden. Wenn nicht, dann " 0":</param>
    IBewegung CreateBewegung( DateTime date, BuSchl buchungsSchl, decimal betrag, BewStatus status, string buchungsText, ulong stornoOriginalBelegLaufendeNummer );
    /// <summary>
    /// Returns the movements of the fiscal year that contains dateInWj.
    /// </summary>
    IEnumerable<IBewegung> GetBewegungen( DateTime dateInWj );
    /// <summary>
    /// Whether that fiscal year is locked, which the caller should check before changing movements.
    /// </summary>
    bool IsFestgeschrieben( DateTime dateInWj );
    /// <summary>
    /// Links the asset that this renovation is rebooked to; the id reads back via
    /// GetSanierungUmbuchungsWgId, which is null when unset.
    /// </summary>
    int SetSanierungUmbuchungsWg( IWirtschaftsgut umbuchungsWirtschaftsgut );
    ulong? GetSanierungUmbuchungsWgId();
    /// <summary>
    /// Special-depreciation plan of this variant.
    /// </summary>
    ISonderAfA SonderAfA { get; }
  }

  public interface IWgVariantenContainer : IEnumerable<IWgVariante>, IDisposable
  {
    /// <summary>
    /// Finds a variant by number.
    /// </summary>
    IWgVariante Find( ulong nummer );
  }
}
