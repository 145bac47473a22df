using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Dorrinex.App.Anl.Base;
using Dorrinex.Framework.Base;
using Xunit;

public class Probe
{
  [Fact]
  public void Bild()
  {
    var ds = new DataSet();
    ds.ReadXml("/work/main/example/AnlHost/customtree-beispiel.xml", XmlReadMode.ReadSchema);
    Guid g = Guid.NewGuid();
    ApplicationFactory.Application.RegisterNamedObject(g, ds);
    var tree = new CustomTree { Dock = DockStyle.Fill };
    var form = new Form { Size = new Size(800, 400) };
    form.Controls.Add(tree);
    form.Load += (s, e) => tree.Initialize(g.ToString());
    form.Show();
    Application.DoEvents();
    var t = (MyTreeList)tree.Controls[0];
    Console.WriteLine("tree width " + t.Width + " cols " + string.Join(",", System.Linq.Enumerable.Select(t.VisibleColumns, c => c.FieldName + ":" + c.Width)));
    var bmp = new Bitmap(t.Width, t.Height);
    t.DrawToBitmap(bmp, new Rectangle(0, 0, t.Width, t.Height));
    bmp.Save("/tmp/probe/tree.png");
    form.Close();
  }
}
