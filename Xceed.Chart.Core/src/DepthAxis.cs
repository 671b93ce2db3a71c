/*
 * Models the depth (Z) axis of a 3D chart and draws its parts. CalculateCenterAndDimensions must
 * run first: it fills m_CenterVector and m_DimensionsVector, and the begin, end and direction
 * vectors, text origins, ticks, const lines, custom labels and the volumetric body all read them.
 * Scale values are turned into Z coordinates with GetValueCoordinate and dropped when
 * IsCoordinateInRuler rejects them. The X and Y placement comes from the predefined position, and
 * an active axis position bound to an X or Y axis overrides it.
 */
using System;
using System.ComponentModel;
using Xceed.Chart.Standard;
using Xceed.Chart.Utilities;
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;


namespace Xceed.Chart.Core
{
	[Serializable]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	internal class DepthAxis : Axis
	{
		#region constructors
		[EditorBrowsable(EditorBrowsableState.Never)]		
		public DepthAxis() : base()
		{
			// The four positions are added with sync ids in the order 0, 1, 3, 2.
			// CalculateCenterAndDimensions later asks this list for the active Y and X entries.
			ScaleMode = AxisScaleMode.Dimension;

			m_AxisOrientation = AxisOrientation.Depth;
			
			AxisPosition Pos;
			Pos = new AxisPosition();
			Pos.m_SyncAxisId = 0;
			m_arrAxisPositions.Add(Pos);
			
			Pos = new AxisPosition();
			Pos.m_SyncAxisId = 1;
			m_arrAxisPositions.Add(Pos);
			
			Pos = new AxisPosition();
			Pos.m_SyncAxisId = 3;
			m_arrAxisPositions.Add(Pos);
			
			Pos = new AxisPosition();
			Pos.m_SyncAxisId = 2;
			m_arrAxisPositions.Add(Pos);
		}
		#endregion //constructors

		#region interface methods
		/// <summary>
		/// Asks each displayed series to inflate a copy of the incoming range and keeps the
		/// narrowest positive span. That span must be below the starting limit of 10. If no series
		/// qualifies, the range stays unchanged.
		/// </summary>
		private void ApplyEqualMinMaxInflate(ref double rMin, ref double rMax)
		{
			double dMinResult = rMin, dMaxResult = rMax;
			double dResultDiff = 10;

			SeriesCollection scol = m_Chart.Series;
			int nRunner = scol.GetFirstDisplayed();
			while (nRunner != -1)
			{
				double dMin = rMin, dMax = rMax;
				scol[nRunner].GetEqualMinMaxInflate(ref dMin, ref dMax);

				double dTempDiff = dMax - dMin;
				if (dTempDiff > 0 && dTempDiff < dResultDiff)
				{
					dMinResult = dMin;
					dMaxResult = dMax;
					dResultDiff = dTempDiff;
				}
				nRunner = scol.GetNextDisplayed(nRunner);
			}

			rMin = dMinResult;
			rMax = dMaxResult;
		}

		/// <summary>
		/// Y span of a const line. If begin/end is enabled and the referenced axis is a
		/// VerticalAxis, the begin and end values are clamped to that axis's scale, mapped to
		/// coordinates, then clamped to its ruler. Otherwise the line covers the chart's full Y
		/// range.
		/// </summary>
		protected void CalcConstLineY(AxisConstLine cl, ref Vector vecBegin, ref Vector vecEnd)
		{
			if (cl.m_bEnableBeginEnd)
			{
				Axis YAxis = m_Chart.Axis(cl.m_BeginEndAxisId);
				if (YAxis is VerticalAxis)
				{
					double dValue = cl.m_dBeginValue;
					YAxis.ClampToScale(ref dValue);
					vecBegin.y = YAxis.m_AxisRuler.GetValueCoordinate(dValue);

					dValue = cl.m_dEndValue;
					YAxis.ClampToScale(ref dValue);
					vecEnd.y = YAxis.m_AxisRuler.GetValueCoordinate(dValue);

					YAxis.ClampToRuler(ref vecBegin.y);
					YAxis.ClampToRuler(ref vecEnd.y);
					return;
				}
			}
			vecBegin.y = m_Chart.m_fBeginY;
			vecEnd.y = m_Chart.m_fEndY;
		}
		
		/// <summary>
		/// A start of 0% or end of 100% extends to the outer Z bounds instead of the ruler ends.
		/// Begin is the larger Z. For example, begin 10 and end -10 give a depth of 20 and a center
		/// z of 0.
		/// </summary>
		internal override void CalculateCenterAndDimensions()
		{
			float fBegin = m_AxisRuler.m_nPositionStartPercent == 0
				? m_Chart.m_fOuterBeginZ : m_AxisRuler.m_fBegin;
			float fEnd = m_AxisRuler.m_nPositionEndPercent == 100
				? m_Chart.m_fOuterEndZ : m_AxisRuler.m_fEnd;

			m_DimensionsVector.x = m_fWidth;
			m_DimensionsVector.y = m_fWidth;
			m_DimensionsVector.z = fBegin - fEnd;

			m_CenterVector.z = fBegin - m_DimensionsVector.z / 2;

			// Positions not listed here leave the previous X/Y center untouched.
			switch (m_PredefinedPos)
			{
			case AxisPredefinedPosition.BottomRight:
				m_CenterVector.x = m_Chart.m_fOuterEndX;
				m_CenterVector.y = m_Chart.m_fOuterBeginY;
				break;
				
			case AxisPredefinedPosition.TopRight:
				m_CenterVector.x = m_Chart.m_fOuterEndX;
				m_CenterVector.y = m_Chart.m_fEndY;
				break;

			case AxisPredefinedPosition.TopLeft:
				m_CenterVector.x = m_Chart.m_fOuterBeginX;
				m_CenterVector.y = m_Chart.m_fEndY;
				break;
			}

			AxisPosition ap;
			
			ap = m_arrAxisPositions.GetActiveYAxis();
			if (ap != null)
			{
				Axis YAxis = m_Chart.Axis(ap.m_SyncAxisId);
				double dCenter = ap.m_dValue;
				YAxis.ClampToScale(ref dCenter);
				m_CenterVector.y = YAxis.GetValueCoordinate(dCenter);
			}

			ap = m_arrAxisPositions.GetActiveXAxis();
			if (ap != null)
			{
				Axis XAxis = m_Chart.Axis(ap.m_SyncAxisId);
				double dCenter = ap.m_dValue;
				XAxis.ClampToScale(ref dCenter);
				m_CenterVector.x = XAxis.GetValueCoordinate(dCenter);
			}

			// The offset is applied after any axis-position override, so it shifts the final Y in
			// every case.
			m_CenterVector.y += m_fPositionOffset;
		}

		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();
			
			m_arrAllowedWalls.Clear();
			m_arrAllowedWalls.Add(ChartWallType.Left);
			m_arrAllowedWalls.Add(ChartWallType.Right);
			m_arrAllowedWalls.Add(ChartWallType.Floor);
		}

