using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Data;
using System.IO;
using System.Xml;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Core;

namespace Xceed.Chart.Core
{
  public class ChartControlStateBase
  {
    public void LoadFromFile(string filePath)
    {
      IFormatter formatter = new BinaryFormatter();
      Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
      OnLoadFromStream(formatter, stream);
      stream.Close();
    }
    public virtual void LoadFromStream(Stream stream)
    {
      IFormatter formatter = new BinaryFormatter();
      OnLoadFromStream(formatter, stream);
    }
    public virtual void LoadStateFromXml(string sXmlState)
    {
      byte[] buffer = new byte[1024];
      StringReader stringReader = new StringReader(sXmlState);
      XmlTextReader oXmlRead = new XmlTextReader(stringReader);
      oXmlRead.Read();
      Stream stream = new MemoryStream();
      int nRead;
      do
      {
        nRead = oXmlRead.ReadBinHex(buffer, 0, 1024);
        stream.Write(buffer, 0, nRead);
      }
      while (nRead != 0);
      stream.Seek(0, System.IO.SeekOrigin.Begin);
      this.LoadFromStream(stream);
      stream.Close();
    }
    [EditorBrowsable(EditorBrowsableState.Advanced)]
      public virtual void OnLoadFromStream(IFormatter formatter, Stream stream)
    { }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public virtual void OnSaveToStream(IFormatter formatter, Stream stream)
    {
    }
    public virtual string SaveStateToXml()
    {
      Stream stream = new MemoryStream();
      this.SaveToStream(stream);
      stream.Seek(0, System.IO.SeekOrigin.Begin);
      byte[] buffer = new byte[stream.Length];
      stream.Read(buffer, 0, (int)stream.Length);
      StringWriter stringWriter = new StringWriter();
      XmlTextWriter oXmlWrt = new XmlTextWriter(stringWriter);
      oXmlWrt.WriteStartElement("State");
      oXmlWrt.WriteBinHex(buffer, 0, (int)stream.Length);
      oXmlWrt.WriteEndElement();
      return stringWriter.GetStringBuilder().ToString();
    }
    public void SaveToFile(string filePath)
    {
      IFormatter formatter = new BinaryFormatter();
      Stream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.None);
      OnSaveToStream(formatter, stream);
      stream.Close();
    }
    public void SaveToStream(Stream stream)
    {
      IFormatter formatter = new BinaryFormatter();
      OnSaveToStream(formatter, stream);
    }
  }
}
