/*
 * Holds every axis of a chart. The constructor builds seven standard axes at indexes 0 to 6: two
 * vertical, two horizontal, depth, radar and polar. Custom vertical or horizontal axes are
 * appended after them, with IDs counted from 7. Standard IDs equal their list index, so GetAxis
 * reads them directly, while custom axes are found by scanning their stored IDs. Before drawing,
 * PrepareForRender computes scales for the non-radar, non-polar axes and then their centers and
 * dimensions, and Render and Render2D draw that same set. The nested editor and form let a
 * designer add and delete custom axes only.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using Xceed.Chart.Graphics2D;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// The Axis collection.
	/// Always contains at least 7 axis : X, Y fixed vertical and horizontal standard
	/// axis, Z depth standard axis, radar axis and polar axis.
	/// </summary>
	[
	System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual),
	Editor(typeof(Xceed.Chart.Core.AxisCollectionEditor), typeof(UITypeEditor))
	]
	[Serializable]
	public class AxisCollection : RebindableArrayList
	{
		/// <summary>
		/// Cached owning chart; it is not serialized, so UpdateBackpointers sets it again after
		/// rebinding.
		/// </summary>
		[NonSerialized]
		internal Chart m_Chart;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public AxisCollection()
			: base( typeof( Axis ) )
		{
			// Custom IDs start just past the standard ones, so the first custom axis gets ID 7.
			m_nAxisIdCounter = GetFirstCustomAxisIndex();

			//NOTE : AxisID MUST correspond to the axis index in the collection
			Axis axis = new VerticalAxis();
			// Axis 0 is the visible primary vertical axis, with its major grid lines on the left
			// and back walls.
			axis.m_nAxisId = 0;
			axis.m_bVisible = true;
			axis.m_arrMajorLineWalls.Add(ChartWallType.Left);
			axis.m_arrMajorLineWalls.Add(ChartWallType.Back);
			
			AddNoRebind(axis);
			// Axis 1 is a second vertical axis, hidden by default at the back right.
			axis = new VerticalAxis();
			axis.m_nAxisId = 1;
			axis.m_bVisible = false;
			axis.m_PredefinedPos = AxisPredefinedPosition.BackRight;
			AddNoRebind(axis);
		
			// Axis 2 is the visible horizontal axis at the front bottom, with major lines on the
			// floor; AxisConstLine maps begin and end values to ID 2 by default.
			axis = new HorizontalAxis();
			axis.m_nAxisId = 2;
			axis.m_bVisible = true;
			axis.m_PredefinedPos = AxisPredefinedPosition.FrontBottom;
			axis.m_arrMajorLineWalls.Add(ChartWallType.Floor);
			
			AddNoRebind(axis);
			// Axis 3 is a hidden horizontal axis at the back top.
			axis = new HorizontalAxis();
			axis.m_nAxisId = 3;
			axis.m_bVisible = false;
			axis.m_PredefinedPos = AxisPredefinedPosition.BackTop;
			AddNoRebind(axis);
			
			// Axis 4 is the visible depth axis at the bottom right.
			axis = new DepthAxis();
			axis.m_nAxisId = 4;
			axis.m_bVisible = true;
			axis.m_PredefinedPos = AxisPredefinedPosition.BottomRight;
			AddNoRebind(axis);

			// The radar axis (5) and the polar axis (6) sit at fixed indexes that
			// PrepareForRender, Render and Render2D skip.
			axis = new RadarAxis();
			axis.m_nAxisId = 5;
			axis.m_bVisible = true;
			AddNoRebind(axis);

			axis = new PolarAxis();
			axis.m_nAxisId = 6;
			axis.m_bVisible = true;
			AddNoRebind(axis);

			// Common properties are set only once all seven axes are in the list.
			foreach(Axis obj in this)
				obj.InitCommonProperties();

			CreateNonSerializedObjects();

		}

		/// <summary>
		/// Creates a vertical or horizontal axis, appends it, places it at pos, makes it visible
		/// and gives it the next counter ID; depth or any other orientation throws
		/// ArgumentException before anything is added.
		/// </summary>
		public Axis AddCustomAxis(AxisOrientation orientation, AxisPredefinedPosition pos)
		{
			Axis newAxis = null;
			switch(orientation)
			{
				case AxisOrientation.Vertical:
					newAxis = new VerticalAxis();
					break;
				case AxisOrientation.Horizontal:
					newAxis = new HorizontalAxis();
					break;
				case AxisOrientation.Depth:
					throw new ArgumentException("Cannot add custom depth axis");
				default:
					throw new ArgumentException();
			}

			this.Add(newAxis);
			newAxis.PredefinedPosition = pos;
			newAxis.m_bVisible = true;
			// IDs are not reused: with custom axes 7 and 8 present and 7 removed, the next custom
			// axis still gets 9.
			newAxis.m_nAxisId = this.m_nAxisIdCounter++;
			newAxis.InitCommonProperties();

			// The collection must already be bound to a parent that converts to a Chart, whose
			// predefined style sets the new axis's titles and texts.
			Chart parentChart = (Chart)this.GetParent().ConvertTo(typeof(Chart));
			newAxis.InitTitlesAndTexts( parentChart.PredefinedChartStyle );

			return newAxis;
		}

		/// <summary>
		/// Starts from the direct series of axis nAxisId, then merges in all series of any other
		/// axis of the same runtime type that shares at least one series with the set gathered so
		/// far.
		/// </summary>
		internal void GetAllSeriesForAxis(int nAxisId, ref TypedArrayList arrSeries)
		{
			TypedArrayList arrSeries2 = new TypedArrayList(typeof(int));

			arrSeries.Clear();
			
			Axis axisLocal = GetAxis(nAxisId);
			
			axisLocal.GetDirectSeries(ref arrSeries);
			
			// The flag stays true while a pass adds a series, so merges chain until a full pass
			// adds nothing. Example: this axis has {1}, B has {1,2}, C has {2,3}, with B before C
			// in the list. Pass one adds 2 from B and then 3 from C, and pass two adds nothing and
			// ends the loop.
			bool bDone = true;
			while(bDone)
			{
				bDone = false;
				for(int i=0; i<this.Count; i++)
				{
					Axis axisCurrent = (Axis)this[i];
					// Only axes of the identical class are compared, so a vertical axis never
					// pulls series from a horizontal one.
					if(axisCurrent.GetType() == axisLocal.GetType() && axisCurrent.AxisId != nAxisId)
					{
						axisCurrent.GetDirectSeries(ref arrSeries2);
						for(int j=0; j<arrSeries.Count; j++)
						{
							if(arrSeries2.FindInt( (int)arrSeries[j] ) != -1)
							{
								for(int k=0; k<arrSeries2.Count; k++)
								{
									if(arrSeries.FindInt( (int)arrSeries2[k] ) == -1)
									{
										arrSeries.Add( (int)arrSeries2[k] );
										bDone = true;
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the axis that has a certain ID
		/// </summary>
		public Axis GetAxis(int nAxisId)
		{
			// Standard IDs 0 to 6 equal their list index and are read directly.
			if(IsStandardAxisId(nAxisId))
				return (Axis)base[nAxisId];

			// A custom axis can move to another index after a removal, so it is looked up by its
			// stored ID; an unknown ID yields null.
			for(int i=GetFirstCustomAxisIndex(); i<this.Count; i++)
			{
				if(((Axis)base[i]).AxisId == nAxisId)
					return (Axis)base[i];
			}
			return null;
		}

		internal int GetFirstCustomAxisIndex()
		{
			return 7;
		}

		/// <summary>
		/// Repositions the primary vertical axis, axis 1 and the depth axis for a style, and moves
		/// the vertical axis's wall grid lines to its side. For example, HorizontalLeft puts axis 0
		/// at FrontRight, with major lines on the right wall only.
		/// </summary>
		internal void InitFromChartStyle(PredefinedChartStyle style)
		{
			Axis axisX = this.GetAxis( 1 );
			Axis axisY1 = this.GetAxis( 0 );
			Axis axisZ = this.GetAxis( 4 );

			switch( style )
			{
				case PredefinedChartStyle.Vertical:
				{
					axisY1.SetMajorShowAtWall(ChartWallType.Right, false );
					axisY1.SetMinorShowAtWall(ChartWallType.Right, false);
					axisY1.SetMajorShowAtWall(ChartWallType.Left, true );

					axisY1.m_PredefinedPos = AxisPredefinedPosition.FrontLeft;

					axisX.m_PredefinedPos = AxisPredefinedPosition.BackRight;
					axisZ.m_PredefinedPos = AxisPredefinedPosition.BottomRight;
					break;
				}
				case PredefinedChartStyle.HorizontalLeft:
				{
					axisY1.SetMajorShowAtWall( ChartWallType.Left, false );
					axisY1.SetMinorShowAtWall( ChartWallType.Left, false );
					axisY1.SetMajorShowAtWall( ChartWallType.Right, true );
					
					axisY1.m_PredefinedPos = AxisPredefinedPosition.FrontRight;
					
					axisX.m_PredefinedPos = AxisPredefinedPosition.FrontLeft;
					axisZ.m_PredefinedPos = AxisPredefinedPosition.TopRight;
					break;
				}
				case PredefinedChartStyle.HorizontalRight:
				{
					axisY1.SetMajorShowAtWall( ChartWallType.Right, false );
					axisY1.SetMinorShowAtWall( ChartWallType.Right, false );
					axisY1.SetMajorShowAtWall( ChartWallType.Left, true );

					axisY1.m_PredefinedPos = AxisPredefinedPosition.FrontLeft;

					axisX.m_PredefinedPos = AxisPredefinedPosition.BackRight;
					axisZ.m_PredefinedPos = AxisPredefinedPosition.TopLeft;
					break;
				}
				// Any other style returns here, leaving positions and every axis's titles and
				// texts unchanged.
				default:
					return;
			}

			// Titles and texts of every axis, custom ones included, follow the style.
			foreach(Axis obj in this)
				obj.InitTitlesAndTexts(style);
		}

		internal bool IsStandardAxisId(int nAxisId)
		{
			return (nAxisId <= 6);
		}

		/// <summary>
		/// Two passes make sure every drawn axis has its scale and ruler before any axis computes
		/// its center and dimensions; indexes 5 and 6 (radar and polar) are skipped.
		/// </summary>
		internal void PrepareForRender()
		{
			for(int i=0; i<this.Count; i++)
			{
				if(i == 5 || i == 6)
					continue;

				((Axis)base[i]).CalculateScaleAndRuler();
			}

			for(int i=0; i<this.Count; i++)
			{
				if(i == 5 || i == 6)
					continue;

				((Axis)base[i]).CalculateCenterAndDimensions();
			}
		}

		/// <summary>
		/// Remove the axis that has a certain ID
		/// </summary>
		/// <param name="nAxisId">The axis ID</param>
		public void RemoveCustomAxis(int nAxisId)
		{
			// IDs below 7 belong to standard axes and throw; an ID that matches no custom axis is
			// ignored without error.
			if(nAxisId < GetFirstCustomAxisIndex())
				throw new ArgumentException("The specified axis is not a custom axis and cannot be removed");

			for(int i=GetFirstCustomAxisIndex(); i<Count; i++)
			{
				if(((Axis)base[i]).AxisId == nAxisId)
				{
					this.RemoveAt(i);
					return;
				}
			}
		}

		/// <summary>
		/// Draws every axis except radar and polar into the scene; Render2D does the same for the
		/// 2D scene.
		/// </summary>
		internal void Render(SceneGL scene, RenderPass rp)
		{
			for(int i=0; i<this.Count; i++)
			{
				if(i == 5 || i == 6)
					continue;

				((Axis)base[i]).Render(scene, rp);
			}
		}

		internal void Render2D(SceneGDI scene, RenderPass rp)
		{
			for(int i=0; i<this.Count; i++)
			{
				if(i == 5 || i == 6)
					continue;

				((Axis)base[i]).Render2D(scene, rp);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void UpdateBackpointers(IRebindableParent parent)
		{
			base.UpdateBackpointers(parent);
			// Reads m_Parent after the base update, so the cached chart follows the new parent.
			m_Chart = (Chart)m_Parent.ConvertTo(typeof(Chart));
		}

		/// <summary>
		/// Increment used to add any subsequent custom axis
		/// </summary>
		private int m_nAxisIdCounter;
	}

	/// <summary>
	/// The UI Type editor for the AxisCollection
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class AxisCollectionEditor : UITypeEditor
	{
		/// <summary>
		/// Cancel returns the original collection untouched; otherwise the form's output collection
		/// replaces it.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object inObj)
		{
			using(AxisCollectionForm form = new AxisCollectionForm(true))
			{
				form.m_CollectionIn = (AxisCollection)(inObj);

				if(form.ShowDialog() == DialogResult.Cancel)
					return inObj;

				return form.m_CollectionOut;
			}
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}

	/// <summary>
	/// The data form for the AxisCollectionEditor
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class AxisCollectionForm : Xceed.Chart.Standard.CollectionForm
	{
		public AxisCollectionForm(bool bTopLevel)
			: base("Axis Collection Editor", bTopLevel)
		{
			m_sAddButtonTooltip = "Add Custom Axis";
			m_sDeleteButtonTooltip = "Delete Custom Axis";
		}

		/// <summary>
		/// The seven standard axes at indexes 0 to 6 cannot be deleted in the editor.
		/// </summary>
		protected override bool CanDeleteAtIndex(int nIndex)
		{
			return nIndex >= ((AxisCollection)m_Collection).GetFirstCustomAxisIndex();
		}

		protected override object CreateCollection()
		{
			return new AxisCollection();
		}

		protected override int GetImageIndex(object obj, int index)
		{
			// Axis icons start at image 18, offset by the orientation's enum value.
			return 18 + (int)((Axis)obj).m_AxisOrientation;
		}

		protected override string GetObjectName(object obj, int index)
		{
			return ((Axis)obj).GetName();
		}

		/// <summary>
		/// Adds the axis straight to the edited collection and returns null, then refreshes the
		/// list and selects the last entry.
		/// </summary>
		protected override object OnAddButtonClicked()
		{
			using(AddAxisForm form = new AddAxisForm())
			if(form.ShowDialog() != DialogResult.Cancel)
			{
				// These defaults stay in effect when a combo box index matches no case below.
				AxisOrientation orientation = AxisOrientation.Vertical;
				AxisPredefinedPosition pos = AxisPredefinedPosition.FrontLeft;

				// Orientation index 0 is vertical and 1 is horizontal; position indexes 0 to 2 map
				// to that orientation's three positions.
				switch(form.OrientationComboBox.SelectedIndex)
				{
					case 0:
						orientation = AxisOrientation.Vertical;
						switch(form.PositionComboBox.SelectedIndex)
						{
							case 0:
								pos = AxisPredefinedPosition.FrontLeft;
								break;
							case 1:
								pos = AxisPredefinedPosition.FrontRight;
								break;
							case 2:
								pos = AxisPredefinedPosition.BackRight;
								break;
						}
						break;

					case 1:
						orientation = AxisOrientation.Horizontal;
						switch(form.PositionComboBox.SelectedIndex)
						{
							case 0:
								pos = AxisPredefinedPosition.FrontBottom;
								break;
							case 1:
								pos = AxisPredefinedPosition.FrontTop;
								break;
							case 2:
								pos = AxisPredefinedPosition.BackTop;
								break;
						}
						break;
				}

				((AxisCollection)m_Collection).AddCustomAxis(orientation, pos);
				this.RebuildView();
				this.SelectObject(m_Collection.Count-1);
			}

			return null;
		}
	}
}