		/// <summary>
		/// Returns the center moved by half the depth, which equals the fBegin chosen in
		/// CalculateCenterAndDimensions.
		/// </summary>
		internal override Vector GetBeginVector()
		{
			Vector vecOrigin = m_CenterVector;
			vecOrigin.z += m_DimensionsVector.z / 2;
			return vecOrigin;
		}
		
		internal override Vector GetDirectionVector()
		{
			Vector vecOrigin = new Vector();
			Vector vecBegin = GetBeginVector();
			Vector vecEnd = GetEndVector();
			vecOrigin.Subtract(ref vecBegin, ref vecEnd);
			return vecOrigin;
		}
		
		internal override Vector GetEndVector()
		{
			Vector vecOrigin = m_CenterVector;
			vecOrigin.z -= m_DimensionsVector.z / 2;
			return vecOrigin;
		}

		internal void GetSeriesBeginEnd(int nSeries, ref float rfBegin, ref float rfEnd)
		{
			// With an empty scale, every series shares the whole chart depth. Otherwise series n
			// occupies the slot from n-0.5 to n+0.5, for example 1.5 to 2.5 for series 2.
			if (m_Scale.GetTotal() == 0)
			{
				rfBegin = m_Chart.m_fBeginZ;
				rfEnd   = m_Chart.m_fEndZ;
			}
			else
			{
				rfBegin = GetValueCoordinate(((double)nSeries) - 0.5f);
				rfEnd   = GetValueCoordinate(((double)nSeries) + 0.5f);
			}

			// The swap keeps rfBegin as the larger Z, which matches the begin/end convention of
			// CalculateCenterAndDimensions.
			if (rfBegin < rfEnd)
			{
				float f = rfBegin;
				rfBegin = rfEnd;
				rfEnd = f;
			}
		}

