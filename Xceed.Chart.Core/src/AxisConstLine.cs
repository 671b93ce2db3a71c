/*
 * Describes a constant line drawn across an axis at Value, drawn as a line or an area according to
 * Style. Its range can optionally be limited to BeginValue through EndValue, measured on the axis
 * whose ID is BeginEndAxis. Cloning and rebinding go through ReflectorReplicator, and each clone
 * is bound to its source's parent. AxisConstLineCollection holds these lines and binds each line
 * made by its parameterless Add to itself. The editor and form let a designer add and remove lines
 * in a modal dialog.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using Xceed.Chart.Utilities;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Represents a constant line that is drawn over an axis
	/// </summary>
	[
	System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)
	]
	[Serializable]
	public class AxisConstLine : ICloneable, IRebindable
	{
		public AxisConstLine()
		{
			CreateNonSerializedObjects();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ClearBackpointers()
		{
			new ReflectorReplicator().ClearBackpointers(this);
		}

		public object Clone()
		{
			ReflectorReplicator rep = new ReflectorReplicator();
			// Copies the line by reflection, then binds the copy to this line's parent, so it
			// belongs to the same owner as the source.
			AxisConstLine clonedLine = (AxisConstLine)rep.Replicate(this);
			clonedLine.UpdateBackpointers(m_Parent);
			return clonedLine;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void CreateNonSerializedObjects()
		{
			new ReflectorReplicator().CreateNonSerializedObjects(this);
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
			new ReflectorReplicator().UpdateBackpointers(this, parent);
		}

		[DefaultValue(0), Category("General"), Description("The line is displayed at this value on the corresponding axis")]
		public double Value
		{
			get { return m_dValue; }
			set 
			{ 
				m_dValue = value;
			}
		}

		[DefaultValue(0), Category("Appearance"), Description("The line is displayed at this value on the corresponding axis")]
		public ConstLineStyle Style
		{
			get { return m_ConstLineStyle; }
			set { m_ConstLineStyle = value; }
		}

		[Category("Appearance"), Description("Gives you access to the line properties applied on the constant line")]
		public LineProperties LineProperties
		{
			get { return m_LineProps; }
			set
			{
				m_LineProps = value;
			}
		}

		[Category("Appearance"), Description("Gives you access to the FillEffect applied on the constant line")]
		public FillEffect FillEffect
		{
			get { return m_FillEffect; }
			set
			{
				m_FillEffect = value;
			}
		}

		[DefaultValue(0), Category("General"), Description("Begin value for the const line")]
		public double BeginValue
		{
			get { return m_dBeginValue; }
			set 
			{
				m_dBeginValue = value;
			}
		}

		[DefaultValue(0), Category("General"), Description("End value for the const line")]
		public double EndValue
		{
			get { return m_dEndValue; }
			set 
			{
				m_dEndValue = value;
			}
		}

		[DefaultValue(false), Category("General"), Description("Specifies whether to use the specified starting and ending values of the const line")]
		public bool EnableBeginEnd
		{
			get { return m_bEnableBeginEnd; }
			set 
			{
				m_bEnableBeginEnd = value;
			}
		}

		/// <summary>
		/// Takes an axis ID as understood by AxisCollection.GetAxis, not a list position.
		/// </summary>
		[Category("General"), Description("Specifies the axis on which the Begin and End values are mapped")]
		public int BeginEndAxis
		{
			get
			{
				return m_BeginEndAxisId;
			}
			set 
			{
				m_BeginEndAxisId = value;
			}
		}

		/// <summary>
		/// Default ID 2 is the standard horizontal axis at the front bottom of AxisCollection.
		/// </summary>
		internal int	m_BeginEndAxisId = 2;

		/// <summary>
		/// Whether the begin and end values are used
		/// </summary>
		internal bool			m_bEnableBeginEnd = false;

		/// <summary>
		/// How the constant line is drawn
		/// </summary>
		internal ConstLineStyle	m_ConstLineStyle = ConstLineStyle.Line;

		/// <summary>
		/// The optional begin value
		/// </summary>
		internal double			m_dBeginValue = 0;
		
		/// <summary>
		/// The optional end value
		/// </summary>
		internal double			m_dEndValue = 0;
		
		/// <summary>
		/// The main value
		/// </summary>
		internal double			m_dValue = 0;
		
		/// <summary>
		/// The fill effect, used only for area fill
		/// </summary>
		internal FillEffect		m_FillEffect = new FillEffect();
		
		/// <summary>
		/// The line properties, used only for the line fill
		/// </summary>
		internal LineProperties	m_LineProps = new LineProperties();

		/// <summary>
		/// The parent rebind info
		/// </summary>
		[NonSerialized]
		internal IRebindableParent m_Parent;
	}

	/// <summary>
	/// A collection of axis constant lines
	/// </summary>
	[
	System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual),
	Editor(typeof(Xceed.Chart.Core.AxisConstLineCollectionEditor), typeof(UITypeEditor))
	]
	[Serializable]
	public class AxisConstLineCollection : RebindableArrayList
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public AxisConstLineCollection()
			: base( typeof( AxisConstLine ) )
		{
		}

		/// <summary>
		/// Creates a line, binds it to this collection before adding it, and returns it so the
		/// caller can set its values.
		/// </summary>
		public AxisConstLine Add()
		{
			AxisConstLine line = new AxisConstLine();
			line.UpdateBackpointers(this);
			this.Add(line);
			return line;
		}

		/// <summary>
		/// Hides the untyped indexer so callers get AxisConstLine directly, cast from the stored
		/// element.
		/// </summary>
		public new AxisConstLine this[int index]
		{
			get { return (AxisConstLine)base[index]; }
			set { base[index] = value; }
		}
	}

	/// <summary>
	/// The UI Type editor for the AxisConstLineCollection
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class AxisConstLineCollectionEditor : UITypeEditor
	{
		/// <summary>
		/// Cancel hands back the original collection; otherwise the form's output collection
		/// replaces it.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object inObj)
		{
			using (AxisConstLineCollectionForm form = new AxisConstLineCollectionForm(true))
			{
				form.m_CollectionIn = (AxisConstLineCollection)(inObj);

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
	/// The data form for the AxisConstLineCollectionEditor
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	internal class AxisConstLineCollectionForm : Xceed.Chart.Standard.CollectionForm
	{
		public AxisConstLineCollectionForm(bool bTopLevel)
			: base("Axis Const Line Collection Editor", bTopLevel)
		{
			m_sAddButtonTooltip = "Add Const Line";
			m_sDeleteButtonTooltip = "Delete Const Line";
		}

		/// <summary>
		/// Gives the form an empty collection of the right element type.
		/// </summary>
		protected override object CreateCollection()
		{
			return new AxisConstLineCollection();
		}

		protected override int GetImageIndex(object obj, int index)
		{
			// Every const line uses the same icon, image 15.
			return 15;
		}

		protected override string GetObjectName(object obj, int index)
		{
			// Names come from list position, for example "Const Line - 0" for the first, so they
			// shift when an earlier line is deleted.
			return "Const Line - " + index.ToString();
		}

		protected override object OnAddButtonClicked()
		{
			// Unlike the axis form, this returns a new line for the caller instead of adding it to
			// m_Collection itself.
			return new AxisConstLine();
		}
	}
}
