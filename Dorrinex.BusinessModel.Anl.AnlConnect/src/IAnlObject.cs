/*
 * Adds an edit cycle: BeginUpdate with a transaction context, then CommitUpdate or AbortUpdate,
 * each returning an int code.
 */
namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
  public interface IAnlObject : IAnlConnectionObject
  {
    int BeginUpdate( IAnlTransactionContext context );
    int CommitUpdate();
    int AbortUpdate();
    bool IsInUpdate();
    IAnlTransactionContext GetContext();
  }
}
