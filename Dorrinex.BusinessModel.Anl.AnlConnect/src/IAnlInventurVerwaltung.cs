/*
 * Reached through IAnlWirtschaftsjahr. It enumerates that year's inventories, creates them and
 * finds them by id or app UUID, and exposes a default one. It also holds the portal upload and
 * export dates and the inventory file password settings.
 */
using System;
using System.Collections.Generic;

namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
  public interface IAnlInventurVerwaltung : IEnumerable<IAnlInventur>, IAnlConnectionObject
  {
    /// <summary>
    /// Locking is a separate pair of bool-returning calls; IsVerwaltungLocked reads the state
    /// between them.
    /// </summary>
    bool LockInventurVerwaltung();
    bool UnLockInventurVerwaltung();
    bool IsVerwaltungLocked();
    IAnlInventur DefaultInventur { get; }
    IAnlInventur CreateInventur();
    IAnlInventur Find( ulong inventurId );
    IAnlInventur FindByAppUUID( string uuid );
    DateTime? GetLastPortalUploadDate( bool fileMode );
    void SetLastInventarDatenExportDate( DateTime dateTime );
    bool DoPortalUpload();
    string GetEncryptedInventurFilePassword();
    void SetEncryptedInventurFilePassword( string password );
    void SetInventurFilePasswordIsGenerated( bool isGenerated );
    bool IsInventurFilePasswordGenerated { get; }
  }
}
