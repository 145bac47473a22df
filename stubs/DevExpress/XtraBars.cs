// Stand-in: the DevExpress bar items and popup menu the parts use; a PopupMenu shows its items in a ContextMenuStrip, and a click on one raises its ItemClick.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
  public class ItemClickEventArgs : EventArgs
  {
    public ItemClickEventArgs(BarItem item)
    {
      Item = item;
    }

    public BarItem Item { get; }
  }

  public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

  public class BarItemImageOptions
  {
    public int ImageIndex { get; set; } = -1;
  }

  public class BarItem : Component
  {
    public string Caption { get; set; } = "";
    public int Id { get; set; }
    public string Name { get; set; } = "";
    public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();

    public int ImageIndex
    {
      get { return ImageOptions.ImageIndex; }
      set { ImageOptions.ImageIndex = value; }
    }

    public event ItemClickEventHandler ItemClick;

    public void PerformClick()
    {
      ItemClick?.Invoke(this, new ItemClickEventArgs(this));
    }
  }

  public class BarButtonItem : BarItem
  {
  }

  public class BarItems : Collection<BarItem>
  {
    public void AddRange(BarItem[] items)
    {
      foreach (BarItem item in items)
      {
        Add(item);
      }
    }
  }

  /// <summary>
  /// Holds the bar items of a form.
  /// </summary>
  public class BarManager : Component, ISupportInitialize
  {
    public BarManager(IContainer container)
    {
      container?.Add(this);
    }

    public Collection<BarDockControl> DockControls { get; } = new Collection<BarDockControl>();
    public BarItems Items { get; } = new BarItems();
    public Control Form { get; set; }
    public object Images { get; set; }
    public int MaxItemId { get; set; }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }
  }

  /// <summary>
  /// The place where bars dock on a form; without bars it stays empty.
  /// </summary>
  public class BarDockControl : Control
  {
    public BarManager Manager { get; set; }
  }

  public class LinkPersistInfo
  {
    public LinkPersistInfo(BarItem item)
    {
      Item = item;
    }

    public BarItem Item { get; }
  }

  public class LinksInfo : Collection<LinkPersistInfo>
  {
    public void AddRange(LinkPersistInfo[] links)
    {
      foreach (LinkPersistInfo link in links)
      {
        Add(link);
      }
    }
  }

  /// <summary>
  /// A menu of bar items, shown as a ContextMenuStrip.
  /// </summary>
  public class PopupMenu : Component, ISupportInitialize
  {
    private ContextMenuStrip _menu;

    public PopupMenu(IContainer container)
    {
      container?.Add(this);
    }

    public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
    public BarManager Manager { get; set; }
    public string Name { get; set; } = "";

    /// <summary>
    /// Shows the menu at a screen point.
    /// </summary>
    public void ShowPopup(Point position)
    {
      _menu = _menu ?? new ContextMenuStrip();
      _menu.Items.Clear();
      foreach (LinkPersistInfo link in LinksPersistInfo)
      {
        BarItem item = link.Item;
        _menu.Items.Add(item.Caption, null, (s, e) => item.PerformClick());
      }
      _menu.Show(position);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        _menu?.Dispose();
      }
      base.Dispose(disposing);
    }

    public void BeginInit()
    {
    }

    public void EndInit()
    {
    }
  }
}
