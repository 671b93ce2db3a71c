// Stand-in for Xceed.Chart.Standard.ChartLabel and ChartLabelCollection: texts placed on the control
// (headers, footers...) at a position given in percent of the control size, and their editor.
using System;
using System.ComponentModel;
using System.Drawing;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ChartLabel : ICloneable
	{
		internal string m_sText = "";
		internal ChartText m_TextProps = new ChartText();
		internal float m_fHorizontalMargin = 50;
		internal float m_fVerticalMargin = 50;

		public ChartLabel()
		{
		}

		public string Text
		{
			get { return m_sText; }
			set { m_sText = value; }
		}

		/// <summary>
		/// The style of the text; its alignment tells which side of the text lies at the position
		/// </summary>
		public ChartText TextProps
		{
			get { return m_TextProps; }
		}

		/// <summary>
		/// The x of the position, in percent of the control width
		/// </summary>
		public float HorizontalMargin
		{
			get { return m_fHorizontalMargin; }
			set { m_fHorizontalMargin = value; }
		}

		/// <summary>
		/// The y of the position, in percent of the control height
		/// </summary>
		public float VerticalMargin
		{
			get { return m_fVerticalMargin; }
			set { m_fVerticalMargin = value; }
		}

		public object Clone()
		{
			return new ReflectorReplicator().Replicate(this);
		}

		/// <summary>
		/// The point at the margins (percent) of a surface of the size
		/// </summary>
		internal static PointF GetPosition(Size size, float fHorizontalMargin, float fVerticalMargin)
		{
			return new PointF((size.Width - 1) * fHorizontalMargin / 100, (size.Height - 1) * fVerticalMargin / 100);
		}
	}

	[Serializable]
	public class ChartLabelCollection : RebindableArrayList
	{
		public ChartLabelCollection()
			: base(typeof(ChartLabel))
		{
		}

		public new ChartLabel this[int index]
		{
			get { return (ChartLabel)base[index]; }
		}

		/// <summary>
		/// Adds a label at the top centre of the control
		/// </summary>
		public ChartLabel AddHeader(string text)
		{
			return AddLabel(text, 3, VertAlign.Top);
		}

		/// <summary>
		/// Adds a label at the bottom centre of the control
		/// </summary>
		public ChartLabel AddFooter(string text)
		{
			return AddLabel(text, 97, VertAlign.Bottom);
		}

		private ChartLabel AddLabel(string text, float fVerticalMargin, VertAlign vertAlign)
		{
			ChartLabel label = new ChartLabel();
			label.m_sText = text;
			label.m_fVerticalMargin = fVerticalMargin;
			label.m_TextProps.HorzAlign = HorzAlign.Center;
			label.m_TextProps.VertAlign = vertAlign;
			Add(label);
			return label;
		}

		public void Render2D(GraphicsDeviceGDI device)
		{
			ControlElementEventSink sink = new ControlElementEventSink(ChartElement.Label);
			Size size = device.m_RenderSurface.SurfaceDimensions;
			for(int i = 0; i < Count; i++)
			{
				device.SetEventSink(sink, i);
				this[i].m_TextProps.Render2D(device, ChartLabel.GetPosition(size, this[i].m_fHorizontalMargin, this[i].m_fVerticalMargin), this[i].m_sText);
			}
			device.SetEventSink(null, 0);
		}

		public void Render(GLDevice device)
		{
			device.SetEventSink(null, 0);

			Size size = device.m_RenderSurface.SurfaceDimensions;
			foreach(ChartLabel label in this)
			{
				PointF position = ChartLabel.GetPosition(size, label.m_fHorizontalMargin, label.m_fVerticalMargin);
				label.m_TextProps.Render(device, null, new Vector(position.X, position.Y, 0), label.m_sText);
			}
		}
	}

	public class ChartLabelCollectionForm : CollectionForm
	{
		public ChartLabelCollectionForm(bool bTopLevel)
			: base("Label Collection Editor", bTopLevel)
		{
			m_sAddButtonTooltip = "Add Label";
			m_sDeleteButtonTooltip = "Delete Label";
		}

		protected override object CreateCollection()
		{
			return new ChartLabelCollection();
		}

		protected override int GetImageIndex(object obj, int index)
		{
			return (int)CollectionFormsIcons.ChartLabelIcon;
		}

		protected override string GetObjectName(object obj, int index)
		{
			return "Label - " + ((ChartLabel)obj).m_sText;
		}

		protected override object OnAddButtonClicked()
		{
			ChartLabel label = new ChartLabel();
			label.m_sText = "Label";
			return label;
		}
	}
}
