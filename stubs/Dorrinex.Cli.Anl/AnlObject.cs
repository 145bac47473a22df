// Stand-in: the update bracket of the host's asset register objects (IAnlObject).
using System;
using Dorrinex.BusinessModel.Anl.AnlConnect;

namespace Dorrinex.Cli.Anl
{
  /// <summary>
  /// Grundlage der Objekte der Anlagenbuchhaltung. Änderungen gelten sofort; BeginUpdate und
  /// CommitUpdate klammern sie nur und melden 0, CommitUpdate schreibt die Hostdaten zurück.
  /// </summary>
  public abstract class AnlObject : IAnlObject
  {
    #region Felder

    private readonly IAnlTransactionContext _context = new AnlTransactionContext();
    private bool _inUpdate;

    #endregion

    protected AnlObject(IAnlConnection connection)
    {
      Connection = connection;
    }

    public IAnlConnection Connection { get; }

    #region IAnlObject

    public int BeginUpdate(IAnlTransactionContext context)
    {
      _inUpdate = true;
      return 0;
    }

    public int CommitUpdate()
    {
      _inUpdate = false;
      ((AnlConnection)Connection).Speichern();
      return 0;
    }

    /// <summary>
    /// Änderungen gelten sofort und lassen sich nicht zurücknehmen.
    /// </summary>
    public int AbortUpdate()
    {
      throw new NotImplementedException();
    }

    public bool IsInUpdate()
    {
      return _inUpdate;
    }

    public IAnlTransactionContext GetContext()
    {
      return _context;
    }

    public void Dispose()
    {
    }

    #endregion

    private class AnlTransactionContext : IAnlTransactionContext
    {
    }
  }
}
