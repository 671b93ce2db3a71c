// Stand-in for Xceed.Chart.GraphicsCore.ViewBase: the projection state of a chart (projection
// type, rotation, elevation, viewer rotation, zoom, depths, margins) and the mapping from model
// coordinates to surface pixels that the camera computes from it.
using System;
using System.ComponentModel;
using System.Drawing;

namespace Xceed.Chart.GraphicsCore
{
	[Serializable]
	public class ViewBase
	{
		public MarginMode m_nMarginMode = MarginMode.None;

		protected ProjectionType m_nProjection = ProjectionType.Orthogonal;
		protected float m_fRotation;
		protected float m_fElevation;
		protected float m_fViewerRotation;
		protected float m_fZoom = 100f;
		protected float m_fXDepth;
		protected float m_fYDepth;
		protected RectangleF m_rcMargins = new RectangleF(10, 10, 80, 80);

		// The mapping of the last camera activation: model point + offset, times m_arrMatrix,
		// then scaled to pixels around the center (y grows downwards, depth in 0..1).
		[NonSerialized] internal bool m_bHasProjection;
		[NonSerialized] internal float[] m_arrMatrix;
		[NonSerialized] internal float[] m_arrInverse;
		[NonSerialized] internal Vector m_vecOffset;
		[NonSerialized] internal float m_fScaleX;
		[NonSerialized] internal float m_fScaleY;
		[NonSerialized] internal float m_fScaleZ;
		[NonSerialized] internal float m_fCenterX;
		[NonSerialized] internal float m_fCenterY;

		[Category("Projection"), Description("Orthogonal or perspective projection.")]
		public ProjectionType Projection
		{
			get { return m_nProjection; }
			set { m_nProjection = value; }
		}

		[Category("Projection"), Description("Rotation of the scene around the vertical axis, in degrees.")]
		public float Rotation
		{
			get { return m_fRotation; }
			set { m_fRotation = value; }
		}

		[Category("Projection"), Description("Elevation of the viewer above the scene, in degrees.")]
		public float Elevation
		{
			get { return m_fElevation; }
			set { m_fElevation = value; }
		}

		[Category("Projection"), Description("Rotation of the viewer around the viewing direction, in degrees.")]
		public float ViewerRotation
		{
			get { return m_fViewerRotation; }
			set { m_fViewerRotation = value; }
		}

		[Category("Projection"), Description("Zoom in percent.")]
		public float Zoom
		{
			get { return m_fZoom; }
			set { m_fZoom = value > 1f ? value : 1f; }
		}

		[Category("Projection"), Description("Horizontal shift per unit of depth of the orthogonal half projections.")]
		public float XDepth
		{
			get { return m_fXDepth; }
			set { m_fXDepth = value; }
		}

		[Category("Projection"), Description("Vertical shift per unit of depth of the orthogonal half projections.")]
		public float YDepth
		{
			get { return m_fYDepth; }
			set { m_fYDepth = value; }
		}

		/// <summary>
		/// The margins rectangle, in percent of the viewport.
		/// </summary>
		public RectangleF GetMarginsRect()
		{
			return m_rcMargins;
		}

		public void SetMarginsRect(RectangleF rect)
		{
			m_rcMargins = rect;
		}

		/// <summary>
		/// Maps a point of the model plane z = 0 to surface pixels with the last projection.
		/// </summary>
		public PointF Project(float x, float y)
		{
			Vector vecModel = new Vector(x, y, 0);
			Vector vecView = new Vector();
			ProjectPoint(ref vecModel, ref vecView);
			return new PointF(vecView.x, vecView.y);
		}

		internal void ProjectPoint(ref Vector vecModel, ref Vector vecView)
		{
			if (!m_bHasProjection)
			{
				vecView = vecModel;
				return;
			}

			float px = vecModel.x + m_vecOffset.x;
			float py = vecModel.y + m_vecOffset.y;
			float pz = vecModel.z + m_vecOffset.z;
			float[] m = m_arrMatrix;

			vecView.x = m_fCenterX + (m[0] * px + m[1] * py + m[2] * pz) * m_fScaleX;
			vecView.y = m_fCenterY - (m[3] * px + m[4] * py + m[5] * pz) * m_fScaleY;
			vecView.z = 0.5f - (m[6] * px + m[7] * py + m[8] * pz) * m_fScaleZ;
		}

		internal bool UnProjectPoint(ref Vector vecView, ref Vector vecModel)
		{
			if (!m_bHasProjection || m_fScaleX == 0 || m_fScaleY == 0 || m_fScaleZ == 0)
			{
				return false;
			}

			float rx = (vecView.x - m_fCenterX) / m_fScaleX;
			float ry = (m_fCenterY - vecView.y) / m_fScaleY;
			float rz = (0.5f - vecView.z) / m_fScaleZ;
			float[] m = m_arrInverse;

			vecModel.x = m[0] * rx + m[1] * ry + m[2] * rz - m_vecOffset.x;
			vecModel.y = m[3] * rx + m[4] * ry + m[5] * rz - m_vecOffset.y;
			vecModel.z = m[6] * rx + m[7] * ry + m[8] * rz - m_vecOffset.z;
			return true;
		}

