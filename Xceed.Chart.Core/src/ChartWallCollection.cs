/*
 * Holds the fixed set of chart walls, one per wall type, and draws them in 3D or 2D render passes
 * for the chart it is bound to. UpdateBackpointers must run before Render, because Render measures
 * the walls from that chart. ChartWallCollectionEditor opens ChartWallCollectionForm modally so
 * the walls can be edited at design time.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using Xceed.Chart.Utilities;
using Xceed.Chart.Standard;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Graphics2D;

namespace Xceed.Chart.Core
{
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	[Editor(typeof(ChartWallCollectionEditor), typeof(UITypeEditor))]
	public class ChartWallCollection:RebindableArrayList
	{
		/// <summary>
		/// Not serialized, so it is null after deserialization until UpdateBackpointers sets it
		/// again.
		/// </summary>
		[NonSerialized]
		internal Chart	m_Chart;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public ChartWallCollection():base(typeof(ChartWall))
		{
			// Walls are stored by position and GetWall indexes by the numeric ChartWallType value,
			// so this order must match that enum's values.
			AddNoRebind(new LeftWall());
			AddNoRebind(new BackWall());
			AddNoRebind(new RightWall());
			AddNoRebind(new FrontWall());
			AddNoRebind(new ChartFloor());
			AddNoRebind(new RadarWall());
			AddNoRebind(new PolarWall());
		}

		public ChartWall					GetWall(ChartWallType wall)
		{
			return (ChartWall)this[(int)wall];
		}
		internal PolarWall					PolarWall
		{
			get
			{
				return (PolarWall)this[(int)ChartWallType.Polar];
			}
		}
		internal RadarWall					RadarWall
		{
			get
			{
				return (RadarWall)this[(int)ChartWallType.Radar];
			}
		}

		internal void						InitFromChartStyle(PredefinedChartStyle style)
		{
			// Only the left and right walls change here; any other style keeps their current
			// visibility.
			switch(style)
			{
				case PredefinedChartStyle.Vertical:
				case PredefinedChartStyle.HorizontalRight:
					GetWall(ChartWallType.Left).m_bVisible = true;
					GetWall(ChartWallType.Right).m_bVisible = false;
					break;
				case PredefinedChartStyle.HorizontalLeft:
					GetWall(ChartWallType.Left).m_bVisible = false;
					GetWall(ChartWallType.Right).m_bVisible = true;
					break;
				default:
					break;
			}
		}

		internal void						Render(SceneGL scene, Xceed.Chart.GraphicsCore.RenderPass rp)
		{
			switch(rp)
			{
				case RenderPass.Transparent:
				{
					// One render info is computed from the chart and shared by all five wall
					// outlines. Radar and polar walls draw no lines in this pass.
					WallsRenderInfo			wri= new WallsRenderInfo();

					wri.CalcRenderInfo(m_Chart);

					GetWall(ChartWallType.Floor).RenderLines(scene, ref wri);
					GetWall(ChartWallType.Left).RenderLines(scene, ref wri);
					GetWall(ChartWallType.Right).RenderLines(scene, ref wri);
					GetWall(ChartWallType.Back).RenderLines(scene, ref wri);
					GetWall(ChartWallType.Front).RenderLines(scene, ref wri);

					break;
				}
				case RenderPass.Text:
					break;
				// Every pass other than transparent and text fills the polygons of all seven
				// walls, radar and polar included.
				default:
				{
					foreach(ChartWall wall in this)
					{
						wall.RenderPolygons(scene, rp);
					}
					break;
				}
			}
		}

		internal void						Render2D(SceneGDI scene, Xceed.Chart.GraphicsCore.RenderPass rp)
		{
			// In 2D only the back wall is drawn, and only in the opaque pass. Its shadow is drawn
			// first so the wall covers it, and the shadow is left out for thumbnails.
			if(rp==RenderPass.Opaque)
			{
				BackWall					wall= (BackWall)GetWall(ChartWallType.Back);

				if(scene.RenderMode != Xceed.Chart.GraphicsCore.DeviceRenderMode.Thumbnail)
					wall.RenderShadow2D(scene);

				wall.Render2D(scene);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void UpdateBackpointers(IRebindableParent parent)
		{
			base.UpdateBackpointers (parent);
			
			m_Chart= (Chart)m_Parent.ConvertTo(typeof(Chart));
		}
		
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	class ChartWallCollectionEditor:UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object inObj)
		{
			using (ChartWallCollectionForm		form= new ChartWallCollectionForm(true))
			{

				form.m_CollectionIn= (ChartWallCollection)inObj;

				// Cancel hands back the original collection; otherwise the form's output collection
				// replaces it.
				if(form.ShowDialog()==System.Windows.Forms.DialogResult.Cancel)
					return inObj;

				return form.m_CollectionOut;
			}
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
	}

	[EditorBrowsable(EditorBrowsableState.Never)]
	class ChartWallCollectionForm:CollectionForm
	{
		public ChartWallCollectionForm(bool bTopLevel):base("Chart Wall Collection Editor", bTopLevel)
		{
			m_bHasToolbar=				false;
		}

		protected override object	  	CreateCollection()
		{
			return  new ChartWallCollection();
		}

		protected override string		GetObjectName(object obj, int index)
		{
			return ((ChartWall)obj).GetName();
		}

		protected override int			GetImageIndex(object obj, int index)
		{
			// Each wall type gets its own image, with consecutive types using consecutive images
			// after a fixed offset.
			return 21+(int)((ChartWall)obj).m_Type;
		}
	}
}