		internal override bool GetTextOrigin(ref Vector vecOrigin,
			int nIndex, double dValue, float fOffset)
		{
			vecOrigin.x = m_CenterVector.x;
			vecOrigin.y = m_CenterVector.y + fOffset;
			vecOrigin.z = GetValueCoordinate(dValue);
			// Returns false so callers skip text whose value maps outside the ruler.
			if (!IsCoordinateInRuler(vecOrigin.z)) return false;

			if (m_bStaggerTexts)
			{
				// Staggering cycles through the levels by index. With 3 levels, index 4 moves one
				// step, and it moves downward for BottomRight and upward for the top positions.
				switch (m_PredefinedPos)
				{
					case AxisPredefinedPosition.BottomRight:
						vecOrigin.y -= m_fStaggerOffset * (nIndex % m_nStaggerLevels);
						return true;
					case AxisPredefinedPosition.TopRight:
					case AxisPredefinedPosition.TopLeft:
						vecOrigin.y += m_fStaggerOffset * (nIndex % m_nStaggerLevels);
						return true;
				}
			}
			return true;
		}
		
		internal override void Render2D(SceneGDI scene, RenderPass rp)
		{
		}

		protected void RenderConstLineBorders(SceneGL scene, AxisConstLine cl,
			ref Vector v1, ref Vector v2)
		{
			scene.ActivateLineProperties(cl.m_LineProps);
			
			switch (cl.Style)
			{
				case ConstLineStyle.Line:
					// A Line-style const line is drawn at the axis X, clamped into the chart's X
					// range, so it never leaves the plot. The Plane style outlines a quad across
					// the full chart width. Other styles draw nothing here.
					float fX = m_CenterVector.x;

					if (fX < m_Chart.m_fBeginX)
						fX = m_Chart.m_fBeginX;
					else if (fX > m_Chart.m_fEndX)
						fX = m_Chart.m_fEndX;

					scene.Line.v1.SetXYZ(fX, v1.y, v1.z);
					scene.Line.v2.SetXYZ(fX, v2.y, v2.z);

					scene.Line.RenderBorder();
					break;
					
				case ConstLineStyle.Plane:
					scene.Quad2S.v1.SetXYZ(m_Chart.m_fBeginX, v1.y, v1.z);
					scene.Quad2S.v2.SetXYZ(m_Chart.m_fEndX, v1.y, v1.z);
					scene.Quad2S.v3.SetXYZ(m_Chart.m_fEndX, v2.y, v2.z);
					scene.Quad2S.v4.SetXYZ(m_Chart.m_fBeginX, v2.y, v2.z);
					scene.Quad2S.RenderBorder();
					break;
			}
		}

		protected void RenderConstLinePolygons(SceneGL scene, AxisConstLine cl,
			ref Vector v1, ref Vector v2)
		{
			scene.ActivateFillEffect(cl.m_FillEffect);
			scene.ActivateOffsetNF(cl.m_LineProps);

			// The fill spans the full chart X width between the two Y values, at the const line's
			// single Z.
			scene.Quad2S.v1.SetXYZ(m_Chart.m_fBeginX, v1.y, v1.z);
			scene.Quad2S.v2.SetXYZ(m_Chart.m_fEndX, v1.y, v1.z);
			scene.Quad2S.v3.SetXYZ(m_Chart.m_fEndX, v2.y, v2.z);
			scene.Quad2S.v4.SetXYZ(m_Chart.m_fBeginX, v2.y, v2.z);

			scene.Quad2S.Render();
		}

		protected override void RenderConstLinesBorders(SceneGL scene)
		{
			Vector v1 = new Vector();
			Vector v2 = new Vector();

			v1.x = v2.x = m_CenterVector.x;

			for (int x = 0; x < m_AxisConstlines.Count; x++)
			{
				AxisConstLine cl = (AxisConstLine) m_AxisConstlines[x];
				
				// A const line is skipped if its line properties cannot render, its value is
				// outside the scale, or its Z lies off the ruler. Both ends share that Z, and
				// CalcConstLineY supplies their Y.
				if (!cl.m_LineProps.CanRender())
					continue;

				if (!IsValueInScale(cl.m_dValue))
					continue;

				v1.z = v2.z = GetValueCoordinate(cl.m_dValue);
				if (!IsCoordinateInRuler(v1.z)) continue;

				CalcConstLineY(cl, ref v1, ref v2);
				RenderConstLineBorders(scene, cl, ref v1, ref v2);
			}
			scene.FlushArrays();
		}
				
