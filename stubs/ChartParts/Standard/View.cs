// Stand-in for Xceed.Chart.Standard.View: the view of a chart, a ViewBase that also knows the
// predefined projections.
using System;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	[Serializable]
	public class View : ViewBase
	{
		public View()
		{
		}

		/// <summary>
		/// Sets projection type, rotation, elevation, viewer rotation and depth shifts to those of
		/// a predefined projection. The chart styles Vertical, HorizontalLeft and HorizontalRight
		/// only turn the viewer; None leaves the view as it is.
		/// </summary>
		public void SetPredefinedProjection(PredefinedProjection projection)
		{
			switch (projection)
			{
				case PredefinedProjection.Orthogonal:
					Set(ProjectionType.Orthogonal, 0, 0, 0, 0);
					break;
				case PredefinedProjection.OrthogonalElevated:
					Set(ProjectionType.Orthogonal, 0, 20, 0, 0);
					break;
				case PredefinedProjection.OrthogonalHorizontalLeft:
					Set(ProjectionType.Orthogonal, 0, 0, 270, 0);
					break;
				case PredefinedProjection.OrthogonalHorizontalRight:
					Set(ProjectionType.Orthogonal, 0, 0, 90, 0);
					break;
				case PredefinedProjection.OrthogonalHalf:
					Set(ProjectionType.Orthogonal, 0, 0, 0, 0.25f);
					break;
				case PredefinedProjection.OrthogonalHalfHorizontalLeft:
					Set(ProjectionType.Orthogonal, 0, 0, 270, 0.25f);
					break;
				case PredefinedProjection.OrthogonalHalfHorizontalRight:
					Set(ProjectionType.Orthogonal, 0, 0, 90, 0.25f);
					break;
				case PredefinedProjection.OrthogonalHalfRotated:
					Set(ProjectionType.Orthogonal, -20, 0, 0, 0.25f);
					break;
				case PredefinedProjection.OrthogonalHalfElevated:
					Set(ProjectionType.Orthogonal, 0, 20, 0, 0.25f);
					break;
				case PredefinedProjection.OrthogonalTop:
					Set(ProjectionType.Orthogonal, 0, 90, 0, 0);
					break;
				case PredefinedProjection.Perspective:
					Set(ProjectionType.Perspective, 0, 0, 0, 0);
					break;
				case PredefinedProjection.PerspectiveHorizontalLeft:
					Set(ProjectionType.Perspective, 0, 0, 270, 0);
					break;
				case PredefinedProjection.PerspectiveHorizontalRight:
					Set(ProjectionType.Perspective, 0, 0, 90, 0);
					break;
				case PredefinedProjection.PerspectiveRotated:
					Set(ProjectionType.Perspective, -20, 0, 0, 0);
					break;
				case PredefinedProjection.PerspectiveElevated:
					Set(ProjectionType.Perspective, 0, 20, 0, 0);
					break;
				case PredefinedProjection.PerspectiveTilted:
					Set(ProjectionType.Perspective, -20, 20, 0, 0);
					break;
				case PredefinedProjection.FrontTopLeft:
					Set(ProjectionType.Perspective, -30, 25, 0, 0);
					break;
				case PredefinedProjection.IsoNW:
					Set(ProjectionType.Orthogonal, -45, 35.26f, 0, 0);
					break;
				case PredefinedProjection.Vertical:
					m_fViewerRotation = 0;
					break;
				case PredefinedProjection.HorizontalLeft:
					m_fViewerRotation = 270;
					break;
				case PredefinedProjection.HorizontalRight:
					m_fViewerRotation = 90;
					break;
			}
		}

		private void Set(ProjectionType projection, float fRotation, float fElevation, float fViewerRotation, float fDepth)
		{
			m_nProjection = projection;
			m_fRotation = fRotation;
			m_fElevation = fElevation;
			m_fViewerRotation = fViewerRotation;
			m_fXDepth = fDepth;
			m_fYDepth = fDepth;
		}
	}
}
