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
  internal partial class ChartDataSource : IDisposable
  {
    private ColumnCollection m_ColumnCollection;
    private object m_DataSource;
    private ChartDataSourceType m_DataSourceType;
    internal event System.EventHandler RowUpdated;

    public ChartDataSource()
    {
      this.m_ColumnCollection = new ColumnCollection();
      InitializeDataSource(null);
    }
    public ChartDataSource(object dataSource)
    {
      this.m_ColumnCollection = new ColumnCollection();
      InitializeDataSource(dataSource);
    }
    #region Event Handlers
    private void DataSource_RowChanged(object sender, DataRowChangeEventArgs e)
    {
      if (RowUpdated != null)
        RowUpdated.Invoke(this, e);
    }
    private void DataSource_RowUpdated(object sender, System.Data.Odbc.OdbcRowUpdatedEventArgs e)
    {
      if (RowUpdated != null)
        RowUpdated.Invoke(this, e);
    }
    private void DataSource_RowUpdated(object sender, System.Data.OleDb.OleDbRowUpdatedEventArgs e)
    {
      if (RowUpdated != null)
        RowUpdated.Invoke(this, e);
    }
    private void DataSource_RowUpdated(object sender, System.Data.OracleClient.OracleRowUpdatedEventArgs e)
    {
      if (RowUpdated != null)
        RowUpdated.Invoke(this, e);
    }
    private void DataSource_RowUpdated(object sender, System.Data.SqlClient.SqlRowUpdatedEventArgs e)
    {
      if (RowUpdated != null)
        RowUpdated.Invoke(this, e);
    }
    #endregion
    public void Dispose()
    {
      DetachFromEvent();
    }
    public void FillChartSeries(Chart chart)
    {
      // sort data series and remove data series which doesn't have an assigned column
      SortDataSeries(chart);
      switch (this.m_DataSourceType)
      {
        case ChartDataSourceType.None:
          break;
        case ChartDataSourceType.DataAdapter:
          UpdateChartFromDataAdapter(chart);
          break;
        case ChartDataSourceType.DataSet:
          UpdateChartFromDataSet(chart);
          break;
      }
    }
    public string[] GetColumnNames()
    {
      DataSet scheme = this.GetScheme();
      if (scheme == null)
        return null;
      if (scheme.Tables.Count < 1)
        return null;
      ArrayList list = new ArrayList();
      foreach (DataColumn dc in scheme.Tables[0].Columns)
        list.Add(dc.ColumnName);
      return (string[])list.ToArray(typeof(string));
    }
    public DataSet GetScheme()
    {
      switch (this.m_DataSourceType)
      {
        case ChartDataSourceType.None:
          return null;
        case ChartDataSourceType.DataAdapter:
          DataSet ds = new DataSet();
          try
          {
            (this.m_DataSource as System.Data.Common.DbDataAdapter).FillSchema(ds, SchemaType.Source);
          }
          catch (Exception excp)
          {
            System.Windows.Forms.MessageBox.Show(excp.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            return null;
          }
          return ds;
        case ChartDataSourceType.DataSet:
          return (this.m_DataSource as DataSet);
        default:
          return null;
      }
    }
    private void InitializeDataSource(object dataSource)
    {
      this.m_DataSource = dataSource;

      if (this.m_DataSource is System.Data.DataSet)
        this.m_DataSourceType = ChartDataSourceType.DataSet;
      else if (this.m_DataSource is System.Data.Common.DbDataAdapter)
        this.m_DataSourceType = ChartDataSourceType.DataAdapter;
      else
        this.m_DataSourceType = ChartDataSourceType.None;

      AttachToEvent();
    }
    internal void ReAttachEvent()
    {
      if (this.m_DataSourceType == ChartDataSourceType.DataSet)
      {
        DataSet dataSet = (DataSet)m_DataSource;
        if (dataSet.Tables.Count > 0)
        {
          dataSet.Tables[0].RowChanged += new DataRowChangeEventHandler(DataSource_RowChanged);
        }
      }
    }
    private void SortDataSeries(Chart chart)
    {
      m_ColumnCollection.Clear();
      foreach (SeriesBase sb in chart.m_Series)
        foreach (DataSeries ds in sb.GetDataSeries(DataSeriesMask.All, DataSeriesMask.None, false))
          if (ds.m_bIsBind)
            this.m_ColumnCollection.Add(ds);
    }
    private void UpdateChartFromDataAdapter(Chart chart)
    {
      IDbDataAdapter adapter = this.m_DataSource as IDbDataAdapter;
      ConnectionState state = adapter.SelectCommand.Connection.State;
      try
      {
        if (adapter.SelectCommand.Connection.State != ConnectionState.Open)
          adapter.SelectCommand.Connection.Open();

        IDataReader reader = GetReader();
        if (reader != null)
        {
          m_ColumnCollection.CleanUpDataSeries();
          while (reader.Read())
          {
            foreach (string columnName in m_ColumnCollection.m_Names)
            {
              int ordinal = reader.GetOrdinal(columnName);
              if (ordinal != -1)
              {
                object value = reader.GetValue(ordinal);
                foreach (DataSeries ds in m_ColumnCollection[columnName])
                  if (ds.IsCompatibleType(value.GetType()))
                    ds.Add(value);
              }
            }
          }
          reader.Close();
        }
      }
      catch (Exception)
      { }
      finally
      {
        if (state != ConnectionState.Open)
          adapter.SelectCommand.Connection.Close();
      }
    }
    private void UpdateChartFromDataSet(Chart chart)
    {
      DataSet dataSet = (DataSet)this.m_DataSource;
      if (dataSet != null && dataSet.Tables.Count >= 1)
      {
        DataTable header = dataSet.Tables[0];
        DataColumn dataColumn = null; ;
        ArrayList dataSeries = null;

        foreach (string columnName in m_ColumnCollection.m_Names)
        {
          dataColumn = header.Columns[columnName];
          if (dataColumn != null)
          {
            dataSeries = m_ColumnCollection[columnName];
            foreach (DataSeries ds in dataSeries)
            {
              if (ds.IsCompatibleType(dataColumn.DataType))
              {
                ds.Clear();
                for (int i = 0; i < header.Rows.Count; i++)
                  ds.Add(header.Rows[i][dataColumn]);
              }
            }
          }
        }
      }
    }


    public object DataSource
    {
      get { return m_DataSource; }
      set
      {
        if (m_DataSource != value)
          InitializeDataSource(value);
      }
    }
  }
  [ClassInterface(ClassInterfaceType.AutoDual)]
    [Serializable]
    public class ChartFloor : ChartWall
  {
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public ChartFloor()
      : base()
    {
      this.m_Type = ChartWallType.Floor;
    }
    // Renders gridlines which are drawn on the floor.
    private void RenderCategoriesGridlines(SceneGL scene, ref WallsRenderInfo w, bool bMajor)
    {
      // Gridlines are drawn in both directions so the
      // same surface is drawn by horizontal pass and
      // vertical pass.
      Vector v1 = new Vector();
      Vector v2 = new Vector();

      // In this case one coordinate is fixed:
      v1.y = m_Chart.m_fBeginY;
      v2.y = v1.y;
      v1.z = m_Chart.m_fBeginZ;
      v2.z = m_Chart.m_fEndZ;

      float fPosition;

      foreach (Axis axis in m_Chart.m_Axes)
      {
        if (axis.m_AxisOrientation != AxisOrientation.Horizontal)
          continue;

        TypedArrayList ticks;

        if (bMajor)
        {
          if (!axis.GetMajorShowAtWall(ChartWallType.Floor) ||
            !axis.m_MajorLineProps.CanRender())
            continue;

          ticks = axis.m_Scale.m_arrMajorTicks;
          scene.ActivateLineProperties(axis.m_MajorLineProps);
        }
        else
        {
          if (!axis.GetMinorShowAtWall(ChartWallType.Floor) ||
            !axis.m_MinorLineProps.CanRender())
            continue;

          ticks = axis.m_Scale.m_arrMinorTicks;
          scene.ActivateLineProperties(axis.m_MinorLineProps);
        }

        // Event sink set:
        scene.SetEventSink(axis.m_Interactivity, 0);

        for (int nIndex = 0; nIndex < ticks.Count; nIndex++)
        {
          fPosition =
            axis.GetValueCoordinate(CommonFunctions.ToDouble(ticks[nIndex]));

          if (axis.IsCoordinateInRuler(fPosition) == false)
            continue;

          // 23x2 were taken by z-minus and y-minus gridlines
          // and we should not draw over them.

          if (fPosition == m_Chart.m_fBeginX)
          {
            if (!w.z23x2y2.bMustRender)
              continue;

            w.z23x2y2.bMustRender = false;
          }
          else if (fPosition == m_Chart.m_fEndX)
          {
            if (!w.z23x3y2.bMustRender)
              continue;

            w.z23x3y2.bMustRender = false;
          }

          // Modifying only one coordinates leaving the
          // other one the same as calculated before.

          v1.x = fPosition;
          v2.x = fPosition;
        }

        scene.LineArray.RenderBorder();
      }
    }
    // Renders stripes which are drawn on the floor.
    private void RenderCategoriesStripes(SceneGL scene)
    {
      // Stripes for X coordinates...

      scene.PolygonOffsetNF(fStripesPOFactor1, fStripesPOUnits1);

      StripeBar v = new StripeBar();
      v.Dimensions.y = m_fWidth;
      v.Dimensions.z = m_Chart.m_fDepth;
      v.Center.y = -(m_Chart.m_fHeight + m_fWidth) / 2; // drawing upon a floor
      v.Center.z = 0;
      v.SkipLeftRight();

      float a, b;

      foreach (Axis axis in m_Chart.m_Axes)
      {
        if (axis.m_AxisOrientation != AxisOrientation.Horizontal)
          continue;

        foreach (AxisStripe axisstripe in axis.m_AxisStripes)
        {
          if (axisstripe.GetShowAtWall(ChartWallType.Floor) &&
            scene.CanRenderFE(axisstripe.m_FillEffect))
          {
            // Event sink set:
            scene.SetEventSink(axisstripe.m_Interactivity, 0);

            axis.GetStriplineCoordinates(axisstripe, out a, out b);

            v.Dimensions.x = Math.Abs(b - a);
            v.Center.x = (b + a) / 2;
            scene.ActivateFillEffect(axisstripe.m_FillEffect);
            v.Render(scene);
          }
        }
      }
    }

    internal override void RenderLines(SceneGL scene, ref WallsRenderInfo w)
    {
      this.RenderWallBorders(scene, ref w);

      this.RenderCategoriesGridlines(scene, ref w, true);
      this.RenderCategoriesGridlines(scene, ref w, false);

      this.RenderSeriesGridlines(scene, ref w, true);
      this.RenderSeriesGridlines(scene, ref w, false);
    }

    internal override void RenderPolygons(SceneGL scene, RenderPass rm)
    {
      if (!m_bVisible)
        return;

      this.RenderWallBody(scene);

      this.RenderCategoriesStripes(scene);

      this.RenderSeriesStripes(scene);
    }
    // Renders gridlines which are drawn on the floor.
    private void RenderSeriesGridlines(SceneGL scene, ref WallsRenderInfo w, bool bMajor)
    {
      Vector v1 = new Vector();
      Vector v2 = new Vector();

      Axis axis = this.m_Chart.m_Axes.GetAxis((int)StandardAxis.Depth);

      TypedArrayList ticks;

      if (bMajor)
      {
        if (!axis.GetMajorShowAtWall(ChartWallType.Floor) ||
          !axis.m_MajorLineProps.CanRender())
          return;

        ticks = axis.m_Scale.m_arrMajorTicks;
        scene.ActivateLineProperties(axis.m_MajorLineProps);
      }
      else
      {
        if (!axis.GetMinorShowAtWall(ChartWallType.Floor) ||
          !axis.m_MinorLineProps.CanRender())
          return;
        ticks = axis.m_Scale.m_arrMinorTicks;
        scene.ActivateLineProperties(axis.m_MinorLineProps);
      }

      // Event sink set:
      scene.SetEventSink(axis.m_Interactivity, 0);

      v1.x = m_Chart.m_fBeginX;
      v1.y = m_Chart.m_fBeginY;
      v2.x = m_Chart.m_fEndX;
      v2.y = v1.y;

      for (int nIndex = 0; nIndex < ticks.Count; nIndex++)
      {
        float fPosition =
          axis.GetValueCoordinate(CommonFunctions.ToDouble(ticks[nIndex]));

        if (axis.IsCoordinateInRuler(fPosition) == false)
          continue;

        // 23y2 were taken by z-minus and x-minus gridlines
        // and we should not draw over them.

        if (fPosition == m_Chart.m_fBeginZ)
        {
          if (!w.x23y2z3.bMustRender)
            continue;

          w.x23y2z3.bMustRender = false;
        }
        else if (fPosition == m_Chart.m_fEndZ)
        {
          if (!w.x23y2z2.bMustRender)
            continue;

          w.x23y2z2.bMustRender = false;
        }

        // Modifying only one coordinates leaving the
        // other one the same as calculated before.

        v1.z = fPosition;
        v2.z = fPosition;
      }

      scene.LineArray.RenderBorder();
    }
    // Renders stripes which are drawn on the floor.
    private void RenderSeriesStripes(SceneGL scene)
    {
      Axis axis = this.m_Chart.Axis(StandardAxis.Depth);

      // Stripes for Depth axis...

      scene.PolygonOffsetNF(0.5f, 1f);

      StripeBar v = new StripeBar();
      v.Dimensions.x = m_Chart.m_fWidth;
      v.Dimensions.y = m_fWidth;
      v.Center.x = 0;
      v.Center.y = -(m_Chart.m_fHeight + m_fWidth) / 2; // drawing upon a floor
      v.SkipFrontBack();

      float a, b;

      foreach (AxisStripe axisstripe in axis.m_AxisStripes)
      {
        if (axisstripe.GetShowAtWall(ChartWallType.Floor) &&
          scene.CanRenderFE(axisstripe.m_FillEffect))
        {

          axis.GetStriplineCoordinates(axisstripe, out a, out b);

          v.Dimensions.z = Math.Abs(b - a);
          v.Center.z = (b + a) / 2;
          scene.ActivateFillEffect(axisstripe.m_FillEffect);

          // Event sink set:
          scene.SetEventSink(axisstripe.m_Interactivity, 0);

          v.Render(scene);
        }
      }
    }
    // Renders floor wall body: fill effect.
    private void RenderWallBody(SceneGL scene)
    {
      if (!scene.CanRenderFE(this.m_FillEffect))
        return;

      scene.ActivateFillEffect(this.m_FillEffect);

      // Event sink set:
      scene.SetEventSink(this.m_Interactivity, 0);

      GLQuad quad = scene.Quad;

      // Retrieving adjoining walls:

      ChartWall back = m_Chart.Wall(ChartWallType.Back);
      ChartWall front = m_Chart.Wall(ChartWallType.Front);
      ChartWall left = m_Chart.Wall(ChartWallType.Left);
      ChartWall right = m_Chart.Wall(ChartWallType.Right);

      float fBeginX = m_Chart.m_fBeginX;
      float fEndX = m_Chart.m_fEndX;
      float fBeginY = m_Chart.m_fBeginY;
      float fBeginYExt = m_Chart.m_fOuterBeginY;
      float fEndZ = m_Chart.m_fEndZ;
      float fBeginZ = m_Chart.m_fBeginZ;

      if (scene.CurrentTexture != null)
      {
        new Vector(fBeginX, 0, fBeginZ);
        new Vector(fBeginX, 0, fEndZ);
        new Vector(fEndX, 0, fBeginZ);
      }


      quad.FloorSpecialRender(fBeginX, fEndX,
        fEndZ, fBeginZ,
        fBeginY, fBeginYExt);

      if ((m_fWidth > 0) || !m_FillEffect.IsTransparent())
      {

        this.SetTopBottomTextureFace(scene);
        scene.PolygonOffsetNF(0.5f, 1f);

        quad.v1.SetXYZ(fEndX, fBeginYExt, fBeginZ);
        quad.v2.SetXYZ(fBeginX, fBeginYExt, fBeginZ);
        quad.v3.SetXYZ(fBeginX, fBeginYExt, fEndZ);
        quad.v4.SetXYZ(fEndX, fBeginYExt, fEndZ);
        quad.Render();
      }

      scene.PolygonOffsetNF(1f, 2f);

      if (m_fWidth > 0)
      {
        this.SetFrontBackTextureFace(scene);

        if (!front.m_bVisible || front.FillEffect.IsTransparent())
        {
          quad.v1.SetXYZ(fBeginX, fBeginYExt, fBeginZ);
          quad.v2.SetXYZ(fEndX, fBeginYExt, fBeginZ);
          quad.v3.SetXYZ(fEndX, fBeginY, fBeginZ);
          quad.v4.SetXYZ(fBeginX, fBeginY, fBeginZ);
          quad.Render();
        }

        if (!back.m_bVisible || back.FillEffect.IsTransparent())
        {
          quad.v1.SetXYZ(fEndX, fBeginYExt, fEndZ);
          quad.v2.SetXYZ(fBeginX, fBeginYExt, fEndZ);
          quad.v3.SetXYZ(fBeginX, fBeginY, fEndZ);
          quad.v4.SetXYZ(fEndX, fBeginY, fEndZ);
          quad.Render();
        }

        this.SetLeftRightTextureFace(scene);

        if (!left.m_bVisible || left.FillEffect.IsTransparent())
        {
          quad.v1.SetXYZ(fBeginX, fBeginYExt, fEndZ);
          quad.v2.SetXYZ(fBeginX, fBeginYExt, fBeginZ);
          quad.v3.SetXYZ(fBeginX, fBeginY, fBeginZ);
          quad.v4.SetXYZ(fBeginX, fBeginY, fEndZ);
          quad.Render();
        }

        if (!right.m_bVisible || right.FillEffect.IsTransparent())
        {
          quad.v1.SetXYZ(fEndX, fBeginYExt, fBeginZ);
          quad.v2.SetXYZ(fEndX, fBeginYExt, fEndZ);
          quad.v3.SetXYZ(fEndX, fBeginY, fEndZ);
          quad.v4.SetXYZ(fEndX, fBeginY, fBeginZ);
          quad.Render();
        }
      }
    }
    // Renders floor wall: borders.
    private void RenderWallBorders(SceneGL scene, ref WallsRenderInfo w)
    {
      if (!this.m_bVisible || (!this.m_Border.CanRender()))
        return;

      scene.ActivateLineProperties(this.m_Border);

      // Event sink set:
      scene.SetEventSink(this.m_Interactivity, 0);

      GLLineArray array = scene.LineArray;

      // Custom lines:
      w.x23y2z2.Draw(array);
      w.x23y2z3.Draw(array);

      w.z23x2y2.Draw(array);
      w.z23x3y2.Draw(array);

      if (m_fWidth > 0)
      {
        w.y12x3z2.Draw(array);
        w.y12x2z2.Draw(array);
        w.y12x2z3.Draw(array);
        w.y12x3z3.Draw(array);

        w.x23y1z2.Draw(array);
        w.x23y1z3.Draw(array);

        w.z23x2y1.Draw(array);
        w.z23x3y1.Draw(array);
      }

      array.RenderBorder();
    }
  }
  /// <summary>
  /// Base class for mouse tools that map mouse positions onto the plane
  /// defined by a horizontal and a vertical chart axis.
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
    [Serializable]
    public class ChartMouseTool : DragOperation
  {
    protected bool m_bClampValuesToRuler = true;
    [NonSerialized]
    protected Chart m_Chart;
    [NonSerialized]
    protected Vector m_CurrentPoint;
    [NonSerialized]
    protected GraphicsDeviceBase m_Device;
    [NonSerialized]
    protected Axis m_HorzAxis;
    private int m_nHorizontalAxisId = 2;
    private int m_nVerticalAxisId = 0;
    [NonSerialized]
    protected Plane3D m_ModelPlane;
    [NonSerialized]
    protected Vector m_StartPoint;
    [NonSerialized]
    protected Vector m_vecHorzAxis;
    [NonSerialized]
    protected Vector m_vecVertAxis;
    [NonSerialized]
    protected Axis m_VertAxis;

    [Description("When set to true the tool will clamp the unprojected values to the axis rulers.")]
    [Category("Axis Configuration")]
    [DefaultValue(true)]
    public bool ClampValuesToRuler
    {
      get
      {
        return m_bClampValuesToRuler;
      }
      set
      {
        m_bClampValuesToRuler = value;
      }
    }
    [Category("Axis Configuration")]
    [Description("When set to true the tool will clamp the unprojected values to the axis rulers.")]
    public int HorizontalAxisId
    {
      get
      {

        return m_nHorizontalAxisId;
      }
      set
      {
        m_nHorizontalAxisId = value;
      }
    }

    [Description("When set to true the tool will clamp the unprojected values to the axis rulers.")]
    [Category("Axis Configuration")]
    public int VerticalAxisId
    {
      get
      {
        return m_nVerticalAxisId;
      }
      set
      {
        m_nVerticalAxisId = value;
      }
    }
    protected bool Init(ref EventDescription eventDescription)
    {
      m_Chart = (Chart)eventDescription.m_Device.m_pFormControlCallback.GetChart();
      m_Device = eventDescription.m_Device;

      if (m_Chart == null ||
            m_Device == null) return false;

      if (!InitAxisVectors()) return false;
      if (!InitMapPlane()) return false;
      return true;
    }
    /// <summary>
    /// It initializes the axis vectors:
    /// We save the axis in world coordinates and the axis values in the vectors
    /// so we can get the ruler value by dotproduct with the point.
    /// AXISVERTICAL is the one we can change. AXISHORIZONTAL is the one to depend to.
    /// </summary>
    /// <returns></returns>
    protected bool InitAxisVectors()
    {
      m_HorzAxis = m_Chart.Axis(m_nHorizontalAxisId);
      m_vecHorzAxis = m_HorzAxis.GetDirectionVector();
      if (m_vecHorzAxis.GetLength() == 0) return false;

      m_VertAxis = m_Chart.Axis(m_nVerticalAxisId);
      m_vecVertAxis = m_VertAxis.GetDirectionVector();
      if (m_vecVertAxis.GetLength() == 0) return false;

      m_vecVertAxis.Normalize();
      m_vecHorzAxis.Normalize();
      return true;
    }
    /// <summary>
    /// It initializes the drawing plane based on the axis vectors:
    /// In the axis we are not including the position of the axis in the plane, because this
    /// plane is also use to unproject the points (mouse points in device coordinates) and
    /// in the unproject we need the vectors that are part of the plane to be part of the
    /// multiplication we do with the plane vectors.
    /// </summary>
    /// <returns></returns>
    protected bool InitMapPlane()
    {
      Vector vecNormalModelPlane = new Vector();
      vecNormalModelPlane = m_vecHorzAxis.CrossProduct(ref m_vecVertAxis);
      if (vecNormalModelPlane.GetLength() == 0) return false;

      Vector vecOriginModelPlane;
      vecOriginModelPlane = m_Chart.Axis(m_nHorizontalAxisId).GetBeginVector();

      m_ModelPlane.Define(ref vecNormalModelPlane, ref vecOriginModelPlane);
      return true;
    }
    /// <summary>
    /// It maps the point from the modelplane space to the space defined by the two axis
    /// rulers axis configuration.
    /// So you are loosing the information that was connected  to the axispositions.
    /// </summary>
    /// <param name="vecPoint"></param>
    /// <param name="vecRulerPoint"></param>
    protected void MapPointToAxisRuler(ref Vector vecPoint, ref Vector vecRulerPoint)
    {
      if (!m_bClampValuesToRuler)
      {
        vecRulerPoint = vecPoint;
        return;
      }

      double dValueX = 0.0f;
      double dValueY = 0.0f;
      MapPointToAxisValues(ref vecPoint, ref dValueX, ref dValueY);
      float fX = m_HorzAxis.m_AxisRuler.GetValueCoordinate(dValueX);
      float fY = m_VertAxis.m_AxisRuler.GetValueCoordinate(dValueY);
      Vector vecPointX = new Vector();
      Vector vecPointY = new Vector();

      Vector vecHorzPositionAxis = m_HorzAxis.GetBeginVector();
      vecPointX.Multiply(ref m_vecHorzAxis, fX);
      Vector vecVertPositionAxis = m_VertAxis.GetBeginVector();
      vecPointY.Multiply(ref m_vecVertAxis, fY);

      Vector vecNormalModelPlane = m_vecHorzAxis.CrossProduct(ref m_vecVertAxis);
      float fFactorBasedOnNormal = vecNormalModelPlane.DotProduct(ref vecPoint);
      vecNormalModelPlane.Multiply(ref vecNormalModelPlane, fFactorBasedOnNormal);


      vecRulerPoint.Add(ref vecPointX, ref vecPointY);
      vecRulerPoint.Add(ref vecRulerPoint, ref vecNormalModelPlane);
    }
    /// <summary>
    /// It maps the point from the 3D space in the model plane [Our Model Plane] to the axis value
    /// specified by the axis configuration defined, horizontal axis and vertical axis.
    /// </summary>
    /// <param name="vecPoint"></param>
    /// <param name="dValueX"></param>
    /// <param name="dValueY"></param>
    protected void MapPointToAxisValues(ref Vector vecPoint, ref double dValueX, ref double dValueY)
    {
      float fX = m_vecHorzAxis.DotProduct(ref vecPoint);
      dValueX = m_HorzAxis.m_AxisRuler.CoordinateToValue(fX);
      float fY = m_vecVertAxis.DotProduct(ref vecPoint);
      dValueY = m_VertAxis.m_AxisRuler.CoordinateToValue(fY);

      if (m_bClampValuesToRuler)
      {
        m_HorzAxis.m_AxisRuler.ClampValueToRuler(ref dValueX);
        m_VertAxis.m_AxisRuler.ClampValueToRuler(ref dValueY);
      }
    }
    /// <summary>
    /// It maps the point from the device space  to our model plane space.
    /// </summary>
    /// <param name="eventDescription"></param>
    /// <param name="vecModelPoint"></param>
    /// <returns></returns>
    protected bool MapViewPointToModelPlane(ref EventDescription eventDescription, ref Vector vecModelPoint)
    {
      System.Windows.Forms.MouseEventArgs args = (System.Windows.Forms.MouseEventArgs)eventDescription.m_EventArgs;
      Vector vecADevicePoint = new Vector(args.X, args.Y, 0.1f);
      Vector vecBDevicePoint = new Vector(args.X, args.Y, 0.9f);

      Vector vecAWorldPoint = new Vector();
      Vector vecBWorldPoint = new Vector();
      if (!m_Device.UnProject(m_Chart.View, ref vecADevicePoint, ref vecAWorldPoint)) return false;
      if (!m_Device.UnProject(m_Chart.View, ref vecBDevicePoint, ref vecBWorldPoint)) return false;

      Line3D lineBetweenPoints = new Line3D();
      lineBetweenPoints.Origin = vecAWorldPoint;

      lineBetweenPoints.Direction.Subtract(ref vecBWorldPoint, ref vecAWorldPoint);

      return (m_ModelPlane.Intersect(ref lineBetweenPoints, ref vecModelPoint));
    }
  }
}
