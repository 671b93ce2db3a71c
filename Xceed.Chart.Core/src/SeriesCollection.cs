/*
 * Keeps a chart's series in order, creates series by type, enforces ordering rules for bar, area
 * and line series in Series multi-mode, and draws the series in 3D (SceneGL) or 2D (SceneGDI)
 * passes. The draw order follows the depth axis: when it is inverted, series are walked from index
 * 0 upward, otherwise from the last index down. DetermineTolerance must run before
 * GetToleratedSeries and the exclusive or tolerated render methods, because they read the
 * tolerance fields it sets. The 2D text pass reuses the layer table built by the previous non-text
 * Render2D call. A modal editor and form let the designer add, delete and reorder series, and a
 * move is allowed only when the swapped order still passes IsCollectionValid.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Collection of all chart series objects.
	/// To access and/or manipulate series objects use ChartControl.Series property
	/// along with some of the SeriesCollection.Add(...) methods.
	/// </summary>
	[Serializable()]
	[EditorAttribute(typeof(SeriesCollectionEditor), typeof(UITypeEditor))]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class SeriesCollection : RebindableArrayList
	{
		/// <summary>
		/// Renderable series grouped into layers keyed by GetSeriesIndex, in ascending key order,
		/// each layer an ArrayList; rebuilt by each non-text Render2D call and read again by
		/// RenderTexts2D.
		/// </summary>
		[NonSerialized]
		private SortedList m_arrLayers;
		/// <summary>
		/// Owning chart, assigned in UpdateBackpointers; its depth axis decides the direction in
		/// which series are drawn.
		/// </summary>
		[NonSerialized]
		protected Chart m_Chart;
		/// <summary>
		/// Set by DetermineTolerance; it stays All unless a displayed series reports None or
		/// SelfAlike.
		/// </summary>
		[NonSerialized]
		internal SeriesTolerance m_SeriesTolerance;
		/// <summary>
		/// Type of the displayed series that set the tolerance; it is meaningful only when
		/// m_SeriesTolerance is not All.
		/// </summary>
		[NonSerialized]
		internal SeriesType m_ToleratedSeriesType;

		/// <summary>
		/// Provides default initialization of the SeriesCollection object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public SeriesCollection() : base(typeof(SeriesBase))
		{
		}

		/// <summary>
		/// Used for accessing the specified series object from the collection.
		/// </summary>
		public SeriesBase this[int index]
		{
			get
			{
				return (SeriesBase)base[index];
			} 
			set
			{
				base[index] = (SeriesBase)value;
			}
		}

		/// <summary>
		/// Used for adding the specified series object to the collection.
		/// </summary>
		public SeriesBase Add(SeriesType type)
		{
			// Holds the new series built for the requested type; each case maps one SeriesType
			// value to its series class.
			SeriesBase _add = null;

			switch(type)
			{
				case (SeriesType.Bar):
					_add = new BarSeries();
					break;

				case (SeriesType.Line):
					_add = new LineSeries();
					break;

				case (SeriesType.Area):
					_add = new AreaSeries();
					break;

				case (SeriesType.Pie):
					_add = new PieSeries();
					break;

				case (SeriesType.Point):
					_add = new PointSeries();
					break;

				case (SeriesType.Bubble):
					_add = new BubbleSeries();
					break;

				case (SeriesType.Stock):
					_add = new StockSeries();
					break;

				case (SeriesType.FloatBar):
					_add = new FloatBarSeries();
					break;

				case (SeriesType.GridSurface):
					_add = new GridSurfaceSeries();
					break;

				case (SeriesType.MeshSurface):
					_add = new MeshSurfaceSeries();
					break;

				case (SeriesType.Radar):
					_add = new RadarSeries();
					break;

				case (SeriesType.Polar):
					_add = new PolarSeries();
					break;

				case (SeriesType.Shape):
					_add = new ShapeSeries();
					break;
				case (SeriesType.HighLow):
					_add = new HighLowSeries();
					break;
			}
			// The new series is stored through the inherited Add and also returned, so the caller
			// can configure it after it joins the collection.
			Add(_add);
			return _add;
		}

		/// <summary>
		/// A series in Series multi-mode may be deleted only if the next later series of the same
		/// kind is also in Series mode, or if no later series of that kind exists. For example,
		/// with bars [Series, Cluster], deleting index 0 finds a Cluster bar at 1 and returns
		/// false. With [Series, Series, Cluster] it finds a Series bar at 1 and returns true.
		/// </summary>
		internal bool CanDeleteSeries(int nSeries, ref string sError)
		{
			// Reset first, so a true result always comes back with an empty message.
			sError = "";
			if((nSeries < 0) || (nSeries >= this.Count))
			{
				throw new ArgumentOutOfRangeException("nSeries", "Index out of range");
			}
			SeriesBase _series = this[nSeries];

			if(_series is AreaSeries)
			{
				AreaSeries _areaseries = _series as AreaSeries;
				if(_areaseries.MultiAreaMode == Xceed.Chart.Core.MultiAreaMode.Series)
				{
					for(int i = nSeries + 1; i < Count; i++)
					{
						if(this[i] is AreaSeries)
						{
							AreaSeries _areaseries_i = this[i] as AreaSeries;
							if(_areaseries_i.MultiAreaMode == Xceed.Chart.Core.MultiAreaMode.Series)
								return true;
							else
							{
								sError = "Area series with MultiAreaMode.Series" +
									" mode cannot be deleted since there are" +
									" succeeding area series with different modes" +
									" in the collection which rely on it.";
								return false;
							}
						}
					}
				}
			}
			if(_series is BarSeries)
			{
				BarSeries _barseries = _series as BarSeries;
				if(_barseries.MultiBarMode == Xceed.Chart.Core.MultiBarMode.Series)
				{
					for(int i = nSeries + 1; i < Count; i++)
					{
						if(this[i] is BarSeries)
						{
							BarSeries _barseries_i = this[i] as BarSeries;
							if(_barseries_i.MultiBarMode == Xceed.Chart.Core.MultiBarMode.Series)
								return true;
							else
							{
								sError = "Bar series with MultiBarMode.Series" +
									" mode cannot be deleted since there are" +
									" succeeding bar series with different modes" +
									" in the collection which rely on it.";
								return false;
							}
						}
					}
				}
			}
			if(_series is LineSeries)
			{
				LineSeries _lineseries = _series as LineSeries;
				if(_lineseries.MultiLineMode == Xceed.Chart.Core.MultiLineMode.Series)
				{
					for(int i = nSeries + 1; i < Count; i++)
					{

						if(this[i] is LineSeries)
						{
							LineSeries _lineseries_i = this[i] as LineSeries;
							if(_lineseries_i.MultiLineMode == Xceed.Chart.Core.MultiLineMode.Series)
								return true;
							else
							{
								sError = "Line series with MultiLineMode.Series" +
									" mode cannot be deleted since there are" +
									" succeeding line series with different modes" +
									" in the collection which rely on it.";
								return false;
							}
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Walks the displayed series in index order, and the first one reporting None or SelfAlike
		/// decides the result and stops the scan. For example, visible [Bar(All), Pie(None), Line]
		/// gives None with the Pie type. Hidden series are ignored.
		/// </summary>
		internal void DetermineTolerance()
		{
			m_SeriesTolerance = SeriesTolerance.All;
			for(int i = GetFirstDisplayed(); i != -1; i = GetNextDisplayed(i))
			{
				SeriesBase _series = this[i];
				switch(_series.GetSeriesTolerance())
				{
					case SeriesTolerance.None:
						m_SeriesTolerance = SeriesTolerance.None;
						m_ToleratedSeriesType = _series.GetSeriesType();
						return;
					case SeriesTolerance.SelfAlike:
						m_SeriesTolerance = SeriesTolerance.SelfAlike;
						m_ToleratedSeriesType = _series.GetSeriesType();
						return;
				}
			}
		}

		/// <summary>
		/// Returns -1 when nothing is visible, which ends the display loops that pair this with
		/// GetNextDisplayed.
		/// </summary>
		internal int GetFirstDisplayed()
		{
			for(int i = 0; i < this.Count; i++)
			{
				if(this[i].m_bVisible)
					return i;
			}
			return -1;
		}

		internal int GetFirstFromType(SeriesType type)
		{
			for(int i = 0; i < this.Count; i++)
			{
				if(this[i].GetSeriesType() == type)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Start index for the depth-ordered walk that GetNextSeries continues; -1 for an empty
		/// collection. With 3 series and a non-inverted axis the walk is 2, 1, 0, and then -1.
		/// </summary>
		protected int GetFirstSeries()
		{
			if(this.Count == 0)
				return -1;

			return ((m_Chart.Axis(StandardAxis.Depth).m_AxisRuler.m_bInverted) ? 0 : (this.Count - 1));
		}

		/// <summary>
		/// Linear search by equality, giving -1 when the series is not in the collection.
		/// </summary>
		internal int GetIndexFromSeries(Series Series)
		{
			for(int i = 0; i < this.Count; i++)
			{
				if(this[i] == Series)
					return i;
			}
			return -1;
		}

		internal int GetLastFromType(SeriesType type)
		{
			for(int i = Count - 1; i >= 0; i--)
			{
				if(this[i].GetSeriesType() == type)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Largest GetLevelsCount over all series, visible or not; 0 when the collection is empty.
		/// </summary>
		internal int GetMaxLevelsCount()
		{
			int _count = 0;
			for(int i = 0; i < this.Count; i++)
			{
				if(_count < this[i].GetLevelsCount())
					_count = this[i].GetLevelsCount();
			}
			return _count;
		}

		/// <summary>
		/// Scans strictly after nCurIndex, so passing the last visible index yields -1.
		/// </summary>
		internal int GetNextDisplayed(int nCurIndex)
		{
			for(int i = nCurIndex + 1; i < this.Count; i++)
			{
				if(this[i].m_bVisible)
					return i;
			}
			return -1;
		}

		internal int GetNextFromType(SeriesType type, int nIndex)
		{
			for(int i = nIndex + 1 ; i < this.Count; i++)
			{
				if(this[i].GetSeriesType() == type)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Steps +1 toward the end when the depth axis is inverted, otherwise -1 toward index 0; it
		/// returns -1 when it passes either bound.
		/// </summary>
		protected int GetNextSeries(int pos)
		{
			if(m_Chart.Axis(StandardAxis.Depth).m_AxisRuler.m_bInverted)
			{
				if((pos + 1) >= this.Count)
					return -1;
				else
					return (pos + 1);
			}
			else
			{
				if((pos - 1) < 0)
					return -1;
				else
					return (pos - 1);
			}
		}

		internal int GetPrevFromType(SeriesType type, int nIndex)
		{
			for(int i = nIndex - 1; i >= 0; i--)
			{
				if(this[i].GetSeriesType() == type)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Sums GetSeriesSpan for each series, so the result can differ from Count when a series
		/// spans more than one.
		/// </summary>
		internal int GetSeriesCount()
		{
			int _count = 0;
			for(int i = 0; i < this.Count; i++)
			{
				SeriesBase _series = this[i];
				_count += _series.GetSeriesSpan();
			}
			return _count;
		}

		/// <summary>
		/// Picks the first series of the tolerated type regardless of visibility; it requires
		/// DetermineTolerance to have run and such a series to exist.
		/// </summary>
		internal SeriesBase GetToleratedSeries()
		{
			int _index = GetFirstFromType(m_ToleratedSeriesType);
			return this[_index];
		}

		/// <summary>
		/// Only the first bar, the first area and the first line series in collection order must be
		/// in Series mode; later series of each kind are not checked. For example, [Line(Series),
		/// Bar(Cluster)] fails on the bar. An empty collection is valid.
		/// </summary>
		internal bool IsCollectionValid()
		{
			bool _bBarOk = false;
			bool _bAreaOk = false;
			bool _bLineOk = false;
			foreach(SeriesBase obj in this)
			{
				if(obj is BarSeries)
				{
					if(_bBarOk == false)
					{
						if(((BarSeries)obj).MultiBarMode != Xceed.Chart.Core.MultiBarMode.Series)
							return false;
						_bBarOk = true;
					}
				}
				else if(obj is AreaSeries)
				{
					if(_bAreaOk == false)
					{
						if(((AreaSeries)obj).MultiAreaMode != Xceed.Chart.Core.MultiAreaMode.Series)
							return false;
						_bAreaOk = true;
					}
				}
				else if(obj is LineSeries)
				{
					if(_bLineOk == false)
					{
						if(((LineSeries)obj).MultiLineMode == Xceed.Chart.Core.MultiLineMode.Series)
							_bLineOk = true;
						else
							return false;
					}
				}
			}
			return true;
		}

		internal void PrepareForRender()
		{
			foreach(SeriesBase obj in this)
			{
				obj.PrepareForRender();
			}
		}

		/// <summary>
		/// Series for which CanRender is false are skipped. Clipping planes are switched on around
		/// each series' drawing and off again, so one series' clipping does not carry into the
		/// next.
		/// </summary>
		internal void Render(SceneGL scene, RenderPass rp)
		{
			for(int i = GetFirstSeries(); i != -1; i = GetNextSeries(i))
			{
				SeriesBase _series = this[i];
				if(_series.CanRender())
				{
					if(rp == RenderPass.Texts)
					{
						_series.RenderTexts(scene);
					}else
					{
						_series.EnableClippingPlanes(scene);
						_series.Render(scene, rp);
						_series.DisableClippingPlanes(scene);
					}
				}
			}
		}

		internal void Render2D(SceneGDI scene, RenderPass rp)
		{
			// The text pass draws from the layers built by the previous non-text call instead of
			// regrouping the series.
			if(rp == RenderPass.Texts)
			{
				this.RenderTexts2D(scene);
				return;
			}

			// Series that share a GetSeriesIndex value land in the same layer and are drawn
			// together.
			m_arrLayers = new SortedList();
			ArrayList _arr;
			foreach(SeriesBase obj in this)
			{
				if(obj.CanRender())
				{
					int index = obj.GetSeriesIndex();
					_arr = (ArrayList)m_arrLayers[index];
					if(_arr == null)
					{
						_arr = new ArrayList();
						m_arrLayers.Add(index, _arr);
					}
					_arr.Add(obj);
				}
			}

			// By default layers are drawn from the highest key down, so the layer with the lowest
			// key is painted last and ends on top. For example, keys {0,1,2} draw 2, 1, 0. With no
			// layers, iStart and iEnd are both -1, so the loop does not run.
			int iStart = m_arrLayers.Count - 1;
			int iEnd = -1;
			int iInc = -1;

			if(m_Chart.Axis(StandardAxis.Depth).m_AxisRuler.m_bInverted)
			{
				iStart = 0;
				iEnd = m_arrLayers.Count;
				iInc = 1;
			}

			for(int i = iStart ; i != iEnd ; i += iInc)
			{
				_arr = (ArrayList)m_arrLayers.GetByIndex(i);
				// Shadows are skipped when printing. Within a layer, all shadows are drawn before
				// any bodies and all bodies before any markers, so a layer's markers sit above its
				// bodies.
				if(scene.RenderMode != DeviceRenderMode.Print)
					foreach(SeriesBase obj in _arr)
					{
						obj.EnableClipRegion2D(scene);
						obj.RenderShadows2D(scene);
						obj.DisableClipRegion2D(scene);
					}

				foreach(SeriesBase obj in _arr)
				{
					obj.EnableClipRegion2D(scene);
					obj.Render2D(scene, rp);
					obj.DisableClipRegion2D(scene);
				}

				foreach(SeriesBase obj in _arr)
				{
					obj.EnableClipRegion2D(scene);
					obj.RenderMarkers2D(scene, rp);
					obj.DisableClipRegion2D(scene);
				}
			}
		}

		/// <summary>
		/// Draws only the tolerated series, without the clipping-plane calls that Render makes.
		/// </summary>
		internal void RenderExclusiveSeries(SceneGL scene, RenderPass rp)
		{
			SeriesBase _series = this.GetToleratedSeries();
			if(rp == RenderPass.Texts)
			{
				_series.RenderTexts(scene);
				return;
			}
			_series.Render(scene, rp);
		}

		/// <summary>
		/// Uses the same shadow, body and marker order as Render2D for the single tolerated series.
		/// </summary>
		internal void RenderExclusiveSeries2D(SceneGDI scene, RenderPass rp)
		{
			SeriesBase _series = this.GetToleratedSeries();
			if(rp == RenderPass.Texts)
			{
				_series.RenderTexts2D(scene);
				return;
			}
			if(scene.RenderMode != DeviceRenderMode.Print)
				_series.RenderShadows2D(scene);
			_series.Render2D(scene, rp);
			_series.RenderMarkers2D(scene, rp);
		}

		private void RenderTexts2D(SceneGDI scene)
		{
			// Walks the layers in the same direction as Render2D, so text order matches body
			// order.
			int iStart = m_arrLayers.Count - 1;
			int iEnd = -1;
			int iInc = -1;

			if(m_Chart.Axis(StandardAxis.Depth).m_AxisRuler.m_bInverted)
			{
				iStart = 0;
				iEnd = m_arrLayers.Count;
				iInc = 1;
			}

			for(int i = iStart ; i != iEnd ; i += iInc)
			{
				ArrayList _arr = (ArrayList)m_arrLayers.GetByIndex(i);

				foreach(SeriesBase obj in _arr)
				{
					obj.RenderTexts2D(scene);
				}
			}
		}

		/// <summary>
		/// Draws every visible series of the tolerated type in index order; it checks only
		/// m_bVisible and not CanRender.
		/// </summary>
		internal void RenderToleratedSeries(SceneGL scene, RenderPass rp)
		{
			int i = GetFirstFromType(m_ToleratedSeriesType);
			while(i != -1)
			{
				SeriesBase _series = this[i];
				if(_series.m_bVisible)
				{
					if(rp == RenderPass.Texts)
					{
						_series.RenderTexts(scene);
					}
					else
					{
						_series.Render(scene, rp);
					}
				}
				i = GetNextFromType(m_ToleratedSeriesType, i);
			}
		}

		internal void RenderToleratedSeries2D(SceneGDI scene, RenderPass rp)
		{
			int i = GetFirstFromType(m_ToleratedSeriesType);
			while(i != -1)
			{
				SeriesBase _series = this[i];
				if(_series.m_bVisible)
				{
					if(rp == RenderPass.Texts)
					{
						_series.RenderTexts2D(scene);
					}
					else
					{
						if(scene.RenderMode != DeviceRenderMode.Print)
							_series.RenderShadows2D(scene);
						_series.Render2D(scene, rp);
						_series.RenderMarkers2D(scene, rp);
					}
				}
				i = GetNextFromType(m_ToleratedSeriesType, i);
			}
		}
		
        /// <summary>
		/// This function is used by the data binding system, and should not be called directly.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void UpdateBackpointers(IRebindableParent parent)
		{
			// m_Parent is read after the base call and converted to the chart that the depth-axis
			// queries need.
			base.UpdateBackpointers(parent);
			this.m_Chart = (Xceed.Chart.Core.Chart)m_Parent.ConvertTo(typeof(Xceed.Chart.Core.Chart));
		}
	}

	//**********************************************************************************************

	[EditorBrowsable(EditorBrowsableState.Never)] 
	internal class SeriesCollectionEditor : UITypeEditor
	{
		/// <summary>
		/// Edits the collection in a modal form. Cancel returns the original object unchanged; any
		/// other result returns the form's output collection.
		/// </summary>
		public override Object EditValue(System.ComponentModel.ITypeDescriptorContext context, 
		                                 IServiceProvider provider, 
		                                 Object inObj)
		{
			using(SeriesCollectionForm _form = new SeriesCollectionForm(true))
			{
				_form.m_CollectionIn = (SeriesCollection)inObj;

				if(_form.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
				{
				    return inObj;
				}
				return _form.m_CollectionOut;
			}
		}

		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			// Modal style makes the property grid offer a button that opens the dialog.
			return UITypeEditorEditStyle.Modal;
		}
	}

	//**********************************************************************************************

	[EditorBrowsable(EditorBrowsableState.Never)] 
	internal class SeriesCollectionForm : CollectionForm
	{
		internal System.Windows.Forms.ToolBarButton MoveSeriesDownButton;
		internal System.Windows.Forms.ToolBarButton MoveSeriesUpButton;

		public SeriesCollectionForm(bool bTopLevel) : base("Series Collection Editor", bTopLevel)
		{
			m_sAddButtonTooltip = "Add Series";
			m_sDeleteButtonTooltip = "Delete Series";

			MoveSeriesUpButton = new System.Windows.Forms.ToolBarButton();
			MoveSeriesDownButton = new System.Windows.Forms.ToolBarButton();

			MoveSeriesUpButton.ImageIndex = 4;
			MoveSeriesUpButton.ToolTipText = "Move Series Up";
			MoveSeriesDownButton.ImageIndex = 5;
			MoveSeriesDownButton.ToolTipText = "Move Series Down";
		}

		protected override void AddCustomButtonsToToolbar()
		{
			// Up is added before Down; GetCustomButtonCount reports these two buttons.
			ToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[]{MoveSeriesUpButton});
			ToolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[]{MoveSeriesDownButton});
		}

		protected override bool CanDeleteAtIndex(int nIndex)
		{
			string dummy = "";
			// Only the yes or no answer is used here; the explanatory message is discarded.
			return ((SeriesCollection)m_Collection).CanDeleteSeries(nIndex, ref dummy);
		}

		/// <summary>
		/// Tests a swap by performing it on the live collection, checking IsCollectionValid, and
		/// then restoring both slots, so the collection is unchanged on return. For example, with
		/// [Bar(Series), Bar(Cluster)], moving index 1 to 0 puts a Cluster bar first and returns
		/// false. Targets outside the collection return false before anything is touched.
		/// </summary>
		internal bool CanTransposition(int nSrc, int nTarget)
		{
			if(nTarget < 0)
				return false;
			if(nTarget >= m_Collection.Count)
				return false;

			SeriesBase _bufSeries = (SeriesBase)m_Collection[nSrc];
			SeriesBase _targetSeries = (SeriesBase)m_Collection[nTarget];

			// Temporarily swapping series...
			m_Collection[nSrc] = _targetSeries;
			m_Collection[nTarget] = _bufSeries;

			bool _bOk = false;
			if(((SeriesCollection)m_Collection).IsCollectionValid())
				_bOk = true;

			// Restoring initial values...
			m_Collection[nSrc] = _bufSeries;
			m_Collection[nTarget] = _targetSeries;

			return _bOk;
		}

		protected override object CreateCollection()
		{
			return new SeriesCollection();
		}

		protected override int GetCustomButtonCount()
		{
			return 2; // 'Move up' and 'Move down' buttons
		}

		protected override int GetImageIndex(object obj, int index)
		{
			// The image index comes from the numeric SeriesType value plus a fixed base offset.
			return 28 + (int)((SeriesBase)obj).GetSeriesType();
		}

		protected override string GetObjectName(object obj, int index)
		{
			return ((SeriesBase)obj).GetSeriesTypeStr();
		}

		protected override object OnAddButtonClicked()
		{
			using(AddSeriesForm _form = new AddSeriesForm())
			{
				if(_form.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
				{
					((SeriesCollection)m_Collection).Add((SeriesType)_form.m_nNewSeriesIndex);

					RebuildView();
					// After the view is rebuilt, the last row, which is expected to hold the new
					// series, is selected.
					SelectObject(m_Collection.Count - 1);
				}
			}
			return null;
		}

		protected override void OnCustomButtonClicked(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// Moves swap the selected series with its neighbour. The index m_nSelObj ± 1 relies on
			// OnSelChanged having enabled a button only when CanTransposition found the target in
			// range.
			int _newsel = m_nSelObj;
			if(e.Button == MoveSeriesUpButton)
			{
				SeriesBase buf = (SeriesBase)m_Collection[m_nSelObj];
				SeriesBase buf1 = (SeriesBase)m_Collection[m_nSelObj - 1];
				m_Collection[m_nSelObj] = buf1;
				m_Collection[m_nSelObj - 1] = buf;
				_newsel = m_nSelObj - 1;
			}
			else if(e.Button == MoveSeriesDownButton)
			{
				SeriesBase buf = (SeriesBase)m_Collection[m_nSelObj];
				SeriesBase buf1 = (SeriesBase)m_Collection[m_nSelObj + 1];
				m_Collection[m_nSelObj] = buf1;
				m_Collection[m_nSelObj + 1] = buf;
				_newsel = m_nSelObj + 1;
			}

			// The flag is held true only while the view is rebuilt and the moved series is
			// reselected, then cleared.
			m_bDisableObjectUpdate = true;
			RebuildView();
	        SelectObject(_newsel);
	        m_bDisableObjectUpdate = false;
		}

		protected override void OnSelChanged()
		{
			// With no selection, both move buttons are disabled.
			if(ObjView.SelectedIndices.Count == 0)
			{
				MoveSeriesUpButton.Enabled = false;
				MoveSeriesDownButton.Enabled = false;
				return;
			}
			int _sel = ObjView.SelectedIndices[0];
			// Each move button is enabled only when swapping the first selected row with that
			// neighbour keeps the collection valid.
			MoveSeriesUpButton.Enabled = CanTransposition(_sel, _sel - 1);
			MoveSeriesDownButton.Enabled = CanTransposition(_sel, _sel + 1);
		}
	}
}