		protected override void RenderConstLinesPolygons(SceneGL scene)
		{
			Vector v1 = new Vector();
			Vector v2 = new Vector();

			v1.x = v2.x = m_CenterVector.x;
			
			for (int x = 0; x < m_AxisConstlines.Count; x++)
			{
				AxisConstLine cl = (AxisConstLine) m_AxisConstlines[x];

				// The Line style has no area to fill, so only the other styles reach the polygon
				// pass.
				if (ConstLineStyle.Line == cl.Style)
					continue;

				if (!IsValueInScale(cl.m_dValue))
					continue;

				if (!scene.CanRenderFE(cl.m_FillEffect))
					continue;

				v1.z = v2.z = GetValueCoordinate(cl.m_dValue);
				if (!IsCoordinateInRuler(v1.z)) continue;

				CalcConstLineY(cl, ref v1, ref v2);
				RenderConstLinePolygons(scene, cl, ref v1, ref v2);
			}

			scene.FlushArrays();
		}
		

		protected override void RenderCustomLabels(SceneGL scene)
		{
			Vector vecOrigin = new Vector();

			for (int x = 0; x < m_AxisCustomLabels.Count; x++)
			{
				AxisLabel label = (AxisLabel) m_AxisCustomLabels[x];
				if (label.m_sText.Length == 0) continue;
				if (!IsValueInScale(label.m_dValue)) continue;

				vecOrigin.z = GetValueCoordinate(label.m_dValue);
				if (!IsCoordinateInRuler(vecOrigin.z)) continue;

				// The label sits at the label's angle and offset from the axis center in the X-Y
				// plane. For example, 90° with offset 5 moves it by about 0 in X and 5 in Y.
				double dRadAngle = CommonFunctions.Degree2Rad(label.m_nAngle);

				float fXOffset = ((float) System.Math.Cos(dRadAngle)) * label.m_fOffset;
				float fYOffset = ((float) System.Math.Sin(dRadAngle)) * label.m_fOffset;

				vecOrigin.x = m_CenterVector.x + fXOffset;
				vecOrigin.y = m_CenterVector.y + fYOffset;
				
				label.TextProps.Render(scene, m_Chart.m_View, vecOrigin, label.m_sText);
			}
		}

		protected override void RenderCustomLabelsLines(SceneGL scene)
		{
			GLLine line = scene.Line;
			
			for (int x = 0; x < m_AxisCustomLabels.Count; x++)
			{
				AxisLabel label = (AxisLabel) m_AxisCustomLabels[x];
				if (!label.LineProps.CanRender()) continue;
				if (label.m_sText.Length == 0) continue;
				if (!IsValueInScale(label.m_dValue)) continue;

				line.v1.z = GetValueCoordinate(label.m_dValue);
				if (!IsCoordinateInRuler(line.v1.z)) continue;

				line.v1.x = m_CenterVector.x;
				line.v1.y = m_CenterVector.y;

				// The leader line runs from the axis center to the same angle/offset point used by
				// RenderCustomLabels, so it ends where the text is placed.
				double dRadAngle = CommonFunctions.Degree2Rad((float) label.m_nAngle);

				float fXOffset = ((float) System.Math.Cos(dRadAngle)) * label.m_fOffset;
				float fYOffset = ((float) System.Math.Sin(dRadAngle)) * label.m_fOffset;

				line.v2.x = line.v1.x + fXOffset;
				line.v2.y = line.v1.y + fYOffset;
				line.v2.z = line.v1.z;

				scene.ActivateLineProperties(label.LineProps);
				line.RenderBorder();
			}
		}

