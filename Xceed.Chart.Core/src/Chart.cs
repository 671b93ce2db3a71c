/*
 * Holds one chart's model (size in model units, axes, walls, series, lighting and view) and draws
 * it through either an OpenGL scene or a GDI scene. A draw starts with Render or Render2D, which
 * call PrepareForRender: the series collection decides its tolerance (Cartesian, exclusive pie, or
 * polar/radar), plot bounds are computed, and m_bCanRender is set. Then the camera is configured
 * and one or more passes are dispatched by tolerance. RenderTexts or RenderTexts2D must follow,
 * because they reuse that m_bCanRender value and raise AfterPaint. Non-serialized back-pointers
 * are restored through UpdateBackpointers, and coordinate conversions walk the parent chain via
 * ConvertTo to reach the graphics device. ChartCollection stores charts and rebinds each assigned
 * chart to itself.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using Xceed.Chart.Core;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	///<summary>
	///Defines an area on which to draw scientific or stockmarket charts.
	///</summary>
	
	[Serializable()]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	public class Chart : ICloneable, IRebindable, IRebindableParent, IUserControlSupport
	{
		/// <summary>
		/// Axes are looked up by numeric id through both Axis overloads.
		/// </summary>
		internal AxisCollection m_Axes = new AxisCollection();
		internal bool m_bVisible = true;
		[NonSerialized]
		protected bool m_bCanRender = false;
		[NonSerialized]
		internal ChartCollection m_ChartCollection;
		[NonSerialized]
		internal ChartControlBase m_ChartControl;
		/// <summary>
		/// Default model size is 70 x 55 x 15; the property setters clamp negative values to 0.
		/// </summary>
		internal float m_fDepth = 15f;
		internal float m_fHeight = 55f;
		[NonSerialized]
		internal float m_fBeginX;
		[NonSerialized]
		internal float m_fBeginY;
		[NonSerialized]
		internal float m_fBeginZ;
		[NonSerialized]
		internal float m_fEndX;
		[NonSerialized]
		internal float m_fEndY;
		[NonSerialized]
		internal float m_fEndZ;
		[NonSerialized]
		internal float m_fOuterBeginX;
		[NonSerialized]
		internal float m_fOuterBeginY;
		[NonSerialized]
		internal float m_fOuterBeginZ;
		[NonSerialized]
		internal float m_fOuterEndX;
		[NonSerialized]
		internal float m_fOuterEndZ;
		internal float m_fWidth = 70f;
		[NonSerialized]
		internal Legend m_Legend = null;
		internal LightModel m_LightModel = new LightModel();
		internal int m_nDataSourceIndex = -1;
		/// <summary>
		/// Index into the owning control's legends; -1 is accepted by the setter, and
		/// PopulateLegend skips any index outside the list.
		/// </summary>
		internal int m_nDisplayOnLegend = 0;
		[NonSerialized]
		internal IRebindableParent m_Parent;
		/// <summary>
		/// Changing it through the property reinitializes view projection, walls and axes together.
		/// </summary>
		internal PredefinedChartStyle m_PredefinedChartStyle = PredefinedChartStyle.Vertical;
		internal SeriesCollection m_Series = new SeriesCollection();
		internal string m_sName = "Chart";
		internal View m_View = new View();
		internal ChartWallCollection m_Walls = new ChartWallCollection();

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Chart()
		{
			// The lighting scheme is chosen before the non-serialized members are created, so
			// every new chart starts with it.
			m_LightModel.SetPredefinedScheme(LightScheme.OnAndLocalViewer);
			CreateNonSerializedObjects();
		}
		public Axis Axis(int nAxisId)
		{
			return m_Axes.GetAxis(nAxisId);
		}

		/// <summary>
		/// The enum is cast to int so both overloads share one lookup in the axis collection.
		/// </summary>
		public Axis Axis(StandardAxis type)
		{
			return m_Axes.GetAxis((int)type);
		}

		/// <summary>
		/// Example with the defaults: X runs -35..35, Y -27.5..27.5, Z 7.5..-7.5. Under OpenGL with
		/// a 2-unit left wall, m_fOuterBeginX becomes -37. m_ChartControl must already be bound,
		/// since its settings are read here.
		/// </summary>
		private void CalculateBeginEndCoordinates()
		{
			m_fBeginX = -m_fWidth / 2f;
			m_fEndX = m_fWidth / 2f;
			m_fBeginY = -m_fHeight / 2f;
			m_fEndY = m_fHeight / 2f;
			m_fBeginZ = m_fDepth / 2f;
			m_fEndZ = -m_fDepth / 2f;

			// The GDI path keeps the outer box equal to the inner box, so wall thickness plays no
			// part there.
			if (m_ChartControl.m_Settings.RenderDevice == RenderDevice.OpenGL)
			{
				m_fOuterBeginX = m_fBeginX - this.Wall(ChartWallType.Left).GetVisibleWidth();
				m_fOuterEndX = m_fEndX + this.Wall(ChartWallType.Right).GetVisibleWidth();

				m_fOuterBeginY = m_fBeginY - this.Wall(ChartWallType.Floor).GetVisibleWidth();

				m_fOuterBeginZ = m_fBeginZ + this.Wall(ChartWallType.Front).GetVisibleWidth();
				m_fOuterEndZ = m_fEndZ - this.Wall(ChartWallType.Back).GetVisibleWidth();
			}
			else
			{
				m_fOuterBeginX = m_fBeginX;
				m_fOuterEndX = m_fEndX;

				m_fOuterBeginY = m_fBeginY;

				m_fOuterBeginZ = m_fBeginZ;
				m_fOuterEndZ = m_fEndZ;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual bool CanConvertTo( Type parentType )
		{
			// Answers true when this chart is of the requested type, otherwise defers up the
			// parent chain, which may recurse through several owners.
			return parentType.IsInstanceOfType( this ) || ( m_Parent != null && m_Parent.CanConvertTo( parentType ) );
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ClearBackpointers()
		{
			// The parent link is dropped here, before the replicator clears the remaining
			// back-pointers.
			this.m_Parent = null;
			ReflectorReplicator replicator = new ReflectorReplicator();
			replicator.ClearBackpointers(this);
		}

		public object Clone()
		{
			ReflectorReplicator replicator = new ReflectorReplicator();
			// The copy is made by the reflection replicator; when a parent exists the copy is
			// rebound to it so its control and collection links resolve. The copy is not added to
			// any collection here.
			Chart copy = (Chart)replicator.Replicate(this);
			if( m_Parent != null )
				copy.UpdateBackpointers( m_Parent );
			return copy;
		}

		public UserControlBase GetUserControl()
		{
			// A new user control is created on each call.
			return new ChartUserControl();
		}

		public bool ConvertClientToModelCoordinate( Vector vecViewPoint, ref Vector vecModelPoint )
		{
			// The graphics device is found through the parent chain; without one, no conversion is
			// possible and false is returned.
			GraphicsDeviceBase scene = (GraphicsDeviceBase)ConvertTo(typeof(GraphicsDeviceBase));
			if(scene == null)
			{
				return false;
			}

			// The result is whatever UnProject reports, using this chart's own view.
			return scene.UnProject(m_View, ref vecViewPoint, ref vecModelPoint);
		}

		public bool ConvertModelToClientCoordinate( Vector vecModelPoint, ref Vector vecClientPoint )
		{
			GraphicsDeviceBase scene = (GraphicsDeviceBase)ConvertTo(typeof(GraphicsDeviceBase));
			if(scene == null)
			{
				return false;
			}

			// The return value of Project is not checked, so this method returns true whenever a
			// device exists.
			scene.Project(m_View, ref vecModelPoint, ref vecClientPoint);
			return true;
		}

		public bool ConvertModelToViewportCoordinate( Vector vecModelPoint, ref Vector vecViewPoint )
		{
			GraphicsDeviceBase scene = (GraphicsDeviceBase)ConvertTo(typeof(GraphicsDeviceBase));
			if(scene == null)
			{
				return false;
			}

			scene.Project(m_View, ref vecModelPoint, ref vecViewPoint);

			// Viewport coordinates are client coordinates shifted by the camera margin, e.g.
			// projected (120,80) with margin left 20 and top 10 gives (100,70).
			vecViewPoint.x = vecViewPoint.x - scene.m_CameraViewportMargin.Left;
			vecViewPoint.y = vecViewPoint.y - scene.m_CameraViewportMargin.Top;

			return true;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual object ConvertTo( Type parentType )
		{
			// Checks this object first, then the parent chain; returns null when nothing matches,
			// and callers cast that null directly.
			if ( parentType.IsInstanceOfType( this ) )
				return this;
			else if ( m_Parent != null && m_Parent.CanConvertTo( parentType ) )
				return m_Parent.ConvertTo( parentType );
			return null;
		}
		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void CreateNonSerializedObjects()
		{
			ReflectorReplicator replicator = new ReflectorReplicator();
			replicator.CreateNonSerializedObjects(this);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		/// <summary>
		/// Supplies the box the camera fits. Where tolerance equals 0 and walls are included, 70
		/// wide with 2-unit left and right walls gives 74. For None, the width is used for both X
		/// and Y so the two extents match; otherwise the bare dimensions are used.
		/// </summary>
		private Vector GetSceneDimensions(bool bIncludeWallWidth)
		{
			if(m_Series.m_SeriesTolerance == 0)
			{
				if(bIncludeWallWidth)
				{
					return new Vector( m_fWidth + this.Wall(ChartWallType.Left).GetVisibleWidth() + this.Wall(ChartWallType.Right).GetVisibleWidth(),
						m_fHeight + this.Wall(ChartWallType.Floor).GetVisibleWidth(),
						m_fDepth + this.Wall(ChartWallType.Front).GetVisibleWidth() + this.Wall(ChartWallType.Back).GetVisibleWidth() );
				}
				else
				{
					return new Vector(m_fWidth, m_fHeight, m_fDepth); 
				}
			}
			else if(m_Series.m_SeriesTolerance == SeriesTolerance.None)
			{
				return new Vector(m_fWidth, m_fWidth, m_fDepth);
			}
			else
			{
				return new Vector(m_fWidth, m_fHeight, m_fDepth);
			}
		}

		/// <summary>
		/// Shifts the camera by half the difference between opposite walls so the walled box stays
		/// centered, e.g. left 4 and right 2 give X offset (4-2)/2 = 1, and a floor of 2 gives Y
		/// offset 1. Pie and polar/radar get a zero offset.
		/// </summary>
		private Vector GetSceneOffset()
		{
			float fOffsetX = 0;
			float fOffsetY = 0;
			float fOffsetZ = 0;

			if(m_Series.m_SeriesTolerance != SeriesTolerance.SelfAlike && m_Series.m_SeriesTolerance != SeriesTolerance.None)
			{
				fOffsetX = fOffsetX + this.Wall(ChartWallType.Left).GetVisibleWidth();
				fOffsetX = fOffsetX - this.Wall(ChartWallType.Right).GetVisibleWidth();

				fOffsetY = fOffsetY + this.Wall(ChartWallType.Floor).GetVisibleWidth();

				fOffsetZ = fOffsetZ - this.Wall(ChartWallType.Front).GetVisibleWidth();
				fOffsetZ = fOffsetZ + this.Wall(ChartWallType.Back).GetVisibleWidth();

				return new Vector( fOffsetX / 2, fOffsetY / 2, fOffsetZ / 2 );
			}
			else
			{
				return new Vector();
			}
		}

		private void InitViewFromChartStyle()
		{
			// Any style outside these three cases leaves the view projection unchanged.
			switch (m_PredefinedChartStyle)
			{
				case PredefinedChartStyle.Vertical:
					m_View.SetPredefinedProjection(PredefinedProjection.Vertical);
					break;

				case PredefinedChartStyle.HorizontalLeft:
					m_View.SetPredefinedProjection(PredefinedProjection.HorizontalLeft);
					break;

				case PredefinedChartStyle.HorizontalRight:
					m_View.SetPredefinedProjection(PredefinedProjection.HorizontalRight);
					break;
			}
		}

		private void MakeRenderPass(SceneGL scene, RenderPass rp)
		{
			// The pass is stored on the scene before any element draws, so each element can tell
			// which pass is running.
			scene.CurrentPass = rp;

			// Every element is called for every pass. A tolerance value outside these three cases
			// draws nothing.
			switch(m_Series.m_SeriesTolerance)
			{
				case SeriesTolerance.All: // Cartesian
				{
					// Render Walls
					m_Walls.Render(scene, rp);

					// Render Series
					m_Series.Render(scene, rp);

					// Render Axes
					m_Axes.Render(scene, rp);
					break;
				}

				case SeriesTolerance.None: // Pie
				{
					// Render Series
					m_Series.RenderExclusiveSeries(scene, rp);
					break;
				}

				case SeriesTolerance.SelfAlike: // Polar, Radar
				{
					// In OpenGL the axis is drawn before its wall, the reverse of the 2D order in
					// MakeRenderPass2D.
					if(m_Series.m_ToleratedSeriesType == SeriesType.Polar)
					{
						m_Axes.GetAxis((int)StandardAxis.Polar).Render(scene, rp);
						m_Walls.PolarWall.Render(scene, rp);
					}
					else if(m_Series.m_ToleratedSeriesType == SeriesType.Radar)
					{
						m_Axes.GetAxis((int)StandardAxis.Radar).Render(scene, rp);
						m_Walls.RadarWall.Render(scene, rp);
					}

					// Render Series
					m_Series.RenderToleratedSeries(scene, rp);
					break;
				}
			} // end of switch
		}

		private void MakeRenderPass2D(SceneGDI scene, RenderPass rp)
		{
			// Same dispatch as MakeRenderPass, except the GDI scene has no current pass set on it
			// here.
			switch(m_Series.m_SeriesTolerance)
			{
				case SeriesTolerance.All: // Cartesian
				{
					// Render Walls
					m_Walls.Render2D(scene, rp);

					// Render Series
					m_Series.Render2D(scene, rp);

					// Render Axes
					m_Axes.Render2D(scene, rp);
					break;
				}

				case SeriesTolerance.None: // Pie
				{
					// Render Series
					m_Series.RenderExclusiveSeries2D(scene, rp);
					break;
				}

				case SeriesTolerance.SelfAlike: // Polar, Radar
				{
					if(m_Series.m_ToleratedSeriesType == SeriesType.Polar)
					{
						m_Walls.PolarWall.Render2D(scene, rp);
						m_Axes.GetAxis((int)StandardAxis.Polar).Render2D(scene, rp);
					}
					else if(m_Series.m_ToleratedSeriesType == SeriesType.Radar)
					{
						m_Walls.RadarWall.Render2D(scene, rp);
						m_Axes.GetAxis((int)StandardAxis.Radar).Render2D(scene, rp);
					}

					// Render Series
					m_Series.RenderToleratedSeries2D(scene, rp);
					break;
				}
			} // end of switch
		}

		public bool MapClientPointToModelPlane( Axis horzAxis, Axis vertAxis, Axis depthAxis, float fDepthValue, System.Drawing.Point ptViewPoint, ref Vector vecModelPoint )
		{
			// The client point is unprojected at two normalized depths, 0.1 and 0.9; the line
			// through the two results is the picking ray, directed from near to far.
			Vector OVector = new Vector((float)ptViewPoint.X, (float)ptViewPoint.Y, 0.1f);
			Vector PVector = new Vector((float)ptViewPoint.X, (float)ptViewPoint.Y, 0.9f);
			Vector WOVector = new Vector();
			Vector WPVector = new Vector();

			if(!ConvertClientToModelCoordinate(OVector, ref WOVector))
			{
				return false;
			}
			if(!ConvertClientToModelCoordinate(PVector, ref WPVector))
			{
				return false;
			}

			Line3D	vecRay = new Line3D();
			vecRay.Origin = WOVector;
			vecRay.Direction.Subtract( ref WPVector, ref WOVector );

			Vector horzAxisDir = horzAxis.GetDirectionVector();
			Vector vertAxisDir = vertAxis.GetDirectionVector();
			horzAxisDir.Normalize();
			vertAxisDir.Normalize();

			// The plane normal is the cross product of the horizontal and vertical axis
			// directions; parallel axes give a zero-length normal and the method returns false.
			Vector normAxisDir = horzAxisDir.CrossProduct( ref vertAxisDir );

			if(normAxisDir.GetLength() == 0)
			{
				return false;
			}

			Vector depthAxisBegin = depthAxis.GetBeginVector();
			Vector depthAxisDir = depthAxis.GetDirectionVector();
			depthAxisDir.Normalize();
			// The plane is anchored at the depth axis start moved along its unit direction by the
			// coordinate of fDepthValue. For example, start (0,0,7.5), direction (0,0,-1) and
			// coordinate 5 give (0,0,2.5).
			depthAxisDir.Multiply( ref depthAxisDir, depthAxis.GetValueCoordinate(fDepthValue) );
			depthAxisBegin.Add( ref depthAxisBegin, ref depthAxisDir );

			Plane3D	vecPlane = new Plane3D();
			vecPlane.Define( ref normAxisDir, ref depthAxisBegin );

			// Returns the intersection result; vecModelPoint receives the hit point.
			return vecPlane.Intersect(ref vecRay, ref vecModelPoint );
		}

		protected void OnAfterPaint()
		{
			// Raised only from the text pass, so handlers run after all geometry and text for this
			// chart.
			if( AfterPaint != null )
			{
				AfterPaint(this, new EventArgs());
			}
		}
		protected void OnBeforePaint()
		{
			// Raised after PrepareForRender has succeeded and before the camera is set up.
			if( BeforePaint != null )
			{
				BeforePaint(this, new EventArgs());
			}
		}

		internal void PopulateLegend()
		{
			// Runs only when visible and the legend index is in range, so -1 or an out-of-range
			// index leaves m_Legend untouched. Only Automatic legends are filled.
			if(m_bVisible && m_nDisplayOnLegend >=0 && m_nDisplayOnLegend < m_ChartControl.m_Legends.Count)
			{
				m_Legend = (Legend)m_ChartControl.m_Legends[m_nDisplayOnLegend];
				if(m_Legend.Mode == LegendMode.Automatic)
				{
					switch(m_Series.m_SeriesTolerance)
					{
						case SeriesTolerance.All:
						{
							// Cartesian charts add every series whose CanRender is true.
							for(int i=0; i<m_Series.Count; i++)
							{
								SeriesBase series = (SeriesBase)m_Series[i];
								if(series.CanRender())
								{
									series.PopulateLegend();
								}
							}
							break;
						}
						case SeriesTolerance.None:
						{
							// A pie chart fills the legend from its single tolerated series only.
							m_Series.GetToleratedSeries().PopulateLegend();
							break;
						}
						case SeriesTolerance.SelfAlike:
						{
							int nSerieIndex = m_Series.GetFirstFromType(m_Series.m_ToleratedSeriesType);
							// Polar/radar walk only the series of the tolerated type, from
							// GetFirstFromType through GetNextFromType until -1, adding the
							// visible ones.
							while(nSerieIndex != -1)
							{
								SeriesBase series = (SeriesBase)m_Series[nSerieIndex];
								if(series.m_bVisible)
								{
									series.PopulateLegend();
								}
								nSerieIndex = m_Series.GetNextFromType(m_Series.m_ToleratedSeriesType, nSerieIndex);
							}
							break;
						}
					}
				}
			}
		}

		private void PrepareForRender()
		{
			// The tolerance must be determined first because every later choice in this method and
			// in the render passes switches on it.
			m_Series.DetermineTolerance();
			switch(m_Series.m_SeriesTolerance)
			{
				case SeriesTolerance.All:
				{
					// Bounds are set before the series and axes are prepared.
					CalculateBeginEndCoordinates();

					m_Series.PrepareForRender();
					m_Axes.PrepareForRender();

					m_bCanRender = true;
					break;
				}
				case SeriesTolerance.None:
				{
					if(m_Series.m_ToleratedSeriesType == SeriesType.Pie)
					{
						PieSeries tSerie = (PieSeries)m_Series[m_Series.GetFirstFromType(SeriesType.Pie)];
						// A pie is not drawn when Width is 0; a zero Height does not block it
						// here.
						m_bCanRender = Width == 0 ? false : true;
					}
					else
					{
						m_bCanRender = true;
					}
					break;
				}
				case SeriesTolerance.SelfAlike:
				{
					// Polar/radar bounds are computed inline, without the OpenGL wall extension.
					m_fBeginX = -m_fWidth / 2f;
					m_fEndX = m_fWidth / 2f;
					m_fBeginY = -m_fHeight / 2f;
					m_fEndY = m_fHeight / 2f;
					m_fBeginZ = m_fDepth / 2f;
					m_fEndZ = -m_fDepth / 2f;

					m_Series.PrepareForRender();
					if(m_Series.m_ToleratedSeriesType == SeriesType.Polar)
					{
						PolarAxis tAxis = (PolarAxis)m_Axes.GetAxis((int)StandardAxis.Polar);
						tAxis.PrepareForRender();

						// Drawing is blocked when either radius is 0, which the axis computes
						// during its own preparation.
						m_bCanRender = (tAxis.m_fXRadius == 0 || tAxis.m_fYRadius == 0) ? false : true;
					}
					else if(m_Series.m_ToleratedSeriesType == SeriesType.Radar)
					{
						RadarAxis tAxis = (RadarAxis)m_Axes.GetAxis((int)StandardAxis.Radar);
						// Radar parameters are calculated before the axis prepares.
						tAxis.CalculateRadarParameters();
						tAxis.PrepareForRender();
            
						m_bCanRender = tAxis.m_fXRadius == 0 || tAxis.m_fYRadius == 0 ? false : true;
					}
					break;
				}
			}
		}

		internal void Render(SceneGL scene)
		{
			if(m_bVisible)
			{
				this.PrepareForRender();
				if(m_bCanRender)
				{
					OnBeforePaint();

					scene.Camera.m_vecSceneOffset = GetSceneOffset();
					scene.Camera.m_vecSceneDimensions = GetSceneDimensions(true);
					scene.Camera.Activate( m_View, true, true );
					scene.Camera.StoreProjection();
					scene.ActivateLightModel( m_LightModel );

					// Cleared before the passes run; the checks below read whatever value the
					// passes leave in it.
					scene.AlphaPassIsRequested = false;
                        
					// First polygon pass
					scene.ActivatePolygonRendering();
					MakeRenderPass( scene, RenderPass.PolygonPass );
					scene.DeactivatePolygonRendering();

					// Double Pass Alpha Blending Emulation
					if( scene.AlphaPassIsRequested && scene.EnableAntialiasing )
					{
						scene.ActivateAlphaRendering();
						MakeRenderPass( scene, RenderPass.AlphaPass );
						scene.DeactivateAlphaRendering();
					}

					// Line pass
					scene.ActivateLineRendering();
					MakeRenderPass( scene, RenderPass.LinePass );
					scene.DeactivateLineRendering();

					// Second alpha pass
					if( scene.AlphaPassIsRequested == true )
					{
						// Standard on demand or big faces alpha pass rendering
						if( scene.EnableAntialiasing == false || m_ChartControl.m_Settings.DoublePassBlending == true )										
						{
							scene.ActivateAlphaRendering();
							MakeRenderPass( scene, RenderPass.AlphaPass );
							scene.DeactivateAlphaRendering();															
						}
					}
				}
			}			
		}

		internal void Render2D(SceneGDI scene)
		{
			if(m_bVisible)
			{
				this.PrepareForRender();
				if(m_bCanRender)
				{
					OnBeforePaint();

					scene.Camera.m_vecSceneOffset = GetSceneOffset();
					// Wall widths are left out of the GDI box, matching the inner-only bounds used
					// for GDI in CalculateBeginEndCoordinates.
					scene.Camera.m_vecSceneDimensions = GetSceneDimensions(false);
					scene.Camera.Activate( m_View, true );

					// The model scale is copied from the camera after Activate, so the scene uses
					// the values the camera holds for this chart.
					scene.m_fModelScaleX = scene.Camera.m_fModelScaleX;
					scene.m_fModelScaleY = scene.Camera.m_fModelScaleY;
						
					// First polygon pass (SceneGDI only contains Polygon Pass)
					MakeRenderPass2D( scene, RenderPass.PolygonPass );
				}
			}			
		}

		internal void RenderTexts(SceneGL scene)
		{
			// PrepareForRender is not called here, so this depends on the m_bCanRender value left
			// by the preceding render call.
			if( m_bVisible && m_bCanRender)
			{
				MakeRenderPass( scene, RenderPass.TextPass );
  
				OnAfterPaint();								
			}
		}

		internal void RenderTexts2D(SceneGDI scene)
		{
			if( m_bVisible && m_bCanRender)
			{
				MakeRenderPass2D( scene, RenderPass.TextPass );
  
				OnAfterPaint();								
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual void SetParent( IRebindableParent parent )
		{
			// Only the parent link is stored; unlike UpdateBackpointers, the control and
			// collection links are not resolved.
			m_Parent = parent;
		}
		public bool ShowAxesEditor()
		{
			// Cancel leaves the axes unchanged; otherwise the edited collection replaces them
			// through the Axes setter, which rebinds it to this chart.
			using(AxisCollectionForm dlg = new AxisCollectionForm( true ))
			{
				dlg.m_CollectionIn = this.Axes;
				if(dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
					return false;
				this.Axes = (AxisCollection)dlg.m_CollectionOut;
				return true;
			}
		}
		public bool ShowSeriesEditor()
		{
			// Same pattern for series: cancel keeps the current collection, and acceptance goes
			// through the Series setter so back-pointers are rebound.
			using(SeriesCollectionForm dlg = new SeriesCollectionForm( true ))
			{
				dlg.m_CollectionIn = this.Series;
				if(dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
					return false;
				this.Series = (SeriesCollection)dlg.m_CollectionOut;
				return true;
			}
		}
		public bool ShowWallsEditor()
		{
			// Same pattern for walls, applied through the Walls setter.
			using(ChartWallCollectionForm dlg = new ChartWallCollectionForm( true ))
			{
				dlg.m_CollectionIn = this.Walls;
				if(dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
					return false;
				this.Walls = (ChartWallCollection)dlg.m_CollectionOut;
				return true;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void UpdateBackpointers( IRebindableParent parent )
		{
			// The parent must be non-null because it is dereferenced right away. Either resolved
			// link is null when no matching owner exists in the chain.
			m_Parent = parent;
			this.m_ChartControl = (ChartControlBase)m_Parent.ConvertTo( typeof(ChartControlBase) );
			this.m_ChartCollection = (ChartCollection)m_Parent.ConvertTo( typeof(ChartCollection) );

			ReflectorReplicator replicator = new ReflectorReplicator();
			replicator.UpdateBackpointers(this, this);
		}

		internal void UpdateControl()
		{
		}

		public ChartWall Wall(ChartWallType type)
		{
			// Walls are looked up by type in the wall collection.
			return m_Walls.GetWall(type);
		}

		[Category("Attributes")]
		[Description("Gives you access to the collection of chart axes")]
		[Editor( "Xceed.Chart.Core.AxisCollectionEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor) )]
		public AxisCollection Axes
		{
			get { return m_Axes; }
			set 
			{
				m_Axes = value; 
				// The new collection is rebound so its members can reach this chart and its
				// owners.
				m_Axes.UpdateBackpointers(this);
			}
		}
		[Browsable(false)]
		public int DataSourceIndex
		{
			get { return m_nDataSourceIndex; }
			// Stored without interpretation.
			set { m_nDataSourceIndex = value; }
		}
		[Category("Dimensions")]
		[DefaultValue(15f)]
		[Description("Controls the chart area depth in model units")]
		public float Depth
		{
			get { return m_fDepth; }
			set 
			{
				// Negative depths are clamped, e.g. -5 is stored as 0.
				if( value < 0.0f )
					value = 0.0f;
				m_fDepth = value; 
			}
		}
		[Category("General")]
		[Description("Specifies the index of the legend on which the chart information is displayed")]
		[DefaultValue(0)]
		public int DisplayOnLegend
		{
			get{ return m_nDisplayOnLegend; }
			set{ 
				// -1 is always accepted; other values must lie within the control's legend count,
				// which requires m_ChartControl to be bound, or an exception is thrown.
				if(value == -1)
				{
					m_nDisplayOnLegend = value;
				}
				else if(value < 0 || value >= m_ChartControl.m_Legends.Count)
				{
					throw new Exception("Invalid legend index");
				}
				else
				{
					m_nDisplayOnLegend = value;
				}
			}
		}
		[Category("Dimensions")]
		[DefaultValue(55f)]
		[Description("Controls the chart area height in model units")]
		public float Height
		{
			get { return m_fHeight; }
			set 
			{
				if( value < 0.0f )
					value = 0.0f;
				m_fHeight = value; 
			}
		}
		[Category("Attributes")]
		[Description("Gives you access to the LightModel controlling the chart scene lighting")]
		public LightModel LightModel
		{
			get { return m_LightModel; }
			set { m_LightModel = value; }
		}
		[Category("Margins")]
		[Description("Defines the strategy used to fit the chart into the chart area.")]
		[DefaultValue(0)]
		public MarginMode MarginMode
		{
			// Stored on the view, so replacing View also replaces this setting.
			get { return m_View.m_nMarginMode; }
			set 
			{ 
				m_View.m_nMarginMode = value;
			}
		}
		[Category("Margins")]
		[Description("Controls the margin rectangle of the chart")]
		[Editor( typeof(Xceed.Chart.GraphicsCore.RectangleEditor), typeof(System.Drawing.Design.UITypeEditor) )]
		public RectangleF Margins
		{
			// Read from and written to the view's margin rectangle.
			get { return m_View.GetMarginsRect(); }
			set 
			{ 
				m_View.SetMarginsRect( value );
			}
		}
		[Category("General")]
		[Description("Controls the name of the chart")]
		public string Name
		{
			get { return m_sName; }
			set 
			{ 
				m_sName = value; 
			}
		}
		[Category("General")]
		[Description("Controls the predefined chart style")]
		[DefaultValue(PredefinedChartStyle.Vertical)]
		public PredefinedChartStyle PredefinedChartStyle
		{
			get { return m_PredefinedChartStyle; }
			set 
			{ 
				// The setter reapplies projection, walls and axes even when the value is
				// unchanged, overwriting any custom projection on the view.
				m_PredefinedChartStyle = value;

				InitViewFromChartStyle();
				
				m_Walls.InitFromChartStyle(value);

				m_Axes.InitFromChartStyle(value);
			}
		}
		[Category("Attributes")]
		[Description("Gives you access to the Series of the Chart object")]
		[Editor( "Xceed.Chart.Core.SeriesCollectionEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor) )]
		public SeriesCollection Series
		{
			get { return m_Series; }
			set 
			{ 
				m_Series = value; 
				// Rebinding lets the new series resolve this chart through the parent chain.
				m_Series.UpdateBackpointers( this );
			}
		}
		[Category("Attributes")]
		[Description("Gives you access to the View controlling the view on the scene")]
		public View View
		{
			get { return m_View; }
			// Replaced without any back-pointer update, unlike Axes, Series and Walls.
			set { m_View = value; }
		}
		[Category("General")]
		[Description("Controls the visibility of the chart")]
		[DefaultValue(true)]
		public bool Visible
		{
			get { return m_bVisible; }
			set 
			{ 
				// A hidden chart skips preparation, every pass, both paint events and legend
				// filling.
				m_bVisible = value; 
			}
		}
		[Category("Attributes")]
		[Description("Gives you access to the collection of chart walls")]
		public ChartWallCollection Walls
		{
			get { return m_Walls; }
			set 
			{ 
				m_Walls = value;
				m_Walls.UpdateBackpointers(this);
			}
		}
		[Category("Dimensions")]
		[DefaultValue(70f)]
		[Description("Controls the width of the chart in model units")]
		public float Width
		{
			get { return m_fWidth; }
			set 
			{
				// Clamped to 0; a zero width also stops a pie chart from being drawn.
				if( value < 0.0f )
					value = 0.0f;
				m_fWidth = value; 
			}
		}

		/// <summary>
		/// Raised by the text pass, after BeforePaint and all geometry passes of the same chart.
		/// </summary>
		public event EventHandler AfterPaint;
		public event EventHandler BeforePaint;
	}

	///<summary>
	///Represents a collection of charts.  
	///</summary>
	
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[Editor( typeof(ChartCollectionEditor), typeof(System.Drawing.Design.UITypeEditor) )]
	public class ChartCollection : RebindableArrayList
	{
		/// <summary>
		/// An index into the list, 0 by default.
		/// </summary>
		int m_nActiveChart;
		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public ChartCollection() : base(typeof(Chart))
		{
			m_nActiveChart = 0;
		}

		public Chart Add()
		{
			// The chart is added first and then given the Vertical style, which initializes its
			// view, walls and axes.
			Chart newChart = new Chart();
			base.Add(newChart);
			newChart.PredefinedChartStyle = PredefinedChartStyle.Vertical;
			return newChart;
		}
		public Chart GetAt( int index )
		{
			return (Chart)base[index];
		}

		public int ActiveChart
		{
			get{ return m_nActiveChart; }
			set{ m_nActiveChart = value; }
		}

		new public Chart this[int index]
		{
			get { return (Chart)(base[index]); }
			set
			{
				// Null is rejected; an assigned chart is rebound with this collection as parent,
				// so its ConvertTo chain runs through the collection.
				if(value == null)
					throw new Exception("Cannot assign null values");
				else
				{
					base[index] = value;
					value.UpdateBackpointers(this);
				}
			}
		}
	}
}
