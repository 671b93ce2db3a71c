/*
 * Implements a Windows Forms chart control that hands nearly every property and command to an
 * internal ChartControlBase. It also supplies a designer that adds context verbs and redirects
 * serializers for the control's collection properties, and a CodeDom serializer that appends an
 * AddDataSources call naming the form's data components. ChartControlState writes and reads seven
 * objects through a caller-supplied formatter, in a fixed order. Construction runs the license
 * check, sets defaults and subscribes to HandleCreated, then creates the base control and its
 * helpers. When the window handle appears, ChartControl_Load initializes the drawing device,
 * reattaches data binding events and pulls data from the sources.
 */
using System;
using System.Collections;
using System.CodeDom;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;


using Xceed.Chart.Core;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart
{
	/// <summary>
	/// The attributes bind the designer and the CodeDom serializer below to the control. The
	/// IFormControlCallback members (the FCC methods, GetChart, GetView, GetControlDimensions,
	/// OnViewChange, SetControlStyles) give the base control a way to reach back into this Control.
	/// </summary>
	[DesignerAttribute(typeof(ChartControlDesigner))]
	[DesignerSerializerAttribute(typeof(ChartControlSerializer), typeof(CodeDomSerializer))]
	[ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	[ToolboxBitmapAttribute( typeof(ChartControl) )]
	[ToolboxItemAttribute(true)]
	public class ChartControl : System.Windows.Forms.Control, IFormControlCallback
	{
		#region Construction/Destruction

		/// <summary>
		/// The public constructor always asks for the license check; InitControl still skips it
		/// while the license context is in design-time mode.
		/// </summary>
		public ChartControl() : base()
		{
			InitControl(true); 
		}

		/// <summary>
		/// This constructor lets internal callers turn the license check off entirely, for hosts
		/// where the design-time detection would give the wrong answer.
		/// </summary>
		internal ChartControl(bool bCheckLicense) : base()
		{
			InitControl(bCheckLicense); 
		}

		#endregion

		#region Accessor methods

		/// <summary>
		/// Background has no storage here; reads and writes go straight to the base control, as
		/// they do for Charts, Labels, Legends, Settings and Watermarks.
		/// </summary>
		[
		CategoryAttribute("Xceed Chart for .NET"),
		DescriptionAttribute("Chart background"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public Background Background
		{
			get
			{
				return m_BaseControl.Background;
			}

			set
			{
				m_BaseControl.Background = value;
			}
		}

		/// <summary>
		/// BackgroundImage is hidden from the property grid and passes through to Control
		/// unchanged.
		/// </summary>
		[
		BrowsableAttribute(false),
		]
		public override System.Drawing.Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
                base.BackgroundImage = value;
			}
		}

		[
		CategoryAttribute("Xceed Chart for .NET"),
		DescriptionAttribute("Charts collection - contains the charts displayed in the control canvas"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public ChartCollection Charts
		{
			get
			{
				return m_BaseControl.Charts;
			}
		
			set
			{
				m_BaseControl.Charts = value;
			}
		}

		[
		BrowsableAttribute(false),
		]
		public override Cursor Cursor
		{
			get
			{
				return base.Cursor;
			}
			set
			{
				base.Cursor = value;
			}
		}

		/// <summary>
		/// DataBindingManager is read-only and marked Content, so the designer writes out the
		/// manager's own properties instead of assigning a new instance.
		/// </summary>
		[
		DescriptionAttribute("Controls the database integration of the chart control"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		CategoryAttribute("Xceed Chart for .NET")
		]
		public DataBindingManager DataBindingManager
		{
			get
			{
				return m_BaseControl.DataBindingManager;
			}
		}

		/// <summary>
		/// m_ImageExport is built in InitControl around the base control and is hidden from code
		/// serialization.
		/// </summary>
		[
		CategoryAttribute("Xceed Chart for .NET"),
		DescriptionAttribute("Image export object - allows you to export chart images in various image formats."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public ImageExport ImageExport
		{
			get
			{
				return m_ImageExport;
			}
		}

		[
		DescriptionAttribute("Collection of interactivity operations - defines the way in which the control responds to user actions"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		CategoryAttribute("Xceed Chart for .NET"),
		]
		public InteractivityOperationsCollection InteractivityOperations
		{
			get
			{
                return m_BaseControl.InteractivityOperations;
			}
			// A null assignment is ignored, so the base control's interactivity collection is
			// never replaced by null and keeps its current contents.
			set
			{
                if(value != null)
                {
                    m_BaseControl.InteractivityOperations = value;
                }
			}
		}

		[
		CategoryAttribute("Xceed Chart for .NET"),
		DescriptionAttribute("Labels collection - contains the labels displayed in the control canvas"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public ChartLabelCollection Labels
		{
			get
			{
				return m_BaseControl.Labels;
			}
			set
			{
				m_BaseControl.Labels = value;
			}
		}

		[
		CategoryAttribute("Xceed Chart for .NET"),
		DescriptionAttribute("Legends collection - contains the legends displayed in the control canvas"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public LegendCollection Legends
		{
			get
			{
				return m_BaseControl.Legends;
			}
			set
			{
				m_BaseControl.Legends = value;
			}
		}

		/// <summary>
		/// Unlike most properties, the print manager is held in this class rather than in the base
		/// control, and the setter accepts any value, including null.
		/// </summary>
		[
		CategoryAttribute("Xceed Chart for .NET"),
		DescriptionAttribute("Build in print manager"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public PrintManager PrintManager
		{
			get
			{
				return m_PrintManager;
			}

			set
			{
				m_PrintManager = value;
			}
		}

		[
		CategoryAttribute("Xceed Chart for .NET"),
		DescriptionAttribute("Chart settings"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public Settings Settings
		{
			get
			{
				return m_BaseControl.Settings;
			}
			set
			{
				m_BaseControl.Settings = value;
			}
		}

		/// <summary>
		/// State exposes the ChartControlState that saves and restores the chart content as
		/// resources; it is hidden from both the grid and code serialization.
		/// </summary>
		[
		CategoryAttribute("Xceed Chart for .NET"),
		BrowsableAttribute(false),
		DescriptionAttribute("State of the chart control"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public ChartControlState State
		{
			get
			{
				return m_ControlState;
			}
		}

		[
		CategoryAttribute("Xceed Chart for .NET"),
		DescriptionAttribute("Watermarks collection - contains the watermarks displayed in the control canvas"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public WatermarkCollection Watermarks
		{
			get
			{
				return m_BaseControl.Watermarks;
			}
			set
			{
				m_BaseControl.Watermarks = value;
			}
		}

		[
		CategoryAttribute("Xceed Chart for .NET"),
		DescriptionAttribute("Shows the build - in chart wizard, which can help you build a chart based on a chart template"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Editor( typeof(Xceed.Chart.WizardEditor), typeof( System.Drawing.Design.UITypeEditor ) )
		]
		public ChartWizard Wizard
		{
			get
			{
				return m_Wizard;
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// After the base control clears its content, the interactivity operations are emptied as
		/// well, so Clear leaves both empty.
		/// </summary>
		public void Clear()
		{
			m_BaseControl.Clear();

            // Clear all the interactivity operations.
            this.m_BaseControl.InteractivityOperations.Clear();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		/// <summary>
		/// Returns the active chart only when ActiveChart is a valid index; for example, with 3
		/// charts, an ActiveChart of -1 or 3 yields null.
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never)
		]
		public virtual Object GetChart()
		{
			int nActive = m_BaseControl.Charts.ActiveChart;

			if( nActive >= 0 && nActive < m_BaseControl.Charts.Count )
			{
				return m_BaseControl.Charts[ nActive ];
			}

			return null;
		}
		
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never)
		]
		public virtual System.Drawing.Size GetControlDimensions()
		{
			// The size is built from the current Width and Height on each call.
			return new Size( Width, Height );
		}
		
		public System.Drawing.RectangleF GetControlViewport()
		{
			return m_BaseControl.GetControlViewport();
		}

		/// <summary>
		/// Uses the same bounds check as GetChart but returns the active chart's View, or null when
		/// the index is out of range.
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never)
		]
		public virtual Xceed.Chart.GraphicsCore.ViewBase GetView()
		{
			int nActive = m_BaseControl.Charts.ActiveChart;

			if( nActive >= 0 && nActive < m_BaseControl.Charts.Count )
			{
				return m_BaseControl.Charts[ nActive ].View;
			}

			return null;
		}

		/// <summary>
		/// The description starts out as the Scene element, so a point with no object under it, or
		/// a control with no scene yet, still reports Scene. Only when the scene finds an object
		/// carrying an event sink does that sink overwrite the description with the element's
		/// details.
		/// </summary>
		public HitTestResult HitTest( int x, int y )
		{
			GraphicsDeviceBase scene = m_BaseControl.m_ChartControlScene;

			ObjectDescription description = new ObjectDescription();
			description.m_nChartElement = ChartElement.Scene;

			if( scene != null )
			{
				EventSinkDescription sinkDescription = scene.GetSelectedObject( x, y );

				if(sinkDescription.ObjectEventSink != null)
				{
					sinkDescription.ObjectEventSink.GetObjectDescription(sinkDescription.ID, ref description);
					
				}
			}
			
			return new HitTestResult( ref description, m_BaseControl );
		}

		/// <summary>
		/// Each FCC method calls the Control base handler directly, so a caller holding the control
		/// as IFormControlCallback can raise the standard MouseDown, MouseMove and related events
		/// on this control.
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never)
		]
		public void OnMouseDownFCC(System.Windows.Forms.MouseEventArgs mouseEventArgs)
		{
			base.OnMouseDown(mouseEventArgs);
		}

		[
		EditorBrowsableAttribute(EditorBrowsableState.Never)
		]
		public void OnMouseEnterFCC(System.EventArgs eventArgs)
		{
			base.OnMouseEnter(eventArgs);
		}

		[
		EditorBrowsableAttribute(EditorBrowsableState.Never)
		]
		public void OnMouseHoverFCC(System.EventArgs eventArgs)
		{
			base.OnMouseHover(eventArgs);
		}

		[
		EditorBrowsableAttribute(EditorBrowsableState.Never)
		]
		public void OnMouseLeaveFCC(System.EventArgs eventArgs)
		{
			base.OnMouseLeave(eventArgs);
		}

		[
		EditorBrowsableAttribute(EditorBrowsableState.Never)
		]
		public void OnMouseMoveFCC(System.Windows.Forms.MouseEventArgs mouseEventArgs)
		{
			base.OnMouseMove(mouseEventArgs);
		}

		[
		EditorBrowsableAttribute(EditorBrowsableState.Never)
		]
		public void OnMouseUpFCC(System.Windows.Forms.MouseEventArgs mouseEventArgs)
		{
			base.OnMouseUp(mouseEventArgs);
		}

		[
		EditorBrowsableAttribute(EditorBrowsableState.Never)
		]
		public void OnMouseWheelFCC(System.Windows.Forms.MouseEventArgs mouseEventArgs)
		{
			base.OnMouseWheel(mouseEventArgs);
		}

		/// <summary>
		/// The standard background erase runs only when the scene's transparent flag is set;
		/// otherwise it is skipped.
		/// </summary>
		protected override void	OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
		{
			if(m_BaseControl.m_ChartControlScene.m_bTransparentBackground)
			{
				base.OnPaintBackground(e);
			}
		}

		[
		EditorBrowsableAttribute(EditorBrowsableState.Never)
		]
		public virtual void OnViewChange()
		{
			
			// ViewChange is raised only when at least one handler is attached, and it always
			// carries an empty EventArgs.
			if(ViewChange != null)
			{

				EventArgs e = new EventArgs();
				ViewChange(this, e);
			}
		}

		/// <summary>
		/// Dialog key handling is fully delegated; Control's own ProcessDialogKey is not called, so
		/// the base control's return value alone decides whether the key was consumed.
		/// </summary>
		protected override bool ProcessDialogKey(System.Windows.Forms.Keys keys)
		{
			return m_BaseControl.ProcessDialogKey( keys );
		}
		
		/// <summary>
		/// Refresh does not call Control.Refresh; redrawing is left entirely to the base control.
		/// </summary>
		public override void Refresh()
		{
			m_BaseControl.Refresh();
		}

		/// <summary>
		/// UpdateStyles applies the changed style flag to the existing window right away instead of
		/// waiting for the handle to be recreated.
		/// </summary>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never)
		]
		public void SetControlStyles(ControlStyles flag, bool value)
		{
			SetStyle(flag, value);
			UpdateStyles();
		}

		public bool ShowChartsEditor()
		{
			return m_BaseControl.ShowChartsEditor();
		}

		public bool ShowEditor()
		{
			return m_BaseControl.ShowEditor();
		}

        /// <summary>
        /// Opens a modal editor seeded with the current collection. Cancel returns false and
        /// changes nothing. Otherwise the output is cast with 'as'; if it is not an
        /// InteractivityOperationsCollection, the cast gives null, the setter ignores it, and the
        /// method still returns true. The using block disposes the form on both return paths.
        /// </summary>
        public bool ShowInteractivityOperationsEditor()
        {
            using (InteractivityOperationsCollectionForm interactivityOperationCollectionForm = new InteractivityOperationsCollectionForm( true ))
            {
				interactivityOperationCollectionForm.m_CollectionIn  = this.InteractivityOperations;
				
				if( interactivityOperationCollectionForm.ShowDialog() == DialogResult.Cancel )
					return false;
				
				this.InteractivityOperations = interactivityOperationCollectionForm.m_CollectionOut as InteractivityOperationsCollection;
            
                return true;
            }
        }

		public bool ShowLabelsEditor()
		{
			return m_BaseControl.ShowLabelsEditor();
		}

		public bool ShowLegendsEditor()
		{
			return m_BaseControl.ShowLegendsEditor();
		}

		public bool ShowSettingsEditor()
		{
			return m_BaseControl.ShowSettingsEditor();
		}

		public bool ShowWatermarksEditor()
		{
			return m_BaseControl.ShowWatermarksEditor();
		}

		/// <summary>
		/// Data is never pulled while the control is hosted in a designer.
		/// </summary>
		public void UpdateFromDataSources()
		{
            if( ! DesignMode )
            {
                m_BaseControl.DataBindingManager.UpdateChartControl();
            }
		}

		#endregion

		#region Private methods

		/// <summary>
		/// This handler is attached to HandleCreated, so it runs again whenever the window handle
		/// is recreated. The device is initialized before data is pulled so that the update has a
		/// surface to draw on.
		/// </summary>
		private void ChartControl_Load( object sender, System.EventArgs e )
		{
			m_BaseControl.InitDevice( this );

            // Now that we are sure everything is in place, re-attach chart indexed events.
            // Chart indexed events (for the chart indexed event sinks) are not serialized :
            // we have to reattach them manually once every objects are deserialized.
            m_BaseControl.DataBindingManager.ReAttachEvents();

			UpdateFromDataSources();
		}

        /// <summary>
        /// The steps run in a fixed order: default properties first, then the base control, and
        /// only then the helpers. ImageExport takes the base control directly, and
        /// ChartControlState copies control.m_BaseControl in its constructor, so creating any
        /// helper earlier would leave it holding null.
        /// </summary>
        private void InitControl( bool bCheckLicense )
        {
            // Usually, we don't want to check for license when control is used at design time.
            // We want to check for license when control is instanciated for runtime purpose.
            // Special cases (such as unit tests, control is separated out from its sibblings =>
            // licensing framework may falsely think that it is used in design mode) require that
            // we can disable manually the license verification process, so it can work for these
            // rare cases.

            if( bCheckLicense && ( LicenseManager.CurrentContext.UsageMode != LicenseUsageMode.Designtime ) )
            {
                Licenser.VerifyLicense();
            }

			InitializeComponent();

			m_BaseControl = new ChartControlBase( this );
			m_Wizard = new ChartWizard( this ); 
			m_PrintManager = new PrintManager( this );
			m_ControlState = new ChartControlState( this );
			m_ImageExport = new ImageExport( m_BaseControl );
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Sets the 280x220 default size and the system control back color. It also wires
		/// ChartControl_Load to handle creation, which is the only place that handler is attached.
		/// </summary>
		private void InitializeComponent()
		{
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Name = "ChartControl";
			this.Size = new System.Drawing.Size(280, 220);

			this.HandleCreated += new EventHandler(ChartControl_Load);
		}

		/// <summary>
		/// ViewChange is raised from OnViewChange with the control as sender.
		/// </summary>
		public event System.EventHandler ViewChange;

		#endregion

		#region Internal Fields

		/// <summary>
		/// m_BaseControl is internal so that ChartControlState, the designer's data binding verb
		/// and HitTest can reach the base control and its scene.
		/// </summary>
		internal ChartControlBase m_BaseControl;
		private ImageExport m_ImageExport;
		private PrintManager m_PrintManager;
		private ChartControlState m_ControlState;
		private ChartWizard m_Wizard;

		#endregion
	}

	/// <summary>
    /// Provides design - time support for the ChartControl control.
	/// </summary>
	internal class ChartControlDesigner : System.Windows.Forms.Design.ControlDesigner, IDesignerSerializationProvider
	{
		#region Construction/Destruction

		public ChartControlDesigner()
		{
			Licenser.Unlock();
		}

		#endregion
		#region Public methods

		/// <summary>
		/// This removes the serialization provider that Initialize registered, so the manager stops
		/// consulting this designer once it is gone. Both calls depend on the
		/// IDesignerSerializationManager service being available.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			IDesignerSerializationManager serializationManager = (IDesignerSerializationManager)GetService(typeof(IDesignerSerializationManager));

			if ( serializationManager != null )
			{
				serializationManager.RemoveSerializationProvider( this );

			}

			base.Dispose(disposing);
		}
		
		/// <summary>
		/// For the five collection types, the serializer is swapped only when the property being
		/// serialized is declared on a type this control derives from. In that case the manager is
		/// asked for the serializer of DummySerializableType instead. Collections on other
		/// components, and all other types, keep the serializer they were offered.
		/// </summary>
		public object GetSerializer( IDesignerSerializationManager manager, object currentSerializer, Type objectType, Type serializerType )
		{
			if( objectType == typeof( ChartCollection ) ||
				objectType == typeof( LegendCollection ) ||
				objectType == typeof( ChartLabelCollection ) ||
				objectType == typeof( WatermarkCollection ) ||
                objectType == typeof( InteractivityOperationsCollection ) )
			{
				PropertyDescriptor pd = manager.Context[ typeof( PropertyDescriptor ) ] as PropertyDescriptor;
				if( pd != null && ( pd.ComponentType.IsAssignableFrom( base.Component.GetType() ) ) )
					return manager.GetSerializer( typeof( DummySerializableType ), serializerType );
			}

			return currentSerializer;
		}

		/// <summary>
		/// Registering the provider after base initialization means GetSerializer is consulted for
		/// every object the designer host serializes while this designer is alive.
		/// </summary>
		public override void Initialize( IComponent component )
		{
			base.Initialize( component );

			IDesignerSerializationManager serializationManager = (IDesignerSerializationManager)GetService(typeof(IDesignerSerializationManager));

			if ( serializationManager != null )
			{
				serializationManager.AddSerializationProvider( this );

			}
		}

		#region Verbs event handlers

		/// <summary>
		/// Clears and repaints, then reports a change on the State property so the designer host
		/// treats the control as modified.
		/// </summary>
		public void OnClearVerb(object sender, EventArgs e)
		{
			ChartControl chart = (ChartControl)Control;
			chart.Clear();
			chart.Refresh();
			PropertyDescriptor newChart = TypeDescriptor.GetProperties(Component).Find("State", true);
			RaiseComponentChanged(newChart, null, chart.State);
		}

		/// <summary>
		/// This handler only repaints, and no subscription to it appears in this class.
		/// </summary>
		public void OnComponentChanged (object sender, ComponentChangedEventArgs ce)
		{
			ChartControl chart = (ChartControl)Control;
			chart.Refresh();
		}


		/// <summary>
		/// A fresh PrintManager is built for the dialog, so settings held on the control's own
		/// PrintManager property are not used here.
		/// </summary>
		public void OnPrintPreviewVerb( object sender, EventArgs eventArgs)
		{
			ChartControl chart = (ChartControl)Control;
			PrintManager pm = new PrintManager(chart);
			pm.ShowDialog();
		}

		public void OnShowChartEditor( object sender, EventArgs e )
		{
			ChartControl chart = (ChartControl)Control;
			chart.ShowEditor();
			PropertyDescriptor newChart = TypeDescriptor.GetProperties(Component).Find("State", true);

            RaiseComponentChanged( newChart, null, chart.State );
		}

		/// <summary>
		/// The data binding wizard gets the base control and the component's site, and it is
		/// disposed once the modal dialog closes. The change is reported against the Charts
		/// property, with State passed as the new value.
		/// </summary>
		public void OnShowDBDialog( object sender, EventArgs eventArgs )
		{
			ChartControl chart = (ChartControl)Component;
			DataBindingWizardForm dlg = new DataBindingWizardForm(chart.m_BaseControl, Component.Site);
			
			dlg.ShowDialog();
			dlg.Dispose();
			PropertyDescriptor newChart = TypeDescriptor.GetProperties(Component).Find("Charts", true);

			RaiseComponentChanged(newChart, null, chart.State);
		}

		public void OnShowExportDialog( object sender, EventArgs eventArgs )
		{
			ChartControl chart = (ChartControl)Control;
			chart.ImageExport.ShowDialog();
			PropertyDescriptor newChart = TypeDescriptor.GetProperties(Component).Find("State", true);

            RaiseComponentChanged(newChart, null, chart.State);
		}

		public void OnShowWizardVerb( object sender, EventArgs e )
		{
            ChartControl chart = ( ChartControl )Control;
            chart.Wizard.ShowDialog();

            PropertyDescriptor newChart = TypeDescriptor.GetProperties( Component ).Find( "State", true );
            RaiseComponentChanged( newChart, null, chart.State );
		}

		#endregion

		#endregion

		#region Properties

		/// <summary>
		/// A new verb collection is built on every read, and the verbs appear in the order they are
		/// added.
		/// </summary>
		public override DesignerVerbCollection Verbs 
		{
			get 
			{
				DesignerVerbCollection chartVerbs = new DesignerVerbCollection();

				EventHandler handler;
				DesignerVerb verb;

				handler = new EventHandler( OnShowWizardVerb );
				verb = new DesignerVerb( "Chart Wizard...", handler );
				chartVerbs.Add(verb);

				handler = new EventHandler( OnShowChartEditor );
				verb = new DesignerVerb( "Chart Editor...", handler );
				chartVerbs.Add(verb);

				handler = new EventHandler(OnClearVerb);
				verb = new DesignerVerb("Clear Chart Control", handler);
				chartVerbs.Add(verb);

				handler = new EventHandler( OnPrintPreviewVerb );
				verb = new DesignerVerb( "Print...", handler );
				chartVerbs.Add(verb);

				handler = new EventHandler( OnShowExportDialog );
				verb = new DesignerVerb( "Image Export Dialog...", handler );
				chartVerbs.Add(verb);

				handler = new EventHandler( OnShowDBDialog );
				verb = new DesignerVerb( "DataBinding Wizard...", handler );
				chartVerbs.Add( verb );

				return chartVerbs; 
			}
		}

		#endregion

		#region Internal Structures

		/// <summary>
		/// The type has no members; it serves only as the key passed to manager.GetSerializer when
		/// a collection's serializer is redirected.
		/// </summary>
		[Serializable]
		public class DummySerializableType
		{
			public DummySerializableType()
			{
			}
		}

		#endregion
	}

    /// <summary>
    /// Custom serialization classs for the ChartControl control.
    /// </summary>
    internal class ChartControlSerializer : CodeDomSerializer
    {
        #region Public methods

        /// <summary>
        /// Deserialization is handled entirely by the serializer registered for Control, the base
        /// type of ChartControl.
        /// </summary>
        public override object Deserialize( IDesignerSerializationManager manager, object codeDomObject )
        {
            CodeDomSerializer baseClassSerializer = ( CodeDomSerializer )manager.GetSerializer( typeof( ChartControl ).BaseType, typeof( CodeDomSerializer ) );
            return baseClassSerializer.Deserialize( manager, codeDomObject );
        }

        /// <summary>
        /// The Control serializer produces the statements first. If it returns a statement
        /// collection and the control can be referenced, one more statement is appended for a form
        /// with any data components. For example, with dataSet1 and dataAdapter1 on the form, it
        /// adds a call like chartControl1.DataBindingManager.AddDataSources(new object[] {
        /// dataSet1, dataAdapter1 }). With no data components, the output is unchanged.
        /// </summary>
        public override object Serialize( IDesignerSerializationManager manager, object value )
        {
            object codeObject = ( ( CodeDomSerializer )manager.GetSerializer( typeof( ChartControl ).BaseType, typeof( CodeDomSerializer ) ) ).Serialize( manager, value );

            if( codeObject is CodeStatementCollection )
            {
                CodeStatementCollection statements = ( CodeStatementCollection )codeObject;

                CodeExpression expression = SerializeToReferenceExpression( manager, value );

                // We have a problem to serialize the expression -> Base Class Serialization should
                // have told us about it.
                if( expression == null )
                    return codeObject;

                CodePropertyReferenceExpression cpr = new CodePropertyReferenceExpression( expression, "DataBindingManager" );
                if( cpr != null )
                {
                    CodeExpression[] ces = GetDataSources( value as Control );

                    if( ces.Length > 0 )
                    {
                        CodeExpression[] paramArr = { new CodeArrayCreateExpression( typeof( object ), ces ) };
                        CodeMethodInvokeExpression cmi = new CodeMethodInvokeExpression( cpr, "AddDataSources", paramArr );
                        statements.Add( cmi );
                    }
                }
            }
            return codeObject;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Scans every component in the site's container, so the control must be sited in a
        /// container, as it is at design time. DataSet objects and any DbDataAdapter subclass are
        /// collected as variable references named after their site names, in the container's
        /// enumeration order.
        /// </summary>
        CodeExpression[] GetDataSources( Control control )
        {
            ArrayList arr = new ArrayList();
            foreach( IComponent c in control.Site.Container.Components )
            {
                if( c is System.Data.DataSet || c is System.Data.Common.DbDataAdapter )
                {
                    arr.Add( new CodeVariableReferenceExpression( c.Site.Name ) );
                }
            }

            return ( CodeExpression[] )arr.ToArray( typeof( CodeExpression ) );
        }

        #endregion
    }

	/// <summary>
    /// ChartControl state object - replaces the old SVP file format.
    /// V2.1 (and preceding versions) : by default, the ChartControl was serializing its entire state
    /// as a single object ("SVP" file format).
    /// V2.2 : we let the Visual Studio code generator deciding how to serialize the ChartControl
    /// control. We now serialize the control state as a set of managed resources, individually
    /// serialized with a user provided formatter (which can be a Binary or a SOAP one).
	/// </summary>
	[ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	public class ChartControlState : ChartControlStateBase
	{
		#region Construction/Destruction

        /// <summary>
        /// Only the base control is kept, so the control's m_BaseControl must already be assigned
        /// when this runs.
        /// </summary>
        internal ChartControlState( ChartControl control )
        {
            m_BaseControl = control.m_BaseControl;
        }

		#endregion

		#region Public methods

        /// <summary>
        /// Invoked when the deserialization process is starting (at run-time).
        /// </summary>
        /// <param name="formatter">The formatter which serialized the managed resources.</param>
        /// <param name="stream">The stream to deserialize managed resources from.</param>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never)
		]
		public override void OnLoadFromStream( System.Runtime.Serialization.IFormatter formatter, System.IO.Stream stream )
        {
            // Objects are read back in exactly the order OnSaveToStream writes them; reordering
            // either method makes the casts fail. The interactivity collection must remain the
            // last object, so that a stream holding only the first six still loads them before the
            // guarded read.
            m_BaseControl.Charts = ( ChartCollection )formatter.Deserialize( stream );
            m_BaseControl.Legends = ( LegendCollection )formatter.Deserialize( stream );
            m_BaseControl.Labels = ( ChartLabelCollection )formatter.Deserialize( stream );
            m_BaseControl.Watermarks = ( WatermarkCollection )formatter.Deserialize( stream );
            m_BaseControl.Background = ( Background )formatter.Deserialize( stream );
            m_BaseControl.Settings = ( Settings )formatter.Deserialize( stream );

            try
            {
                m_BaseControl.InteractivityOperations = ( InteractivityOperationsCollection )formatter.Deserialize( stream );
            }
            catch( System.Runtime.Serialization.SerializationException )
            {
                // This is a v2.1 chart control -> we don't have any interactivity operations to
                // deserialize, clear our interacvitiy operations collection.
                m_BaseControl.InteractivityOperations.Clear();
            }
		}

        /// <summary>
        /// Invoked when the serialization process is starting (at design-time).
        /// </summary>
        /// <param name="formatter">The formatter to serialize managed resources into.</param>
        /// <param name="stream">The stream to serialize managed resources to.</param>
		[
		EditorBrowsableAttribute(EditorBrowsableState.Never)
		]
		public override void OnSaveToStream( System.Runtime.Serialization.IFormatter formatter, System.IO.Stream stream )
		{
			// The write order here is the contract that OnLoadFromStream depends on: charts,
			// legends, labels, watermarks, background, settings, then interactivity operations.
			formatter.Serialize( stream, m_BaseControl.Charts );
            formatter.Serialize( stream, m_BaseControl.Legends );
            formatter.Serialize( stream, m_BaseControl.Labels );
            formatter.Serialize( stream, m_BaseControl.Watermarks );
            formatter.Serialize( stream, m_BaseControl.Background );
            formatter.Serialize( stream, m_BaseControl.Settings );
            formatter.Serialize( stream, m_BaseControl.InteractivityOperations );
		}

		#endregion

		#region Internal Fields

		internal ChartControlBase m_BaseControl;

		#endregion
	}
	
	/// <summary>
	/// A plain bag of axis options; until they are assigned, the flags are false, the title and
	/// font are null, the color is Color.Empty and both indexes are 0.
	/// </summary>
	[ClassInterfaceAttribute(ClassInterfaceType.AutoDual)]
	internal class AxisWizardOptions
	{
		internal bool m_bNumericScale = false;
		internal bool m_bShowAxis = false;
        internal string m_sAxisTitle = null;
        internal Font m_TitleFont = null;
        internal Color m_TitleColor;
        internal int m_nLayoutIndex;
        internal int m_nFormattingIndex;
	}
}
