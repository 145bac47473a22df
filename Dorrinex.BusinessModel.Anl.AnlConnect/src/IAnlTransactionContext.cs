namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
  /// <summary>
  /// Context of an update; BeginUpdate takes the one that GetContext hands out.
  /// </summary>
  public interface IAnlTransactionContext
  {
  }
}
