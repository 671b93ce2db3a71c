using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Text;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
  /// <summary>
  ///   The AxisStripe class defines a separation line that indicates a range on the axis using two axis values.
  /// </summary>
  [Serializable]
  [ClassInterface( ClassInterfaceType.AutoDual )]
  public class AxisStripe : ICloneable, IInteractivityCallback, IRebindable, IRebindableParent, IUserControlSupport
  {
    #region Public Methods

    /// <summary>
    ///   Initializes a new instance of the AxisStripe class.
    /// </summary>
    public AxisStripe()
    {
      m_FillEffect.SetSolidColor( Color.RoyalBlue );
      m_FillEffect.Specular = Color.Black;
      CreateNonSerializedObjects();
    }

    #endregion Public Methods

    #region Public Properties

    /// <summary>
    ///   Gets or sets the FillEffect object that defines the fill effect of the AxisStripe object.
    /// </summary>
    [
    Category( "Appearance" ),
    Description( "Fill effect of the stripe" )
    ]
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
    ///   Gets or sets the position of the starting value of the range for the AxisStripe object.
    /// </summary>
    [
    Category( "General" ),
    DefaultValue( 0.0 ),
    Description( "Specifies the beginning value of the axis stripe" )
    ]
    public double From
    {
      get
      {
        return m_dFrom;
      }
      set
      {
        m_dFrom = value;
      }
    }

    /// <summary>
    ///   Gets or sets the Interactivty object of the AxisStripe object.
    /// </summary>
    [
    Category( "General" ),
    Description( "Gives you access to the Interactivity object associated with the stripe" )
    ]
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
    ///   Gets or sets the position of the ending value of the range for the AxisStripe object.
    /// </summary>
    [
    Category( "General" ),
    DefaultValue( 0.0 ),
    Description( "Specifies the ending value of the axis stripe" )
    ]
    public double To
    {
      get
      {
        return m_dTo;
      }
      set
      {
        m_dTo = value;
      }
    }

    #endregion Public Properties

    #region IRebindable Members

    /// <summary>
    /// Detach this object from its parent.
    /// </summary>
    [
    EditorBrowsable( EditorBrowsableState.Never )
    ]
    public void ClearBackpointers()
    {
      m_Parent = null;
      m_Axis = null;
      m_AxisStripeCollection = null;
      ReflectorReplicator replicator = new ReflectorReplicator();
      replicator.ClearBackpointers( this );
    }


    /// <summary>
    /// Create all non-serialized members for this object
    /// </summary>
    [
    EditorBrowsable( EditorBrowsableState.Never )
    ]
    public void CreateNonSerializedObjects()
    {
      ReflectorReplicator replicator = new ReflectorReplicator();
      replicator.CreateNonSerializedObjects( this );
    }


    /// <summary>
    /// Update back-pointer references following cloning or deserialization
    /// </summary>
    /// <param name="parent"> The IRebindableParent that will become this object's parent.</param>
    [
    EditorBrowsable( EditorBrowsableState.Never )
    ]
    public void UpdateBackpointers( IRebindableParent parent )
    {
      m_Parent = parent;
      m_Axis = m_Parent != null ? m_Parent.ConvertTo( typeof( Axis ) ) as Axis : null;
      m_AxisStripeCollection = m_Parent != null ? m_Parent.ConvertTo( typeof( AxisStripeCollection ) ) as AxisStripeCollection : null;
      ReflectorReplicator replicator = new ReflectorReplicator();
      replicator.UpdateBackpointers( this, this );
    }

    /// <summary>
    /// Clone this object.
    /// </summary>
    /// <returns> A copy of this object. </returns>
    public Object Clone()
    {
      ReflectorReplicator replicator = new ReflectorReplicator();
      AxisStripe copy = (AxisStripe)replicator.Replicate( this );
      copy.UpdateBackpointers( m_Parent );
      return copy;
    }


    /// <summary>
    /// Set backpointers of this object.
    /// </summary>
    /// <param name="parent"> Parent of this object. </param>
    [
    EditorBrowsable( EditorBrowsableState.Never )
    ]
    public virtual void SetParent( IRebindableParent parent )
    {
      m_Parent = parent;
    }


    /// <summary>
    /// Get the parent of this object.
    /// </summary>
    /// <returns> The parent of this object. </returns>
    [
    EditorBrowsable( EditorBrowsableState.Never )
    ]
    public virtual IRebindableParent GetParent()
    {
      return m_Parent;
    }


    /// <summary>
    /// Determine if this object can convert to the type of its parent.
    /// </summary>
    /// <param name="parentType"> The type the object might convert to. </param>
    /// <returns> <b>true</b> if this object can convert, <b>false</b> if it cannot. </returns>
    [
    EditorBrowsable( EditorBrowsableState.Never )
    ]
    public virtual bool CanConvertTo( Type parentType )
    {
      return ( parentType.IsInstanceOfType( this ) || ( m_Parent != null && m_Parent.CanConvertTo( parentType ) ) );
    }


    /// <summary>
    /// Clone this object; convert the clone to its parent type and return it.
    /// </summary> 
    /// <param name="parentType"> The type the clone will try to convert to. </param>
    /// <returns> The clone converted to the parent type if successful, otherwise null. </returns>
    [
    EditorBrowsable( EditorBrowsableState.Never )
    ]
    public virtual Object ConvertTo( Type parentType )
    {
      if( parentType.IsInstanceOfType( this ) )
      {
        return this;
      }

      if( m_Parent != null )
      {
        return m_Parent.ConvertTo( parentType );
      }

      return null;
    }

    #endregion IRebindable Members

    #region IInteractivityCallback Members

    /// <summary>
    ///    Gets the ChartElement enumeration flag corresponding to the type of the implementing object.
    /// </summary>
    /// <returns>The implementing object's ChartElement enumeration flag.</returns>
    [
    EditorBrowsable( EditorBrowsableState.Never )
    ]
    public ChartElement GetChartElement()
    {
      return ( ChartElement.AxisStripe );
    }

    /// <summary>
    ///   Gets the event arguments
    /// </summary>
    /// <param name="nID">The identification number of the chart element at the requested position</param>
    /// <returns>The description of the chart element at the requested position</returns>
    [
    EditorBrowsable( EditorBrowsableState.Never )
    ]
    public string GetEventDescription( int nID )
    {
      StringBuilder strEventDescription = new StringBuilder();

      strEventDescription.Append( "<AxisStripe> <parameter value = \"" );
      strEventDescription.AppendFormat(
          "{0:}\"",
          m_Axis.m_Chart.m_ChartCollection.IndexOf( m_Axis.m_Chart ) );

      strEventDescription.Append( "/> <parameter value = \"" );
      strEventDescription.AppendFormat( "{0:}\"", m_Axis.m_AxisCollection.LastIndexOf( m_Axis ) );
      strEventDescription.AppendFormat( "/> <parameter value = \"{0:}\"", m_AxisStripeCollection.LastIndexOf( this ) );
      strEventDescription.Append( "/>  </AxisStripe>" );

      return strEventDescription.ToString();
    }

    /// <summary>
    ///    Gets the object information.
    /// </summary>
    /// <param name="nID">The identification number of the chart element referenced by its ancestry.</param>
    /// <param name="objectDescription">The description of the object.</param>
    [
    EditorBrowsable( EditorBrowsableState.Never )
    ]
    public void GetObjectDescription( int nID, ref ObjectDescription objectDescription )
    {
      objectDescription.m_Object = this;
      objectDescription.m_nChartElement = ChartElement.AxisStripe;
      objectDescription.m_arrIndices = new int[]
      {
        m_Axis.m_Chart.m_ChartCollection.IndexOf(m_Axis.m_Chart),
        m_Axis.m_AxisCollection.LastIndexOf(m_Axis),
        m_AxisStripeCollection.LastIndexOf(this)
      };
    }

    #endregion

    #region Public Methods

    /// <summary>
    ///   Gets a bool value specifying whether the stripe should be displayed at the specified wall or not.
    /// </summary>
    /// <param name="wall">The wall.</param>
    /// <returns>A bool indicating if the axis stripe is visible at the specified wall</returns>
    public bool GetShowAtWall(
       ChartWallType wall )
    {
      for( int i = 0; i < m_arrWalls.Count; i++ )
      {
        if( (ChartWallType)m_arrWalls[ i ] == wall )
          return true;
      }
      return false;
    }

    #endregion

    #region IUserControlSupport Members

    /// <summary>
    ///  Returns the standard user control for this chart object.
    /// </summary>
    /// <returns>The standard user control.</returns>
    public UserControlBase GetUserControl()
    {
      return ( new AxisStripeUserControl() );
    }

    #endregion

    #region Public Methods
    /// <summary>
    ///   Sets a value specifying whether the stripe should be displayed at the specified wall or not.
    /// </summary>
    /// <param name="wall"> The wall.</param>
    /// <param name="bDisplay"> A bool value specifying whether the stripe should be displayed at the wall.</param>
    public void SetShowAtWall(
       ChartWallType wall,
       bool bDisplay )
    {
      bool bAllowed = false;
      for( int i = 0; i < m_Axis.m_arrAllowedWalls.Count; i++ )
      {
        if( (ChartWallType)m_Axis.m_arrAllowedWalls[ i ] == wall )
        {
          bAllowed = true;
          break;
        }
      }

      if( !bAllowed )
        throw new ArgumentException( "The specified chart wall is not allowed for this axis stripe", "wall" );

      if( bDisplay )
      {
        for( int i = 0; i < m_arrWalls.Count; i++ )
        {
          if( (ChartWallType)m_arrWalls[ i ] == wall )
            return;
        }
        m_arrWalls.Add( wall );
      }
      else
      {
        for( int i = 0; i < m_arrWalls.Count; i++ )
        {
          if( (ChartWallType)m_arrWalls[ i ] == wall )
          {
            m_arrWalls.RemoveAt( i );
            return;
          }
        }
      }
    }

    #endregion

    #region Members
    internal FillEffect m_FillEffect = new FillEffect();
    internal Interactivity m_Interactivity = new Interactivity();

    protected double m_dFrom;
    protected double m_dTo;

    protected TypedArrayList m_arrWalls = new TypedArrayList( typeof( ChartWallType ) );

    [NonSerialized]
    internal Axis m_Axis;
    [NonSerialized]
    internal AxisStripeCollection m_AxisStripeCollection;
    [NonSerialized]
    protected IRebindableParent m_Parent = null;
    #endregion
  }
}
