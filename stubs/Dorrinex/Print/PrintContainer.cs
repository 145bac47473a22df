// Stand-in: the list manager's print container (properties, contents with their binary items), saved as one plain XML file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Dorrinex.Print.PrintCommon;

namespace Dorrinex.Print.PrintCommon
{
  public enum BinaryItemType
  {
    Pdf
  }

  public enum PrintItemType
  {
    Analyse
  }

  public enum AutoPaperSize
  {
    Auto
  }

  public enum DuplexMode
  {
    Auto
  }

  /// <summary>
  /// Druckeinstellungen eines Inhalts.
  /// </summary>
  public class PrintSettings
  {
    public int Copies { get; set; }
    public AutoPaperSize AutoPaperSizeA4 { get; set; }
    public AutoPaperSize AutoPaperSizeA3 { get; set; }
    public bool ScaleToFitPageA4 { get; set; }
    public bool ScaleToFitPageA3 { get; set; }
    public DuplexMode DuplexA4 { get; set; }
    public DuplexMode DuplexA3 { get; set; }
    public bool PrintJobsWithDifferentPaperSizesInOneJob { get; set; }
  }
}

namespace Dorrinex.Print.PrintContainer
{
  /// <summary>
  /// Kopfdaten des Containers, die der Listenmanager anzeigt.
  /// </summary>
  public class ContainerProperties
  {
    public string Client { get; set; } = "";
    public string Caption { get; set; } = "";
    public DateTime Created { get; set; }
    /// <summary>
    /// Beginn und Ende des Zeitraums (Wirtschaftsjahr).
    /// </summary>
    public DateTime VZ { get; set; }
    public DateTime VZEnd { get; set; }
    public string Creator { get; set; } = "";
    public string ProjectId { get; set; } = "";
  }

  public class ItemDescription
  {
    public List<BinaryItemType> BinaryItemTypes { get; } = new List<BinaryItemType>();
    public string Id { get; set; } = "";
    public string Name { get; set; } = "";
    public PrintItemType PrintItemType { get; set; }
    public bool SelectedByDefault { get; set; }
    public bool Selected { get; set; }
  }

  /// <summary>
  /// Die Daten eines Inhalts; der Strom wird erst beim Speichern gelesen.
  /// </summary>
  public class BinaryItem
  {
    public BinaryItem(Stream stream)
    {
      Stream = stream;
    }

    public Stream Stream { get; private set; }
  }

  /// <summary>
  /// Ein Inhalt des Containers: Beschreibung, Druckeinstellungen und Binärdaten je Art.
  /// </summary>
  public class ContainerItem
  {
    public ItemDescription Description { get; } = new ItemDescription();
    public PrintSettings PrintSettings { get; set; }
    public Dictionary<BinaryItemType, BinaryItem> BinaryItems { get; } = new Dictionary<BinaryItemType, BinaryItem>();

    public void AddBinaryItem(BinaryItem item, BinaryItemType type)
    {
      BinaryItems[type] = item;
    }
  }

  /// <summary>
  /// Ein Druckcontainer, wie ihn der Listenmanager liest: eine XML-Datei mit den Eigenschaften und
  /// je Inhalt Beschreibung, Druckeinstellungen und Binärdaten (Base64).
  /// </summary>
  public class PrintContainer
  {
    public ContainerProperties Properties { get; } = new ContainerProperties();
    public List<ContainerItem> Contents { get; } = new List<ContainerItem>();

    public void Save(Stream stream)
    {
      var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false), CloseOutput = false };
      using (XmlWriter writer = XmlWriter.Create(stream, settings))
      {
        writer.WriteStartElement("PrintContainer");
        Element(writer, "Properties", Properties);
        foreach (ContainerItem item in Contents)
        {
          writer.WriteStartElement("ContainerItem");
          Element(writer, "Description", item.Description);
          if (item.PrintSettings != null)
            Element(writer, "PrintSettings", item.PrintSettings);
          foreach (KeyValuePair<BinaryItemType, BinaryItem> binary in item.BinaryItems)
          {
            var daten = new MemoryStream();
            binary.Value.Stream.Position = 0;
            binary.Value.Stream.CopyTo(daten);
            writer.WriteStartElement("BinaryItem");
            writer.WriteAttributeString("Type", binary.Key.ToString());
            writer.WriteBase64(daten.ToArray(), 0, (int)daten.Length);
            writer.WriteEndElement();
          }
          writer.WriteEndElement();
        }
        writer.WriteEndElement();
      }
    }

    /// <summary>
    /// Ein Element mit jeder öffentlichen Eigenschaft als Attribut; Listen durch Komma getrennt.
    /// </summary>
    private static void Element(XmlWriter writer, string name, object objekt)
    {
      writer.WriteStartElement(name);
      foreach (PropertyInfo property in objekt.GetType().GetProperties())
      {
        object wert = property.GetValue(objekt, null);
        string text;
        if (wert is DateTime)
          text = ((DateTime)wert).ToString("s", CultureInfo.InvariantCulture);
        else if (wert is IEnumerable && !(wert is string))
          text = string.Join(",", ((IEnumerable)wert).Cast<object>());
        else
          text = Convert.ToString(wert, CultureInfo.InvariantCulture);
        writer.WriteAttributeString(property.Name, text);
      }
      writer.WriteEndElement();
    }
  }
}
