/*
 * Converts RConnect definitions into this layer's types. A movement is converted against an
 * IWgVariante, which ConvertRConnectWirtschaftsgut can supply.
 */
namespace Dorrinex.BusinessModel.Anl.AnlConnect
{
  /// <summary>
  /// <para>Interface für einen RConnect Liegenschafts-Helfer</para>
  /// </summary>
  public interface IRConnectAnlConnectHelper
  {
    IWgVariante ConvertRConnectWirtschaftsgut( RConnect.Definitions.Anl.IWirtschaftsgut wirtschaftsgut );
    IBewegung ConvertRConnectBewegung( RConnect.Definitions.Anl.IBewegung bewegung, IWgVariante wgVariante );
  }
}
