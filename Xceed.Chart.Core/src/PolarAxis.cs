/*
 * Maps values and angles onto an ellipse inscribed in the chart, and draws the polar grid,
 * constant lines and angle labels for both the OpenGL and GDI scenes. CalculateCenterAndDimensions
 * sets the two radii from the chart size, and every later geometric call depends on them, so it
 * must run first. GetRadianLength gives the ellipse radius at an angle. GetValueVector rescales
 * the shared axis ruler to that radius before mapping a value to a point, so the ruler keeps
 * whatever range the last call set. Grid and constant lines are drawn as origin-centered ellipses
 * whose half-axes come from the value mapped at 0 and 90 degrees.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;              
using System.Runtime.InteropServices;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Utilities;
using Xceed.Chart.Graphics2D.Shapes;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{   
  /// <summary>
  /// This class represents a polar axis
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [Serializable()]
  public class PolarAxis: VerticalAxis
  {
    /// <summary>
    /// Horizontal and vertical half-axes of the ellipse, equal to half the chart width and half the
    /// chart height; they stay zero until CalculateCenterAndDimensions runs.
    /// </summary>
    internal float                  m_fXRadius = 0;
    internal float                  m_fYRadius = 0;
    /// <summary>
    /// Spacing in degrees between angle labels; a value of zero or less turns the labels off.
    /// </summary>
    internal float                  m_fAngleStep;
    /// <summary>
    /// Offset in degrees added to each angle when positioning labels and data points, but not to
    /// the label text itself.
    /// </summary>
    internal float                  m_fBeginAngle;
    /// <summary>
    /// Extra distance beyond the ellipse edge at which the angle labels are placed.
    /// </summary>
    internal float                  m_fLabelsDetachment;
    internal ChartText              m_LabelsText; 
    internal ValueFormatting        m_LabelsValueFormat;        
    /// <summary>
    /// Label template in which "&lt;degree&gt;" and "&lt;radian&gt;" are replaced with the
    /// formatted angle.
    /// </summary>
    internal string                 m_sLabelsFormat;

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    public PolarAxis() : base()
    {
      // Set through the overriding property so its check runs and m_Scale is built for numeric
      // mode.
      ScaleMode = AxisScaleMode.Numeric;
      m_LabelsValueFormat = new Xceed.Chart.Utilities.ValueFormatting();
      m_sLabelsFormat = "<degree>";
      m_fLabelsDetachment = 5.0f;
      m_LabelsText = new ChartText();
      m_fBeginAngle = 0.0f;
      m_fAngleStep = 15.0f;
    }

    // Overriden methods            
    internal override void CalculateCenterAndDimensions()    
    {
      // Example: a 400 by 200 chart gives radii of 200 and 100, an ellipse twice as wide as it is
      // tall.
      m_fXRadius = m_Chart.Width / 2.0f;
      m_fYRadius = m_Chart.Height / 2.0f;
      // The axis runs vertically from the origin to the Y radius, so its center sits at half that
      // height.
      m_CenterVector.SetXYZ(0, m_fYRadius / 2, 0);
      m_DimensionsVector.SetXYZ(m_fWidth, m_fYRadius, m_fWidth);
    }

    internal override GraphicsCore.Vector GetEndVector()
    {
      return new GraphicsCore.Vector(0, m_fYRadius, 0);
    }

    internal GraphicsCore.Vector GetRadianEndVector(double dAngle, float fRadiusExtra)
    {
      GraphicsCore.Vector end = new GraphicsCore.Vector();
      double radian = dAngle * Math.PI / 180.0;      
      // Extending the length along the same ray pushes the point outward by fRadiusExtra without
      // changing its direction.
      float length = GetRadianLength(dAngle) + fRadiusExtra;
      
      end.x = (float) (length * Math.Cos(radian));
      end.y = (float) (length * Math.Sin(radian));
      end.z = 0;
      
      return end;
    }

    internal float GetRadianLength(double dAngle)
    {
      double radian = dAngle * Math.PI / 180.0;
      // Polar form of an ellipse: r = 1 / sqrt((cos/a)^2 + (sin/b)^2). With radii 200 and 100, 0
      // degrees gives 200 and 90 degrees gives 100, up to floating point rounding.
      return (float) (Math.Sqrt(1.0 / ((Math.Pow(Math.Cos(radian) / m_fXRadius, 2) + Math.Pow(Math.Sin(radian) / m_fYRadius, 2)) )));
    }

    internal override float GetValueCoordinate(double dValue)
    {
      // The shared ruler is reset to 0..Y radius here because GetValueVector may have left it set
      // for the length at another angle.
      m_AxisRuler.m_fBegin = 0;
      m_AxisRuler.m_fEnd = m_fYRadius;

      m_AxisRuler.CalculateTransformation();

      return m_AxisRuler.GetValueCoordinate(dValue);
    }

    internal GraphicsCore.Vector GetValueVector(double dValue, double dAngle)
    {
      GraphicsCore.Vector ret = new GraphicsCore.Vector();
      double radian = dAngle * Math.PI / 180.0;
      
      float length = GetRadianLength(dAngle);            
      
      // The ruler spans from the center to the ellipse edge at this angle, so the axis maximum
      // lands on the edge in every direction.
      m_AxisRuler.m_fBegin = 0;
      m_AxisRuler.m_fEnd = length;
      
      m_AxisRuler.CalculateTransformation();

      float c = m_AxisRuler.GetValueCoordinate(dValue);

      ret.x = (float) (c * Math.Cos(radian));
      ret.y = (float) (c * Math.Sin(radian));
      ret.z = 0;
      

      return ret;
    }

    internal override bool IsSpecialAxis()
    {
      return true;
    }

    internal override void Render(SceneGL scene, RenderPass rp)
    {
      // Each helper checks the render pass itself, so this runs on every pass and only the
      // matching helper draws.
      base.Render(scene,rp);
      RenderRadialTexts(scene);
      RenderGridLines(scene,true);
      RenderGridLines(scene,false);
    }

    internal override void Render2D(SceneGDI scene, RenderPass rp)
    {
      // Labels are drawn in the text pass; grid lines are drawn in every other pass, before the
      // base axis content.
      if (rp == RenderPass.Texts)
        RenderRadialTexts2D(scene);
      else
      {
        RenderGridLines2D(scene,true);
        RenderGridLines2D(scene,false);
      }
      base.Render2D(scene, rp);
    }

    internal override void RenderConstLines2D(SceneGDI scene)
    {
      int i;

      scene.ActivateFillEffect(null);
      
      for (i=0; i<m_AxisConstlines.Count; i++)
      {
        AxisConstLine cl = (AxisConstLine)m_AxisConstlines[i];
        if (cl.Style == ConstLineStyle.Line && IsValueInScale(cl.m_dValue))
        {
          scene.ActivateLineProperties(cl.m_LineProps, 0);

          // The ellipse half-axes are the value's distance along 0 degrees (horizontal) and along
          // 90 degrees (vertical).
          float x = GetValueVector(cl.m_dValue,0).x;
          float y = GetValueVector(cl.m_dValue,90).y;
          // After conversion to device units the rectangle spans -x..x and y..-y, so it is
          // centered on the origin.
          x = scene.ModelScaleXNR(x);
          y = scene.ModelScaleYNR(y);
          
          ((ShapeBase) scene.Ellipse).m_Rect.X = -x;
          ((ShapeBase) scene.Ellipse).m_Rect.Y = y;

          ((ShapeBase) scene.Ellipse).m_Rect.Width = x*2;
          ((ShapeBase) scene.Ellipse).m_Rect.Height = -y*2;

          scene.Ellipse.Render();
        }
      }
    }

    protected override void RenderConstLinesBorders(SceneGL scene)
    {     
      // The scene's shared ellipse is reused: it is flattened, centered on the origin, then
      // resized for each line.
      GLEllipse bar = scene.Ellipse;
      bar.Dimensions.z = 0;
      bar.Center.SetXYZ(0,0,0);
      for (int i=0; i<m_AxisConstlines.Count; i++)
      {
        AxisConstLine cl = (AxisConstLine)m_AxisConstlines[i];
        if (cl.Style == ConstLineStyle.Line && IsValueInScale(cl.m_dValue))
        {
          scene.ActivateLineProperties(cl.m_LineProps);
          bar.Dimensions.x = 2 * GetValueVector(cl.m_dValue,0).x;
          bar.Dimensions.y = 2 * GetValueVector(cl.m_dValue,90).y;
          bar.RenderBorder();
        }
      }      
    }

    protected void RenderGridLines(SceneGL scene, bool bMajor)
    {
      // Grid rings are drawn only during the opaque pass.
      if (m_RenderPass == RenderPass.Opaque)
      {
        // Each displayed tick value becomes one ring.
        ArrayList tickliste = bMajor ? m_arrDisplayedMajorTicks : m_arrDisplayedMinorTicks;

        if (tickliste.Count == 0)
          return;

        GLEllipse bar = scene.Ellipse;
        bar.Dimensions.z = 0;
        bar.Center.SetXYZ(0,0,0);

        scene.ActivateLineProperties(bMajor ? m_MajorLineProps : m_MinorLineProps);
        
        for (int i=0; i < tickliste.Count; i++)
        {
          double dPas = CommonFunctions.ToDouble(tickliste[i]);          
          bar.Dimensions.x = 2 * GetValueVector(dPas,0).x;
          bar.Dimensions.y = 2 * GetValueVector(dPas,90).y;
          bar.RenderBorder();
        }
      }
    }

    protected void RenderGridLines2D(SceneGDI scene, bool bMajor)
    {
      // An empty tick list skips the loop and draws nothing.
      ArrayList tickliste = bMajor ? m_arrDisplayedMajorTicks : m_arrDisplayedMinorTicks;

      // Clears the fill effect before the outlined rings are drawn.
      scene.ActivateFillEffect(null);
      scene.ActivateLineProperties(bMajor ? m_MajorLineProps : m_MinorLineProps, 0);

      for (int i=0; i < tickliste.Count; i++)
      {
        double dPas = CommonFunctions.ToDouble(tickliste[i]);                  
        
        float x = GetValueVector(dPas,0).x;
        float y = GetValueVector(dPas,90).y;

        x = scene.ModelScaleXNR(x);
        y = scene.ModelScaleYNR(y);
        
        ((ShapeBase) scene.Ellipse).m_Rect.X = -x;
        ((ShapeBase) scene.Ellipse).m_Rect.Y = y;

        ((ShapeBase) scene.Ellipse).m_Rect.Width = x*2;
        ((ShapeBase) scene.Ellipse).m_Rect.Height = -y*2;
        
        scene.Ellipse.Render();
      }
    }

    protected void RenderRadialTexts(SceneGL scene)
    {
      // A step of zero or less would never reach 360 and the loop would not end, so labels are
      // skipped.
      if (m_fAngleStep <= 0)
        return;

      if (m_RenderPass == RenderPass.Texts)
      {        
        Vector end;                
       
        // Example: a step of 15 produces 24 labels at 0, 15, ..., 345; 360 is excluded because it
        // coincides with 0.
        for (double dAngle = 0; dAngle < 360; dAngle += m_fAngleStep)
        {          
          string radians = m_LabelsValueFormat.FormatValue(dAngle * Math.PI / 180);
          string angles = m_LabelsValueFormat.FormatValue(dAngle);
          // The text uses the unshifted angle while the position adds BeginAngle, so with
          // BeginAngle 90 the label reading 0 is drawn at the 90 degree position.
          string toprint = m_sLabelsFormat.Replace("<degree>", angles).Replace("<radian>", radians);
         
          end = GetRadianEndVector(dAngle + m_fBeginAngle,m_fLabelsDetachment);          
          m_LabelsText.Render(scene,m_Chart.m_View,end, toprint);
        }
      }
    }

    protected void RenderRadialTexts2D(SceneGDI scene)
    {
      if (m_fAngleStep <= 0)
        return;

      ViewBase projector = m_Chart.m_View;
      Vector end;                
       
      for (double dAngle = 0; dAngle < 360; dAngle += m_fAngleStep)
      {          
        string radians = m_LabelsValueFormat.FormatValue(dAngle * Math.PI / 180);
        string angles = m_LabelsValueFormat.FormatValue(dAngle);
        string toprint = m_sLabelsFormat.Replace("<degree>", angles).Replace("<radian>", radians);
        
        end = GetRadianEndVector(dAngle + m_fBeginAngle,m_fLabelsDetachment);        
        // The label point is projected to screen coordinates by the chart view before drawing.
        m_LabelsText.Render2D(scene, projector.Project(end.x,end.y), toprint);
      }      
    }

    [Category("Polar Axis Specific"),
    Description ("Controls the detachment of the angle texts from the polar"),
      DefaultValue(5.0f)]    
    public float AngleLabelsDetachment
    {
      
      get
      {
        return m_fLabelsDetachment;
      }
      set
      {
        m_fLabelsDetachment = value;
      }
    }

    [Category("Polar Axis Specific"),
    Description("Controls the format of the angle texts"),
    DefaultValue("<degree>")]   
    public string AngleLabelsFormat
    {
      
      get
      {
        return m_sLabelsFormat;
      }
      set
      {
        m_sLabelsFormat= value;
      }
    }

    [Category("Polar Axis Specific"),
    Description ("Gives you access to the ChartText object controlling the appearance of the angle texts")]    
    public ChartText AngleLabelsText
    {
      
      get
      {
        return m_LabelsText;
      }
      set
      {
        m_LabelsText = value;
      }
    }

    [Category("Polar Axis Specific"),
    Description ("Gives you access to the ValueFormatting object controlling the formatting of the angle values")]    
    public ValueFormatting AngleLabelsValueFormatting
    {
      
      get
      {
        return m_LabelsValueFormat;
      }
      set
      {
        m_LabelsValueFormat = value;
      }
    }

    [Category("Polar Axis Specific"),
    Description ("Controls the polar radian lines angle step"),
    DefaultValue(15.0f)]
    public float AngleStep
    {      
      get
      {
        return m_fAngleStep;
      }
      set
      {
        m_fAngleStep = value;
      }
    }

    [Category("Polar Axis Specific"),
    Description ("Controls the beginning angle of the polar"),
    DefaultValue(0.0f)]
    public float BeginAngle
    {       
      get
      {
        return m_fBeginAngle;
      }
      set
      {
        m_fBeginAngle = value;
      }
    }

    [Category ("Scaling"),
    Description ("Controls the axis scale mode")]
    public override AxisScaleMode ScaleMode
    {
      get
      {
        return m_AxisScaleMode;
      }
      set
      {        
        // Dimension mode is rejected with ArgumentException; any other mode also rebuilds m_Scale
        // to match.
        if (value == AxisScaleMode.Dimension)
          throw new ArgumentException("The polar axis cannot operate in dimension scale mode");
        m_AxisScaleMode = value;        
        m_Scale = GetScaleFromMode();        
      }
    }

  }
}
