/*
 * Holds the configuration and per-render state shared by every chart axis, and converts between
 * scale values and model coordinates for drawing. Four scale objects exist at once; the one
 * matching ScaleMode is cached in m_Scale, which is rebuilt rather than serialized, as are the
 * chart, control and collection backpointers that UpdateBackpointers derives from the parent
 * chain. Before drawing, PrepareForRender computes the center and dimensions, then the scale
 * range, ticks and ruler mapping; Render and Render2D then call per-pass drawing hooks that are
 * empty virtuals here. Label and title alignment come from lookup tables keyed by predefined
 * position and chart style, while wall lists and PositionAxis entries record where grid lines show
 * and which other axes this one is synchronized with.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.UIControls;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.Graphics2D.Shapes;

namespace Xceed.Chart.Core
{
  /// <summary>
  /// Binary-serializable: fields marked NonSerialized come back with default values and are rebuilt
  /// by CreateNonSerializedObjects and UpdateBackpointers. AutoDual exposes the public members
  /// through a dual COM interface, and AxisConverter is the TypeConverter the component model uses
  /// for this type.
  /// </summary>
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  [TypeConverter( typeof( AxisConverter ) )]
  public abstract class Axis : System.ICloneable, IInteractivityCallback, IUserControlSupport, IRebindable, IRebindableParent
  {
    #region Public properties
    /// <summary>
    /// Read-only here; GetName compares the value with the StandardAxis ids, GetDirectSeries passes
    /// it to each series' IsDisplayedOnAxis, and PositionAxis identifies other axes by the same
    /// kind of id.
    /// </summary>
    [DescriptionAttribute( "Retrieves the axis identificator - an unique number associated with each axis" )]
    [CategoryAttribute( "General" )]
    public int AxisId
    {
      get
      {
        return m_nAxisId;
      }
    }


    /// <summary>
    /// Line draws one segment between GetBeginVector and GetEndVector; Bar and Tube are drawn
    /// through RenderVolumetricAxis in 3D and RenderVolumetricAxis2D in 2D, and only those two
    /// styles use FillEffect. InitCommonProperties resets it to Line.
    /// </summary>
    [DescriptionAttribute( "Controls the shape of the axis" )]
    [CategoryAttribute( "General" )]
    [DefaultValue( AxisStyle.Line )]
    public AxisStyle AxisStyle
    {
      get
      {
        return m_AxisStyle;
      }
      set
      {
        m_AxisStyle = value;
      }
    }


    /// <summary>
    /// Gates the 3D axis outline: when its CanRender is false, RenderAxisLines draws nothing for
    /// any style. In 2D only the Line style checks it; Bar and Tube activate it without that check.
    /// </summary>
    [CategoryAttribute( "Appearance" )]
    [DescriptionAttribute( "Specifies the border of the axis" )]
    public LineProperties Border
    {
      get
      {
        return m_Border;
      }
      set
      {
        m_Border = value;
      }
    }


    [CategoryAttribute( "Attributes" )]
    [DescriptionAttribute( "Gives you access to the collection of AxisConstLine objects" )]
    public AxisConstLineCollection ConstLines
    {
      get
      {
        return m_AxisConstlines;
      }
      set
      {
        // A null collection throws; any other is stored and its UpdateBackpointers is called with
        // this axis, tying the collection to its new owner. ShowAxisConstLinesEditor assigns
        // through this setter, so the dialog's result gets the same check.
        if( value == null )
          throw new Exception( "Cannot assign a null value to this property" );
        m_AxisConstlines = value;
        m_AxisConstlines.UpdateBackpointers( this );
      }
    }


    [DescriptionAttribute( "Gives you access to the collection of AxisLabel objects" )]
    [CategoryAttribute( "Attributes" )]
    public AxisLabelCollection CustomLabels
    {
      get
      {
        return m_AxisCustomLabels;
      }
      set
      {
        // Same rule as ConstLines: null throws and the assigned collection is rebound to this
        // axis, including the collection returned by ShowAxisLabelsEditor.
        if( value == null )
          throw new Exception( "Cannot assign a null value to this property" );
        m_AxisCustomLabels = value;
        m_AxisCustomLabels.UpdateBackpointers( this );
      }
    }


    [CategoryAttribute( "Scaling" )]
    [DescriptionAttribute( "Gives you access to the Date Time Scale of the axis" )]
    public AxisScaleDateTime DateTimeScale
    {
      get
      {
        return m_AxisScaleDateTime;
      }
      set
      {
        // Unlike the collection setters there is no null check, and m_Scale is not refreshed here;
        // when the replaced scale belongs to the active ScaleMode, assign ScaleMode again so
        // m_Scale stops referring to the previous object.
        m_AxisScaleDateTime = value;
        m_AxisScaleDateTime.UpdateBackpointers( this );
      }
    }


    [CategoryAttribute( "Scaling" )]
    [DescriptionAttribute( "Gives you access to the Dimension Scale of the axis" )]
    public AxisScaleDimension DimensionScale
    {
      get
      {
        return m_AxisScaleDimension;
      }
      set
      {
        // Same as DateTimeScale: m_Scale keeps the previous dimension scale until ScaleMode is
        // assigned again.
        m_AxisScaleDimension = value;
        m_AxisScaleDimension.UpdateBackpointers( this );
      }
    }


    [CategoryAttribute( "Appearance" )]
    [DescriptionAttribute( "Specifies the fill effect of the axis" )]
    public FillEffect FillEffect
    {
      get
      {
        return m_FillEffect;
      }
      set
      {
        m_FillEffect = value;
      }
    }


    /// <summary>
    /// As with OuterTickLength and MinorTickLength, the DefaultValue mirrors the number
    /// InitCommonProperties writes, so the property grid treats a freshly initialized axis as
    /// unchanged.
    /// </summary>
    [DescriptionAttribute( "Controls the length of the major inner ticks" )]
    [DefaultValue( 1.0f )]
    [CategoryAttribute( "Major Ticks" )]
    public float InnerTickLength
    {
      get
      {
        return m_fInnerTickLength;
      }
      set
      {
        m_fInnerTickLength = value;
      }
    }


    [DescriptionAttribute( "Specifies the line properties of the inner tick lines" )]
    [CategoryAttribute( "Major Ticks" )]
    public LineProperties InnerTickLine
    {
      get
      {
        return m_InnerTickLineProps;
      }
      set
      {
        m_InnerTickLineProps = value;
      }
    }


    [CategoryAttribute( "General" )]
    [DescriptionAttribute( "Gives you access to the Interactivity object of the axis" )]
    public Interactivity Interactivity
    {
      get
      {
        return m_Interactivity;
      }
      set
      {
        m_Interactivity = value;
      }
    }


    /// <summary>
    /// The list is typed to string. The setter stores whatever it receives, null included, and does
    /// no rebinding; the constructor replaces the field-initializer list with a new one named
    /// "Manual Axis Labels".
    /// </summary>
    [DescriptionAttribute( "Gives you access to the collection of strings used for axis labels. This array contains the string which are visualized on major tick marks if the AutoLabels property of the current axis scale is set to false." )]
    [CategoryAttribute( "Texts" )]
    public TypedArrayList Labels
    {
      get
      {
        return m_arrManualLabels;
      }
      set
      {
        m_arrManualLabels = value;
      }
    }


    [DescriptionAttribute( "Gives you access to the Logarithmic Scale of the axis" )]
    [CategoryAttribute( "Scaling" )]
    public AxisScaleLogarithmic LogarithmicScale
    {
      get
      {
        return m_AxisScaleLogarithmic;
      }
      set
      {
        m_AxisScaleLogarithmic = value;
        // Same as DateTimeScale: m_Scale keeps the previous logarithmic scale until ScaleMode is
        // assigned again.
        m_AxisScaleLogarithmic.UpdateBackpointers( this );
      }
    }


    [CategoryAttribute( "Gridlines" )]
    [DescriptionAttribute( "Specifies the line properties of the major grid lines" )]
    public LineProperties MajorGridLine
    {
      get
      {
        return m_MajorLineProps;
      }
      set
      {
        m_MajorLineProps = value;
      }
    }


    /// <summary>
    /// Typed to double. The setter accepts any list, null included, without rebinding; MinorTicks
    /// behaves the same way.
    /// </summary>
    [CategoryAttribute( "Major Ticks" )]
    [DescriptionAttribute( "Gives you access to the array of major ticks. When the current axis scale is switched in manual major tick mode the user can specify the values on which major ticks are displayed." )]
    public TypedArrayList MajorTicks
    {
      get
      {
        return m_arrManualMajorTicks;
      }
      set
      {
        m_arrManualMajorTicks = value;
      }
    }


    [DescriptionAttribute( "Specifies the line properties of the minor grid lines" )]
    [CategoryAttribute( "Gridlines" )]
    public LineProperties MinorGridLine
    {
      get
      {
        return m_MinorLineProps;
      }
      set
      {
        m_MinorLineProps = value;
      }
    }


    /// <summary>
    /// Must be positive for minor ticks to be drawn. CanRenderMinorTicks also requires at least one
    /// minor tick computed in m_Scale and a renderable MinorTickLine.
    /// </summary>
    [DescriptionAttribute( "Controls the length of the minor ticks" )]
    [DefaultValue( 0.5f )]
    [CategoryAttribute( "Minor Ticks" )]
    public float MinorTickLength
    {
      get
      {
        return m_fMinorTickLength;
      }
      set
      {
        m_fMinorTickLength = value;
      }
    }


    [DescriptionAttribute( "Gives you access to the line properties applied on the minor ticks" )]
    [CategoryAttribute( "Minor Ticks" )]
    public LineProperties MinorTickLine
    {
      get
      {
        return m_MinorTickLineProps;
      }
      set
      {
        m_MinorTickLineProps = value;
      }
    }


    [DescriptionAttribute( "Gives you access to the array of minor ticks. When the current axis scale is switched in manual minor tick mode the user can specify the values on which minor ticks are displayed." )]
    [CategoryAttribute( "Minor Ticks" )]
    public TypedArrayList MinorTicks
    {
      get
      {
        return m_arrManualMinorTicks;
      }
      set
      {
        m_arrManualMinorTicks = value;
      }
    }


    [CategoryAttribute( "Scaling" )]
    [DescriptionAttribute( "Gives you access to the Numeric Scale of the axis" )]
    public AxisScaleNumeric NumericScale
    {
      get
      {
        return m_AxisScaleNumeric;
      }
      set
      {
        m_AxisScaleNumeric = value;
        // Same as DateTimeScale: m_Scale keeps the previous numeric scale until ScaleMode is
        // assigned again.
        m_AxisScaleNumeric.UpdateBackpointers( this );

      }
    }


    [DescriptionAttribute( "Controls the length of the major outer ticks" )]
    [CategoryAttribute( "Major Ticks" )]
    [DefaultValue( 1.0f )]
    public float OuterTickLength
    {
      get
      {
        return m_fOuterTickLength;
      }
      set
      {
        m_fOuterTickLength = value;
      }
    }


    [CategoryAttribute( "Major Ticks" )]
    [DescriptionAttribute( "Specifies the line properties of the outer tick lines" )]
    public LineProperties OuterTickLine
    {
      get
      {
        return m_OuterTickLineProps;
      }
      set
      {
        m_OuterTickLineProps = value;
      }
    }


    /// <summary>
    /// Stored with no range check; InitCommonProperties and the DefaultValue both use 0.
    /// </summary>
    [DefaultValue( 0.0f )]
    [CategoryAttribute( "Position" )]
    [DescriptionAttribute( "Specifies the offset of the axis from the original position determined by the component" )]
    public float PositionOffset
    {
      get
      {
        return m_fPositionOffset;
      }
      set
      {
        m_fPositionOffset = value;
      }
    }


    [CategoryAttribute( "Position" )]
    [DescriptionAttribute( "Controls the predefined position of the axis. Note that not all predefined positions are acceptable for each axis." )]
    public AxisPredefinedPosition PredefinedPosition
    {
      get
      {
        return m_PredefinedPos;
      }
      set
      {
        // Each orientation accepts exactly three positions. Vertical takes FrontLeft, FrontRight
        // or BackRight; Horizontal takes FrontBottom, FrontTop or BackTop; Depth takes
        // BottomRight, TopRight or TopLeft. For example, setting FrontLeft on a Horizontal axis
        // throws ArgumentException and leaves the stored position unchanged.
        switch( m_AxisOrientation )
        {
          case AxisOrientation.Vertical:
            if( value != AxisPredefinedPosition.FrontLeft && value != AxisPredefinedPosition.FrontRight
                && value != AxisPredefinedPosition.BackRight )
              throw new ArgumentException( "Invalid predefined position for that axis" );
            break;

          case AxisOrientation.Horizontal:
            if( value != AxisPredefinedPosition.FrontBottom && value != AxisPredefinedPosition.FrontTop
                && value != AxisPredefinedPosition.BackTop )
              throw new ArgumentException( "Invalid predefined position for that axis" );
            break;

          case AxisOrientation.Depth:
            if( value != AxisPredefinedPosition.BottomRight && value != AxisPredefinedPosition.TopRight
                && value != AxisPredefinedPosition.TopLeft )
              throw new ArgumentException( "Invalid predefined position for that axis" );
            break;

          // An orientation outside the three cases returns here, so the value is neither validated
          // nor stored and the texts are not reset.
          default:
            return;
        }
        m_PredefinedPos = value;

        // Storing a position resets the label text to the Horizontal layout (orientation 0,
        // staggering off) and re-aligns the title, so a layout chosen earlier with
        // SetPredefinedTextLayout must be applied again. Without a chart backpointer the Vertical
        // chart style is assumed, so the position can be set before the axis is attached.
        if( m_Chart == null )
          InitTitlesAndTexts( PredefinedChartStyle.Vertical );
        else
          InitTitlesAndTexts( m_Chart.PredefinedChartStyle );
      }
    }


    [DescriptionAttribute( "Gives you access to the axis ruler" )]
    [CategoryAttribute( "Ruler" )]
    public AxisRuler Ruler
    {
      get
      {
        return m_AxisRuler;
      }
    }


    [DescriptionAttribute( "Controls the scale mode of the axis" )]
    [CategoryAttribute( "Scaling" )]
    public virtual AxisScaleMode ScaleMode
    {
      get
      {
        return m_AxisScaleMode;
      }
      set
      {
        // Assigning the mode re-derives m_Scale from the matching scale field. A value outside the
        // four known modes leaves m_Scale null.
        m_AxisScaleMode = value;
        m_Scale = GetScaleFromMode();
      }
    }


    /// <summary>
    /// InternalSetTextLayout writes 2 or 3 here for the two staggered layouts; the other layouts
    /// leave the value as it is but switch StaggerTexts off.
    /// </summary>
    [CategoryAttribute( "Texts" )]
    [DescriptionAttribute( "Controls the number of the stagger levels" )]
    [DefaultValue( 2 )]
    public int StaggerLevels
    {
      get
      {
        return m_nStaggerLevels;
      }
      set
      {
        m_nStaggerLevels = value;
      }
    }


    /// <summary>
    /// Both staggered layouts reset this to 3.75, the same value as the default.
    /// </summary>
    [DescriptionAttribute( "Controls the offset of the staggered texts" )]
    [CategoryAttribute( "Texts" )]
    [DefaultValue( 3.75f )]
    public float StaggerOffset
    {
      get
      {
        return m_fStaggerOffset;
      }
      set
      {
        m_fStaggerOffset = value;
      }
    }


    /// <summary>
    /// Every call to InternalSetTextLayout overwrites this, including the call made when
    /// PredefinedPosition is assigned, which turns it off.
    /// </summary>
    [DefaultValue( false )]
    [CategoryAttribute( "Texts" )]
    [DescriptionAttribute( "When set to true the axis texts are displayed in a stagger manner" )]
    public bool StaggerTexts
    {
      get
      {
        return m_bStaggerTexts;
      }
      set
      {
        m_bStaggerTexts = value;
      }
    }


    [DescriptionAttribute( "Gives you access to the collection of AxisStripe objects" )]
    [CategoryAttribute( "Attributes" )]
    public AxisStripeCollection Stripes
    {
      get
      {
        return m_AxisStripes;
      }
      set
      {
        if( value == null )
          throw new Exception( "Cannot assign a null value to this property" );
        m_AxisStripes = value;
        m_AxisStripes.UpdateBackpointers( this );
      }
    }


    [CategoryAttribute( "Texts" )]
    [DescriptionAttribute( "Gives you access to the text properties applied on the axis texts" )]
    public ChartText Text
    {
      get
      {
        return m_Text;
      }
      set
      {
        m_Text = value;
      }
    }


    /// <summary>
    /// RenderTitle and RenderTitle2D read its Length and draw nothing when it is empty, so the
    /// value must not be null.
    /// </summary>
    [DescriptionAttribute( "Controls the displayed axis title" )]
    [CategoryAttribute( "Texts" )]
    [DefaultValue( "" )]
    public string Title
    {
      get
      {
        return m_sTitle;
      }
      set
      {
        m_sTitle = value;
      }
    }


    [DescriptionAttribute( "Gives you access to the text properties applied on the axis title" )]
    [CategoryAttribute( "Texts" )]
    public ChartText TitleText
    {
      get
      {
        return m_TitleText;
      }
      set
      {
        m_TitleText = value;
      }
    }


    [CategoryAttribute( "Texts" )]
    [DescriptionAttribute( "Gives you access to the ValueFormatting object specifying the formatting of the values displayed at the axis major ticks" )]
    public ValueFormatting ValueFormatting
    {
      get
      {
        return m_ValueFormat;
      }
      set
      {
        m_ValueFormat = value;
      }
    }


    /// <summary>
    /// When false, Render and Render2D return before doing anything, including registering the
    /// interactivity event sink.
    /// </summary>
    [DescriptionAttribute( "Controls the visibility of the axis" )]
    [CategoryAttribute( "General" )]
    public bool Visible
    {
      get
      {
        return m_bVisible;
      }
      set
      {
        m_bVisible = value;
      }
    }


    [DefaultValue( 1.5f )]
    [DescriptionAttribute( "Controls the width of the axis when it is displayed with Tube or Bar style" )]
    [CategoryAttribute( "General" )]
    public float Width
    {
      get
      {
        return m_fWidth;
      }
      set
      {
        m_fWidth = value;
      }
    }
    #endregion

    

    #region Object management
    /// <summary>
    /// The scale objects are created before CreateNonSerializedObjects because its last step
    /// selects m_Scale from them using m_AxisScaleMode, which still holds its enum default at this
    /// point.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public Axis()
    {
      m_arrManualLabels = new TypedArrayList( "Manual Axis Labels", typeof( string ) );
      m_AxisScaleDimension = new AxisScaleDimension();
      m_AxisScaleNumeric = new AxisScaleNumeric();
      m_AxisScaleLogarithmic = new AxisScaleLogarithmic();
      m_AxisScaleDateTime = new AxisScaleDateTime();

      // Initialize all the non serialized fields
      CreateNonSerializedObjects();
    }
    #endregion


    #region Public methods
    /// <summary>
    /// Returns true at once when this axis is already of the requested type; otherwise the question
    /// goes up the chain through GetParent, so a parent must be set whenever the type does not
    /// match this axis.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual bool CanConvertTo( Type parentType )
    {
      return( parentType.IsInstanceOfType( this ) || ( GetParent().CanConvertTo( parentType ) ) );
    }


    /// <summary>
    /// The ClearBackpointers method breaks the backpointers chain to the chart control object.
    /// This method is useful to copy an axis into another chart component (as the backpointers are
    /// automatically rebuilt when the axis object is added in another component).
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void ClearBackpointers()
    {
      //Clear the backpointers
      m_Parent = null;
      // These fields are derived from the parent in UpdateBackpointers. GetEventDescription guards
      // against a null collection, but GetObjectDescription, RenderTitle, GetDirectSeries,
      // PositionAxis and SetPredefinedTextLayout use m_Chart directly, so they need the
      // backpointers rebuilt first.
      m_Chart = null;
      m_ChartControl = null;
      m_AxisCollection = null;
      new Xceed.Chart.Utilities.ReflectorReplicator().ClearBackpointers( (object)this );
    }


    /// <summary>
    /// The Clone method clone an axis object.
    /// </summary>
    public object Clone()
    {
      // The replicator builds the new axis from this one. Afterwards the clone is bound to this
      // axis's parent only when such a parent exists.
      Xceed.Chart.Utilities.ReflectorReplicator objReplicator = new Xceed.Chart.Utilities.ReflectorReplicator();

      // Clone the axis object
      Axis axis = (Axis)objReplicator.Replicate( (object)this );

      // update the backpointers
      if( m_Parent != null )
        axis.UpdateBackpointers( m_Parent );
      // m_Scale is NonSerialized, so it is re-derived from the clone's own ScaleMode and scale
      // fields rather than taken from the source.
      axis.m_Scale = axis.GetScaleFromMode();

      return axis;
    }


    /// <summary>
    /// The ConvertModelToScaleCoordinate method converts a coordinate within the 3D world of the chart
    /// to a scale value based on the specified axis.
    /// </summary>
    /// <param name="modelValue">
    /// The 3D coordinate to convert
    /// </param>
    /// <param name="clampToRuler">
    /// Set to "true" if the calculated value should be clamped to 
    /// the axis ruler, "false" otherwise
    /// </param>
    /// <returns>
    /// The scale value calculated from the provided information
    /// </returns>
    public double ConvertModelToScaleCoordinate( float modelValue, bool clampToRuler )
    {
      // The ruler maps the model coordinate back to a scale value; when clamping is requested, the
      // ruler's ClampValueToRuler limits the result in place.
      double coordinate = m_AxisRuler.CoordinateToValue( modelValue );

      if( clampToRuler )
        m_AxisRuler.ClampValueToRuler( ref coordinate );

      return coordinate;
    }


    /// <summary>
    /// The ConvertScaleToModelCoordinate method converts scale values to coordinates within the 3D world of the chart
    /// based on the specified axis.
    /// </summary>
    /// <param name="scaleValue">
    /// The value "on the scale" to convert
    /// </param>
    /// <param name="clampToRuler">
    /// Set to "true" if the calculated coordinate should be clamped to 
    /// plot area's dimension, "false" otherwise
    /// </param>
    /// <returns>
    /// The 3D coordinate calculated from the provided information
    /// </returns>
    public float ConvertScaleToModelCoordinate( bool clampToRuler, double scaleValue )
    {
      // The clamp flag comes first here, which is the reverse of the argument order in
      // ConvertModelToScaleCoordinate. Clamping uses the same ruler Clamp call as ClampToRuler.
      float coordinate = m_AxisRuler.GetValueCoordinate( scaleValue );

      if( clampToRuler )
        m_AxisRuler.Clamp( ref coordinate );

      return coordinate;
    }


    /// <summary>
    /// Returns this axis when it matches, otherwise the parent's answer, and null when neither can
    /// convert. A parent's ConvertTo can likewise return null, and UpdateBackpointers stores such
    /// null results as they are.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual object ConvertTo( Type parentType )
    {
      if( parentType.IsInstanceOfType( this ) )
        return this;
      else if( GetParent().CanConvertTo( parentType ) )
        return GetParent().ConvertTo( parentType );

      return null;
    }


    /// <summary>
    /// Called from the constructor. The replicator handles the fields it recognizes first; each
    /// list below is then created only if it is still null, so lists that already exist are kept.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void CreateNonSerializedObjects()
    {
      // Let the reflector do the job for all the fields that need initialization
      new Xceed.Chart.Utilities.ReflectorReplicator().CreateNonSerializedObjects( (object)this );

      // initialize all the lists that are not serializable
      if( m_arrAllowedWalls == null )
        m_arrAllowedWalls = new TypedArrayList( typeof( ChartWallType ) );

      if( m_arrDisplayedMajorTicks == null )
        m_arrDisplayedMajorTicks = new TypedArrayList( typeof( double ) );

      // m_Scale is selected last, after everything else is initialized, because it only aliases
      // one of the serialized scale fields and must be re-pointed each time the object is rebuilt.
      if( m_arrDisplayedMinorTicks == null )
        m_arrDisplayedMinorTicks = new TypedArrayList( typeof( double ) );

      // Finally, initialize the m_Scale based on the ScaleMode 
      m_Scale = GetScaleFromMode();
    }


    /// <summary>
    /// The GetChartElement method returns the visual element of the chart.
    /// </summary>
    /// <returns>a ChartElement representing the visual element</returns>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public ChartElement GetChartElement()
    {
      return ChartElement.Axis;
    }


    /// <summary>
    /// The GetEventDescription method returns a description of the object, used when firing events.
    /// </summary>
    /// <returns>a string containing the description of the object.</returns>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public string GetEventDescription( int nID )
    {
      if( m_AxisCollection == null )
        return "";

      StringBuilder sbDescription = new StringBuilder();
      sbDescription.Append( "<Axis> <parameter value = \"" );
      sbDescription.AppendFormat( "{0:}\"", m_Chart.m_ChartCollection.IndexOf( m_Chart ) );
      sbDescription.Append( "/> <parameter value = \"" );
      sbDescription.AppendFormat( "{0:}\"", m_AxisCollection.LastIndexOf( this ) );
      sbDescription.Append( "/>  </Axis>" );
      return sbDescription.ToString();
    }


    /// <summary>
    /// The GetMajorShowAtWall method returns the property controlling the visibility of
    /// the major components for a specific wall.
    /// </summary>
    /// <param name="wall">
    /// Chart Wall
    /// </param>
    /// <returns>
    /// Boolean indicating if the specified component is visible or not
    /// </returns>
    public bool GetMajorShowAtWall( ChartWallType wall )
    {
      // Linear scan of the walls where major lines are shown. SetMajorShowAtWall keeps that list
      // free of duplicates, and any wall never added returns false.
      for( int nIndex = 0; nIndex < m_arrMajorLineWalls.Count; nIndex++ )
      {
        if( (ChartWallType)m_arrMajorLineWalls[ nIndex ] == wall )
          return true;
      }
      return false;
    }


    /// <summary>
    /// The GetMinorShowAtWall method returns the property controlling the visibility of
    /// the minor components for a specific wall.
    /// </summary>
    /// <param name="wall">
    /// Chart Wall
    /// </param>
    /// <returns>
    /// Boolean indicating if the specified component is visible or not
    /// </returns>
    public bool GetMinorShowAtWall( ChartWallType wall )
    {
      // Same lookup as GetMajorShowAtWall, over the minor line walls.
      for( int nIndex = 0; nIndex < m_arrMinorLineWalls.Count; nIndex++ )
      {
        if( (ChartWallType)m_arrMinorLineWalls[ nIndex ] == wall )
          return true;
      }
      return false;
    }


    /// <summary>
    /// Maps the seven StandardAxis ids to fixed names; any other id is reported as a custom axis.
    /// </summary>
    internal virtual string GetName()
    {
      switch( m_nAxisId )
      {
        case (int)StandardAxis.PrimaryY:
          return "Standard Axis - PrimaryY";
        case (int)StandardAxis.SecondaryY:
          return "Standard Axis - SecondaryY";
        case (int)StandardAxis.PrimaryX:
          return "Standard Axis - PrimaryX";
        case (int)StandardAxis.SecondaryX:
          return "Standard Axis - SecondaryX";
        case (int)StandardAxis.Depth:
          return "Standard Axis - Depth";
        case (int)StandardAxis.Radar:
          return "Standard Axis - Radar";
        case (int)StandardAxis.Polar:
          return "Standard Axis - Polar";
        default:
          return "Custom Axis";
      }
    }


    [EditorBrowsable( EditorBrowsableState.Never )]
    public void GetObjectDescription( int nID, ref ObjectDescription objectDescription )
    {
      // Fills the same two indices as GetEventDescription (the chart's position, then this axis's
      // last position in its collection) but without that method's null guard, so the axis must be
      // attached to both a chart and a collection. nID is not used.
      objectDescription.m_Object = this;
      objectDescription.m_nChartElement = ChartElement.Axis;
      objectDescription.m_arrIndices = new int[] { m_Chart.m_ChartCollection.IndexOf( m_Chart ),
                                                      m_AxisCollection.LastIndexOf( this ) };
    }


    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual IRebindableParent GetParent()
    {
      return m_Parent;
    }


    /// <summary>
    /// Update the backpointers of the axis to point one step down the chain to the chart.
    /// If you need an axis outside of a control or a chart, and need to update the backpointers
    /// to the axis collection, you may call this method to establish that backpointer.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void SetParent( IRebindableParent parent )
    {
      // Only m_Parent changes. m_Chart, m_ChartControl and m_AxisCollection keep their previous
      // values, so UpdateBackpointers is needed when those must follow the new parent.
      m_Parent = parent;
    }


    public void SetPredefinedTextLayout( PredefinedTextLayout layout )
    {
      // Reads the chart's style directly, so unlike the PredefinedPosition setter this requires an
      // attached chart. Only the label orientation, stagger settings and alignment change; the
      // title and position are left alone.
      InternalSetTextLayout( layout, m_Chart.PredefinedChartStyle );
    }


    /// <summary>
    /// The ShowAxisConstLinesEditor method displays a dialog box allowing the user to customize the
    /// axis const lines collection on a specific axis. It returns false if the user cancels
    /// the operation and true otherwise.
    /// </summary>
    public bool ShowAxisConstLinesEditor()
    {
      // The dialog receives the current collection. Unless the user cancels, its output is
      // assigned through ConstLines, so a null result throws and any other result is rebound to
      // this axis. The using block disposes the form on every path, including the early false
      // return.
      using (AxisConstLineCollectionForm axisConstLinesCollectionForm = new AxisConstLineCollectionForm( true ))
      {
        axisConstLinesCollectionForm.m_CollectionIn = ConstLines;
        if( axisConstLinesCollectionForm.ShowDialog() == DialogResult.Cancel )
          return false;

        ConstLines = (AxisConstLineCollection)axisConstLinesCollectionForm.m_CollectionOut;
        return true;
      }
    }


    /// <summary>
    /// The ShowAxisLabelsEditor method displays a dialog box allowing the user to customize the
    /// axis label collection on a specific axis. It returns false if the user cancels the operation and true otherwise.
    /// </summary>
    public bool ShowAxisLabelsEditor()
    {
      // Same flow as the const line editor, assigning the result through CustomLabels.
      using (AxisLabelCollectionForm axisLabelsCollectionForm = new AxisLabelCollectionForm( true ))
      {
        axisLabelsCollectionForm.m_CollectionIn = CustomLabels;
        if( axisLabelsCollectionForm.ShowDialog() == DialogResult.Cancel )
          return false;

        CustomLabels = (AxisLabelCollection)axisLabelsCollectionForm.m_CollectionOut;
        return true;
      }
    }


    /// <summary>
    /// The ShowAxisStripesEditor method displays a dialog box allowing the user to customize the
    /// axis stripe collection on a specific axis. It returns false if the user cancels the operation and true otherwise.
    /// </summary>
    public bool ShowAxisStripesEditor()
    {
      // Same flow as the const line editor, assigning the result through Stripes.
      using (AxisStripeCollectionForm axisStripesCollectionForm = new AxisStripeCollectionForm( true ))
      {
        axisStripesCollectionForm.m_CollectionIn = Stripes;
        if( axisStripesCollectionForm.ShowDialog() == DialogResult.Cancel )
          return false;

        Stripes = (AxisStripeCollection)axisStripesCollectionForm.m_CollectionOut;
        return true;
      }
    }


    /// <summary>
    /// The UpdateBackpointers method rebuilds the backpointers to the parent, the chart,
    /// the chart control and the axis collection.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public virtual void UpdateBackpointers( IRebindableParent parent )
    {
      // m_Parent is set first because the three conversions below go through it, and this axis's
      // own ConvertTo then climbs to the new parent. Any of the three results may be null when the
      // parent chain has no object of that type. The replicator's UpdateBackpointers is then
      // called with this axis as both target and parent.
      m_Parent = parent;
      m_Chart = (Chart)m_Parent.ConvertTo( typeof( Chart ) );
      m_ChartControl = (ChartControlBase)m_Parent.ConvertTo( typeof( ChartControlBase ) );
      m_AxisCollection = (AxisCollection)m_Parent.ConvertTo( typeof( AxisCollection ) );

      // update the backpointers for all referenced child objects
      new Xceed.Chart.Utilities.ReflectorReplicator().UpdateBackpointers( this, this );
    }
    #endregion


    #region Miscellaneous routines
    /// <summary>
    /// Empty here. PrepareForRender calls it before CalculateScaleAndRuler; m_CenterVector, which
    /// the title methods read, is not written anywhere in this class.
    /// </summary>
    internal virtual void CalculateCenterAndDimensions()
    {
    }


    /// <summary>
    /// Order matters. The ruler size and the raw min/max come first, and the ruler transformation
    /// is built right after the range is converted, before InflateWithSeries and the tick passes
    /// run. It is built once more at the end, after them, so moving a step across either call
    /// changes which range the mapping is built from.
    /// </summary>
    internal virtual void CalculateScaleAndRuler()
    {
      m_AxisRuler.CalculateSize();
      m_Scale.CalculateMinMax();
      m_Scale.ConvertMinMax();
      m_AxisRuler.CalculateTransformation();
      m_Scale.InflateWithSeries();
      m_Scale.CalculateMajorTicks();
      m_Scale.CalculateMinorTicks();
      m_AxisRuler.CalculateTransformation();
    }


    /// <summary>
    /// All three conditions must hold: a positive minor tick length, at least one minor tick
    /// already computed in the active scale, and a renderable minor tick line. The answer is
    /// therefore only meaningful after CalculateScaleAndRuler has run.
    /// </summary>
    protected bool CanRenderMinorTicks()
    {
      return( m_fMinorTickLength > 0 
          && ( m_Scale.m_arrMinorTicks.Count > 0 ) && ( m_MinorTickLineProps.CanRender() ) );
    }


    internal void ClampToRuler( ref float rValue )
    {
      m_AxisRuler.Clamp( ref rValue );
    }


    internal void ClampToScale( ref double rValue )
    {
      // In logarithmic mode the scale bounds are compared in log space and the clamped value is
      // raised back. With base 10, min 0 and max 3, an input of 5000 (log 3.7) becomes 10^3 =
      // 1000, and 0.5 (log -0.3) becomes 1. Other modes clamp linearly: with min 0 and max 100,
      // 150 becomes 100.
      if( ScaleMode == AxisScaleMode.Logarithmic )
      {
        if( CommonFunctions.Logarithm( LogarithmicScale.m_dLogarithmBase, rValue ) < m_Scale.m_dMin )
          rValue = Math.Pow( LogarithmicScale.m_dLogarithmBase, m_Scale.m_dMin );
        else if( CommonFunctions.Logarithm( LogarithmicScale.m_dLogarithmBase, rValue ) > m_Scale.m_dMax )
          rValue = Math.Pow( LogarithmicScale.m_dLogarithmBase, m_Scale.m_dMax );
      }
      else
      {
        if( rValue < m_Scale.m_dMin )
          rValue = m_Scale.m_dMin;
        else if( rValue > m_Scale.m_dMax  )
          rValue = m_Scale.m_dMax;
      }
    }


    /// <summary>
    /// The base versions of both endpoints return the origin, so GetDirectionVector and the Line
    /// style segment have zero length unless a derived axis overrides them.
    /// </summary>
    internal virtual Vector GetBeginVector()
    {
      return new Vector( 0, 0, 0 );
    }


    internal float GetCellSize()
    {
      // Gives the length of one scale unit on the ruler: if 0 maps to 10 and 1 maps to 12.5, the
      // cell size is 2.5. The absolute value keeps the size positive when the ruler runs
      // backwards.
      return Math.Abs( (float)( GetValueCoordinate( 1.0 ) - GetValueCoordinate( 0.0 ) ) );
    }


    internal virtual Vector GetDirectionVector()
    {
      Vector dirVector = new Vector( 0, 0, 0 );
      Vector beginVector = GetBeginVector();
      Vector endVector = GetEndVector();
      // Built from the end and begin vectors through Vector.Subtract and not normalized. With the
      // base endpoints both at the origin, the result is the zero vector.
      dirVector.Subtract( ref endVector, ref beginVector );
      return dirVector;
    }


    internal void GetDirectSeries( ref TypedArrayList refArr )
    {
      // The caller's list is cleared first and then filled, in collection order, with the indices
      // (not the series objects) of visible series displayed on this axis. For example, series 0
      // visible here, series 1 hidden and series 2 on another axis give [0]. m_Chart must be set.
      refArr.Clear();

      SeriesCollection seriesCollection = m_Chart.Series;
      for( int i = 0; i < seriesCollection.Count; i++ )
      {
        SeriesBase serie = seriesCollection[ i ];
        if( serie.m_bVisible && serie.IsDisplayedOnAxis( m_nAxisId ) )
          refArr.Add( i );
      }
    }


    internal virtual Vector GetEndVector()
    {
      return new Vector( 0, 0, 0 );
    }


    protected AxisScale GetScaleFromMode()
    {
      // All four scale objects always exist; this only picks the active one. Any other enum value
      // yields null.
      switch( m_AxisScaleMode )
      {
        case AxisScaleMode.Dimension:
          return m_AxisScaleDimension;
        case AxisScaleMode.Numeric:
          return m_AxisScaleNumeric;
        case AxisScaleMode.Logarithmic:
          return m_AxisScaleLogarithmic;
        case AxisScaleMode.DateTime:
          return m_AxisScaleDateTime;
        default:
          return null;
      }
    }


    internal void GetStriplineCoordinates( AxisStripe stripe, out float rFrom, out float rTo )
    {
      // A stripe from 20 to 150 on a linear scale of 0..100 is clamped in scale units to 20..100,
      // converted to model coordinates, then clamped to the ruler. Clamping in scale units first
      // keeps out-of-range stripe ends from mapping far outside the ruler.
      double dFrom = stripe.From;
      double dTo = stripe.To;

      ClampToScale( ref dFrom );
      ClampToScale( ref dTo );

      rFrom = GetValueCoordinate( dFrom );
      rTo = GetValueCoordinate( dTo );

      ClampToRuler( ref rFrom );
      ClampToRuler( ref rTo );
    }


    internal virtual bool GetTextOrigin( ref Vector vecOrigin, int nIndex, double dValue, float fOffset )
    {
      // The base version reports that no origin is available and leaves vecOrigin untouched.
      return false;
    }


    public UserControlBase GetUserControl()
    {
      // A new control is created on each call.
      AxisUserControl ctlUser = new AxisUserControl();
      return ctlUser;
    }


    internal virtual float GetValueCoordinate( double dValue )
    {
      // GetCellSize and GetStriplineCoordinates call this virtual, so an override also changes
      // their results.
      return m_AxisRuler.GetValueCoordinate( dValue );
    }


    /// <summary>
    /// The GetValueFormatedString method returns the formatted version of the value provided, based on the axis formatting.
    /// </summary>
    /// <param name="dValue">
    /// The value to be formatted
    /// </param>
    /// <returns>
    /// The formatted string
    /// </returns>
    internal virtual string GetValueFormatedString( double dValue )
    {
      // Formatting is delegated to the ValueFormatting object, so replacing that object changes
      // every label formatted afterwards.
      return m_ValueFormat.FormatValue( dValue );
    }


    void InitAscendingTextAligns( PredefinedChartStyle chartStyle )
    {
      // Chooses the alignment table for the TiltedAscending layout by chart style. A style outside
      // the three cases leaves the current alignment unchanged.
      switch( chartStyle )
      {
        case PredefinedChartStyle.Vertical:
          InitTextsAV();
          break;
        case PredefinedChartStyle.HorizontalLeft:
          InitTextsAL();
          break;
        case PredefinedChartStyle.HorizontalRight:
          InitTextsAR();
          break;
      }
    }


    internal void InitCommonProperties()
    {
      // Resets the appearance values to the same numbers the DefaultValue attributes declare, sets
      // the fill to solid red and the grid line colors, and empties the title. Visibility,
      // position, scale mode and text alignment are not touched.
      m_AxisStyle = AxisStyle.Line;
      m_fWidth = 1.5f;

      m_bStaggerTexts = false;
      m_fStaggerOffset = 3.75f;
      m_nStaggerLevels = 2;

      m_sTitle = "";
      m_FillEffect.SetSolidColor( Color.Red );
      m_MajorLineProps.Color = Color.DarkGray;
      m_MinorLineProps.Color = Color.Gainsboro;

      m_fPositionOffset = 0.0f;
      m_fInnerTickLength = 1.0f;
      m_fOuterTickLength = 1.0f;
      m_fMinorTickLength = 0.5f;
    }


    void InitDescendingTextAligns( PredefinedChartStyle chartStyle )
    {
      // The mapping crosses over compared with the ascending case: HorizontalLeft uses InitTextsDR
      // and HorizontalRight uses InitTextsDL.
      switch( chartStyle )
      {
        case PredefinedChartStyle.Vertical:
          InitTextsDV();
          break;
        case PredefinedChartStyle.HorizontalLeft:
          InitTextsDR();
          break;
        case PredefinedChartStyle.HorizontalRight:
          InitTextsDL();
          break;
      }
    }


    void InitHorizontalTextAligns( PredefinedChartStyle chartStyle )
    {
      // Used by the Horizontal layout and by both staggered layouts.
      switch( chartStyle )
      {
        case PredefinedChartStyle.Vertical:
          InitTextsHV();
          break;
        case PredefinedChartStyle.HorizontalLeft:
          InitTextsHL();
          break;
        case PredefinedChartStyle.HorizontalRight:
          InitTextsHR();
          break;
      }
    }


    void InitTextsAL()
    {
      // Each InitTexts table writes only the label text's horizontal and vertical alignment for
      // the current m_PredefinedPos; positions outside the nine handled ones leave both unchanged.
      // Here, for example, FrontLeft gives Left/Bottom, while FrontRight and BackRight give
      // Right/Top.
      switch( m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.FrontRight:
        case AxisPredefinedPosition.BackRight:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.FrontBottom:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.FrontTop:
        case AxisPredefinedPosition.BackTop:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.BottomRight:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.TopRight:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.TopLeft:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
      }
    }


    void InitTextsAR()
    {
      // For most positions this is the opposite of InitTextsAL: FrontLeft gets Right/Top here and
      // Left/Bottom there. BottomRight and TopRight both give Left/Bottom.
      switch( m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.FrontRight:
        case AxisPredefinedPosition.BackRight:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.FrontBottom:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.FrontTop:
        case AxisPredefinedPosition.BackTop:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.BottomRight:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.TopRight:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.TopLeft:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Top;
        break;
      }
    }


    void InitTextsAV()
    {
      // Used for tilted ascending labels on Vertical charts; for example, FrontBottom gives
      // Right/Top and FrontTop or BackTop give Left/Bottom.
      switch( m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.FrontRight:
        case AxisPredefinedPosition.BackRight:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.FrontBottom:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.FrontTop:
        case AxisPredefinedPosition.BackTop:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.BottomRight:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.TopRight:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.TopLeft:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
      }
    }


    void InitTextsDL()
    {
      // Reached for TiltedDescending on HorizontalRight charts. BottomRight and TopRight share one
      // case (Left/Top).
      switch( m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.FrontRight:
        case AxisPredefinedPosition.BackRight:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.FrontBottom:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.FrontTop:
        case AxisPredefinedPosition.BackTop:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.BottomRight:
        case AxisPredefinedPosition.TopRight:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.TopLeft:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
      }
    }


    void InitTextsDR()
    {
      // Reached for TiltedDescending on HorizontalLeft charts. Nearly every position is the
      // opposite of InitTextsDL; for example, FrontLeft gives Left/Top here and Right/Bottom
      // there.
      switch( m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.FrontRight:
        case AxisPredefinedPosition.BackRight:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.FrontBottom:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.FrontTop:
        case AxisPredefinedPosition.BackTop:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.BottomRight:
        case AxisPredefinedPosition.TopRight:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.TopLeft:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
      }
    }


    void InitTextsDV()
    {

      // Used for tilted descending labels on Vertical charts; FrontLeft gives Right/Top and
      // FrontBottom gives Left/Top.
      switch( m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.FrontRight:
        case AxisPredefinedPosition.BackRight:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.FrontBottom:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.FrontTop:
        case AxisPredefinedPosition.BackTop:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.BottomRight:
        case AxisPredefinedPosition.TopRight:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.TopLeft:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
      }

    }


    void InitTextsHL()
    {
      // Reached for Horizontal layouts on HorizontalLeft charts and for the Vertical layout on
      // Vertical charts. The front and back positions center along one direction (FrontLeft gives
      // Center/Bottom), while the depth positions use corner alignments.
      switch( m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
          m_Text.HorzAlign = HorzAlign.Center;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.FrontRight:
        case AxisPredefinedPosition.BackRight:
          m_Text.HorzAlign = HorzAlign.Center;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.FrontBottom:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Center;
        break;
        case AxisPredefinedPosition.FrontTop:
        case AxisPredefinedPosition.BackTop:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Center;
        break;
        case AxisPredefinedPosition.BottomRight:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.TopRight:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.TopLeft:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
      }
    }


    void InitTextsHR()
    {
      // Reached for Horizontal layouts on HorizontalRight charts; FrontLeft gives Center/Top and
      // FrontBottom gives Left/Center.
      switch( m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
          m_Text.HorzAlign = HorzAlign.Center;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.FrontRight:
        case AxisPredefinedPosition.BackRight:
          m_Text.HorzAlign = HorzAlign.Center;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.FrontBottom:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Center;
        break;
        case AxisPredefinedPosition.FrontTop:
        case AxisPredefinedPosition.BackTop:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Center;
        break;
        case AxisPredefinedPosition.BottomRight:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.TopRight:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.TopLeft:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Top;
        break;
      }
    }


    void InitTextsHV()
    {
      // Reached for Horizontal layouts on Vertical charts and for the Vertical layout on
      // HorizontalRight charts; FrontLeft gives Right/Center and FrontBottom gives Center/Top.
      switch( m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Center;
        break;
        case AxisPredefinedPosition.FrontRight:
        case AxisPredefinedPosition.BackRight:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Center;
        break;
        case AxisPredefinedPosition.FrontBottom:
          m_Text.HorzAlign = HorzAlign.Center;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.FrontTop:
        case AxisPredefinedPosition.BackTop:
          m_Text.HorzAlign = HorzAlign.Center;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.BottomRight:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.TopRight:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.TopLeft:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
      }
    }


    void InitTextsVL()
    {
      // Only reached from InitVerticalTextAligns on HorizontalLeft charts; FrontLeft gives
      // Left/Center and FrontBottom gives Center/Bottom.
      switch( m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Center;
        break;
        case AxisPredefinedPosition.FrontRight:
        case AxisPredefinedPosition.BackRight:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Center;
        break;
        case AxisPredefinedPosition.FrontBottom:
          m_Text.HorzAlign = HorzAlign.Center;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.FrontTop:
        case AxisPredefinedPosition.BackTop:
          m_Text.HorzAlign = HorzAlign.Center;
          m_Text.VertAlign = VertAlign.Top;
        break;
        case AxisPredefinedPosition.BottomRight:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Bottom;
        break;
        case AxisPredefinedPosition.TopRight:
          m_Text.HorzAlign = HorzAlign.Right;
          m_Text.VertAlign = VertAlign.Top;
        break;
          case AxisPredefinedPosition.TopLeft:
          m_Text.HorzAlign = HorzAlign.Left;
          m_Text.VertAlign = VertAlign.Top;
        break;
      }
    }


    internal void InitTitlesAndTexts( PredefinedChartStyle chartStyle )
    {
      // Always starts from the Horizontal text layout, which also turns staggering off, and then
      // sets the title by chart style. A style outside the three cases still resets the labels but
      // leaves the title as it was.
      InternalSetTextLayout( PredefinedTextLayout.Horizontal, chartStyle );

      switch( chartStyle )
      {
        case PredefinedChartStyle.Vertical:
          InitTitlesForVerticalChart();
          break;
        case PredefinedChartStyle.HorizontalLeft:
          InitTitlesForHorizontalLeftChart();
          break;
        case PredefinedChartStyle.HorizontalRight:
          InitTitlesForHorizontalRightChart();
          break;
      }
    }


    void InitTitlesForHorizontalLeftChart()
    {
      // Each title table sets the title's alignment, its rotation in degrees and a fixed offset
      // for the current position. On this chart style, FrontLeft keeps the title unrotated with
      // offset (0, -35), while FrontBottom rotates it 90 with offset (-30, 0).
      switch( m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
          m_TitleText.HorzAlign = HorzAlign.Center;
          m_TitleText.VertAlign = VertAlign.Bottom;
          m_TitleText.Orientation = 0.0f;
          m_TitleText.Offset = new PointF( 0.0f, -35.0f );
        break;
        case AxisPredefinedPosition.FrontRight:
        case AxisPredefinedPosition.BackRight:
          m_TitleText.HorzAlign = HorzAlign.Center;
          m_TitleText.VertAlign = VertAlign.Top;
          m_TitleText.Orientation = 0.0f;
          m_TitleText.Offset = new PointF( 0.0f, 30.0f );
        break;
        case AxisPredefinedPosition.FrontBottom:
          m_TitleText.HorzAlign = HorzAlign.Center;
          m_TitleText.VertAlign = VertAlign.Bottom;
          m_TitleText.Orientation = 90.0f;
          m_TitleText.Offset = new PointF( -30.0f, 0.0f );
        break;
        case AxisPredefinedPosition.FrontTop:
        case AxisPredefinedPosition.BackTop:
          m_TitleText.HorzAlign = HorzAlign.Center;
          m_TitleText.VertAlign = VertAlign.Bottom;
          m_TitleText.Orientation = 270.0f;
          m_TitleText.Offset = new PointF( 30.0f, 0.0f );
        break;
        case AxisPredefinedPosition.BottomRight:
          m_TitleText.HorzAlign = HorzAlign.Right;
          m_TitleText.VertAlign = VertAlign.Top;
          m_TitleText.Orientation = 0.0f;
          m_TitleText.Offset = new PointF( -20.0f, 0.0f );
        break;
        case AxisPredefinedPosition.TopRight:
          m_TitleText.HorzAlign = HorzAlign.Left;
          m_TitleText.VertAlign = VertAlign.Top;
          m_TitleText.Orientation = 0.0f;
          m_TitleText.Offset = new PointF( 20.0f, 0.0f );
        break;
        case AxisPredefinedPosition.TopLeft:
          m_TitleText.HorzAlign = HorzAlign.Left;
          m_TitleText.VertAlign = VertAlign.Bottom;
          m_TitleText.Orientation = 0.0f;
          m_TitleText.Offset = new PointF( 20.0f, 0.0f );
        break;
      }
    }


    void InitTitlesForHorizontalRightChart()
    {

      // On HorizontalRight charts, FrontBottom rotates the title 270 with offset (30, 0) and
      // FrontTop or BackTop rotate it 90 with offset (-30, 0), the reverse of the HorizontalLeft
      // table.
      switch( m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
          m_TitleText.HorzAlign = HorzAlign.Center;
          m_TitleText.VertAlign = VertAlign.Top;
          m_TitleText.Orientation = 0.0f;
          m_TitleText.Offset = new PointF( 0.0f, 30.0f );
        break;
        case AxisPredefinedPosition.FrontRight:
        case AxisPredefinedPosition.BackRight:
          m_TitleText.HorzAlign = HorzAlign.Center;
          m_TitleText.VertAlign = VertAlign.Bottom;
          m_TitleText.Orientation = 0.0f;
          m_TitleText.Offset = new PointF( 0.0f, -30.0f );
        break;
        case AxisPredefinedPosition.FrontBottom:
          m_TitleText.HorzAlign = HorzAlign.Center;
          m_TitleText.VertAlign = VertAlign.Bottom;
          m_TitleText.Orientation = 270.0f;
          m_TitleText.Offset = new PointF( 30.0f, 0.0f );
        break;
        case AxisPredefinedPosition.FrontTop:
        case AxisPredefinedPosition.BackTop:
          m_TitleText.HorzAlign = HorzAlign.Center;
          m_TitleText.VertAlign = VertAlign.Bottom;
          m_TitleText.Orientation = 90.0f;
          m_TitleText.Offset = new PointF( -30.0f, 0.0f );
        break;
        case AxisPredefinedPosition.BottomRight:
          m_TitleText.HorzAlign = HorzAlign.Left;
          m_TitleText.VertAlign = VertAlign.Top;
          m_TitleText.Orientation = 0.0f;
          m_TitleText.Offset = new PointF( 20.0f, 0.0f );
        break;
        case AxisPredefinedPosition.TopRight:
          m_TitleText.HorzAlign = HorzAlign.Right;
          m_TitleText.VertAlign = VertAlign.Bottom;
          m_TitleText.Orientation = 0.0f;
          m_TitleText.Offset = new PointF( -20.0f, 0.0f );
        break;
        case AxisPredefinedPosition.TopLeft:
          m_TitleText.HorzAlign = HorzAlign.Right;
          m_TitleText.VertAlign = VertAlign.Top;
          m_TitleText.Orientation = 0.0f;
          m_TitleText.Offset = new PointF( -20.0f, 0.0f );
        break;
      }
    }


    void InitTitlesForVerticalChart()
    {
      // On Vertical charts the side axes get rotated titles (FrontLeft 90 with offset (-30, 0),
      // FrontRight and BackRight 270 with offset (30, 0)). The top and bottom axes stay unrotated
      // and move by 30 along y; the depth positions stay unrotated and move by 20 along x.
      switch( m_PredefinedPos )
      {
        case AxisPredefinedPosition.FrontLeft:
          m_TitleText.HorzAlign = HorzAlign.Center;
          m_TitleText.VertAlign = VertAlign.Bottom;
          m_TitleText.Orientation = 90.0f;
          m_TitleText.Offset = new PointF( -30.0f, 0.0f );
        break;
        case AxisPredefinedPosition.FrontRight:
        case AxisPredefinedPosition.BackRight:
          m_TitleText.HorzAlign = HorzAlign.Center;
          m_TitleText.VertAlign = VertAlign.Bottom;
          m_TitleText.Orientation = 270.0f;
          m_TitleText.Offset = new PointF( 30.0f, 0.0f );
        break;
        case AxisPredefinedPosition.FrontBottom:
          m_TitleText.HorzAlign = HorzAlign.Center;
          m_TitleText.VertAlign = VertAlign.Center;
          m_TitleText.Orientation = 0.0f;
          m_TitleText.Offset = new PointF( 0.0f, 30.0f );
        break;
        case AxisPredefinedPosition.FrontTop:
        case AxisPredefinedPosition.BackTop:
          m_TitleText.HorzAlign = HorzAlign.Center;
          m_TitleText.VertAlign = VertAlign.Center;
          m_TitleText.Orientation = 0.0f;
          m_TitleText.Offset = new PointF( 0.0f, -30.0f );
        break;
        case AxisPredefinedPosition.BottomRight:
          m_TitleText.HorzAlign = HorzAlign.Left;
          m_TitleText.VertAlign = VertAlign.Top;
          m_TitleText.Orientation = 0.0f;
          m_TitleText.Offset = new PointF( 20.0f, 0.0f );
        break;
        case AxisPredefinedPosition.TopRight:
          m_TitleText.HorzAlign = HorzAlign.Left;
          m_TitleText.VertAlign = VertAlign.Bottom;
          m_TitleText.Orientation = 0.0f;
          m_TitleText.Offset = new PointF( 20.0f, 0.0f );
        break;
        case AxisPredefinedPosition.TopLeft:
          m_TitleText.HorzAlign = HorzAlign.Right;
          m_TitleText.VertAlign = VertAlign.Bottom;
          m_TitleText.Orientation = 0.0f;
          m_TitleText.Offset = new PointF( -20.0f, 0.0f );
        break;
      }
    }


    void InitVerticalTextAligns( PredefinedChartStyle chartStyle )
    {
      // The Vertical text layout uses InitTextsHL on Vertical charts, InitTextsVL on
      // HorizontalLeft charts and InitTextsHV on HorizontalRight charts.
      switch( chartStyle )
      {
        case PredefinedChartStyle.Vertical:
          InitTextsHL();
          break;
        case PredefinedChartStyle.HorizontalLeft:
          InitTextsVL();
          break;
        case PredefinedChartStyle.HorizontalRight:
          InitTextsHV();
          break;
      }
    }


    void InternalSetTextLayout( PredefinedTextLayout layout, PredefinedChartStyle chartStyle )
    {
      // Sets the label rotation (Horizontal 0, Vertical 90, TiltedAscending 45, TiltedDescending
      // 315, both staggered layouts 0) and then the alignment table. Only the staggered layouts
      // enable staggering; they also fix the levels at 2 or 3 and the offset at 3.75. An unknown
      // layout changes nothing.
      switch( layout )
      {
        case PredefinedTextLayout.Horizontal:
          m_Text.Orientation = 0.0f;
          m_bStaggerTexts = false;
          InitHorizontalTextAligns( chartStyle );
          break;
        case PredefinedTextLayout.Vertical:
          m_Text.Orientation = 90.0f;
          m_bStaggerTexts = false;
          InitVerticalTextAligns( chartStyle );
          break;
        case PredefinedTextLayout.TiltedAscending:
          m_Text.Orientation = 45.0f;
          m_bStaggerTexts = false;
          InitAscendingTextAligns( chartStyle );
          break;
        case PredefinedTextLayout.TiltedDescending:
          m_Text.Orientation = 315.0f;
          m_bStaggerTexts = false;
          InitDescendingTextAligns( chartStyle );
          break;
        case PredefinedTextLayout.Staggered2:
          m_Text.Orientation = 0.0f;
          m_nStaggerLevels = 2;
          m_fStaggerOffset = 3.75f;
          m_bStaggerTexts = true;
          InitHorizontalTextAligns( chartStyle );
          break;
        case PredefinedTextLayout.Staggered3:
          m_Text.Orientation = 0.0f;
          m_nStaggerLevels = 3;
          m_fStaggerOffset = 3.75f;
          m_bStaggerTexts = true;
          InitHorizontalTextAligns( chartStyle );
          break;
      }
    }


    internal virtual bool IsCoordinateInRuler( float fCoord )
    {
        // A Depth axis accepts coordinates between m_fEnd and m_fBegin, the reverse of the other
        // orientations. Both sides allow 0.0001 of slack: with begin 0 and end 100, -0.00005 and
        // 100.00005 count as inside, but -0.001 does not.
        if( m_AxisOrientation == AxisOrientation.Depth )
            // Add a small fluctuation to avoid problems with rounding
            return ( ( fCoord + 0.0001f >= m_AxisRuler.m_fEnd ) && ( fCoord - 0.0001f <= m_AxisRuler.m_fBegin ) );
        else
            // Add a small fluctuation to avoid problems with rounding
            return ( ( fCoord + 0.0001f >= m_AxisRuler.m_fBegin ) && ( fCoord - 0.0001f <= m_AxisRuler.m_fEnd ) );
    }


    internal virtual bool IsSpecialAxis()
    {
      return false;
    }


    internal bool IsValueInScale( double dValue )
    {
      // Uses the same bounds as ClampToScale but reports the result instead of clamping. Both
      // bounds are inclusive, and logarithmic mode compares the log of the value: with base 10 and
      // max 3, 1000 is accepted and 5000 is rejected.
      if( ScaleMode == AxisScaleMode.Logarithmic )
      {
        if( CommonFunctions.Logarithm( LogarithmicScale.m_dLogarithmBase, dValue ) < m_Scale.m_dMin )
          return false;
        if( CommonFunctions.Logarithm( LogarithmicScale.m_dLogarithmBase, dValue ) > m_Scale.m_dMax )
          return false;
      }
      else
      {
        if( dValue < m_Scale.m_dMin )
          return false;
        if( dValue > m_Scale.m_dMax  )
          return false;
      }
      return true;
    }


    public void PositionAxis( int syncWithAxis, double axisValue, bool synchronize )
    {
      //Check if the axis exists
      Axis axis = m_Chart.Axis( syncWithAxis );
      // The id must name an existing axis in this chart, and that axis must have a different
      // orientation from this one; otherwise ArgumentException is thrown before anything changes.
      if( axis == null )
        throw new ArgumentException( "The specified axis ID does not identify an axis", "syncWithAxis" );

      //Check if it shares the same orientation as the current axis
      if( axis.m_AxisOrientation == m_AxisOrientation )
        throw new ArgumentException( "The specified axis ID references an axis with the same vertical orientation", "syncWithAxis" );

      AxisPosition axisPosition = null;

      //Do we need to unlink it ?
      if( synchronize == false )
      {
        // Unlinking a standard axis keeps its entry but marks it unsynchronized, so the stored
        // value survives a later relink; an entry for a custom axis is removed. An id with no
        // entry is a silent no-op.
        axisPosition = m_arrAxisPositions.GetByAxisId( syncWithAxis );

        if( axisPosition != null )
        {
          if( m_Chart.Axes.IsStandardAxisId( syncWithAxis ) )
            axisPosition.m_bSynchronize = false;
          else
            m_arrAxisPositions.RemoveByAxisId( syncWithAxis );
        }
        return;
      }

      // Only one active entry is allowed per orientation of the other axis. If the collection
      // already reports one for that orientation, it must be for the same id, and then only its
      // value changes; linking to a second axis of that orientation throws.
      switch( axis.m_AxisOrientation )
      {
        case( AxisOrientation.Vertical ):
          axisPosition = m_arrAxisPositions.GetActiveYAxis();
          break;
        case( AxisOrientation.Horizontal ):
          axisPosition = m_arrAxisPositions.GetActiveXAxis();
          break;
        case( AxisOrientation.Depth ):
          axisPosition = m_arrAxisPositions.GetActiveZAxis();
          break;
      }

      //Check of a position already exist for this 
      if( axisPosition != null )
      {
        if( axisPosition.m_SyncAxisId != syncWithAxis )
          throw new Exception( "The axis position is already synchronized with the axis with the following Id: " + axisPosition.m_SyncAxisId.ToString() );

        axisPosition.m_dValue = axisValue;
        return;
      }

      //Not yet in our active array ?
      axisPosition = m_arrAxisPositions.GetByAxisId( syncWithAxis );
      // An inactive entry left by an earlier unlink is reactivated with the new value rather than
      // adding a second entry for the same id.
      if( axisPosition != null )
      {
        axisPosition.m_bSynchronize = true;
        axisPosition.m_dValue = axisValue;
        return;
      }

      // No entry exists for this id yet, so a new synchronized one is appended.
      axisPosition = new AxisPosition();
      axisPosition.m_SyncAxisId = syncWithAxis;
      axisPosition.m_dValue = axisValue;
      axisPosition.m_bSynchronize = true;
      m_arrAxisPositions.Add( axisPosition );
    }


    public void PositionAxis( StandardAxis syncWithAxis, double axisValue, bool synchronize )
    {
      // The StandardAxis values are the same integers used as axis ids.
      PositionAxis( (int)syncWithAxis, axisValue, synchronize );
    }
    #endregion


    #region Rendering routines
    internal virtual void PrepareForRender()
    {
      // The order is fixed: center and dimensions first, then scale and ruler. This must run
      // before Render or Render2D so that ticks and the ruler mapping are current.
      CalculateCenterAndDimensions();
      CalculateScaleAndRuler();
    }


    internal virtual void Render( SceneGL scene, RenderPass rp )
    {
      if( !m_bVisible )
        return;
      // The pass is recorded only for visible axes; a hidden axis returns earlier and leaves the
      // previous value in place.
      m_RenderPass = rp;
      // Specify the control id for interactivity
      scene.SetEventSink( m_Interactivity, 0 );

      // Pass1 and Pass3 both draw the filled geometry (the volumetric axis body and the const line
      // polygons), and Pass2 the lines and ticks. Pass4 draws the texts: tick labels through the
      // active scale, then custom labels, then the title. Any other pass draws nothing.
      switch( rp )
      {
        case RenderPass.Pass1:
        case RenderPass.Pass3:
          RenderAxisPolygons( scene );
          RenderConstLinesPolygons( scene );
          break;

        case RenderPass.Pass2:
          RenderMajorTicks( scene );
          RenderMinorTicks( scene );
          RenderAxisLines( scene );
          RenderCustomLabelsLines( scene );
          RenderConstLinesBorders( scene );
          break;

        case RenderPass.Pass4:
          m_Scale.RenderTexts( scene );
          RenderCustomLabels( scene );
          RenderTitle( scene );
          break;
      };
    }


    internal virtual void Render2D( SceneGDI scene, RenderPass rp )
    {
      if( !m_bVisible )
        return;

      scene.SetEventSink( m_Interactivity, 0 );

      // There is no separate fill pass and m_RenderPass is not updated. Pass4 draws the texts, and
      // every other pass draws the axis body, custom label lines, ticks and const lines, so
      // calling this for several non-text passes repeats that drawing.
      if( rp == RenderPass.Pass4 )
      {
        m_Scale.RenderTexts2D( scene );
        RenderCustomLabels2D( scene );
        RenderTitle2D( scene );
      }
      else
      {
        RenderAxisLinesAndPolygons2D( scene );
        RenderCustomLabelsLines2D( scene );
        RenderMajorTicks2D( scene );
        RenderMinorTicks2D( scene );
        RenderConstLines2D( scene );
      }
    }


    private void RenderAxisLines( SceneGL scene )
    {
      // Only called in Pass2. For Line, the segment runs from GetBeginVector to GetEndVector. Bar
      // and Tube are drawn here with bBorders true, since their fill is handled in Pass1 or Pass3.
      if( m_Border.CanRender() )
      {
        scene.ActivateLineProperties( m_Border );
        switch( m_AxisStyle )
        {
          case AxisStyle.Line:
            scene.Line.v1 = GetBeginVector();
            scene.Line.v2 = GetEndVector();
            scene.Line.RenderBorderOverlap();
            break;
          case AxisStyle.Bar:
            RenderVolumetricAxis( scene, scene.Bar, true );
            break;
          case AxisStyle.Tube:
            RenderVolumetricAxis( scene, scene.Cylinder, true );
            break;
        };
      }
    }


    private void RenderAxisLinesAndPolygons2D( SceneGDI scene )
    {
      // Line vectors pass through scene.ModelScale before drawing. In 2D both Bar and Tube are
      // drawn on the scene's rectangle shape.
      switch( m_AxisStyle )
      {
        case AxisStyle.Line:
          if( m_Border.CanRender() )
          {
            scene.ActivateLineProperties( m_Border, 0 );
            scene.Line.v1 = scene.ModelScale( GetBeginVector() );
            scene.Line.v2 = scene.ModelScale( GetEndVector() );
            scene.Line.Render();
          }
          break;
        case AxisStyle.Bar:
        case AxisStyle.Tube:
          scene.ActivateFillEffect( m_FillEffect );
          scene.ActivateLineProperties( m_Border, 0 );
          RenderVolumetricAxis2D( scene, scene.Rectangle );
          break;
      }
    }


    private void RenderAxisPolygons( SceneGL scene )
    {
      // The Line style has no body to fill. For Bar and Tube, the body is drawn only when the
      // scene can render the FillEffect, and the volumetric hook is called with bBorders false.
      if( m_AxisStyle == AxisStyle.Line )
        return;

      // FillEffect pass
      if( ( scene.CanRenderFE( m_FillEffect ) ) )
      {
        scene.ActivateFillEffect( m_FillEffect );
        scene.ActivateOffsetNF( m_Border );

        switch( m_AxisStyle )
        {
          case AxisStyle.Bar:
            RenderVolumetricAxis( scene, scene.Bar, false );
            break;
          case AxisStyle.Tube:
            RenderVolumetricAxis( scene, scene.Cylinder, false );
            break;
        };
      }
    }


    /// <summary>
    /// In the base class these hooks, called by Render or Render2D in their passes, draw nothing,
    /// so const lines, custom labels and ticks appear only for axis types that override them.
    /// </summary>
    internal virtual void RenderConstLines2D( SceneGDI scene )
    {
    }


    protected virtual void RenderConstLinesBorders( SceneGL scene )
    {
    }


    protected virtual void RenderConstLinesPolygons( SceneGL scene )
    {
    }


    protected virtual void RenderCustomLabels( SceneGL scene )
    {
    }


    internal virtual void RenderCustomLabels2D( SceneGDI scene )
    {
    }


    protected virtual void RenderCustomLabelsLines( SceneGL scene )
    {
    }


    internal virtual void RenderCustomLabelsLines2D( SceneGDI scene )
    {
    }


    protected virtual void RenderMajorTicks( SceneGL scene )
    {
    }


    internal virtual void RenderMajorTicks2D( SceneGDI scene )
    {
    }


    protected virtual void RenderMinorTicks( SceneGL scene )
    {
    }


    internal virtual void RenderMinorTicks2D( SceneGDI scene )
    {
    }


    void RenderTitle( SceneGL scene )
    {
      // The title is anchored at m_CenterVector and drawn through the chart's view, so m_Chart
      // must be set.
      if( m_sTitle.Length > 0 )
        m_TitleText.Render( scene, m_Chart.m_View, m_CenterVector, m_sTitle );
    }


    void RenderTitle2D( SceneGDI scene )
    {
      // In 2D only the x and y of the center are projected through the chart view before the title
      // is drawn.
      if( m_sTitle.Length > 0 )
        m_TitleText.Render2D( scene, m_Chart.m_View.Project( m_CenterVector.x, m_CenterVector.y ), m_sTitle );
    }


    /// <summary>
    /// bBorders tells the hook which pass called it: true from RenderAxisLines for outlines, false
    /// from RenderAxisPolygons for the filled body.
    /// </summary>
    protected virtual void RenderVolumetricAxis( SceneGL scene, GLAxisParallelPrimitive prim, bool bBorders )
    {
    }


    internal virtual void RenderVolumetricAxis2D( SceneGDI scene, ShapeBase shape )
    {
    }
    #endregion
 

    #region Object state management
    /// <summary>
    /// The SetMajorShowAtWall method controls the display of the major components at a specific wall.
    /// </summary>
    /// <param name="wall">
    /// Chart Wall
    /// </param>
    /// <param name="show">
    /// Visibility
    /// </param>
    public void SetMajorShowAtWall( ChartWallType wall, bool show )
    {
      // The wall must appear in m_arrAllowedWalls. While that list is empty, every wall is
      // rejected with ArgumentException, even when show is false.
      bool walIsAllowed = false;
      for( int nIndex = 0; nIndex < m_arrAllowedWalls.Count; nIndex++ )
      {
        if( (ChartWallType)m_arrAllowedWalls[ nIndex ] == wall )
        {
          walIsAllowed = true;
          break;
        }
      }

      if( walIsAllowed == false )
        throw new ArgumentException( "The specified chart wall is not an allowed chart wall for this axis", "wall" );

      // Showing adds the wall only if it is absent, so the list never holds duplicates and
      // removing the first match is enough to hide the wall.
      if( show == true )
      {
        for( int nIndex = 0; nIndex < m_arrMajorLineWalls.Count; nIndex++ )
        {
          if( (ChartWallType)m_arrMajorLineWalls[ nIndex ] == wall )
            return;
        }
        m_arrMajorLineWalls.Add( wall );
      }
      else
      {
        for( int nIndex = 0; nIndex < m_arrMajorLineWalls.Count; nIndex++ )
        {
          if( (ChartWallType)m_arrMajorLineWalls[ nIndex ] == wall )
          {
            m_arrMajorLineWalls.RemoveAt( nIndex );
            return;
          }
        }
      }
    }


    /// <summary>
    /// The SetMinorShowAtWall method controls the display of the minor components at a specific wall.
    /// </summary>
    /// <param name="wall">
    /// Chart Wall
    /// </param>
    /// <param name="show">
    /// Visibility
    /// </param>
    public void SetMinorShowAtWall( ChartWallType wall, bool show )
    {
      // Same rules as SetMajorShowAtWall, applied to the minor line walls.
      bool walIsAllowed = false;
      for( int nIndex = 0; nIndex < m_arrAllowedWalls.Count; nIndex++ )
      {
        if( (ChartWallType)m_arrAllowedWalls[ nIndex ] == wall )
        {
          walIsAllowed = true;
          break;
        }
      }

      if( walIsAllowed == false )
        throw new ArgumentException( "The specified wall is not valid for this axis", "wall" );

      if( show == true )
      {
        for( int nIndex = 0; nIndex < m_arrMinorLineWalls.Count; nIndex++ )
        {
          if( (ChartWallType)m_arrMinorLineWalls[ nIndex ] == wall )
            return;
        }
        m_arrMinorLineWalls.Add( wall );
      }
      else
      {
        for( int nIndex = 0; nIndex < m_arrMinorLineWalls.Count; nIndex++ )
        {
          if( (ChartWallType)m_arrMinorLineWalls[ nIndex ] == wall )
          {
            m_arrMinorLineWalls.RemoveAt( nIndex );
            return;
          }
        }
      }
    }
    #endregion


    #region Object data
    #region NonSerialized objects
    [NonSerialized]
    [ChildField]
    internal TypedArrayList      m_arrAllowedWalls;       // Allowed walls for this type of axis - user can only modify the state of the axis
    //major and minor lines on these walls, setting the state on the other will never show the lines
    //since they are not rendered, not drawn...
    [NonSerialized]
    internal TypedArrayList      m_arrDisplayedMajorTicks; // Not serialized
    [NonSerialized]
    internal TypedArrayList      m_arrDisplayedMinorTicks; // Not serialized
    [NonSerialized]
    internal AxisCollection      m_AxisCollection;   // Not serialized
    /// <summary>
    /// Read by RenderTitle and RenderTitle2D as the title anchor.
    /// </summary>
    [NonSerialized]
    internal Vector              m_CenterVector;          // Center of axis in world coords
    [NonSerialized]
    internal Chart               m_Chart;            // Not serialized
    [NonSerialized]
    internal ChartControlBase    m_ChartControl;           // Not serialized
    [NonSerialized]
    internal Vector              m_DimensionsVector;      // Increasing point in world coords
    [NonSerialized]
    internal IRebindableParent   m_Parent;          // Not serialized
    /// <summary>
    /// Set by Render at the start of each 3D pass on a visible axis; Render2D does not update it.
    /// </summary>
    [NonSerialized]
    internal RenderPass          m_RenderPass;            // The renderpass number
    /// <summary>
    /// Alias of the scale field that matches m_AxisScaleMode, or null for any other mode. The
    /// ScaleMode setter, Clone and CreateNonSerializedObjects re-derive it instead of serializing
    /// it.
    /// </summary>
    [NonSerialized]
    [ChildField]
    internal AxisScale           m_Scale;            // Not serialized
    #endregion


    #region Serialized objects
    /// <summary>
    /// All four scales are serialized even though only the one selected by m_AxisScaleMode is
    /// active, so switching modes keeps each scale's own settings.
    /// </summary>
    protected AxisScaleDateTime  m_AxisScaleDateTime;     // Serialized
    protected AxisScaleDimension m_AxisScaleDimension;    // Serialized
    protected AxisScaleLogarithmic m_AxisScaleLogarithmic;  // Serialized
    protected AxisScaleMode      m_AxisScaleMode;          // Serialized
    protected AxisScaleNumeric   m_AxisScaleNumeric;      // Serialized
    internal AxisStyle           m_AxisStyle;             // Serialized
    /// <summary>
    /// Entries are created and updated only by PositionAxis; each records the other axis's id, the
    /// value to sit at, and whether the link is active.
    /// </summary>
    internal AxisPositionCollection m_arrAxisPositions = new AxisPositionCollection(); // Serialized 
    /// <summary>
    /// Walls where major lines show; SetMajorShowAtWall keeps this list free of duplicates and
    /// limited to allowed walls.
    /// </summary>
    internal TypedArrayList      m_arrMajorLineWalls = new TypedArrayList( typeof( ChartWallType ) ); // Serialized
    /// <summary>
    /// The constructor replaces this instance with a list named "Manual Axis Labels".
    /// </summary>
    internal TypedArrayList      m_arrManualLabels = new TypedArrayList( "Custom Axis Labels", typeof( string ) ); // Serialized
    internal TypedArrayList      m_arrManualMajorTicks = new TypedArrayList( "Manual Major Ticks", typeof( double ) ); // Serialized
    internal TypedArrayList      m_arrManualMinorTicks = new TypedArrayList( "Manual Minor Ticks", typeof( double ) ); // Serialized    
    internal TypedArrayList      m_arrMinorLineWalls = new TypedArrayList( typeof( ChartWallType ) ); // Serialized
    internal AxisConstLineCollection m_AxisConstlines = new AxisConstLineCollection();    // Serialized
    internal AxisLabelCollection m_AxisCustomLabels = new AxisLabelCollection();    // Serialized
    /// <summary>
    /// Drives the PredefinedPosition validation, the same-orientation check in PositionAxis, and
    /// the reversed range test in IsCoordinateInRuler for Depth axes.
    /// </summary>
    internal AxisOrientation     m_AxisOrientation = AxisOrientation.Vertical;        // Serialized
    /// <summary>
    /// Maps scale values to model coordinates and back; CalculateScaleAndRuler sizes it and builds
    /// its transformation.
    /// </summary>
    internal AxisRuler           m_AxisRuler = new AxisRuler();              // Serialized
    internal AxisStripeCollection  m_AxisStripes = new AxisStripeCollection();       // Serialized
    internal LineProperties      m_Border = new LineProperties(); // Serialized 
    internal FillEffect          m_FillEffect = new FillEffect();     // Serialized
    internal LineProperties      m_InnerTickLineProps = new LineProperties(); // Serialized
    internal Interactivity       m_Interactivity = new Interactivity();  // Serialized
    internal LineProperties      m_MajorLineProps = new LineProperties(); // Serialized
    internal LineProperties      m_MinorLineProps = new LineProperties(); // Serialized
    internal LineProperties      m_MinorTickLineProps = new LineProperties(); // Serialized
    internal LineProperties      m_OuterTickLineProps = new LineProperties(); // Serialized
    /// <summary>
    /// Not validated at construction; the PredefinedPosition setter is the only place that checks
    /// it against m_AxisOrientation.
    /// </summary>
    internal AxisPredefinedPosition m_PredefinedPos;         // Serialized
    internal ChartText           m_Text = new ChartText();       // Serialized
    internal ChartText           m_TitleText = new ChartText(); // Serialized
    internal ValueFormatting     m_ValueFormat = new ValueFormatting(); // Serialized
    internal bool                m_bStaggerTexts;                 // Serialized
    internal bool                m_bVisible;                   // Serialized
    internal float               m_fInnerTickLength;            // Serialized
    internal float               m_fMinorTickLength;            // Serialized
    internal float               m_fOuterTickLength;            // Serialized
    internal float               m_fPositionOffset;            // Serialized - the offset of the axis in regard to the provided position
    internal float               m_fStaggerOffset;                     // Serialized - The offset for staggered texts
    internal float               m_fWidth;                     // Serialized
    internal int                 m_nAxisId;                    // Serialized
    internal int                 m_nStaggerLevels;            // Serialized - The staggered texts levels
    /// <summary>
    /// InitCommonProperties sets this to an empty string; the title render methods read its Length,
    /// so it must stay non-null.
    /// </summary>
    internal string              m_sTitle;                     // Serialized
    #endregion
    #endregion
  }
}
