using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Collections;
using Xceed.Chart.Utilities;
using Xceed.Chart.UIControls;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Graphics2D;

namespace Xceed.Chart.Core
{
	/// <summary>
	/// Palette class with a collection of color entries for a fixed number of values.
	/// </summary>
	[Serializable(), ClassInterface(ClassInterfaceType.AutoDual), Editor( typeof( Xceed.Chart.Utilities.ObjectEditor ) , typeof( UITypeEditor ) )]
	public class Palette : ICloneable, IUserControlSupport
	{
		internal SortedList	m_ColorEntries = new SortedList();

		public void Clear()
		{
			m_ColorEntries.Clear();
		}

		public void Add( double   dValue, System.Drawing.Color color )
		{ 
			m_ColorEntries[ dValue ] = color;
		}

		public void Remove( double  dValue )
		{
			m_ColorEntries.Remove( dValue );
		}

		public int Count
		{
			get
			{ 
				return m_ColorEntries.Count; 
			}
		}
	

		#region internal methods
		/// <summary>
		/// Find a color with a note index.
		/// </summary>
		/// <param name="nIndex">An integer that specifies to index of the note to search.</param>
		internal System.Drawing.Color ColorByIndex( int nIndex )
		{ 
			return (System.Drawing.Color) m_ColorEntries.GetByIndex( nIndex );
		}

		/// <summary>
		/// get a value with a note index.
		/// </summary>
		/// <param name="nIndex">An integer that specifies to index of the note to search.</param>
		internal double ValueByIndex( int nIndex )
		{ 
			return CommonFunctions.ToDouble( m_ColorEntries.GetKey( nIndex ) );
		}

		/// <summary>
		/// Exact match for a color at the current node which is obtained by binary search.
		/// </summary>
		/// <param name="dValue">A double reference to search the matching value for color.</param>
		/// <returns>System.Drawing.Color with matching value.</returns>
		internal System.Drawing.Color ExactColorForValue( double dValue )
		{			
			if ( m_ColorEntries.Count == 0 ) return System.Drawing.Color.White;

			int nNodeIndex = m_ColorEntries.Count - 1;
			if ( dValue < CommonFunctions.ToDouble( m_ColorEntries.GetKey( nNodeIndex ) ) )
			{
				nNodeIndex = Find( dValue );

				if ( nNodeIndex < 0 )
					return System.Drawing.Color.White;
			}
			return ( (System.Drawing.Color) m_ColorEntries.GetByIndex( nNodeIndex ) );
		}

		/// <summary>
		/// Smooth a color at the current node.
		/// </summary>
		/// <param name="dValue">A double reference to find an index of smooth color.</param>
		/// <returns>System.Drawing.Color with smooth color.</returns>
		internal System.Drawing.Color SmoothColorForValue( double dValue )
		{			
			if ( m_ColorEntries.Count == 0 ) return System.Drawing.Color.White;

			int nNodeIndex = m_ColorEntries.Count - 1;
			if ( dValue >= CommonFunctions.ToDouble( m_ColorEntries.GetKey(nNodeIndex) ) )
				return ( (System.Drawing.Color) m_ColorEntries.GetByIndex( nNodeIndex ) );

			nNodeIndex = Find( dValue );

			if ( nNodeIndex < 0 )
				return System.Drawing.Color.White;

			// interpolate between these 2 colors
			int nNextNodeIndex = nNodeIndex + 1;

			double	dTempValue = CommonFunctions.ToDouble( m_ColorEntries.GetKey( nNodeIndex ) );
			double	dNextValue = CommonFunctions.ToDouble( m_ColorEntries.GetKey( nNextNodeIndex ) );

			double	dProvenance = ( dValue - dTempValue ) / ( dNextValue - dTempValue );

			System.Drawing.Color	curColor  = (System.Drawing.Color) m_ColorEntries.GetByIndex( nNodeIndex );
			System.Drawing.Color	nextColor = (System.Drawing.Color) m_ColorEntries.GetByIndex( nNextNodeIndex );

			int	nRed = curColor.R + (int) ( dProvenance * ( nextColor.R - curColor.R ) );
			int	nGreen = curColor.G + (int) ( dProvenance * ( nextColor.G - curColor.G ) );
			int	nBlue = curColor.B  + (int) ( dProvenance * ( nextColor.B - curColor.B ) );
			int	nAlpha = curColor.A + (int) ( dProvenance * ( nextColor.A - curColor.A ) );

			return System.Drawing.Color.FromArgb( nAlpha, nRed, nGreen, nBlue ); 
		}

