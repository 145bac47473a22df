using System.Collections.Generic;

namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
    /// <summary>
    /// <para>Dieses Interface kapselt die AwesomeAnlagen (TM) Standortverwaltung.
    /// Es ermöglicht den Zugriff auf alle vorhandenen Standorte.</para>
    /// </summary>
    public interface IAnlStandortVerwaltung : IAnlConnectionObject, IEnumerable<IAnlStandort>
    {
        /// <summary>
        /// <para>Gibt einen AnlStandort zurück, welcher auf diese Standortverwaltung verweist.</para>
        /// </summary>
        /// <param name="nummer">Die Nummer des gesuchten Standortes</param>
        /// <returns>Der gesuchte Standort</returns>
        IAnlStandort FindStandort( ulong nummer );
        /// <summary>
        /// <para>Erstellt einen AnlStandort mit Nummer und Bezeichnung.</para>
        /// </summary>
        /// <param name="nummer">Die Standortnummer</param>
        /// <param name="bezeichnung">Die Standortbezeichnung</param>
        /// <returns>Der erstellte Standort</returns>
        IAnlStandort CreateStandort( ulong nummer, string bezeichnung );
        /// <summary>
        /// <para>Löscht einen Standort sowie evtl. alle untergeordneten Standorte.</para>
        /// </summary>
        /// <param name="nummer">Die Standortnummer</param>
        /// <param name="deleteUnterStandorte">Gibt an, ob auch alle untergeordneten Standorte gelöscht 
        /// werden sollen (true) oder einfach nur auf null gesetzt werden sollen (false).</param>
        void DeleteStandort( ulong nummer, bool deleteUnterStandorte );
    }
}
