/*
 * Holds a chart control's data (charts, legends, labels, watermarks, background, settings and
 * interactivity operations) together with the scene that renders it. The constructor builds every
 * part and creates a GDI or OpenGL scene from the settings. It then rebinds back pointers and
 * seeds one chart and one legend. Property setters ignore null, swap in the new object, rebuild
 * its non-serialized parts, point it back to this control and refresh the scene. The Show*Editor
 * methods run modal dialogs and feed a confirmed result through those setters, and InitDevice must
 * follow scene creation to size the surface to a host control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Xceed.Chart.Standard;

using Xceed.Chart.Utilities;

using GraphicsDeviceBase		    = Xceed.Chart.GraphicsCore.GraphicsDeviceBase;
using GraphicsGDI			          = Xceed.Chart.Graphics2D.PreviewSceneGDI;
using GraphicsOGL			          = Xceed.Chart.GraphicsGL.GLPreviewScene;
using RenderDevice			        = Xceed.Chart.GraphicsCore.RenderDevice;
using TargetRenderSurface     = Xceed.Chart.GraphicsCore.TargetRenderSurface;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	// ***************************************
	// * class ChartControlBase              *
	// ***************************************
	/// <summary>
	/// basic (faster) implementation of the chart control
	/// separate control, separate form
	/// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
	public class ChartControlBase : IBaseControl, IRebindableParent, IRebindable, IDisposable
	{
		// *** Data ***
		internal    Background                      m_Background;
    /// <summary>
    /// Rendering scene, replaced by RecreateDevice and set to null by Dispose; Refresh,
    /// ProcessDialogKey, InitDevice and most setters dereference it without a check.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public GraphicsDeviceBase           m_ChartControlScene;
		[NonSerialized()]
    internal    DataBindingManager              m_DataBindingManager;
		internal    ChartCollection                 m_Charts;
		internal    InteractivityOperationsCollection m_InteractivityOperations;
		internal    ChartLabelCollection            m_Labels;
		internal    LegendCollection                m_Legends;
		/// <summary>
		/// The enclosing component, or null; it decides whether interactivity operations exist at
		/// all.
		/// </summary>
		internal    IComponent                      m_OuterControl;
		internal    Settings                        m_Settings;
		internal    WatermarkCollection             m_Watermarks;

		// *** Constructors ***
	  [EditorBrowsable(EditorBrowsableState.Never)]
    public ChartControlBase (IComponent outerControl)
		{
			// *** the component (if any) that encloses this instance
			m_OuterControl = outerControl;

			m_Charts                   = new ChartCollection();
			m_Legends                  = new LegendCollection();
			m_Labels                   = new ChartLabelCollection();
			m_Watermarks               = new WatermarkCollection();
			m_Background               = new Background();
			m_Settings                 = new Settings();
			// Only a control with an enclosing component gets interactivity operations; otherwise
			// the field stays null and RecreateDevice hands that null to the scene.
			if( outerControl != null )
			{
				m_InteractivityOperations  = new InteractivityOperationsCollection();
			}
			else
			{
				m_InteractivityOperations  = null;				
			}
			
			// ************
			// recreate device: depends on m_Settings
			RecreateDevice();
			CreateNonSerializedObjects();
			// Runs after the scene exists, so a rebindable scene is pointed at this control as
			// well.
			UpdateBackpointers(this);

			// ************
			// *** just to have at least one element in the arrays
			//    we really need it because our editors always edit
			//    an object of the data --> if the data is empty then
			//    even AFTER init, we can not give that obj to our editor!
			m_Charts.Add();
			m_Legends.Add();
			m_DataBindingManager = new DataBindingManager( this );
		}

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public virtual bool CanConvertTo(Type parentType)
		{
			// True for this object's own type or any type it derives from or implements, for
			// IBaseControl, and for GraphicsDeviceBase only while a scene exists; ConvertTo
			// answers the same cases.
			return (
					parentType.IsInstanceOfType(this) ||
          (parentType == typeof(IBaseControl)) ||
					(parentType == typeof(GraphicsDeviceBase) && m_ChartControlScene != null));
		}

		// *** Public Methods
		/// <summary>
		/// clears the control (releases current resources)
		/// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void Clear()
		{
			// first clear the child objects
			m_Legends.Clear();
			m_Charts.Clear();
			// Reset to 0 so the index points at the chart added below rather than a position in
			// the cleared list.
			m_Charts.ActiveChart = 0;
			m_Labels.Clear();
			m_Watermarks.Clear();
			m_Background.FillEffect.SetSolidColor(Color.White);
			m_Background.FrameType = FrameType.StandardFrame;
			m_Background.StandardFrame.SetPredefinedFrameStyle(
				PredefinedStandardFrame.None);
			m_Settings.Clear();
			// then create back defaults for new chart
			m_Charts.Add();
			m_Legends.Add();
		}

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public virtual void ClearBackpointers()
		{
			new ReflectorReplicator().ClearBackpointers(this);
		}

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public virtual object ConvertTo(Type parentType)
		{
			if (parentType.IsInstanceOfType(this))
			{ return this; }

      if (parentType == typeof(IBaseControl))
			{ return this; }

			if (parentType == typeof(GraphicsDeviceBase)) 
			{ return m_ChartControlScene; }

			// Types that match no case return a boxed false, not null, so CanConvertTo should be
			// checked first; the GraphicsDeviceBase case returns the scene even if Dispose has
			// cleared it.
			return false;
		}

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public virtual void CreateNonSerializedObjects()
		{
			new ReflectorReplicator().CreateNonSerializedObjects(this);
		}

    [EditorBrowsable(EditorBrowsableState.Never)]
    public GraphicsDeviceBase CreatePreviewDevice()
		{
			return CreatePreviewDevice(m_Settings.RenderDevice);
		}

    /// <summary>
    /// GL selects the OpenGL preview scene and every other device value gets the GDI one; these
    /// preview devices are new objects, separate from m_ChartControlScene.
    /// </summary>
    internal static GraphicsDeviceBase CreatePreviewDevice(RenderDevice devType)
		{
			if( devType == RenderDevice.GL)
			{
				return CreatePreviewDeviceGL();
			}
			return CreatePreviewDeviceGDI();
		}

    private static GraphicsDeviceBase CreatePreviewDeviceGDI()
		{
			return new GraphicsGDI();
		}

    private static GraphicsDeviceBase CreatePreviewDeviceGL()
		{
			return new GraphicsOGL();
		}

		private void CreateSceneGDI()
		{
      m_ChartControlScene = new SceneGDI();
		}

		private void CreateSceneGL()
		{
      m_ChartControlScene = new SceneGL();
		}

		/// <summary>
		/// Disposes only the scene; the collections stay usable, and a second call does nothing
		/// because the field is cleared.
		/// </summary>
		public void Dispose()
		{
			if( m_ChartControlScene != null )
			{
				m_ChartControlScene.Dispose();
				m_ChartControlScene = null;
			}
		}

    /// <summary>
    /// calculate the best viewport according to control size and margin
    /// </summary>
    public RectangleF GetControlViewport()
    {
      // With no scene or no render surface yet, an empty rectangle is returned.
      if( m_ChartControlScene == null || m_ChartControlScene.m_RenderSurface == null )
        return new RectangleF();

      Size sz = m_ChartControlScene.m_RenderSurface.SurfaceDimensions;
      RectangleF m = m_ChartControlScene.m_CameraViewportMargin;

      // Because m is a RectangleF, m.Right is X+Width and m.Bottom is Y+Height: a margin of X 10,
      // Y 5, Width 20, Height 15 on a 400x300 surface gives sums 40 and 25, so the result is (10,
      // 5, 360, 275). The sums are truncated to int before subtracting.
      RectangleF rect = new RectangleF(
        m.Left,
        m.Top,
        sz.Width - (int)(m.Left + m.Right),
        sz.Height - (int)(m.Top + m.Bottom ));

      return rect;
    }

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public virtual IRebindableParent GetParent()
		{ return null; }

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public void InitDevice(Control ctrl)
		{
			// bAA is true only when the render surface is an on-screen window.
			bool	bAA = m_Settings.RenderSurface == TargetRenderSurface.OnScreenWindow;

      // RecreateDevice builds a fresh scene without calling Init, so a recreated scene needs this
      // call again; the surface takes the host control's current client size.
      m_ChartControlScene.Init( bAA, ctrl, ctrl.ClientSize, 32, m_Settings.TransparentBackground );
		}

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public bool ProcessDialogKey(Keys keys)
		{
			// Forwards the key to the operations the scene received from RecreateDevice or the
			// InteractivityOperations setter.
			return m_ChartControlScene.m_InteractivityOperations.ProcessDialogKey(keys);
		}

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public void RecreateDevice ()
		{			
			// The old scene is disposed before its replacement is created, so two scenes never
			// hold resources at once.
			if( m_ChartControlScene != null )
			{
				m_ChartControlScene.Dispose();
        m_ChartControlScene = null;
			}

			// create device
			if( m_Settings.RenderDevice == RenderDevice.GL )
      {
        CreateSceneGL();
      }
			else
			{
        CreateSceneGDI();
			}
			// A brand-new scene has no operations of its own, so the current collection is handed
			// over each time.
			m_ChartControlScene.m_InteractivityOperations = m_InteractivityOperations;
		}

    public void Refresh()
    {
      m_ChartControlScene.Refresh();
    }

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public virtual void SetParent(IRebindableParent parent)
		{ }

		/// <summary>
		/// shows the chart collection editor: adds, deletes charts,
		/// does create, destroy of charts; sets active chart
		/// </summary>
		public bool ShowChartsEditor()
		{
			// Cancel leaves Charts untouched and returns false; on OK the result goes through the
			// Charts setter, which rebinds it and refreshes the scene. The labels, legends and
			// watermarks editors below follow the same pattern.
			using (ChartCollectionForm	csf = new ChartCollectionForm(true))
			{
				csf.m_CollectionIn = Charts;

				if (csf.ShowDialog() == DialogResult.Cancel)
				{ return false; }

				Charts =(ChartCollection)csf.m_CollectionOut;
				return true;
			}
		}

		/// <summary>
		/// shows the chart control editor: used to set layout,
		/// shadow, border and background settings
		/// </summary>
		public bool ShowEditor()
		{
			using (ChartControlEditor ccf = new ChartControlEditor())
			{
				// The editor works on this control directly, so nothing is copied back; the result
				// only reports whether the dialog was confirmed.
				ccf.m_ChartControl = this;

				if(ccf.ShowDialog() == DialogResult.Cancel)
				{ return false; }

				return true;
			}
		} // ShowEditor()

		/// <summary>
		/// shows the chart labels collection editor: adds, deletes labels,
		/// moves labels
		/// </summary>
		public bool ShowLabelsEditor()
		{
			using (ChartLabelCollectionForm	lsf = new ChartLabelCollectionForm(true))
			{
				lsf.m_CollectionIn = Labels;

				if (lsf.ShowDialog() == DialogResult.Cancel)
				{ return false; }

				Labels = (ChartLabelCollection)lsf.m_CollectionOut;
				return true;
			}
		}

		/// <summary>
		/// shows the legends collection editor: adds, deletes legends
		/// </summary>
		public bool ShowLegendsEditor()
		{
			using (LegendCollectionForm	lsf = new LegendCollectionForm(true))
			{
				lsf.m_CollectionIn = Legends;

				if (lsf.ShowDialog() == DialogResult.Cancel)
				{ return false; }

				Legends = (LegendCollection)lsf.m_CollectionOut;
				return true;
			}
		}

		/// <summary>
		/// shows the settings collection editor
		/// </summary>
		public bool ShowSettingsEditor()
		{
			using (ObjectForm	sf = new ObjectForm(true))
			{
				sf.m_ObjectIn = this.Settings;

				if (sf.ShowDialog() == DialogResult.Cancel)
				{ return false; }

				// Going through the Settings setter lets it compare the old and new devices and
				// switch the render surface if needed.
				this.Settings = (Settings)sf.m_ObjectOut;
				return true;
			}
		}

		/// <summary>
		/// shows the watermarks editor
		/// </summary>
		public bool ShowWatermarksEditor()
		{
			using (WatermarkCollectionForm	wsf = new WatermarkCollectionForm(true))
			{
				wsf.m_CollectionIn = Watermarks;

				if (wsf.ShowDialog() == DialogResult.Cancel)
				{ return false; }

				Watermarks = (WatermarkCollection)wsf.m_CollectionOut;
				return true;
			}
		}

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public virtual void UpdateBackpointers(IRebindableParent parent)
		{
			// Rebinds child objects to this control by reflection, then rebinds the scene too when
			// it implements IRebindable.
			new ReflectorReplicator().UpdateBackpointers(this, this);
      IRebindable rb = m_ChartControlScene as IRebindable;
      if (rb != null)
        rb.UpdateBackpointers(this);
    }


		// *** Properties

		/// <summary>
		/// property Background
		/// </summary>
		public Background Background
		{
			get { return m_Background; }
			set
			{
				// A null value is ignored and the current background kept.
				if (value != null)
				{
					m_Background = value;
					m_Background.UpdateBackpointers(this);
					m_ChartControlScene.Refresh();
				}
			}
		}

		/// <summary>
		/// property Charts
		/// </summary>
		public ChartCollection Charts
		{
			get { return m_Charts; }
			set
			{
				if( value != null )
				{
					m_Charts = value;
					// Non-serialized parts are rebuilt before back pointers are set, and the scene
					// is refreshed last so it draws the new charts.
					m_Charts.CreateNonSerializedObjects();
          m_Charts.UpdateBackpointers(this);
					m_ChartControlScene.Refresh();
				}
			}
		}

		/// <summary>
		/// property DataBindingManager
		/// </summary>
    public DataBindingManager DataBindingManager
		{ get { return m_DataBindingManager; } }

		/// <summary>
		/// property InteractivityOperations
		/// </summary>
    public InteractivityOperationsCollection InteractivityOperations
		{
			get { return m_InteractivityOperations; }
			set
			{
				if (value != null )
				{
					// The old operations are unbound before being replaced, and the scene is given
					// the new collection so key handling follows it.
					if (m_InteractivityOperations!=null)
						m_InteractivityOperations.ClearBackpointers();
					m_InteractivityOperations = value;
					if (m_InteractivityOperations!=null)
						m_InteractivityOperations.UpdateBackpointers(this);
					if (m_ChartControlScene!=null)
						m_ChartControlScene.m_InteractivityOperations = m_InteractivityOperations;
				}
			}
		}

		/// <summary>
		/// property Labels
		/// </summary>
		public ChartLabelCollection Labels
		{
			get { return m_Labels; }
			set
			{
				if (value != null)
				{
					m_Labels = value;
					m_Labels.CreateNonSerializedObjects();
					m_Labels.UpdateBackpointers(this);
					m_ChartControlScene.Refresh();
				}
			}
		}

		/// <summary>
		/// property Legends
		/// </summary>
		public LegendCollection Legends
		{
			get { return m_Legends; }
			set
			{
				if (value != null)
				{
					// The outgoing legends are unbound before the new collection takes their
					// place.
					m_Legends.ClearBackpointers();
					m_Legends = value;
					m_Legends.CreateNonSerializedObjects();
					m_Legends.UpdateBackpointers(this);
					m_ChartControlScene.Refresh();
				}
          }
		}

		/// <summary>
		/// property Settings
		/// </summary>
    public Settings Settings
		{
			get { return m_Settings; }
			set
			{
				if( value != null )
				{
					// *** important: check if the device/control changed
					//     if so the scene must be recreated/updated as well
					bool	    bDeviceChanged = 
						m_Settings.RenderDevice != value.RenderDevice;
					bool	    bControlChanged =
						(m_Settings.RenderSurface != value.RenderSurface) ||
						(m_Settings.TransparentBackground != value.TransparentBackground);
					
					// *** now really change to new setting
					m_Settings = value;
					m_Settings.CreateNonSerializedObjects();
					m_Settings.UpdateBackpointers(this);

          if( bDeviceChanged || bControlChanged )
          {
            m_Settings.ChangeRenderSurface(bDeviceChanged);
          }

					// ***
          m_Settings.SyncDeviceWithSettings();
				}
			}
		}

		/// <summary>
		/// property Watermarks
		/// </summary>
		public WatermarkCollection Watermarks
		{
			get { return m_Watermarks; }
			set
			{
				if (value != null)
				{
					m_Watermarks = value;
					m_Watermarks.CreateNonSerializedObjects();
					m_Watermarks.UpdateBackpointers(this);
					m_ChartControlScene.Refresh();
				}
			}
		}
	} // class class ChartControlBase
} // namespace Xceed.Chart.Core
