// Stand-in for Xceed.Chart.Standard.Shadow: the kind, colour and offset of the shadow that a chart
// element casts.
using System;
using System.ComponentModel;
using System.Drawing;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Shadow
	{
		public ShadowType m_nType = ShadowType.None;
		internal Color m_Color = Color.FromArgb(128, Color.Black);
		internal PointF m_Offset = new PointF(4, 4);

		public Shadow()
		{
		}

		public ShadowType Type
		{
			get { return m_nType; }
			set { m_nType = value; }
		}

		public Color Color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		/// <summary>
		/// The offset of the shadow from the element, in pixels
		/// </summary>
		public PointF Offset
		{
			get { return m_Offset; }
			set { m_Offset = value; }
		}
	}
}
