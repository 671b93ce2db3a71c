/*
 * Implements a toolbar control that drives a ChartControl. The constructor builds one shared
 * button object per toolbar command, along with the popup menus. UpdateButtonsFromConfig then
 * copies the ordered ids in ButtonsConfig onto the visible toolbar. Clicks flow from
 * ToolBar_ButtonClick into the virtual OnToolbarButtonClicked, which finds the button by
 * reference, changes the active chart, the background or the render settings, and reports whether
 * a repaint is needed. Drop-downs go through OnToolbarButtonDropDown, and popup item clicks go to
 * separate per-menu handlers. Button positions, image list order and menu item positions are all
 * turned into enum values by index, so those orders must stay aligned.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Resources;
using System.Reflection;

using Xceed.Chart.Core;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using Xceed.Chart.UIControls;

using XceedChart = Xceed.Chart.Core.Chart;
using View = Xceed.Chart.Standard.View;
using ToolBar = Xceed.Chart.UIControls.ToolBar;
using ToolBarButton = Xceed.Chart.UIControls.ToolBarButton;
using ToolBarButtonStyle = Xceed.Chart.UIControls.ToolBarButtonStyle;

namespace Xceed.Chart
{
    #region ChartToolbarControl
    /// <summary>
    /// Exposed to COM through a late-bound dispatch interface, listed in the designer toolbox, and
    /// handled at design time by a custom designer class. The class derives from the UI library's
    /// ToolBar and fills its Buttons collection from ButtonsConfig.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ToolboxItem(true)]
    [Serializable]
    [ToolboxBitmap(typeof(ChartToolbarControl)), Designer(typeof(ChartToolbarControlDesigner))]
    public class ChartToolbarControl : ToolBar
    {
        #region Data Members
        /// <summary>
        /// Ordered list of button ids shown on the toolbar. Its contents, not the predefined button
        /// list, decide which buttons appear and in what order.
        /// </summary>
        protected ChartToolbarButtonsArray m_ButtonConfig;
        /// <summary>
        /// Chart control that every command acts on. While it is null, the click, drop-down and
        /// menu handlers return without changing anything.
        /// </summary>
        protected ChartControl m_ChartControl;
        /// <summary>
        /// Small-icon image list loaded once in the constructor. Each predefined button picks its
        /// icon by ImageIndex into this list.
        /// </summary>
        protected ImageList m_ImageListS;
        /// <summary>
        /// Popup of the Apply Predefined Projection button. Its item positions are cast straight to
        /// PredefinedProjection values.
        /// </summary>
        protected PopupWindow m_ProjectionMenu;
        /// <summary>
        /// Popup of the light scheme button. Its item positions are cast straight to LightScheme
        /// values.
        /// </summary>
        protected PopupWindow m_LightSchemeMenu;
        /// <summary>
        /// Popup of background frames. SetBackgroundFrame maps its positions 0 to 16 onto frame
        /// settings.
        /// </summary>
        protected PopupWindow m_BorderMenu;
        /// <summary>
        /// Popup listing the chart control's charts by name. It starts empty and is rebuilt by
        /// UpdateActiveChartMenu each time the drop-down is used.
        /// </summary>
        protected PopupWindow m_ActiveChartMenu;
        /// <summary>
        /// Popup of the four device and surface pairs, in the order that both SetRenderDevice and
        /// UpdateRenderDeviceMenu assume.
        /// </summary>
        protected PopupWindow m_RenderDeviceMenu;

        /// <summary>
        /// Cycle counters for plain clicks on the drop-down buttons. Each click advances a counter
        /// by one and wraps it to zero at the item count of the matching menu.
        /// </summary>
        protected int m_nActiveChart;
        protected int m_nProjection;
        protected int m_nLightScheme;
        protected int m_nBorderType;
        /// <summary>
        /// Position of the last applied render-device choice (0 to 3). SetRenderDevice keeps it so
        /// the next plain click moves on to the following entry.
        /// </summary>
        protected int m_nRenderDevice;
        #endregion

        #region Step-related data fields and properties
        /// <summary>
        /// Holds the 37 predefined buttons, one per non-separator command, with the Load button at
        /// position 0 and the render-device button at 36. GetButtonFromId reads this list by
        /// casting a ChartToolbarButtons value to int, so the constructor's additions must follow
        /// that enum's numeric order.
        /// </summary>
        protected ArrayList m_arrPredefinedButtons = new ArrayList();
        /// <summary>
        /// Amount added to or subtracted from the active chart's Width, Height or Depth per click.
        /// With the default 5, a width of 50 becomes 55 or 45.
        /// </summary>
        protected float m_fChartSizeStep = 5.0F;
        /// <summary>
        /// Elevation change per click. ElevationUp subtracts it and ElevationDown adds it.
        /// </summary>
        protected float m_fElevationStep = 10.0F;
        /// <summary>
        /// Shift per click for the four offset commands, applied to Margins.X or Margins.Y of the
        /// active chart.
        /// </summary>
        protected float m_fOffsetStep = 5.0F;
        /// <summary>
        /// Change per click, shared by Rotate Left/Right and Viewer Rotation Left/Right.
        /// </summary>
        protected float m_fRotationStep = 10.0F;
        /// <summary>
        /// Amount added to the view's Zoom by Zoom In, or subtracted by Zoom Out, per click.
        /// </summary>
        protected float m_fZoomStep = 5.0F;

        [Category("Chart Toolbar Control")]
        [Description("Specifies the controlled chart object")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ChartToolbarButtonsArray ButtonsConfig
        {
            get
            {
                return m_ButtonConfig;
            }
            set
            {
                // A null value throws here at the back-reference assignment, before any rebuild
                // happens.
                m_ButtonConfig = value;
                // Gives the collection a reference back to this toolbar. The buttons are then
                // rebuilt from the new list and the control repaints.
                m_ButtonConfig.m_Toolbar = this;
                UpdateButtonsFromConfig();
                this.Refresh();
            }
        }

        [Category("Chart Toolbar Control")]
        [Description("Specifies the controlled chart object")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ChartControl ChartControl
        {
            get
            {
                return m_ChartControl;
            }
            set
            {
                // Only stores the reference: no menu is rebuilt and nothing repaints. The
                // active-chart menu catches up the next time its drop-down is used.
                m_ChartControl = value;
            }
        }

        [Category("Chart Toolbar Control")]
        [Description("Step for the Chart size commands (Increase and Decrease)")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public float ChartSizeStep
        {
            get
            {
                return m_fChartSizeStep;
            }
            set
            {
                // No range check is applied. A negative step swaps the effect of the increase and
                // decrease buttons.
                m_fChartSizeStep = value;
            }
        }

        [Category("Chart Toolbar Control")]
        [Description("Step for the ElevationUp and ElevationDown commands")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public float ElevationStep
        {
            get
            {
                return m_fElevationStep;
            }
            set
            {
                // Stored as given. A step of zero makes both elevation buttons do nothing but
                // repaint.
                m_fElevationStep = value;
            }
        }

        [Category("Chart Toolbar Control")]
        [Description("Step for the Offset commands")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public float OffsetStep
        {
            get
            {
                return m_fOffsetStep;
            }
            set
            {
                // Used by all four offset commands alike, so horizontal and vertical moves always
                // use the same step.
                m_fOffsetStep = value;
            }
        }

        [Category("Chart Toolbar Control")]
        [Description("Step for the RatateLeft and RotateRight commands")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public float RotationStep
        {
            get
            {
                return m_fRotationStep;
            }
            set
            {
                // Read at click time, so a change takes effect on the very next rotation click.
                m_fRotationStep = value;
            }
        }

        [Category("Chart Toolbar Control")]
        [Description("Step for the Zoom commands")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public float ZoomStep
        {
            get
            {
                return m_fZoomStep;
            }
            set
            {
                // Stored as given. The zoom commands add or subtract it without any limit.
                m_fZoomStep = value;
            }
        }
        #endregion

        /// <summary>
        /// Builds shared state in a fixed order: the button config, the image list the buttons
        /// index into, the counters, the five popups with their handlers and fixed items, then the
        /// predefined buttons. Finally it hooks the toolbar's click and drop-down events. The
        /// constructor does not itself call UpdateButtonsFromConfig, so the visible buttons come
        /// from a later ButtonsConfig assignment or a call to ResetDefaults.
        /// </summary>
        public ChartToolbarControl() : base()
        {
            //Load the button config object.
            m_ButtonConfig = new ChartToolbarButtonsArray(this);

            //Load image lists.
            m_ImageListS = new ImageList();
            // Loads the small icons (name prefix S) from the resource set named here. This must
            // happen before any button's ImageIndex is used.
            CreateImageList(m_ImageListS, "Xceed.Chart.ImagesToolbar", false);
            this.ImageList = m_ImageListS;

            // All counters start at zero, so the first plain click on a cycling button applies
            // menu entry 1, not entry 0.
            m_nActiveChart = 0;
            m_nProjection = 0;
            m_nLightScheme = 0;
            m_nBorderType = 0;
            m_nRenderDevice = 0;

            //Create popup menus
            m_ActiveChartMenu = new PopupWindow();
            m_ProjectionMenu = new PopupWindow();
            m_LightSchemeMenu = new PopupWindow();
            m_BorderMenu = new PopupWindow();
            m_RenderDeviceMenu = new PopupWindow();
            // Each popup gets its own handler, which maps the clicked item's position in that menu
            // to a setting.
            m_ActiveChartMenu.MenuItemClicked += new EventHandler(this.ActiveChartMenuItemClicked);
            m_ProjectionMenu.MenuItemClicked += new EventHandler(this.ProjectionMenuItemClicked);
            m_LightSchemeMenu.MenuItemClicked += new EventHandler(this.LightSchemeMenuItemClicked);
            m_BorderMenu.MenuItemClicked += new EventHandler(this.ImageBorderMenuItemClicked);
            m_RenderDeviceMenu.MenuItemClicked += new EventHandler(this.RenderDeviceMenuItemClicked);

            //Projections
            AddMenuItem(m_ProjectionMenu, "Orthogonal");
            // Together with the entry above, these form 16 positions (0 to 15) that are cast
            // directly to PredefinedProjection. Inserting or reordering an entry changes which
            // projection each position applies.
            AddMenuItem(m_ProjectionMenu, "Orthogonal Elevated");
            AddMenuItem(m_ProjectionMenu, "Orthogonal Horizontal Left");
            AddMenuItem(m_ProjectionMenu, "Orthogonal Horizontal Right");
            AddMenuItem(m_ProjectionMenu, "Orthogonal Half");
            AddMenuItem(m_ProjectionMenu, "Orthogonal Half Horizontal Left");
            AddMenuItem(m_ProjectionMenu, "Orthogonal Half Horizontal Right");
            AddMenuItem(m_ProjectionMenu, "Orthogonal Half Rotated");
            AddMenuItem(m_ProjectionMenu, "Orthogonal Half Elevated");
            AddMenuItem(m_ProjectionMenu, "Orthogonal Top");
            AddMenuItem(m_ProjectionMenu, "Perspective");
            AddMenuItem(m_ProjectionMenu, "Perspective Horizontal Left");
            AddMenuItem(m_ProjectionMenu, "Perspective Horizontal Right");
            AddMenuItem(m_ProjectionMenu, "Perspective Rotated");
            AddMenuItem(m_ProjectionMenu, "Perspective Elevated");
            AddMenuItem(m_ProjectionMenu, "Perspective Tilted");

            //Light schemes
            AddMenuItem(m_LightSchemeMenu, "None");
            // Together with the entry above, these are nine positions (0 to 8) cast directly to
            // LightScheme, both from the menu and from the plain-click cycle.
            AddMenuItem(m_LightSchemeMenu, "Soft Top Left");
            AddMenuItem(m_LightSchemeMenu, "Soft Frontal");
            AddMenuItem(m_LightSchemeMenu, "Soft Top Right");
            AddMenuItem(m_LightSchemeMenu, "Shiny Top Left");
            AddMenuItem(m_LightSchemeMenu, "Shiny Frontal");
            AddMenuItem(m_LightSchemeMenu, "Shiny Top Right");
            AddMenuItem(m_LightSchemeMenu, "Metallic Lustre");
            AddMenuItem(m_LightSchemeMenu, "Northern Lights");

            //Border types
            AddMenuItem(m_BorderMenu, "None");
            // Position 0 above clears the frame. Positions 1 to 5 here become standard frames and
            // 6 to 16 image frames in SetBackgroundFrame, so inserting an entry shifts every later
            // mapping.
            AddMenuItem(m_BorderMenu, "Single Fixed");
            AddMenuItem(m_BorderMenu, "Sunken");
            AddMenuItem(m_BorderMenu, "Raised");
            AddMenuItem(m_BorderMenu, "Sunken-Raised");
            AddMenuItem(m_BorderMenu, "Raised-Sunken");
            AddMenuItem(m_BorderMenu, "Common (image frame)");
            AddMenuItem(m_BorderMenu, "Embed (image frame)");
            AddMenuItem(m_BorderMenu, "Emboss (image frame)");
            AddMenuItem(m_BorderMenu, "Rounded (image frame)");
            AddMenuItem(m_BorderMenu, "RoundedBorder (image frame)");
            AddMenuItem(m_BorderMenu, "Rectangular (image frame)");
            AddMenuItem(m_BorderMenu, "Thin (image frame)");
            AddMenuItem(m_BorderMenu, "Thick (image frame)");
            AddMenuItem(m_BorderMenu, "OuterRounded (image frame)");
            AddMenuItem(m_BorderMenu, "OpenLeft (image frame)");
            AddMenuItem(m_BorderMenu, "OpenRight (image frame)");

            //Render devices
            AddMenuItem(m_RenderDeviceMenu, "GDI+ Bitmap");
            // Together with the entry above, these give positions 0 to 3. SetRenderDevice and
            // UpdateRenderDeviceMenu both hard-code this order.
            AddMenuItem(m_RenderDeviceMenu, "GDI+ Window");
            AddMenuItem(m_RenderDeviceMenu, "OpenGL Bitmap");
            AddMenuItem(m_RenderDeviceMenu, "OpenGL Window");

            // Each predefined button is created once and reused on every rebuild, so state such as
            // Pushed survives changes to ButtonsConfig. Every button's ImageIndex equals its
            // position in m_arrPredefinedButtons.
            ToolBarButton tbb;

            tbb = new ToolBarButton();
            tbb.ImageIndex = 0;
            tbb.ToolTipText = "Load from file";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 1;
            tbb.ToolTipText = "Save to file";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 2;
            tbb.ToolTipText = "Show Image Export Dialog";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 3;
            tbb.ToolTipText = "Print";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 4;
            tbb.ToolTipText = "Active Chart";
            // A plain click on this button moves to the next chart in OnToolbarButtonClicked,
            // while its popup picks a chart directly.
            tbb.Style = ToolBarButtonStyle.DropDown;
            tbb.ContextMenu = m_ActiveChartMenu;
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 5;
            tbb.ToolTipText = "Show Chart Wizard";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 6;
            tbb.ToolTipText = "Show Chart Editor";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 7;
            tbb.ToolTipText = "Rotate Left";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 8;
            tbb.ToolTipText = "Rotate Right";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 9;
            tbb.ToolTipText = "Elevation Up";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 10;
            tbb.ToolTipText = "Elevation Down";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 11;
            tbb.ToolTipText = "Zoom In";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 12;
            tbb.ToolTipText = "Zoom Out";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 13;
            tbb.ToolTipText = "Viewer Rotation Left";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 14;
            tbb.ToolTipText = "Viewer Rotation Right";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 15;
            tbb.ToolTipText = "OffsetX Left";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 16;
            tbb.ToolTipText = "OffsetX Right";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 17;
            tbb.ToolTipText = "OffsetY Up";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 18;
            tbb.ToolTipText = "OffsetY Down";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 19;
            tbb.ToolTipText = "Increase Chart Width";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 20;
            tbb.ToolTipText = "Increase Chart Height";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 21;
            tbb.ToolTipText = "Increase Chart Depth";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 22;
            tbb.ToolTipText = "Decrease Chart Width";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 23;
            tbb.ToolTipText = "Decrease Chart Height";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 24;
            tbb.ToolTipText = "Decrease Chart Depth";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 25;
            tbb.ToolTipText = "Orthogonal";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 26;
            tbb.ToolTipText = "Perspective";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 27;
            tbb.ToolTipText = "View 2D";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 28;
            tbb.ToolTipText = "Apply Predefined Projection";
            // A plain click cycles through the projection entries, while the popup applies a
            // chosen one.
            tbb.Style = ToolBarButtonStyle.DropDown;
            tbb.ContextMenu = m_ProjectionMenu;
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 29;
            tbb.ToolTipText = "Mouse Disabled";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 30;
            tbb.ToolTipText = "Mouse Trackball";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 31;
            tbb.ToolTipText = "Mouse Zoom";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 32;
            tbb.ToolTipText = "Mouse Offset";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 33;
            tbb.ToolTipText = "Apply Predefined Light Scheme";
            tbb.Style = ToolBarButtonStyle.DropDown;
            tbb.ContextMenu = m_LightSchemeMenu;
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 34;
            tbb.ToolTipText = "Apply Predefined Border";
            tbb.Style = ToolBarButtonStyle.DropDown;
            tbb.ContextMenu = m_BorderMenu;
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 35;
            tbb.ToolTipText = "Background Fill Effect";
            m_arrPredefinedButtons.Add(tbb);

            tbb = new ToolBarButton();
            tbb.ImageIndex = 36;
            tbb.ToolTipText = "OpenGL / GDI+";
            tbb.Style = ToolBarButtonStyle.DropDown;
            tbb.ContextMenu = m_RenderDeviceMenu;
            m_arrPredefinedButtons.Add(tbb);

            // Handlers are attached last, after every button they compare against exists.
            this.ButtonClick += new EventHandler(this.ToolBar_ButtonClick);
            this.ButtonDropDown += new EventHandler(this.ToolBar_ButtonDropDown);
        }

        /// <summary>
        /// Sets the active chart to the clicked item's position. The menu is built from Charts in
        /// collection order, so position i is chart i. An item not found in this menu gives -1 and
        /// is ignored.
        /// </summary>
        protected void ActiveChartMenuItemClicked(object sender, EventArgs e)
        {
            int nIndex = m_ActiveChartMenu.MenuItems.IndexOf((PopupItem)sender);
            if (nIndex != -1 && m_ChartControl != null)
            {
                m_ChartControl.Charts.ActiveChart = nIndex;
            }
        }

        /// <summary>
        /// Appends an item with the given text. Its position in MenuItems is what the click
        /// handlers later turn into a setting.
        /// </summary>
        protected void AddMenuItem(PopupWindow popup, string sItemText)
        {
            PopupItem item = new PopupItem();
            item.Text = sItemText;
            popup.MenuItems.Add(item);
        }

        /// <summary>
        /// Loads one icon for each public static field of ChartToolbarButtons except Separator,
        /// using the prefix plus the field name as the resource name. Icons are appended in the
        /// order reflection returns the fields, and that order must agree with the ImageIndex
        /// values set in the constructor.
        /// </summary>
        protected void CreateImageList(ImageList list, string sResource, bool bLarge)
        {
            ResourceManager manager = new ResourceManager(sResource, typeof(ChartToolbarControl).Assembly);

            //Get button images from resources
            string sPrefix = (bLarge ? "L" : "S");

            FieldInfo[] fiArray = typeof(ChartToolbarButtons).GetFields(BindingFlags.Public | BindingFlags.Static);
            foreach (FieldInfo fi in fiArray)
            {
                if (fi.Name != "Separator")
                {
                    System.Drawing.Icon image;
                    try
                    {
                        // If the lookup, the cast or the add throws, a message box is shown and
                        // nothing is added, so each later icon lands one index lower than its
                        // button expects.
                        image = ((System.Drawing.Icon)manager.GetObject(sPrefix + fi.Name));
                        list.Images.Add(image);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Error loading toolbar image: " + sPrefix + fi.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the chart at Charts.ActiveChart, or null when no control is assigned or the
        /// index lies outside 0 to Count-1. For example, -1 with no active chart, or 3 with three
        /// charts, both give null. Charts is cast to ArrayList to read its Count.
        /// </summary>
        protected XceedChart GetActiveChart()
        {
            if (m_ChartControl != null && m_ChartControl.Charts.ActiveChart >= 0 &&
                m_ChartControl.Charts.ActiveChart < ((ArrayList)(m_ChartControl.Charts)).Count)
            {
                return m_ChartControl.Charts[m_ChartControl.Charts.ActiveChart];
            }
            return null;
        }

        protected ToolBarButton GetButtonFromId(ChartToolbarButtons id)
        {
            // UpdateButtonsFromConfig never passes Separator here. An id whose value is 37 or more
            // makes ArrayList throw ArgumentOutOfRangeException.
            return (ToolBarButton)m_arrPredefinedButtons[(int)id];
        }

        protected void ImageBorderMenuItemClicked(object sender, EventArgs e)
        {
            // Applies the frame at the clicked position and repaints here, because menu clicks do
            // not pass through ToolBar_ButtonClick. m_nBorderType is not moved, so the next plain
            // click continues from its own cycle position.
            int nIndex = m_BorderMenu.MenuItems.IndexOf((PopupItem)sender);
            if (nIndex != -1 && m_ChartControl != null)
            {   
                SetBackgroundFrame(nIndex);
                m_ChartControl.Refresh();
            }
        }

        protected void LightSchemeMenuItemClicked(object sender, EventArgs e)
        {
            int nIndex = m_LightSchemeMenu.MenuItems.IndexOf((PopupItem)sender);
            if (nIndex != -1 && m_ChartControl != null)
            {
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    // The clicked position is cast directly, so "None" at position 0 maps to the
                    // enum's zero value. Nothing happens without an active chart.
                    chart.LightModel.SetPredefinedScheme((LightScheme)nIndex);
                    m_ChartControl.Refresh();
                }
            }
        }

        /// <summary>
        /// Handles the toolbar buttons clicks.
        /// </summary>
        /// <param name="sender">The button that was clicked.</param>
        /// <param name="e">Standard EventArgs</param>
        /// <returns>Returns true if the action requires a chart repaint.</returns>
        public virtual bool OnToolbarButtonClicked(object sender, EventArgs e)
        {
            // Returning true here still skips the refresh, because ToolBar_ButtonClick checks for
            // a null chart control again.
            if (m_ChartControl == null)
            {
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.Load))
            {
                OpenFileDialog ofdFile = new OpenFileDialog();
                ofdFile.Filter = "Xceed Chart Files (*.xcf)|*.xcf|All Files (*.*)|*.*";
                ofdFile.DefaultExt = "xcf";
                // Any dialog result other than Cancel counts as confirmation and loads the chosen
                // file into the control's State.
                if (ofdFile.ShowDialog() != DialogResult.Cancel)
                {
                    m_ChartControl.State.LoadFromFile(ofdFile.FileName);
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.Save))
            {
                SaveFileDialog sfdFile = new SaveFileDialog();
                sfdFile.Filter = "Xceed Chart Files (*.xcf)|*.xcf|All Files (*.*)|*.*";
                sfdFile.DefaultExt = "xcf";
                // As with loading, only Cancel skips the save; the file name comes from the
                // dialog, with the xcf extension as its default.
                if (sfdFile.ShowDialog() != DialogResult.Cancel)
                {
                    m_ChartControl.State.SaveToFile(sfdFile.FileName);
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ImageExport))
            {
                m_ChartControl.ImageExport.ShowDialog();
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.Print))
            {
                m_ChartControl.PrintManager.ShowDialog();
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ActiveChart))
            {
                // Advances to the next chart, wrapping at the number of items the active-chart
                // menu last held: with three items, counter 2 becomes 0. Before the menu's first
                // drop-down it has no items, so the click only triggers a repaint.
                if (m_ActiveChartMenu.MenuItems.Count > 0)
                {
                    m_nActiveChart++;
                    if (m_nActiveChart >= m_ActiveChartMenu.MenuItems.Count)
                    {
                        m_nActiveChart = 0;
                    }
                    m_ChartControl.Charts.ActiveChart = m_nActiveChart;
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.Wizard))
            {
                m_ChartControl.Wizard.ShowDialog();
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ChartEditor))
            {
                m_ChartControl.ShowEditor();
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.RotateLeft))
            {
                // Rotation steps are relative. With a step of 10, a rotation of 30 becomes 20
                // here, or 40 for Rotate Right.
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    View view = chart.View;
                    view.Rotation -= m_fRotationStep;
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.RotateRight))
            {
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    View view = chart.View;
                    view.Rotation += m_fRotationStep;
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ElevationUp))
            {
                // ElevationUp subtracts the step, so an elevation of 20 becomes 10 with the
                // default step of 10.
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    View view = chart.View;
                    view.Elevation -= m_fElevationStep;
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ElevationDown))
            {
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    View view = chart.View;
                    view.Elevation += m_fElevationStep;
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ZoomIn))
            {
                // Zoom In adds the step, so a zoom of 100 becomes 105 with the default step of 5.
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    View view = chart.View;
                    view.Zoom += m_fZoomStep;
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ZoomOut))
            {
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    View view = chart.View;
                    view.Zoom -= m_fZoomStep;
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ViewerRotationLeft))
            {
                // Uses the same RotationStep as the chart rotation buttons, but changes
                // ViewerRotation instead of Rotation.
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    View view = chart.View;
                    view.ViewerRotation -= m_fRotationStep;
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ViewerRotationRight))
            {
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    View view = chart.View;
                    view.ViewerRotation += m_fRotationStep;
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.OffsetXLeft))
            {
                // Builds new Margins with only X moved and Y, Width and Height kept. With X at 10
                // and the default step of 5, X becomes 5.
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    RectangleF margins = chart.Margins;
                    chart.Margins = new RectangleF(margins.X -
                       m_fOffsetStep, margins.Y, margins.Width, margins.Height);
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.OffsetXRight))
            {
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    RectangleF margins = chart.Margins;
                    chart.Margins = new RectangleF(margins.X +
                       m_fOffsetStep, margins.Y, margins.Width, margins.Height);
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.OffsetYUp))
            {
                // Up lowers Margins.Y and Down raises it, each by OffsetStep, leaving X and the
                // size untouched.
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    RectangleF margins = chart.Margins;
                    chart.Margins = new RectangleF(margins.X, margins.Y -
                       m_fOffsetStep, margins.Width, margins.Height);
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.OffsetYDown))
            {
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    RectangleF margins = chart.Margins;
                    chart.Margins = new RectangleF(margins.X,
                       margins.Y + m_fOffsetStep, margins.Width, margins.Height);
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.Orthogonal))
            {
                // Switches to orthogonal projection with both depth factors set to 0.25, which
                // also restores depth after a View 2D click.
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    chart.View.Projection = ProjectionType.Orthogonal;
                    chart.View.XDepth = 0.25f;
                    chart.View.YDepth = 0.25f;
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.Perspective))
            {
                // Changes only the projection type. Depth factors, rotation and elevation stay as
                // they were.
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    chart.View.Projection = ProjectionType.Perspective;
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.View2D))
            {
                // Flattens the view: orthogonal projection with zero depth factors, elevation and
                // rotation. Zoom and ViewerRotation are left unchanged.
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    chart.View.Projection = ProjectionType.Orthogonal;
                    chart.View.XDepth = 0;
                    chart.View.YDepth = 0;
                    chart.View.Elevation = 0;
                    chart.View.Rotation = 0;
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.PredefinedProjection))
            {
                // Cycles through the 16 projection entries, wrapping to 0. Starting from 0, the
                // first click applies entry 1. The counter advances even when there is no active
                // chart.
                m_nProjection++;
                if (m_nProjection >= m_ProjectionMenu.MenuItems.Count)
                {
                    m_nProjection = 0;
                }
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    chart.View.SetPredefinedProjection((PredefinedProjection)m_nProjection);
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.IncreaseChartDepth))
            {
                // Size commands add or subtract ChartSizeStep with no limit applied to the
                // resulting dimension.
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    chart.Depth += m_fChartSizeStep;
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.IncreaseChartHeight))
            {
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    chart.Height += m_fChartSizeStep;
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.IncreaseChartWidth))
            {
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    chart.Width += m_fChartSizeStep;
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.DecreaseChartDepth))
            {
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    chart.Depth -= m_fChartSizeStep;
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.DecreaseChartHeight))
            {
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    chart.Height -= m_fChartSizeStep;
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.DecreaseChartWidth))
            {
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    chart.Width -= m_fChartSizeStep;
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.MouseDisabled))
            {
                // The four mouse buttons act as a radio group, with exactly one pushed. Disabled
                // clears the interactivity operations and adds none.
                GetButtonFromId(ChartToolbarButtons.MouseDisabled).Pushed = true;
                GetButtonFromId(ChartToolbarButtons.MouseTrackball).Pushed = false;
                GetButtonFromId(ChartToolbarButtons.MouseOffset).Pushed = false;
                GetButtonFromId(ChartToolbarButtons.MouseZoom).Pushed = false;
                m_ChartControl.InteractivityOperations.Clear();
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.MouseTrackball))
            {
                GetButtonFromId(ChartToolbarButtons.MouseDisabled).Pushed = false;
                GetButtonFromId(ChartToolbarButtons.MouseTrackball).Pushed = true;
                GetButtonFromId(ChartToolbarButtons.MouseOffset).Pushed = false;
                GetButtonFromId(ChartToolbarButtons.MouseZoom).Pushed = false;
                // Clearing before adding means only one drag operation is ever active, so mouse
                // modes never stack.
                m_ChartControl.InteractivityOperations.Clear();
                m_ChartControl.InteractivityOperations.Add(
                    new TrackballDragOperation());
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.MouseZoom))
            {
                GetButtonFromId(ChartToolbarButtons.MouseDisabled).Pushed = false;
                GetButtonFromId(ChartToolbarButtons.MouseTrackball).Pushed = false;
                GetButtonFromId(ChartToolbarButtons.MouseOffset).Pushed = false;
                GetButtonFromId(ChartToolbarButtons.MouseZoom).Pushed = true;
                m_ChartControl.InteractivityOperations.Clear();
                m_ChartControl.InteractivityOperations.Add(
                    new ZoomDragOperation());
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.MouseOffset))
            {
                GetButtonFromId(ChartToolbarButtons.MouseDisabled).Pushed = false;
                GetButtonFromId(ChartToolbarButtons.MouseTrackball).Pushed = false;
                GetButtonFromId(ChartToolbarButtons.MouseOffset).Pushed = true;
                GetButtonFromId(ChartToolbarButtons.MouseZoom).Pushed = false;
                m_ChartControl.InteractivityOperations.Clear();
                m_ChartControl.InteractivityOperations.Add(
                    new OffsetDragOperation());
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.PredefinedLightScheme))
            {
                // Cycles the nine light schemes by position, wrapping to 0, and casts the counter
                // to LightScheme for the active chart.
                m_nLightScheme++;
                if (m_nLightScheme >= m_LightSchemeMenu.MenuItems.Count)
                {
                    m_nLightScheme = 0;
                }
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    chart.LightModel.SetPredefinedScheme((LightScheme)m_nLightScheme);
                }
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ImageBorder))
            {
                // Cycles the 17 border entries. SetBackgroundFrame needs a non-null chart control,
                // which the early return above guarantees, and the repaint comes from returning
                // true.
                m_nBorderType++;
                if (m_nBorderType >= m_BorderMenu.MenuItems.Count)
                {
                    m_nBorderType = 0;
                }

                SetBackgroundFrame(m_nBorderType);
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.BackgroundFillEffect))
            {
                // Opens the fill-effect editor of the chart control's background.
                m_ChartControl.Background.FillEffect.ShowEditor();
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.RenderDevice))
            {
                // Starts after the last choice applied, including one picked from the menu. From 3
                // (OpenGL Window) it wraps to 0.
                int nTemp = m_nRenderDevice + 1;
                if (nTemp >= m_RenderDeviceMenu.MenuItems.Count)
                {
                    nTemp = 0;
                }
                SetRenderDevice(nTemp);
            }

            return false;
        }

        /// <summary>
        /// Handles the toolbar buttons drop downs.
        /// </summary>
        /// <param name="sender">The button that was clicked.</param>
        /// <param name="e">Standard EventArgs</param>
        /// <returns>Returns true if the action requires a chart repaint.</returns>
        public virtual bool OnToolbarButtonDropDown(object sender, EventArgs e)
        {
            if (m_ChartControl == null)
            {
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.ActiveChart))
            {
                UpdateActiveChartMenu();
                return true;
            }

            if (sender == GetButtonFromId(ChartToolbarButtons.RenderDevice))
            {
                UpdateRenderDeviceMenu();
                return true;
            }

            return false;
        }

        protected void ProjectionMenuItemClicked(object sender, EventArgs e)
        {
            // Applies the predefined projection at the clicked position to the active chart and
            // repaints. m_nProjection is not moved.
            int nIndex = m_ProjectionMenu.MenuItems.IndexOf((PopupItem)sender);
            if (nIndex != -1 && m_ChartControl != null)
            {
                XceedChart chart = GetActiveChart();
                if (chart != null)
                {
                    chart.View.SetPredefinedProjection((PredefinedProjection)nIndex);
                    m_ChartControl.Refresh();
                }
            }
        }

        protected void RenderDeviceMenuItemClicked(object sender, EventArgs e)
        {
            // Passes the clicked position to SetRenderDevice, which also records it as the
            // starting point for the next plain click.
            int nIndex = m_RenderDeviceMenu.MenuItems.IndexOf((PopupItem)sender);
            if (nIndex != -1)
            {
                SetRenderDevice(nIndex);
            }
        }

        /// <summary>
        /// Replaces the contents of ButtonsConfig with the default layout and rebuilds the visible
        /// buttons. ImageExport and RenderDevice are not part of this layout, so those buttons
        /// appear only when added to ButtonsConfig.
        /// </summary>
        public void ResetDefaults()
        {
            // Clearing first means repeated calls never duplicate entries.
            m_ButtonConfig.Clear();

            m_ButtonConfig.Add(ChartToolbarButtons.Load);
            m_ButtonConfig.Add(ChartToolbarButtons.Save);
            m_ButtonConfig.Add(ChartToolbarButtons.Separator);
            m_ButtonConfig.Add(ChartToolbarButtons.Print);
            m_ButtonConfig.Add(ChartToolbarButtons.Separator);
            m_ButtonConfig.Add(ChartToolbarButtons.ActiveChart);
            m_ButtonConfig.Add(ChartToolbarButtons.Wizard);
            m_ButtonConfig.Add(ChartToolbarButtons.ChartEditor);
            m_ButtonConfig.Add(ChartToolbarButtons.Separator);
            m_ButtonConfig.Add(ChartToolbarButtons.RotateLeft);
            m_ButtonConfig.Add(ChartToolbarButtons.RotateRight);
            m_ButtonConfig.Add(ChartToolbarButtons.ElevationUp);
            m_ButtonConfig.Add(ChartToolbarButtons.ElevationDown);
            m_ButtonConfig.Add(ChartToolbarButtons.ZoomIn);
            m_ButtonConfig.Add(ChartToolbarButtons.ZoomOut);
            m_ButtonConfig.Add(ChartToolbarButtons.ViewerRotationLeft);
            m_ButtonConfig.Add(ChartToolbarButtons.ViewerRotationRight);
            m_ButtonConfig.Add(ChartToolbarButtons.OffsetXLeft);
            m_ButtonConfig.Add(ChartToolbarButtons.OffsetXRight);
            m_ButtonConfig.Add(ChartToolbarButtons.OffsetYUp);
            m_ButtonConfig.Add(ChartToolbarButtons.OffsetYDown);
            m_ButtonConfig.Add(ChartToolbarButtons.Separator);
            m_ButtonConfig.Add(ChartToolbarButtons.IncreaseChartWidth);
            m_ButtonConfig.Add(ChartToolbarButtons.IncreaseChartHeight);
            m_ButtonConfig.Add(ChartToolbarButtons.IncreaseChartDepth);
            m_ButtonConfig.Add(ChartToolbarButtons.DecreaseChartWidth);
            m_ButtonConfig.Add(ChartToolbarButtons.DecreaseChartHeight);
            m_ButtonConfig.Add(ChartToolbarButtons.DecreaseChartDepth);
            m_ButtonConfig.Add(ChartToolbarButtons.Separator);
            m_ButtonConfig.Add(ChartToolbarButtons.Orthogonal);
            m_ButtonConfig.Add(ChartToolbarButtons.Perspective);
            m_ButtonConfig.Add(ChartToolbarButtons.View2D);
            m_ButtonConfig.Add(ChartToolbarButtons.PredefinedProjection);
            m_ButtonConfig.Add(ChartToolbarButtons.Separator);
            m_ButtonConfig.Add(ChartToolbarButtons.MouseTrackball);
            m_ButtonConfig.Add(ChartToolbarButtons.MouseZoom);
            m_ButtonConfig.Add(ChartToolbarButtons.MouseOffset);
            m_ButtonConfig.Add(ChartToolbarButtons.MouseDisabled);
            m_ButtonConfig.Add(ChartToolbarButtons.Separator);
            m_ButtonConfig.Add(ChartToolbarButtons.PredefinedLightScheme);
            m_ButtonConfig.Add(ChartToolbarButtons.Separator);
            m_ButtonConfig.Add(ChartToolbarButtons.ImageBorder);
            m_ButtonConfig.Add(ChartToolbarButtons.BackgroundFillEffect);

            UpdateButtonsFromConfig();
        }

        /// <summary>
        /// Maps a border menu position to a frame: 0 turns the frame off, 1 to 5 are cast directly
        /// to PredefinedStandardFrame, and 6 and above are shifted down by 6 into
        /// PredefinedImageFrame. So position 6 gives image frame 0 and 16 gives 10. Callers must
        /// ensure m_ChartControl is not null.
        /// </summary>
        protected void SetBackgroundFrame(int nIndex)
        {
            if (nIndex == 0)
            {
                m_ChartControl.Background.FrameType = FrameType.None;
            }
            else if (nIndex < 6)
            {   //Standard frame
                PredefinedStandardFrame frame = (PredefinedStandardFrame)nIndex;
                // The frame style is set before FrameType switches to it.
                m_ChartControl.Background.StandardFrame.SetPredefinedFrameStyle(frame);
                m_ChartControl.Background.FrameType = FrameType.StandardFrame;
            }
            else
            {   //Image frame
                PredefinedImageFrame frame = (PredefinedImageFrame)(nIndex - 6);
                m_ChartControl.Background.ImageFrame.SetPredefinedFrameStyle(frame);
                m_ChartControl.Background.FrameType = FrameType.ImageFrame;
            }
        }

        /// <summary>
        /// Sets the device and surface pair for positions 0 to 3, in the render-device menu order.
        /// Any other index leaves the settings untouched and resets the stored position to 0.
        /// Nothing changes, not even the stored position, while no chart control is assigned.
        /// </summary>
        protected void SetRenderDevice(int nIndex)
        {
            if (m_ChartControl != null)
            {
                m_nRenderDevice = nIndex;
                switch (nIndex)
                {
                    case 0: //GDI+ Bitmap
                        m_ChartControl.Settings.RenderDevice = RenderDevice.GdiPlus;
                        m_ChartControl.Settings.RenderSurface = TargetRenderSurface.Bitmap;
                        break;
                    case 1: //GDI+ Window
                        m_ChartControl.Settings.RenderDevice = RenderDevice.GdiPlus;
                        m_ChartControl.Settings.RenderSurface = TargetRenderSurface.Window;
                        break;
                    case 2: //OpenGL Bitmap
                        m_ChartControl.Settings.RenderDevice = RenderDevice.OpenGL;
                        m_ChartControl.Settings.RenderSurface = TargetRenderSurface.Bitmap;
                        break;
                    case 3: //OpenGL Window
                        m_ChartControl.Settings.RenderDevice = RenderDevice.OpenGL;
                        m_ChartControl.Settings.RenderSurface = TargetRenderSurface.Window;
                        break;
                    default: //Default
                        m_nRenderDevice = 0;
                        break;
                }
            }
        }

        /// <summary>
        /// Routes every toolbar click through the overridable handler and repaints the chart
        /// control when that handler returns true.
        /// </summary>
        protected void ToolBar_ButtonClick(object sender, EventArgs e)
        {
            if (OnToolbarButtonClicked(sender, e) && m_ChartControl != null)
            {
                m_ChartControl.Refresh();
            }
        }

        /// <summary>
        /// Same pattern for drop-downs: menu contents are refreshed by the overridable handler,
        /// then the chart control repaints if requested.
        /// </summary>
        protected void ToolBar_ButtonDropDown(object sender, EventArgs e)
        {
            if (OnToolbarButtonDropDown(sender, e) && m_ChartControl != null)
            {
                m_ChartControl.Refresh();
            }
        }

        /// <summary>
        /// Rebuilds the menu from scratch with one item per chart, named after that chart and in
        /// collection order, so item i is chart i. The active chart's item is checked; an
        /// ActiveChart of -1 leaves every item unchecked.
        /// </summary>
        protected void UpdateActiveChartMenu()
        {
            if (m_ChartControl != null)
            {
                m_ActiveChartMenu.MenuItems.Clear();
                for (int i = 0; i < ((ArrayList)m_ChartControl.Charts).Count; i++)
                {
                    PopupItem item = new PopupItem();
                    item.Text = m_ChartControl.Charts[i].Name;
                    m_ActiveChartMenu.MenuItems.Add(item);
                    if (i == m_ChartControl.Charts.ActiveChart)
                        item.Checked = true;
                }
            }
        }

        /// <summary>
        /// Clears the visible buttons and re-adds them in ButtonsConfig order. A null config leaves
        /// the toolbar empty.
        /// </summary>
        internal void UpdateButtonsFromConfig()
        {
            this.Buttons.Clear();

            if (m_ButtonConfig != null)
            {
                foreach (ChartToolbarButtons id in m_ButtonConfig)
                {
                    ToolBarButton button = null;
                    // Separators get a fresh button on every rebuild, while other ids reuse the
                    // shared predefined button, so its image, tooltip, popup and pushed state
                    // carry over.
                    if (id == ChartToolbarButtons.Separator)
                    {
                        button = new ToolBarButton();
                        button.Style = ToolBarButtonStyle.Separator;
                        button.ToolTipText = "";
                    }
                    else
                    {
                        button = GetButtonFromId(id);
                    }
                    this.Buttons.Add(button);
                }
            }
        }

        /// <summary>
        /// Checks the entry that matches the chart control's current settings. It reads those
        /// settings rather than m_nRenderDevice, so changes made elsewhere are shown too.
        /// </summary>
        protected void UpdateRenderDeviceMenu()
        {
            if (m_ChartControl != null)
            {
                RenderDevice device = m_ChartControl.Settings.RenderDevice;
                TargetRenderSurface surface = m_ChartControl.Settings.RenderSurface;

                // GdiPlus gives 0 and any other device gives 2, and a Window surface adds 1. So
                // OpenGL on a window is entry 3, matching SetRenderDevice's cases.
                int nIndex = (device == RenderDevice.GdiPlus ? 0 : 2);
                if (surface == TargetRenderSurface.Window)
                {
                    nIndex++;
                }

                for (int i = 0; i < m_RenderDeviceMenu.MenuItems.Count; i++)
                {
                    m_RenderDeviceMenu.MenuItems[i].Checked = (i == nIndex);
                }
            }
        }
    }
    #endregion
}
