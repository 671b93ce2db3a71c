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
	/// An axis label is a bit of text that is shown on an axis at a specific
	/// axis value. When the value is shown on the chart, the following
	/// label is used instead of the numeric value.
	/// </summary>
	[
	System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)
	]
	[Serializable]
	public class AxisLabel : ICloneable, IRebindable
	{
		public AxisLabel()
		{
			CreateNonSerializedObjects();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearBackpointers()
		{
			m_Parent = null;
			new ReflectorReplicator().ClearBackpointers( this );
		}

		public object Clone()
		{
			ReflectorReplicator rep = new ReflectorReplicator();
			AxisLabel label = (AxisLabel)rep.Replicate(this);
			rep.UpdateBackpointers(label, m_Parent);
			return label;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void CreateNonSerializedObjects()
		{
			new ReflectorReplicator().CreateNonSerializedObjects( this );
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void SetParent(IRebindableParent parent)
		{
			m_Parent = parent;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void UpdateBackpointers(IRebindableParent parent)
		{
			m_Parent = parent;
			new ReflectorReplicator().UpdateBackpointers(this, parent);
		}

		/// <summary>
		/// Access the value where the axis label will be located
		/// </summary>
		[DefaultValue(0.0), Category("General"), Description("The value of the axis label")]
		public double Value
		{
			get{ return m_dValue; }
			set
			{
				m_dValue = value;
			}
		}

		/// <summary>
		/// Gives you access to the text properties applied on the label
		/// </summary>
		[Category("Appearance"), Description("Gives you access to the text properties applied on the label")]
		public ChartText TextProps
		{
			get { return m_TextProps; }
			set
			{
				m_TextProps = value;
			}
		}

		/// <summary>
		/// Controls the appearance of the axis connection line
		/// </summary>
		[Category("Appearance"), Description("Controls the appearance of the axis connection line")]
		public LineProperties LineProps
		{
			get { return m_LineProps; }
			set
			{
				m_LineProps = value;
			}
		}

		/// <summary>
		/// Returns the text of the axis label
		/// </summary>
		[DefaultValue(""), Category("General"), Description("The text of the axis label")]
		public string Text
		{
			get { return m_sText; }
			set
			{
				m_sText = value;
			}
		}
		
		/// <summary>
		/// Returns the position of the label shift
		/// </summary>
		[DefaultValue(0.0f), Category("General"), Description("Offset of the label from the original position")]
		public float Offset
		{
			get { return m_fOffset; }
			set
			{
				m_fOffset = value;
			}
		}

		/// <summary>
		/// Returns the angle of the label shift
		/// </summary>
		[DefaultValue(0), Category("General"), Description("Angle of the offset from the original position")]
		public int Angle
		{
			get { return m_nAngle; }
			set
			{
				m_nAngle = value;
			}
		}

		/// <summary>
		/// Controls the offset of the label shift
		/// </summary>
		internal float m_fOffset;

		/// <summary>
		/// Controls the angle of the label shift
		/// </summary>
		internal int m_nAngle;

		/// <summary>
		/// Controls the appearance of the axis connection line
		/// </summary>
		private LineProperties m_LineProps = new LineProperties();

		/// <summary>
		/// Rebind info
		/// </summary>
		[NonSerialized]
		internal IRebindableParent m_Parent;

		/// <summary>
		/// Position where the axis label is located
		/// </summary>
		internal double m_dValue = 0;

		/// <summary>
		/// The text that will be shown at that axis value
		/// </summary>
		internal string m_sText = "";

		/// <summary>
		/// Controls the appearance of the text
		/// </summary>
		private ChartText m_TextProps = new ChartText();
	}

	/// <summary>
	/// A collection of axis labels
	/// </summary>
	[
	System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual),
	Editor(typeof(Xceed.Chart.Core.AxisLabelCollectionEditor), typeof(UITypeEditor))
	]
	[Serializable]
	public class AxisLabelCollection : RebindableArrayList
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public AxisLabelCollection()
			: base( typeof( AxisLabel ) )
		{
		}

		public AxisLabel Add()
		{
			AxisLabel label = new AxisLabel();
			this.Add(label);
			return label;
		}

		public new AxisLabel this[int index]
		{
			get { return (AxisLabel)base[index]; }
			set { base[index] = value; }
		}
	}

	/// <summary>
	/// The UI Type editor for the AxisLabelCollection
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class AxisLabelCollectionEditor : UITypeEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object inObj)
		{
			using (AxisLabelCollectionForm form = new AxisLabelCollectionForm(true))
			{
				form.m_CollectionIn = (AxisLabelCollection)(inObj);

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
	/// The data form for the AxisLabelCollectionEditor
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class AxisLabelCollectionForm : Xceed.Chart.Standard.CollectionForm
	{
		public AxisLabelCollectionForm(bool bTopLevel)
			: base("Axis Label Collection Editor", bTopLevel)
		{
			m_sAddButtonTooltip = "Add Label";
			m_sDeleteButtonTooltip = "Delete Label";
		}

		protected override object CreateCollection()
		{
			return new AxisLabelCollection();
		}

		protected override int GetImageIndex(object obj, int index)
		{
			return 17;
		}

		protected override string GetObjectName(object obj, int index)
		{
			return "Label - " + index.ToString();
		}

		protected override object OnAddButtonClicked()
		{
			return new AxisLabel();
		}
	}
}
