// Stand-in: the maker's image collections from its resources; here every image is blank.
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace Dorrinex.Resources.ImageCollections
{
  /// <summary>
  /// Bildersammlung aus den Ressourcen des Herstellers, gewählt über ListKey (z. B. "Images24").
  /// </summary>
  public class ResourceImageCollection : Component, ISupportInitialize
  {
    public Size ImageSize { get; set; } = new Size(16, 16);
    public object ImageStream { get; set; }
    public DefaultBoolean IsDpiAware { get; set; }
    public string ListKey { get; set; } = "";

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }
  }
}
