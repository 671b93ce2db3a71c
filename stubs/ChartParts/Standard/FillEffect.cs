// Stand-in for Xceed.Chart.Standard.FillEffect: the fill of a chart element (a colour, or a gradient,
// hatch or image when those are set), the brush that paints it, and its colour dialog.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// What a FillEffect paints with
	/// </summary>
	public enum FillEffectType
	{
		Solid,
		Gradient,
		Hatch,
		Image
	}

	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FillEffect : FillEffectBase, ICloneable, IRebindable
	{
		[NonSerialized]
		internal IRebindableParent m_Parent;

		internal FillEffectType m_Type = FillEffectType.Solid;
		// the solid colour; as the material colour of the GL device it is also the diffuse colour
		internal Color m_Color = Color.White;
		internal Color m_Ambient = Color.FromArgb(51, 51, 51);
		internal Color m_Specular = Color.Black;
		internal Color m_Emissive = Color.Black;
		internal float m_fShininess;
		internal Color m_BeginColor = Color.White;
		internal Color m_EndColor = Color.Black;
		internal LinearGradientMode m_GradientStyle = LinearGradientMode.Vertical;
		internal int m_nGradientVariant;
		internal object m_AdvancedGradient;
		internal HatchStyle m_HatchStyle = HatchStyle.Horizontal;
		internal Bitmap m_Bitmap;
		internal string m_sImageFileName = "";
		internal object m_ImageFiltersCollection;
		internal object m_Mapping;

		public FillEffect()
		{
		}

		public FillEffect(Color color)
		{
			m_Color = color;
		}

		#region Properties

		public FillEffectType Type
		{
			get { return m_Type; }
			set { m_Type = value; }
		}

		public Color Color
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public Color Diffuse
		{
			get { return m_Color; }
			set { m_Color = value; }
		}

		public Color Ambient
		{
			get { return m_Ambient; }
			set { m_Ambient = value; }
		}

		public Color Specular
		{
			get { return m_Specular; }
			set { m_Specular = value; }
		}

		public Color Emissive
		{
			get { return m_Emissive; }
			set { m_Emissive = value; }
		}

		public float Shininess
		{
			get { return m_fShininess; }
			set { m_fShininess = value; }
		}

		public Color BeginColor
		{
			get { return m_BeginColor; }
			set { m_BeginColor = value; }
		}

		public Color EndColor
		{
			get { return m_EndColor; }
			set { m_EndColor = value; }
		}

		public LinearGradientMode GradientStyle
		{
			get { return m_GradientStyle; }
			set { m_GradientStyle = value; }
		}

		public int GradientVariant
		{
			get { return m_nGradientVariant; }
			set { m_nGradientVariant = value; }
		}

		[Browsable(false)]
		public object AdvancedGradient
		{
			get { return m_AdvancedGradient; }
			set { m_AdvancedGradient = value; }
		}

		public HatchStyle HatchStyle
		{
			get { return m_HatchStyle; }
			set { m_HatchStyle = value; }
		}

		public Bitmap Bitmap
		{
			get { return m_Bitmap; }
			set { m_Bitmap = value; }
		}

		public string ImageFileName
		{
			get { return m_sImageFileName; }
			set { m_sImageFileName = value; }
		}

		[Browsable(false)]
		public object ImageFiltersCollection
		{
			get { return m_ImageFiltersCollection; }
			set { m_ImageFiltersCollection = value; }
		}

		[Browsable(false)]
		public object Mapping
		{
			get { return m_Mapping; }
			set { m_Mapping = value; }
		}

		#endregion

		#region Methods

		public void SetSolidColor(Color color)
		{
			m_Type = FillEffectType.Solid;
			m_Color = color;
		}

		/// <summary>
		/// Sets the alpha of the colours: 0 percent is opaque, 100 fully transparent
		/// </summary>
		public void SetTransparencyPercent(float fPercent)
		{
			int nAlpha = (int)Math.Round(255 * (100 - Math.Max(0f, Math.Min(100f, fPercent))) / 100);

			m_Color = Color.FromArgb(nAlpha, m_Color);
			m_BeginColor = Color.FromArgb(nAlpha, m_BeginColor);
			m_EndColor = Color.FromArgb(nAlpha, m_EndColor);
		}

		/// <summary>
		/// True when what lies behind the fill shows through it
		/// </summary>
		public bool IsTransparent()
		{
			if(m_Type == FillEffectType.Solid)
				return m_Color.A < 255;

			return m_BeginColor.A < 255 || m_EndColor.A < 255;
		}

		public override Color GetColor()
		{
			return m_Color;
		}

		public override Brush CreateBrush(RectangleF rect)
		{
			switch(m_Type)
			{
				case FillEffectType.Gradient:
					if(rect.Width > 0 && rect.Height > 0)
						return new LinearGradientBrush(rect, m_BeginColor, m_EndColor, m_GradientStyle);
					break;

				case FillEffectType.Hatch:
					return new HatchBrush(m_HatchStyle, m_BeginColor, m_EndColor);

				case FillEffectType.Image:
					if(m_Bitmap != null)
						return new TextureBrush(m_Bitmap);
					break;
			}

			return new SolidBrush(m_Color);
		}

		/// <summary>
		/// Lets the user pick the colour of the fill
		/// </summary>
		public void ShowEditor()
		{
			using(ColorDialog dialog = new ColorDialog())
			{
				dialog.Color = m_Color;
				dialog.FullOpen = true;

				if(dialog.ShowDialog() == DialogResult.OK)
					SetSolidColor(dialog.Color);
			}
		}

		public object Clone()
		{
			return MemberwiseClone();
		}

		public void ImportChartState(ICustomXmlSerializationReader reader)
		{
			object oInValue;
			reader.ReadObjectBegin(out oInValue);

			m_Type = (FillEffectType)(int)reader.ReadValue();
			m_Color = Color.FromArgb((int)reader.ReadValue());
			m_BeginColor = Color.FromArgb((int)reader.ReadValue());
			m_EndColor = Color.FromArgb((int)reader.ReadValue());
			m_GradientStyle = (LinearGradientMode)(int)reader.ReadValue();
			m_HatchStyle = (HatchStyle)(int)reader.ReadValue();
			m_sImageFileName = (string)reader.ReadValue();

			reader.ReadObjectEnd();
		}

		public void ClearBackpointers()
		{
			m_Parent = null;
		}

		public void UpdateBackpointers(IRebindableParent parent)
		{
			m_Parent = parent;
		}

		#endregion
	}
}
