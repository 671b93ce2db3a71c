using System;
using System.ComponentModel;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Summary description for EmptyDataPoints.
	/// </summary>
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.AutoDual )]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class EmptyDataPoints : ICloneable
	{
		internal double  m_dCustomValue = 0;
		internal string m_sLabel = "Empty";
		internal EmptyDataPointsValueMode m_ValueMode = EmptyDataPointsValueMode.Skip;

		public EmptyDataPoints()
		{
		}
		#region interface members

		/// <summary>
		///  Indicates the value to apply to the EmptyDataPoints, when the ValueMode is CustomValue
		/// </summary>
		[Description( "Defines the custom value assigned to empty data points when the ValueMode is set to CustomValue" )]
		[Category( "General" )]
		[DefaultValue( 0d )]
		public double CustomValue
		{
			get
			{
				return m_dCustomValue;
			}
			set
			{
				m_dCustomValue = value;
			}
		}
		/// <summary>
		///  Indicates the treatment of the empty data values
		/// </summary>
		[Description( "Controls the way in which the data points are treated" )]
		[Category( "General" )]
		[DefaultValue( EmptyDataPointsValueMode.Skip )]
		public EmptyDataPointsValueMode ValueMode
		{
			get
			{
				return m_ValueMode;
			}
			set
			{
				m_ValueMode = value;
			}
		}

		#endregion

		#region ICloneable membres

		public object Clone()
		{
			ReflectorReplicator Replicator = new ReflectorReplicator();
			EmptyDataPoints Other = (EmptyDataPoints)Replicator.Replicate(this);


			return Other;
			
		}

		#endregion
	}
}