		/// <summary>
		/// Computes the mapping of a scene of the given dimensions, centered by the offset, into
		/// the margins of the viewport. Flat (b3D false) looks at the scene from the front, turned
		/// only by the viewer rotation (the horizontal chart styles), as the GDI device draws it;
		/// otherwise rotation, elevation, viewer rotation and the depth shifts apply. Perspective
		/// is drawn as orthogonal.
		/// </summary>
		internal void SetProjection(RectangleF rcViewport, Vector vecOffset, Vector vecDimensions, bool b3D)
		{
			float[] m = b3D ? BuildMatrix() : ViewerRotationMatrix();

			float fHalfX = Math.Abs(vecDimensions.x) / 2;
			float fHalfY = Math.Abs(vecDimensions.y) / 2;
			float fHalfZ = Math.Abs(vecDimensions.z) / 2;
			float fExtentX = Math.Abs(m[0]) * fHalfX + Math.Abs(m[1]) * fHalfY + Math.Abs(m[2]) * fHalfZ;
			float fExtentY = Math.Abs(m[3]) * fHalfX + Math.Abs(m[4]) * fHalfY + Math.Abs(m[5]) * fHalfZ;
			float fExtentZ = Math.Abs(m[6]) * fHalfX + Math.Abs(m[7]) * fHalfY + Math.Abs(m[8]) * fHalfZ;

			RectangleF rcMargins = new RectangleF(
				rcViewport.X + rcViewport.Width * m_rcMargins.X / 100f,
				rcViewport.Y + rcViewport.Height * m_rcMargins.Y / 100f,
				rcViewport.Width * m_rcMargins.Width / 100f,
				rcViewport.Height * m_rcMargins.Height / 100f);

			float fScaleX = fExtentX > 0 ? rcMargins.Width / (2 * fExtentX) : 1f;
			float fScaleY = fExtentY > 0 ? rcMargins.Height / (2 * fExtentY) : 1f;
			if (m_nMarginMode != MarginMode.Stretch)
			{
				fScaleX = fScaleY = Math.Min(fScaleX, fScaleY);
			}

			m_arrMatrix = m;
			m_arrInverse = Invert(m);
			m_vecOffset = vecOffset;
			m_fScaleX = fScaleX * m_fZoom / 100f;
			m_fScaleY = fScaleY * m_fZoom / 100f;
			m_fScaleZ = fExtentZ > 0 ? 0.4f / fExtentZ : 0.4f;
			m_fCenterX = rcMargins.X + rcMargins.Width / 2;
			m_fCenterY = rcMargins.Y + rcMargins.Height / 2;
			m_bHasProjection = true;
		}

		private float[] BuildMatrix()
		{
			double a = m_fRotation * Math.PI / 180;
			double e = m_fElevation * Math.PI / 180;

			// rotation around y, then elevation around x, then viewer rotation around z
			float[] ry = { (float)Math.Cos(a), 0, (float)Math.Sin(a), 0, 1, 0, -(float)Math.Sin(a), 0, (float)Math.Cos(a) };
			float[] rx = { 1, 0, 0, 0, (float)Math.Cos(e), -(float)Math.Sin(e), 0, (float)Math.Sin(e), (float)Math.Cos(e) };
			// the depth shifts of the orthogonal half projections move far points up and right
			float[] shift = { 1, 0, -m_fXDepth, 0, 1, -m_fYDepth, 0, 0, 1 };

			return Multiply(shift, Multiply(ViewerRotationMatrix(), Multiply(rx, ry)));
		}

		/// <summary>
		/// The rotation of the viewer around the viewing direction (z).
		/// </summary>
		private float[] ViewerRotationMatrix()
		{
			double v = m_fViewerRotation * Math.PI / 180;
			return new float[] { (float)Math.Cos(v), -(float)Math.Sin(v), 0, (float)Math.Sin(v), (float)Math.Cos(v), 0, 0, 0, 1 };
		}

		private static float[] Multiply(float[] a, float[] b)
		{
			float[] r = new float[9];
			for (int i = 0; i < 3; i++)
			{
				for (int j = 0; j < 3; j++)
				{
					r[i * 3 + j] = a[i * 3] * b[j] + a[i * 3 + 1] * b[3 + j] + a[i * 3 + 2] * b[6 + j];
				}
			}
			return r;
		}

		private static float[] Invert(float[] m)
		{
			float c0 = m[4] * m[8] - m[5] * m[7];
			float c1 = m[5] * m[6] - m[3] * m[8];
			float c2 = m[3] * m[7] - m[4] * m[6];
			float det = m[0] * c0 + m[1] * c1 + m[2] * c2;
			if (det == 0)
			{
				det = 1;
			}

			return new float[]
			{
				c0 / det, (m[2] * m[7] - m[1] * m[8]) / det, (m[1] * m[5] - m[2] * m[4]) / det,
				c1 / det, (m[0] * m[8] - m[2] * m[6]) / det, (m[2] * m[3] - m[0] * m[5]) / det,
				c2 / det, (m[1] * m[6] - m[0] * m[7]) / det, (m[0] * m[4] - m[1] * m[3]) / det
			};
		}
	}
}
