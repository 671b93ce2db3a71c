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