		protected override void RenderMajorTicks(SceneGL scene)
		{
			float fCoord, fOffset;
			Vector v11, v12, v21, v22;

			// A style value of 0 puts ticks at the center line. Any other value starts them half
			// the axis width out, at the axis surface.
			fOffset = ((int) m_AxisStyle == 0) ? 0 : m_fWidth / 2;
			
			v11.x = m_CenterVector.x + fOffset;
			v11.y = 0; // calculated below
			v12.x = v11.x;
			v12.y = 0; // calculated below
			v21.x = v11.x;
			v21.y = 0; // calculated below
			v22.x = v11.x;
			v22.y = 0; // calculated below

			// Inner and outer ticks point in opposite Y directions, and the sign flips between the
			// bottom and top positions. Any other position draws no ticks.
			switch (m_PredefinedPos)
			{
			case AxisPredefinedPosition.BottomRight:
				v11.y = m_CenterVector.y + fOffset;
				v12.y = v11.y + m_fInnerTickLength;
				v21.y = m_CenterVector.y - fOffset;
				v22.y = v21.y - m_fOuterTickLength;
				break;
				
			case AxisPredefinedPosition.TopRight:
			case AxisPredefinedPosition.TopLeft:
				v11.y = m_CenterVector.y - fOffset;
				v12.y = v11.y - m_fInnerTickLength;
				v21.y = m_CenterVector.y + fOffset;
				v22.y = v21.y + m_fOuterTickLength;
				break;

			default:
				return;
			}

			if (m_InnerTickLineProps.CanRender() && m_fInnerTickLength > 0)
			{
				scene.ActivateLineProperties(m_InnerTickLineProps);
				
				// Each major tick value becomes a Z coordinate. Ticks off the ruler are skipped,
				// and only the Z of the prebuilt endpoints changes per tick.
				for (int x = 0; x < m_Scale.m_arrMajorTicks.Count; x++)
				{
					fCoord = GetValueCoordinate(
						CommonFunctions.ToDouble(m_Scale.m_arrMajorTicks[x]));
					
					if (IsCoordinateInRuler(fCoord))
					{
						v11.z = fCoord;
						v12.z = fCoord;
						scene.Line.v1 = v11;
						scene.Line.v2 = v12;
						scene.Line.RenderBorderOverlap();
					}
				}
			}

			if (m_OuterTickLineProps.CanRender() && m_fOuterTickLength > 0)
			{
				scene.ActivateLineProperties(m_OuterTickLineProps);
				
				for (int x = 0; x < m_Scale.m_arrMajorTicks.Count; x++)
				{
					fCoord = GetValueCoordinate(
						CommonFunctions.ToDouble(m_Scale.m_arrMajorTicks[x]));
					
					if (IsCoordinateInRuler(fCoord))
					{
						v21.z = fCoord;
						v22.z = fCoord;
						scene.Line.v1 = v21;
						scene.Line.v2 = v22;
						scene.Line.RenderBorderOverlap();
					}
				}
			}
		}

		protected override void RenderMinorTicks(SceneGL scene)
		{
			if (!CanRenderMinorTicks()) return;
			
			float fCoord, fOffset;
			Vector v1 = new Vector(), v2 = new Vector();

			fOffset = ((int) m_AxisStyle == 0) ? 0 : m_fWidth / 2;
			v1.x = m_CenterVector.x + fOffset;
			v2.x = v1.x;
				
			// Minor ticks go only on the outer side, in the same direction as the outer major
			// ticks.
			switch (m_PredefinedPos)
			{
			case AxisPredefinedPosition.BottomRight:
				v1.y = m_CenterVector.y - fOffset;
				v2.y = v1.y - m_fMinorTickLength;
				break;
				
			case AxisPredefinedPosition.TopRight:
			case AxisPredefinedPosition.TopLeft:
				v1.y = m_CenterVector.y + fOffset;
				v2.y = v1.y + m_fMinorTickLength;
				break;

			default:
				return;
			}
			
			scene.ActivateLineProperties(m_MinorTickLineProps);
			
			for (int x = 0; x < m_Scale.m_arrMinorTicks.Count; x++)
			{
				fCoord = GetValueCoordinate(
					CommonFunctions.ToDouble(m_Scale.m_arrMinorTicks[x]));
				
				if (IsCoordinateInRuler(fCoord))
				{
					v1.z = fCoord;
					v2.z = fCoord;
					scene.Line.v1 = v1;
					scene.Line.v2 = v2;
					scene.Line.RenderBorderOverlap();
				}
			}
		}

		protected override void RenderVolumetricAxis(SceneGL scene,
			GLAxisParallelPrimitive prim, bool bBorders)
		{
			Vector vecCenter = m_CenterVector;
			Vector vecDimens = m_DimensionsVector;

			// The primitive is built at the origin with Y and Z dimensions swapped. It is then
			// moved to the axis center and rotated 90° about X, which turns the second dimension
			// (the depth length) onto the Z direction.
			prim.Center.SetXYZ(0, 0, 0);
			prim.Dimensions.SetXYZ(vecDimens.x, vecDimens.z, vecDimens.y);

			scene.BeginTransform();
			scene.SetTranslationNF(vecCenter.x, vecCenter.y, vecCenter.z);
			scene.SetRotationNF(90, 1, 0, 0);

			if (bBorders)
			{
				prim.RenderBorder();
			}
			else
			{
				prim.Render();
			}
			scene.EndTransform();
		}

		#endregion
	}
}
