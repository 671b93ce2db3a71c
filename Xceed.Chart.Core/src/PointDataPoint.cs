using System;
using Xceed.Chart.Graphics2D;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.Standard;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Xceed.Chart.Utilities;

namespace Xceed.Chart.Core
{
   [ClassInterface(ClassInterfaceType.AutoDual)]
   [EditorBrowsable(EditorBrowsableState.Never)]
   internal class PointDataPoint : XYScatterDataPoint
   {
      [NonSerialized]
      protected PointSeries     m_PointSeries;
      [NonSerialized]
      protected DataSeries      m_ZValues;

      // Y Dimension is consumed by the size in the axis direction
      public override void CalculateYDimCoordinates()
      {
         base.CalculateYDimCoordinates();

         float fSizeHalf = m_PointSeries.m_fSize / 2.0f;

         // EXTENDIBILITY : Inverted axis
         if( m_Series.m_VerticalAxis.m_AxisRuler.m_bInverted )
         {
            m_fYEnd -= fSizeHalf;
            m_fYBegin += fSizeHalf;
         }
         else
         {
            m_fYEnd += fSizeHalf;
            m_fYBegin -= fSizeHalf;
         }
      }

      // The Z value can depend on a ZValue if the user has decided to spec that way.
      public override void CalculateZDimCoordinates()
      {
         if( m_PointSeries.m_bUseZValues == true )
         {
            if( m_nIndex < m_ZValues.Count )
            {
               double dValue =  CommonFunctions.ToDouble( m_ZValues.GetValueForIndex( m_nIndex ) );
               m_fZBegin = m_fZEnd = m_Series.m_DepthAxis.GetValueCoordinate( dValue );
            }
            else
            {
               m_fZBegin = m_fZEnd = 0;
            }
         }
         else
         {
            base.CalculateZDimCoordinates();
         }
      }

      internal override bool CanProduceValidValues()
      {
         if( ! base.CanProduceValidValues() )
            return false;

         // check zvalue? if used
         if( m_PointSeries.m_bUseZValues == true )
            if( m_ZValues.GetValueForIndex( m_nIndex ) == System.DBNull.Value )
               return false;
         return true;
      }

      //EXTENDIBILITY : Extend here for your supplemental checks
      internal override void CheckForEmptyDP()
      {
         m_bIsEmptyDP = m_Values[ m_nIndex ] == System.DBNull.Value || ( m_XYScatterSeries.m_bUseXValues && m_XValues[ m_nIndex ] == System.DBNull.Value ) || ( m_PointSeries.m_bUseZValues && m_ZValues[ m_nIndex ] == System.DBNull.Value );
      }

      #region Appearance

      public override void DetermineFillAppearance()
      {
         if( m_Series.m_Appearance.m_FillMode == AppearanceFillMode.Series )
            m_FillEffect = m_PointSeries.m_PointFillEffect;
         else
            base.DetermineFillAppearance();
      }

      public override void DetermineLineAppearance()
      {
         if( m_Series.m_Appearance.m_LineMode == AppearanceLineMode.Series )
            m_LineProps = m_PointSeries.m_PointBorder;
         else
            base.DetermineLineAppearance();
      }

      public override float GetMarkerDepth()
      {
         return m_PointSeries.m_fSize;
      }

      #endregion

      ///<summary>
      /// Ensures that the PointDataPoint object has updated references to its related parent object.
      ///</summary>
      ///<param name="parent">Object from which the PointDataPoint object must update its references.</param>
      [EditorBrowsable(EditorBrowsableState.Never)]
      public override void UpdateBackpointers( IRebindableParent parent )
      {
         base.UpdateBackpointers( parent );

         m_PointSeries = (PointSeries)m_Series;
         m_ZValues = m_PointSeries.m_ZValues;
      }
   }
}
