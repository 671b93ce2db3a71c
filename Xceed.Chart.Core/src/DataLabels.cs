/*
 * Holds the settings for a series' data labels: text, format string, vertical alignment and the
 * arrow that links a label to its point. MustDrawAtIndex turns the chosen mode into a yes-or-no
 * answer for each data point index, using either a fixed step or an explicit subset. The parent
 * link is not serialized, so it is set through SetParent or UpdateBackpointers, and GetSeries
 * reads the owning series through it. Cloning, back-pointer clearing and rebuilding of
 * non-serialized members are delegated to ReflectorReplicator. Clone then rebinds the copy to the
 * original's parent.
 */
using System;
using System.ComponentModel;

using Xceed.Chart.Core;


using Xceed.Chart.Graphics2D;

using Xceed.Chart.Standard;

using Xceed.Chart.GraphicsCore;

using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	[ Serializable() ]
	[ System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual ) ]

	[ TypeConverter( typeof( ExpandableObjectConverter ) ) ] 
	public class DataLabels : Xceed.Chart.Utilities.IRebindable, ICloneable
	{
        #region Public Properties

        [Description( "Data label text properties." )]
        [Category( "Text" )]
        public Xceed.Chart.Standard.ChartText Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        [Description( "Controls the mode of the data labels." )]
        [Category( "General" )]
        [DefaultValue(DataLabelsMode.Every)]
        public DataLabelsMode Mode
        {
            get { return m_Mode; }
            set { m_Mode = value; }
        }

        [Description( "Specifies between how many data points data labels should be rendered.." )]
        [Category( "General" )]
        [DefaultValue(1)]
        public int DrawEvery
        {
            get { return m_nDrawEvery; }
            set
            {
                // Values below 1 are clamped to 1, so MustDrawAtIndex never takes a modulo by
                // zero; setting 0 or -3 stores 1, which labels every point.
                if ( value < 1 )
                    m_nDrawEvery = 1;
                else
                    m_nDrawEvery = value;
            }
        }

        [Description( "Data label format string." )]
        [Category( "Text" )]
        public String Format
        {
            get { return m_sFormat; }
            set { m_sFormat = value; }
        }

        [Description( "The subset containing the indexes on which data labels must be displayed." )]
        [Category( "General" )]
        public DataSeriesSubset Subset
        {
            get { return m_Subset; }
            set
            {
                // A null subset is refused because Subset mode calls m_Subset.Contains without
                // checking for null.
                if ( value == null )
                    throw new Exception( "The specified subset parameter cannot be null" );
                m_Subset = value;
            }
        }

        [Description( "Controls the vertical data label alignment relative to the data point bound." )]
        [Category( "Alignment" )]
        [DefaultValue(VertAlign.Center)]
        public VertAlign VertAlign
        {
            get { return m_VertAlign; }
            set { m_VertAlign = value; }
        }

        [Description( "Controls the length of the arrow connecting the data point and the text label." )]
        [Category( "Arrow" )]
        [DefaultValue(4f)]
        public float ArrowLength
        {
            get { return m_fArrowLength; }
            set { m_fArrowLength = value; }
        }

        [Description( "Controls the length of the arrow pointer pointing to the data labal text." )]
        [Category( "Arrow" )]
        [DefaultValue(0f)]
        public float ArrowPointerLength
        {
            get { return m_fArrowPointerLength; }
            set { m_fArrowPointerLength = value; }
        }

        [Description( "Appearance of the arrow." )]
        [Category( "Arrow" )]
        public Xceed.Chart.Standard.LineProperties ArrowLine
        {
            get { return m_ArrowLine; }
            set { m_ArrowLine = value; }
        }
        #endregion

        #region Internal Fields

        internal DataLabelsMode m_Mode;
        internal string m_sFormat;
        internal DataSeriesSubset m_Subset;
        internal int m_nDrawEvery;
        internal VertAlign m_VertAlign = VertAlign.Center;
        internal ChartText m_Text = new ChartText();
        internal float m_fArrowLength;
        internal float m_fArrowPointerLength;
        internal LineProperties m_ArrowLine;
        #endregion

        #region Non-Serialized Fields

        /// <summary>
        /// Not serialized, so after deserialization this stays null until SetParent or
        /// UpdateBackpointers runs. Until then, GetSeries throws a NullReferenceException.
        /// </summary>
        [NonSerialized()]
        internal IRebindableParent m_Parent;
        #endregion

        #region Constructor
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public DataLabels()
        {		
			// The constructor sets the same defaults the DefaultValue attributes declare: length
			// 4, pointer length 0, Every mode and a step of 1. The label backplane starts visible.
			m_Text.Backplane.Visible = true;
			m_ArrowLine = new LineProperties();
			m_fArrowLength = 4;
			m_fArrowPointerLength = 0;
			m_Mode = DataLabelsMode.Every;
			m_Subset = new DataSeriesSubset();
			m_nDrawEvery = 1;
			// Runs last, after all serialized members exist.
			CreateNonSerializedObjects();
		}
		#endregion
		#region Operations
		
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public virtual void ClearBackpointers()
		{
			ReflectorReplicator oReplicator = new ReflectorReplicator();
			oReplicator.ClearBackpointers(this);
		}

		public object Clone()
		{
			ReflectorReplicator oReplicator = new ReflectorReplicator();
			// The replica gets its parent from this instance, so the clone is bound to the same
			// owner as the original, not to the original itself.
			Xceed.Chart.Core.DataLabels oClone = ( Xceed.Chart.Core.DataLabels )( oReplicator.Replicate( this ) );
			oClone.UpdateBackpointers( this.m_Parent );
			return oClone;
		}

        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public virtual void CreateNonSerializedObjects()
        {
            ReflectorReplicator oReplicator = new ReflectorReplicator();
            oReplicator.CreateNonSerializedObjects(this);
        }

		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public virtual IRebindableParent GetParent()
		{
			return m_Parent;
		}

        internal SeriesBase GetSeries()
        {
            // Needs m_Parent to be set; the parent's ConvertTo supplies the owning series.
            return (SeriesBase)m_Parent.ConvertTo(typeof(SeriesBase));
        }

        internal bool MustDrawAtIndex(int index)
        {
            switch (m_Mode)
            {
                case DataLabelsMode.None:
                    return false;
                case DataLabelsMode.Every:
                    // Labels every DrawEvery-th index starting at 0; with DrawEvery 3, indices 0,
                    // 3 and 6 get labels and 1, 2, 4 and 5 do not.
                    return (index % m_nDrawEvery) == 0;
                case DataLabelsMode.Subset:
                    return m_Subset.Contains(index);
                // Any mode value not listed draws no label.
                default:
                    return false;
            }
        }

		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public virtual void SetParent(IRebindableParent parent)
		{			
			m_Parent = parent;
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public virtual void UpdateBackpointers( IRebindableParent parent )
		{
			// The field is assigned before the replicator walks the members, so this object points
			// at the new parent as well as its children.
			m_Parent = parent;
			ReflectorReplicator oReplicator = new ReflectorReplicator();
			oReplicator.UpdateBackpointers(this, parent);
		}
		#endregion Operations
    }
}
