using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Core
{
	/// <summary>
	///	Encapsulates the common settings of the control.
	/// </summary>
	[Serializable]
	[ClassInterface (ClassInterfaceType.AutoDual)]
	[Editor (typeof (ObjectEditor), typeof (UITypeEditor))]
	public class Settings : System.Runtime.Serialization.ISerializable, ICloneable, IRebindable
	{
		/// <summary>
		///	Default constructor. Called by windows forms designer too.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public Settings()
		{
			m_nRenderDevice = RenderDevice.GDIPlus;
			m_nRenderSurface = TargetRenderSurface.Image;

			SetDefaultValues ();
		}

		/// <summary>
		///	Called during deserialization.
		/// </summary>
		public Settings (SerializationInfo info, StreamingContext context)
		{			
			m_nRenderSurface = (TargetRenderSurface) info.GetValue ("rsf", typeof (TargetRenderSurface));
			m_nRenderDevice = (RenderDevice) info.GetValue ("rdv", typeof (RenderDevice));
			m_bDoublePassBlending = info.GetBoolean ("dpb");
			m_fScale2DObjects = info.GetSingle ("s2o");
			m_bEnableJittering = info.GetBoolean ("ejt");
			m_nJitteringSteps = info.GetInt32 ("jts");
			m_fJitteringDeviation = info.GetSingle ("jtd");
			m_bEnableAntialiasing = info.GetBoolean ("eaa");
			m_bCacheSelectionRendering = info.GetBoolean ("csr");
			m_bRenderLargeBitmapsOnPortions = info.GetBoolean ("lbp");		
			// States saved before the flag was kept have no "tbg" and stay opaque.
			foreach (SerializationEntry entry in info)
				if (entry.Name == "tbg")
					m_bTransparentBackground = (bool) entry.Value;
		}

		/// <summary>
		///	Change the rendering device or the render surface for the control.
		/// </summary>
		internal void ChangeRenderSurface (bool bChangeDevice)
		{
			if (m_Control != null)
			{
				if (bChangeDevice)
				{
					m_Control.RecreateDevice ();
					// the control recreated the rendering device, so the backpointers
					// are not set anymore. Let's update them.
					m_Control.UpdateBackpointers (m_Control);
				}

				if (m_Control.m_OuterControl is Control)
					m_Control.InitDevice ((Control) m_Control.m_OuterControl);

				m_Control.Settings.SyncDeviceWithSettings ();
				m_Control.Refresh ();
			}
		}

		/// <summary>
		///	Clears all properties of the object. 
		/// </summary>
		internal void Clear ()
		{
			SetDefaultValues ();
			SyncDeviceWithSettings ();
		}
	
		/// <summary>
		/// Clears the backpointers in the object graph.
		///	Useful when the object graph is serialized or whne an object
		///	graph is replicated.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ClearBackpointers()
		{
			m_Parent = null;
			new ReflectorReplicator().ClearBackpointers (this);
		}
	

		/// <summary>
		///	Produces a copy of the object graph. Useful for creating backups.
		/// </summary>
		public object Clone()
		{
			ReflectorReplicator bkp = new ReflectorReplicator();
			return ((Settings) bkp.Replicate (this));
		}


		/// <summary>
		/// Create the objects which where not serialized.
		/// </summary>
		/// <remarks>
		///	This is called after an object has been replicated, or deserialized.
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void CreateNonSerializedObjects()
		{
			new ReflectorReplicator().CreateNonSerializedObjects (this);
		}
	
		/// <summary>
		///	Called during serialization.
		/// </summary>
		public void GetObjectData (System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
		{			
			info.AddValue ("rsf", m_nRenderSurface);
			info.AddValue ("rdv", m_nRenderDevice);
			info.AddValue ("dpb", m_bDoublePassBlending);
			info.AddValue ("s2o", m_fScale2DObjects);
			info.AddValue ("ejt", m_bEnableJittering);
			info.AddValue ("jts", m_nJitteringSteps);
			info.AddValue ("jtd", m_fJitteringDeviation);
			info.AddValue ("eaa", m_bEnableAntialiasing);
			info.AddValue ("csr", m_bCacheSelectionRendering);
			info.AddValue ("lbp", m_bRenderLargeBitmapsOnPortions);
			info.AddValue ("tbg", m_bTransparentBackground);
		}

		/// <summary>
		///	Gets the IRebindableParent owner of this collection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		/// <summary>
		///	Clears all properties of the object. 
		/// </summary>
		internal void SetDefaultValues ()
		{
			m_bDoublePassBlending = false;
			m_fScale2DObjects = 1;
			m_bEnableJittering = false;
			m_nJitteringSteps = 2;
			m_fJitteringDeviation = 1;
			m_bEnableAntialiasing = true;
			m_bCacheSelectionRendering = true;
			m_bRenderLargeBitmapsOnPortions = true;
		}

		/// <summary>
		///	Sets the IRebindableParent owner of this collection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void SetParent(IRebindableParent parent)
		{
			m_Parent = parent;
		}

		/// <summary>
		///	Synchronizes the settings of the object with the rendering device of the control.
		/// </summary>
		/// 
		internal void SyncDeviceWithSettings()
		{			
			GraphicsDeviceBase g = m_Control.m_ChartControlScene;
			
			g.Scale2DObjects = this.m_fScale2DObjects;
			g.EnableJittering = this.m_bEnableJittering;
			g.JitteringDeviation = this.m_fJitteringDeviation;
			g.JitteringSteps = this.m_nJitteringSteps;
			g.EnableAntialiasing = this.m_bEnableAntialiasing;
			g.CacheSelectionRendering = this.m_bCacheSelectionRendering;
			g.RenderLargeBitmapsOnPortions = this.m_bRenderLargeBitmapsOnPortions;
			g.TransparentBackground = this.m_bTransparentBackground;
		}
	
		/// <summary>
		///	Sets the IRebindableParent owner of this collection, updating the 
		///	back pointers on sub-objects.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void UpdateBackpointers (IRebindableParent parent)
		{
			m_Parent = parent;
			m_Control = (ChartControlBase) m_Parent.ConvertTo( typeof (ChartControlBase));
			new ReflectorReplicator().UpdateBackpointers( this, parent );
		}

		#region PUBLIC PROPERTIES

		/// <summary>
		///	Whether or not to cache the internal image map created by the control.
		/// </summary>
		[DefaultValue(true)]
		[Category("General")]
		[Description ("Whether or not to cache the internal image map created by the control.")]
		public bool CacheSelectionRendering
		{
			get { return m_bCacheSelectionRendering; }
			set
			{
				m_bCacheSelectionRendering = value;
				if (m_Control != null)
					m_Control.m_ChartControlScene.CacheSelectionRendering = value;
			}
		}

		public int DestinationFactor
		{ set {	if (m_Control != null) m_Control.m_ChartControlScene.m_nDestinationFactor = value; } }
		
		/// <summary>
		///	Whether or not to render antialiased lines in transparent polygons in a single pass.
		/// </summary>
		[DefaultValue(false)]
		[Category("General")]
		[Description ("Whether or not to render antialiased lines in transparent polygons in a single pass.")]
		public bool DoublePassBlending
		{
			get { return m_bDoublePassBlending; }
			set { m_bDoublePassBlending = value; }
		}
		
		/// <summary>
		///	Enables the antialising feature of the control. 
		/// </summary>
		[DefaultValue(true)]
		[Category("General")]
		[Description ("Enables the antialising feature of the control.")]
		public bool EnableAntialiasing
		{
			get { return m_bEnableAntialiasing; }
			set 
			{ 
				m_bEnableAntialiasing = value; 
				if (m_Control != null)
					m_Control.m_ChartControlScene.EnableAntialiasing = value;
			}
		}


		/// <summary>
		///	Enable the jittering (full scene antialiasing) feature of the control. 
		/// </summary>
		[DefaultValue(false)]
		[Category("General")]
		[Description ("Enable the jittering (full scene antialiasing) feature of the control.")]
		public bool EnableJittering
		{
			get { return m_bEnableJittering; }
			set 
			{ 
				m_bEnableJittering = value; 
				if (m_Control != null)
					m_Control.m_ChartControlScene.EnableJittering = value;
			}
		}

		/// <summary>
		///	The maximum deviation of the jittering samples from the original image in pixels. 
		/// </summary>
		[DefaultValue(1f)]
		[Category("General")]
		[Description ("The maximum deviation of the jittering samples from the original image in pixels. ")]
		public float JitteringDeviation
		{
			get { return m_fJitteringDeviation; }
			set 
			{ 
				m_fJitteringDeviation = value; 
				if (m_Control != null)
					m_Control.m_ChartControlScene.JitteringDeviation = value;
			}
		}

		/// <summary>
		///	The number of image samples rendered by the control to produce a jittered image. 
		/// </summary>
		[DefaultValue(2)]
		[Category("General")]
		[Description ("The number of image samples rendered by the control to produce a jittered image.")]
		public int JitteringSteps
		{
			get { return m_nJitteringSteps; }
			set 
			{ 
				m_nJitteringSteps = value; 
				if (m_nJitteringSteps < 1) m_nJitteringSteps = 1;
				if (m_nJitteringSteps > 16) m_nJitteringSteps = 16;
				if (m_Control != null)
					m_Control.m_ChartControlScene.JitteringSteps = m_nJitteringSteps;
			}
		}

		/// <summary>
		///	Controls the device used for rendering (GDI+ / OpenGL).
		/// </summary>
		[DefaultValue(RenderDevice.GDIPlus)]
		[Category("General")]
		[Description ("Controls the device used for rendering (GDI+ / OpenGL).")]
		public RenderDevice RenderDevice
		{
			set
			{
				if (m_nRenderDevice != value)
				{
					m_nRenderDevice = value;
					ChangeRenderSurface (true);
				}
			}
			get { return m_nRenderDevice; }
		}
		
		/// <summary>
		///	Instructs the control to render large bitmaps on smaller chunks in order to 
		/// minimize the memory footprint of the control.
		/// </summary>
		[DefaultValue(true)]
		[Category("General")]
		[Description ("Instructs the control to render large bitmaps on smaller chunks in order to minimize the memory footprint of the control.")]
		public bool				RenderLargeBitmapsOnPortions
		{
			get { return m_bRenderLargeBitmapsOnPortions; }
			set 
			{ 
				m_bRenderLargeBitmapsOnPortions = value; 
				if (m_Control != null) 
					m_Control.m_ChartControlScene.RenderLargeBitmapsOnPortions = value;
			}
		}
		
		/// <summary>
		///	Whether or not to render the chart to a bitmap or use a double buffer window.
		/// </summary>
		[DefaultValue(TargetRenderSurface.Image)]
		[Category("General")]
		[Description ("Whether or not to render the chart to a bitmap or use a double buffer window.")]
		public TargetRenderSurface RenderSurface
		{
			set
			{
				if (m_nRenderSurface != value)
				{
					m_nRenderSurface = value;
					ChangeRenderSurface (false);
				}
			}
			get { return m_nRenderSurface; }
		}

		/// <summary>
		///	An additional scale to the 2D objects of the chart.
		/// </summary>
		[Category("General")]
		[Description ("An additional scale to the 2D objects of the chart.")]
		[DefaultValue(1f)]
		public float Scale2DObjects
		{ 
			get { return m_fScale2DObjects; } 
			set
			{ 
				m_fScale2DObjects = value;
				if (m_Control != null)
					m_Control.m_ChartControlScene.Scale2DObjects = value;
			}
		}
		
		public int SourceFactor
		{ set { if (m_Control != null) m_Control.m_ChartControlScene.m_nSourceFactor = value; } }

		/// <summary>
		///	Controls the opacity of the background.
		/// </summary>
		[Category("General")]
		[Description ("Controls the opacity of the background.")]
		public bool				TransparentBackground
		{
			get { return m_bTransparentBackground; }
			set { if (m_bTransparentBackground != value) { m_bTransparentBackground = value; ChangeRenderSurface (false); } }
		}
	
		#endregion


		#region PROTECTED MEMBERS

		protected bool m_bCacheSelectionRendering;
		protected bool m_bDoublePassBlending;
		protected bool m_bEnableAntialiasing;
		protected bool m_bEnableJittering;
		protected bool m_bRenderLargeBitmapsOnPortions;
		protected bool m_bTransparentBackground;
		/// <summary>
		///	Reference to the control which owns this object.
		/// </summary>
		[NonSerialized]
		protected ChartControlBase m_Control;
		protected float m_fJitteringDeviation;
		protected float m_fScale2DObjects;
		protected int m_nJitteringSteps;
		protected RenderDevice m_nRenderDevice;
		protected TargetRenderSurface m_nRenderSurface;
		/// <summary>
		///	Object which owns this object.
		///	The backpointers are not serialized.
		/// </summary>
		[NonSerialized]
		protected IRebindableParent m_Parent;

		#endregion
	}
}