		/// <summary>
		/// Smooth the color obtained by the specific values and their colors.
		/// </summary>
		/// <param name="dValue">A double reference to search a index for smooth color.</param>
		/// <param name="nIndex">An integer that specifies index to find smooth color.</param>
		internal System.Drawing.Color SmoothColorForValue( double dValue, int nIndex  )
		{
			// interpolate between these 2 colors
			int nNextNodeIndex = nIndex + 1;

			double	dTempValue = CommonFunctions.ToDouble( m_ColorEntries.GetKey( nIndex ) );
			double	dNextValue = CommonFunctions.ToDouble( m_ColorEntries.GetKey( nNextNodeIndex ) );

			double	dProvenance = ( dValue - dTempValue ) / ( dNextValue - dTempValue );

			System.Drawing.Color	curColor  = (System.Drawing.Color) m_ColorEntries.GetByIndex( nIndex );
			System.Drawing.Color	nextColor = (System.Drawing.Color) m_ColorEntries.GetByIndex( nNextNodeIndex );

			int	nRed = curColor.R + (int) ( dProvenance * ( nextColor.R - curColor.R ) );
			int	nGreen = curColor.G + (int) ( dProvenance * ( nextColor.G - curColor.G ) );
			int	nBlue = curColor.B  + (int) ( dProvenance * ( nextColor.B - curColor.B ) );
			int	nAlpha = curColor.A + (int) ( dProvenance * ( nextColor.A - curColor.A ) );

			return System.Drawing.Color.FromArgb( nAlpha, nRed, nGreen, nBlue ); 
		}

		/// <summary>
		/// Find the index of the entry whose value is the lower limit for the given value.
		/// </summary>
		/// <param name="dValue">A double reference to find the matching node.</param>
		/// <returns>An integer that specifies the index value of the matching node.</returns>
		private int	Find( double dValue )
		{
			int		nIndexBegin = 0;
			int		nIndexEnd = m_ColorEntries.Count - 1;

			while ( nIndexBegin < nIndexEnd )
			{
				int		nIndexMiddle = ( nIndexBegin + nIndexEnd ) / 2;
				double	dTempValue = CommonFunctions.ToDouble( m_ColorEntries.GetKey( nIndexMiddle ) );
				if ( dTempValue > dValue )       
					nIndexEnd = nIndexMiddle;
				else if ( dTempValue < dValue )  
					nIndexBegin = nIndexMiddle + 1;
				else 
					return nIndexMiddle; // index of matching node
			}
			return ( nIndexBegin - 1 );
		}

		#endregion
 
		#region ICloneable Members

		/// <summary>
		/// Returns a copy of this object.
		/// </summary>
		/// <seealso cref="System.ICloneable"/>
		public object Clone ( )
		{
			Xceed.Chart.Utilities.ReflectorReplicator replicator = new ReflectorReplicator();

			Object clonedObject = replicator.Replicate( this );

			return (Xceed.Chart.Core.Palette)clonedObject;
		}
		#endregion

		#region IUserControlSupport Members
		/// <summary>
		/// This interface is used to produce a ".Net User Control" that will be used at designtime in the property browser of the
		/// Visual Studio environment.
		/// </summary>
		/// <remarks>
		/// Note that the user control must inherit from the class <b>Xceed.Chart.Utilities.UserControlBase</b>.
		/// </remarks>
		/// <returns>
		/// A valid .Net UserControl.
		/// </returns>
		public Xceed.Chart.Utilities.UserControlBase GetUserControl()
		{
			return new Xceed.Chart.Core.PaletteUserControl();
		}

		#endregion
	} // end of class definition
}
