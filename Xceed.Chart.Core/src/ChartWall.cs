/*
 * Serves as the abstract base for one chart wall, whose kind (Left, Back, Right, Front, Floor,
 * Radar or Polar) is held in m_Type. It keeps the wall's appearance settings and its
 * back-references to the owning chart, the wall collection and a parent. UpdateBackpointers
 * resolves the chart and the collection through the parent's ConvertTo chain. GetEventDescription,
 * GetObjectDescription and the texture-plane helpers all read those references, so it must run
 * before any of them. Derived walls override the empty render hooks, and Clone replicates the wall
 * and then rebinds the copy to the same parent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[Serializable, ClassInterface( ClassInterfaceType.AutoDual )]
	public abstract class ChartWall : System.ICloneable, IRebindable, IRebindableParent, IInteractivityCallback
	{
		#region Fields

		[NonSerialized]
		protected const float fStripesPOFactor1 = 0.7f;
		[NonSerialized]
		protected const float fStripesPOFactor2 = 0.5f;

		[NonSerialized]
		protected const float fStripesPOUnits1 = 1.5f;
		[NonSerialized]
		protected const float fStripesPOUnits2 = 1f;
		[NonSerialized]
		protected const float fWallsPOFactor = 1f;
		[NonSerialized]
		protected const float fWallsPOUnits = 2f;

		/// <summary>
		/// These back-references are not serialized, so after deserialization they stay null until
		/// UpdateBackpointers runs again; ClearBackpointers resets them to null.
		/// </summary>
		[NonSerialized]
		internal Chart	m_Chart;
		[NonSerialized]
		internal ChartWallCollection	m_ChartWallCollection;
		[NonSerialized]
		protected IRebindableParent m_Parent;

		#endregion

		#region Protected Fields

		internal LineProperties		m_Border = new LineProperties();
		internal bool				m_bVisible;
		internal FillEffect			m_FillEffect= new FillEffect();
		internal Interactivity		m_Interactivity = new Interactivity();
		internal Shadow				m_Shadow = new Shadow();
		internal float				m_fWidth;
		internal ChartWallType		m_Type;

		#endregion

		#region Constructors

		[EditorBrowsable( EditorBrowsableState.Never )]
		public ChartWall()
		{	
			// The sub-objects are created by the field initializers above, and the constructor
			// only overrides their specular and border colours.
			m_FillEffect.Specular = Color.Black;
			m_Border.Color = Color.DarkGray;

			// A width of 3 matches the DefaultValueAttribute(3f) on Width, so a property grid
			// shows a freshly built wall as having its default width.
			m_fWidth	= 3;
			m_bVisible	= true;

			CreateNonSerializedObjects();
		}

		#endregion

		#region Methods

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual bool CanConvertTo( Type parentType )
		{
			// Returns true when this wall is itself of the requested type, or when some ancestor
			// in the parent chain can convert to it. A null parent ends the search with false.
			return parentType.IsInstanceOfType( this ) || ( ( m_Parent != null ) && m_Parent.CanConvertTo( parentType ) );
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ClearBackpointers()
		{
			// Own references are nulled here, and the replicator then handles the nested objects.
			m_Parent = null;
			m_Chart = null;
			m_ChartWallCollection = null;
			ReflectorReplicator replicatorClearBackpointers = new ReflectorReplicator();
			replicatorClearBackpointers.ClearBackpointers( this );
		}

		public object Clone()
		{
			ReflectorReplicator replicator = new ReflectorReplicator();
			// The copy is bound to this wall's parent, so it resolves the same chart and
			// collection. When there is no parent, the copy is returned without rebinding.
			ChartWall copy = ( ChartWall )replicator.Replicate( this );
			if( m_Parent != null )
				copy.UpdateBackpointers( m_Parent );

			return copy;
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual object ConvertTo( Type parentType )
		{
			// Uses the same order as CanConvertTo: this wall first, then the parent chain. The
			// result is null when neither matches, which is why the casts in UpdateBackpointers
			// can yield null references.
			if ( parentType.IsInstanceOfType( this ) )
				return this;
			if ( ( m_Parent != null ) && m_Parent.CanConvertTo( parentType ) )
				return m_Parent.ConvertTo( parentType );
			return null;
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void CreateNonSerializedObjects()
		{
			ReflectorReplicator replicatorSerialization = new ReflectorReplicator();
			replicatorSerialization.CreateNonSerializedObjects( this );
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ChartElement GetChartElement()
		{
			return ChartElement.ChartWall;
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		public string GetEventDescription( int nID )
		{
			System.Text.StringBuilder strDescription = new System.Text.StringBuilder();

			strDescription.Append( "<Wall> " );
			strDescription.Append( "<parameter value = \"" );
			strDescription.AppendFormat( "{0:}\"", m_Chart.m_ChartCollection.IndexOf( m_Chart ) );
			strDescription.Append( "/> " );
			strDescription.Append( "<parameter value = \"" );
			strDescription.AppendFormat( "{0:}\"", m_ChartWallCollection.LastIndexOf( this ) );
			strDescription.Append( "/> " );
			strDescription.Append( " </Wall>" );

			return strDescription.ToString();

		}
		internal string GetName()
		{
			// Any m_Type value not listed falls through to the empty string.
			switch ( m_Type )
			{
				case ChartWallType.Left:
					return "Left";

				case ChartWallType.Back:
					return "Back";

				case ChartWallType.Right:
					return "Right";

				case ChartWallType.Front:
					return "Front";

				case ChartWallType.Floor:
					return "Floor";

				case ChartWallType.Radar:
					return "Radar";

				case ChartWallType.Polar:
					return "Polar";
			}
			return "";
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void GetObjectDescription( int nID, ref ObjectDescription objectDescription )
		{
			objectDescription.m_Object = this;
			objectDescription.m_nChartElement = ChartElement.ChartWall;
			// The indices come in the same order as in GetEventDescription: the chart's index
			// first, then the wall's last position in its collection.
			objectDescription.m_arrIndices = new int[] { m_Chart.m_ChartCollection.IndexOf( m_Chart ), m_ChartWallCollection.LastIndexOf( this ) };
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}
		internal float			GetVisibleWidth()
		{			
			// A hidden wall of width 3 returns 0, while a visible one returns 3.
			if ( m_bVisible )
				return m_fWidth;
			return 0;
		}
		/// <summary>
		/// These hooks are empty here and do nothing unless a derived wall overrides them.
		/// </summary>
		internal virtual void	PrepareForRender()
		{ 		
		}
		internal virtual void	RenderLines( SceneGL scene ,ref WallsRenderInfo w )
		{				
		}

		internal virtual void	RenderPolygons( SceneGL scene, RenderPass rm )
		{			
		}
		protected void			SetFrontBackTextureFace( SceneGL scene )
		{
			// Each texture helper does nothing when no texture is current. Otherwise it passes
			// three points that span the wall's plane to the texture. Here the plane is z = 0: it
			// starts at the outer begin corner, runs along Y to m_fEndY and along X to the outer
			// end X.
			if ( scene.CurrentTexture != null )
			{
				Vector vPlane1 = new Vector( m_Chart.m_fOuterBeginX, m_Chart.m_fOuterBeginY, 0 );
				Vector vPlane2 = new Vector( m_Chart.m_fOuterBeginX, m_Chart.m_fEndY,		0 );
				Vector vPlane3 = new Vector( m_Chart.m_fOuterEndX,	 m_Chart.m_fOuterBeginY, 0 );

				scene.CurrentTexture.SetTextureGenerationPlanes( ref vPlane1, ref vPlane2, ref vPlane3  );
			}
		}
		protected void			SetLeftRightTextureFace( SceneGL scene )
		{
			if ( scene.CurrentTexture != null )
			{
				// Spans the x = 0 plane from the outer begin corner, along Y to m_fEndY and along
				// Z to the outer end Z.
				Vector vPlane1 = new Vector( 0f, m_Chart.m_fOuterBeginY,m_Chart.m_fOuterBeginZ );
				Vector vPlane2 = new Vector( 0f, m_Chart.m_fEndY,		m_Chart.m_fOuterBeginZ );
				Vector vPlane3 = new Vector( 0f, m_Chart.m_fOuterBeginY,m_Chart.m_fOuterEndZ  );

				scene.CurrentTexture.SetTextureGenerationPlanes( ref vPlane1, ref vPlane2, ref vPlane3  );
			}
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void SetParent( IRebindableParent parent )
		{
			m_Parent = parent;
		}
		protected void			SetTopBottomTextureFace( SceneGL scene )
		{
			if ( scene.CurrentTexture != null )
			{
				// Spans the y = 0 plane from the outer begin corner, along Z to the outer end Z
				// and along X to the outer end X.
				Vector vPlane1 = new Vector( m_Chart.m_fOuterBeginX, 0f, m_Chart.m_fOuterBeginZ );
				Vector vPlane2 = new Vector( m_Chart.m_fOuterBeginX, 0f, m_Chart.m_fOuterEndZ  );
				Vector vPlane3 = new Vector( m_Chart.m_fOuterEndX,	 0f, m_Chart.m_fOuterBeginZ);

				scene.CurrentTexture.SetTextureGenerationPlanes( ref vPlane1, ref vPlane2, ref vPlane3  );
			}
		}
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void UpdateBackpointers( IRebindableParent parent )
		{
			m_Parent = parent;
			// If no ancestor converts to Chart or ChartWallCollection, the matching reference
			// becomes null. Later calls such as GetEventDescription would then fail on it.
			m_Chart = ( Chart )m_Parent.ConvertTo( typeof( Chart ) );
			m_ChartWallCollection = ( ChartWallCollection )m_Parent.ConvertTo( typeof( ChartWallCollection ) );

			ReflectorReplicator replicator = new ReflectorReplicator();
			// After this wall's own links are set, the replicator passes this wall down as the
			// parent of its nested objects.
			replicator.UpdateBackpointers( this, this );
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gives access to the LineProperties object controlling the line properties applied on the chart wall border
		/// </summary>
		[DescriptionAttribute( "Gives access to the LineProperties object controlling the line properties applied on the chart wall border" )]
		[CategoryAttribute( "Appearance" )]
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


		/// <summary>
		/// Gives access to the FillEffect object controlling the fill effect applied on the chart wall
		/// </summary>
		[DescriptionAttribute( "Gives access to the FillEffect object controlling the fill effect applied on the chart wall" )]
		[CategoryAttribute( "Appearance" )]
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
		/// Gives access to the Interactivity object controlling the interactivity features of the chart wall
		/// </summary>
		[DescriptionAttribute( "Gives access to the Interactivity object controlling the interactivity features of the chart wall" )]
		[CategoryAttribute( "General" )]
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
		/// Controls the shadow of the wall.
		/// </summary>
		[DescriptionAttribute( "Controls the shadow of the wall." )]
		[CategoryAttribute( "Appearance" )]
		public Shadow Shadow
		{
			get
			{
				return m_Shadow;
			}

			set
			{
				m_Shadow = value;
			}
		}
		/// <summary>
		/// Controls the visibility of the chat wall
		/// </summary>
		[DescriptionAttribute( "Controls the visibility of the chat wall" )]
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

		/// <summary>
		/// Specifies the width of the chart wall
		/// </summary>
		[DefaultValueAttribute( 3f )]
		[DescriptionAttribute( "Specifies the width of the chart wall" )]
		[CategoryAttribute( "General" )]
		public float Width
		{
			get
			{
				return m_fWidth;
			}

			set
			{
				// Negative widths are clamped, so setting -2 stores 0. NaN is stored as given,
				// because the comparison with 0 is false.
				if ( value < 0 )
				{
					m_fWidth = 0;
					return;
				}

				m_fWidth = value;
			}
		}

		#endregion
	}
}
