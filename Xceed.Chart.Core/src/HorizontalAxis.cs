/*
 * Lays out and draws a horizontal chart axis in both a GL (3D) path and a GDI (2D) path.
 * CalculateCenterAndDimensions builds m_CenterVector and m_DimensionsVector from the chart bounds,
 * the ruler percentages, the predefined position and any active synced axis position. The
 * begin/end vectors, text origins and every render method then read those two vectors, so layout
 * must run before any of them. Each render method maps scale values to x with GetValueCoordinate.
 * It skips entries whose value is outside the scale or whose coordinate falls outside the ruler.
 */
using System;
using System.ComponentModel;
namespace Xceed.Chart.Core
{
	[Serializable(),System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.AutoDual)]
	internal class HorizontalAxis : Axis
	{
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		public HorizontalAxis()
		{
			ScaleMode = AxisScaleMode.Dimension;
			m_AxisOrientation = AxisOrientation.Horizontal;

			// Adds three position entries, each bound to another axis by its id.
			// CalculateCenterAndDimensions later asks this list for the active Y and Z entries.
			AxisPosition newPos = new AxisPosition();
			newPos.m_SyncAxisId = 0;
			m_arrAxisPositions.Add(newPos);

			newPos = new AxisPosition();
			newPos.m_SyncAxisId = 1;
			m_arrAxisPositions.Add(newPos);

			newPos = new AxisPosition();
			newPos.m_SyncAxisId = 4;
			m_arrAxisPositions.Add(newPos);
		}

		/// <summary>
		/// Asks every displayed series for an inflated range, each starting from the original
		/// rMin/rMax, and keeps the narrowest one with positive width below 10. Example: one series
		/// returns [0,4] (width 4) and another returns [1,3] (width 2), so the result is [1,3]. If
		/// no series yields a width in (0,10), the inputs come back unchanged.
		/// </summary>
		private void ApplyEqualMinMaxInflate(ref Xceed.Chart.Utilities.TypedArrayList arrSeries, ref double rMin, ref double rMax)
		{
			double dMinFound = rMin;
			double dMaxFound = rMax;
			// Acts as the starting threshold, so any range 10 wide or wider is never picked.
			double dCurrentMinValue = 10;

			SeriesCollection seriesColl = m_Chart.Series;
			int nSerDisp = seriesColl.GetFirstDisplayed();
			while(nSerDisp != -1)
			{
				
				// Resets to the caller's range for each series, so the results of different series
				// do not compound.
				double dMin = rMin;
				double dMax = rMax;
				seriesColl[nSerDisp].GetEqualMinMaxInflate(ref dMin, ref dMax);

				double dDelta = dMax - dMin;
				if(dDelta > 0 && dDelta < dCurrentMinValue)
				{
					dMinFound = dMin;
					dMaxFound = dMax;
					dCurrentMinValue = dDelta;
				}

				nSerDisp = seriesColl.GetNextDisplayed(nSerDisp);
			}
			rMin = dMinFound;
			rMax = dMaxFound;
		}

		/// <summary>
		/// Only the y components are written; the callers have already set x. With begin/end
		/// enabled and a VerticalAxis referenced, the line spans those two values on that axis.
		/// Otherwise it spans the full chart height.
		/// </summary>
		protected void CalcConstLineY(AxisConstLine cl, ref Xceed.Chart.GraphicsCore.Vector vecBegin, ref Xceed.Chart.GraphicsCore.Vector vecEnd)
		{
			if(cl.m_bEnableBeginEnd)
			{
				Axis sync = m_Chart.Axis(cl.m_BeginEndAxisId);
				if(sync is VerticalAxis)
				{
					double val = cl.m_dBeginValue;
					// Clamps to the scale first so the value maps inside the axis. The resulting
					// coordinates are then clamped to the ruler, which can be narrower than the
					// scale.
					sync.ClampToScale(ref val);
					vecBegin.y = sync.GetValueCoordinate(val);
					val = cl.m_dEndValue;
					sync.ClampToScale(ref val);
					vecEnd.y = sync.GetValueCoordinate(val);
					sync.ClampToRuler(ref vecBegin.y);
					sync.ClampToRuler(ref vecEnd.y);
					return;
				}
			}

			vecBegin.y = (float) m_Chart.m_fBeginY;
			vecEnd.y = (float) m_Chart.m_fEndY;
		}

		internal override void CalculateCenterAndDimensions()
		{
			// Calc Dimensions
			float fBegin = (m_AxisRuler.m_nPositionStartPercent == 0 ? m_Chart.m_fOuterBeginX : m_AxisRuler.m_fBegin); 
			float fEnd = (m_AxisRuler.m_nPositionEndPercent == 100 ? m_Chart.m_fOuterEndX : m_AxisRuler.m_fEnd); 

			m_DimensionsVector.x = fEnd - fBegin;
			// The cross-section is square, with both y and z thickness equal to m_fWidth.
			m_DimensionsVector.y = m_fWidth;
			m_DimensionsVector.z = m_fWidth;

			// Calc Center
			m_CenterVector.x = (fBegin + m_DimensionsVector.x / 2);

			// Positions not listed here leave y and z at their previous values.
			switch(m_PredefinedPos)
			{
				case AxisPredefinedPosition.FrontBottom:
					m_CenterVector.y = m_Chart.m_fOuterBeginY;
					m_CenterVector.z = m_Chart.m_fOuterBeginZ;
					break;
				case AxisPredefinedPosition.FrontTop:
					m_CenterVector.y = m_Chart.m_fEndY;
					m_CenterVector.z = m_Chart.m_fOuterBeginZ;
					break;
				case AxisPredefinedPosition.BackTop:
					m_CenterVector.y = m_Chart.m_fEndY;
					m_CenterVector.z = m_Chart.m_fOuterEndZ;
					break;
			}

			// An active synced Y position overrides the predefined y with that axis's coordinate
			// for the clamped value. The Z position below does the same for depth.
			AxisPosition pos = m_arrAxisPositions.GetActiveYAxis();
			if(pos != null)
			{
				Axis sync = m_Chart.Axis(pos.m_SyncAxisId);
				double dValue = pos.m_dValue;
				sync.ClampToScale(ref dValue);
				m_CenterVector.y = sync.GetValueCoordinate(dValue);
			}
			
			pos = m_arrAxisPositions.GetActiveZAxis();
			if(pos != null)
			{
				Axis sync = m_Chart.Axis(pos.m_SyncAxisId);
				double dValue = pos.m_dValue;
				sync.ClampToScale(ref dValue);
				m_CenterVector.z = sync.GetValueCoordinate(dValue);
			}

			// Added last, so the offset also applies on top of a synced y.
			m_CenterVector.y += this.m_fPositionOffset;
		}

		public override void CreateNonSerializedObjects()
		{
			base.CreateNonSerializedObjects();

			// Cleared first so that repeated calls do not add duplicate wall entries.
			m_arrAllowedWalls.Clear();
			m_arrAllowedWalls.Add(ChartWallType.Back);
			m_arrAllowedWalls.Add(ChartWallType.Front);
			m_arrAllowedWalls.Add(ChartWallType.Floor);
		}

		internal override Xceed.Chart.GraphicsCore.Vector GetBeginVector()
		{
			Xceed.Chart.GraphicsCore.Vector vecBegin = m_CenterVector;
			// Gives the left end of the axis: center minus half the length, with y and z
			// unchanged.
			vecBegin.x -= m_DimensionsVector.x / 2;
			return vecBegin;
		}

		/// <summary>
		/// Category n covers scale values n-0.5 to n+0.5. Example: category 2 spans the coordinates
		/// of 1.5 and 2.5. An empty scale (total 0) falls back to the full plot width.
		/// </summary>
		internal void GetCategoryBeginEnd(int nCategory, ref float rfBegin, ref float rfEnd)
		{
			if(m_Scale.GetTotal() == 0)
			{
				rfBegin = m_Chart.m_fBeginX;
				rfEnd = m_Chart.m_fEndX;
			}
			else
			{
				rfBegin = GetValueCoordinate((double) (nCategory - 0.5)); // Full
				rfEnd = GetValueCoordinate((double) (nCategory + 0.5)); // Full
			}

			// Swaps the ends so that rfBegin <= rfEnd even when higher values map to smaller
			// coordinates.
			if(rfBegin > rfEnd)
			{
				float fTmp = rfBegin;
				rfBegin = rfEnd;
				rfEnd = fTmp;
			}
		}

		internal override Xceed.Chart.GraphicsCore.Vector GetEndVector()
		{
			Xceed.Chart.GraphicsCore.Vector vecEnd = m_CenterVector;
			// Gives the right end of the axis: center plus half the length.
			vecEnd.x += m_DimensionsVector.x / 2;
			return vecEnd;
		}

		internal override bool GetTextOrigin(ref Xceed.Chart.GraphicsCore.Vector vecOrigin, int nIndex, double dValue, float fOffset)
		{
			vecOrigin.x = GetValueCoordinate(dValue);
		
			vecOrigin.y = m_CenterVector.y + fOffset;
			// Nudges z by 0.5 from the axis center depth.
			vecOrigin.z = m_CenterVector.z + 0.5f;
			
			// A false return tells the caller the value lies outside the ruler.
			if(!IsCoordinateInRuler(vecOrigin.x))
				return false;
			
			if(m_bStaggerTexts)
			{
				switch(m_PredefinedPos)
				{
					case AxisPredefinedPosition.FrontBottom:
						// Stagger cycles through m_nStaggerLevels rows by index. Example: with 3
						// levels, index 4 sits one row out (4 % 3 = 1) and index 3 sits on the
						// base row. Rows step down for a bottom axis and up for top positions.
						// Other positions get no stagger.
						vecOrigin.y -= (m_fStaggerOffset * (nIndex % m_nStaggerLevels));
						return true;
					case AxisPredefinedPosition.FrontTop:
					case AxisPredefinedPosition.BackTop:
						vecOrigin.y += (m_fStaggerOffset * (nIndex % m_nStaggerLevels));
						return true;
				}
			}
			return true;
		}
		

		protected void RenderConstLineBorders(SceneGL scene, AxisConstLine cl, ref Xceed.Chart.GraphicsCore.Vector v1, ref Xceed.Chart.GraphicsCore.Vector v2)
		{
			scene.ActivateLineProperties(cl.m_LineProps);
			float z;
			switch(cl.Style)
			{
				case ConstLineStyle.Line:
					// Line style sits at the axis depth, clamped into the range from m_fEndZ up to
					// m_fBeginZ. At the m_fEndZ side it is pulled 0.01 inside.
					z = m_CenterVector.z;
					
					if(z < m_Chart.m_fEndZ)
						z = m_Chart.m_fEndZ + 0.01f;
					else
					{
						if(z > m_Chart.m_fBeginZ)
							z = m_Chart.m_fBeginZ;
					}
					
					scene.Line.v1.SetXYZ(v1.x, v1.y, z);
					scene.Line.v2.SetXYZ(v2.x, v2.y, z);
					scene.Line.RenderBorder();
					return;
				// Plane style outlines a quad that runs the full chart depth between the two y
				// ends. Any other style draws no border.
				case ConstLineStyle.Plane:
					scene.Quad2S.v1.SetXYZ(v1.x, v1.y, m_Chart.m_fBeginZ);
					scene.Quad2S.v2.SetXYZ(v1.x, v1.y, m_Chart.m_fEndZ);
					scene.Quad2S.v3.SetXYZ(v2.x, v2.y, m_Chart.m_fEndZ);
					scene.Quad2S.v4.SetXYZ(v2.x, v2.y, m_Chart.m_fBeginZ);
					scene.Quad2S.RenderBorder();
					return;
			}
		}
		protected void RenderConstLinePolygons(SceneGL scene, AxisConstLine cl, ref Xceed.Chart.GraphicsCore.Vector v1, ref Xceed.Chart.GraphicsCore.Vector v2)
		{
			scene.ActivateFillEffect(cl.m_FillEffect);
			scene.ActivateOffsetNF(cl.m_LineProps);

			// Uses the same full-depth quad as the plane border, filled here with the line's fill
			// effect.
			Xceed.Chart.GraphicsGL.GLQuad quad = scene.Quad2S;
			quad.v1.SetXYZ(v1.x, v1.y, m_Chart.m_fBeginZ);
			quad.v2.SetXYZ(v1.x, v1.y, m_Chart.m_fEndZ);
			quad.v3.SetXYZ(v2.x, v2.y, m_Chart.m_fEndZ);
			quad.v4.SetXYZ(v2.x, v2.y, m_Chart.m_fBeginZ);

			quad.Render();
		}
		internal override void RenderConstLines2D(SceneGDI scene)
		{
			Xceed.Chart.GraphicsCore.Vector vec1, vec2;
			vec1 = new Xceed.Chart.GraphicsCore.Vector();
			vec2 = new Xceed.Chart.GraphicsCore.Vector();

			// Each iteration rewrites the shared vectors' x, and CalcConstLineY rewrites their y,
			// so no value carries over between lines.
			for(int i = 0; i < m_AxisConstlines.Count; i++)
			{
				AxisConstLine cl = (AxisConstLine) m_AxisConstlines[i];
				if(!cl.m_LineProps.CanRender() || !IsValueInScale(cl.m_dValue))
					continue;

				// Both ends share one x, so each constant line is vertical.
				vec1.x = vec2.x = GetValueCoordinate(cl.m_dValue);
				if(!IsCoordinateInRuler(vec1.x))
					continue;

				CalcConstLineY(cl, ref vec1, ref vec2);
				scene.ActivateLineProperties(cl.m_LineProps, 0);
				// Model coordinates are scaled to GDI device space; z is not used in 2D.
				scene.Line.v1 = scene.ModelScale(vec1.x, vec1.y);
				scene.Line.v2 = scene.ModelScale(vec2.x, vec2.y);
				scene.Line.Render();
			}
		}
		protected override void RenderConstLinesBorders(SceneGL scene)
		{
			Xceed.Chart.GraphicsCore.Vector vec1, vec2;
			vec1 = new Xceed.Chart.GraphicsCore.Vector();
			vec2 = new Xceed.Chart.GraphicsCore.Vector();
			
			for(int i = 0; i < m_AxisConstlines.Count; i++)
			{
				AxisConstLine cl = (AxisConstLine) m_AxisConstlines[i];
				if(!cl.m_LineProps.CanRender() || !IsValueInScale(cl.m_dValue))
					continue;

				vec1.x = vec2.x = GetValueCoordinate(cl.m_dValue);
				if(!IsCoordinateInRuler(vec1.x))
					continue;

				CalcConstLineY(cl, ref vec1, ref vec2);
				RenderConstLineBorders(scene, cl, ref vec1, ref vec2);
			}
			// Flushes once after the loop rather than per line.
			scene.FlushArrays();
		}

		protected override void RenderConstLinesPolygons(SceneGL scene)
		{
			Xceed.Chart.GraphicsCore.Vector vec1, vec2;
			vec1 = new Xceed.Chart.GraphicsCore.Vector();
			vec2 = new Xceed.Chart.GraphicsCore.Vector();
			
			for(int i = 0; i < m_AxisConstlines.Count; i++)
			{
				AxisConstLine cl = (AxisConstLine) m_AxisConstlines[i];
				// Line-style entries have no fill, so only planes reach the polygon pass. The
				// fill-effect check here takes the place of the line-properties check used for
				// borders.
				if(cl.Style == ConstLineStyle.Line)
					continue;

				if(!IsValueInScale(cl.m_dValue) || !scene.CanRenderFE(cl.m_FillEffect))
					continue;

				vec1.x = vec2.x = GetValueCoordinate(cl.m_dValue);
				if(!IsCoordinateInRuler(vec1.x))
					continue;

				CalcConstLineY(cl, ref vec1, ref vec2);
				RenderConstLinePolygons(scene, cl, ref vec1, ref vec2);
			}
			scene.FlushArrays();
		}
		/// <summary>
		/// Places each label at its value's x, displaced by m_fOffset along m_nAngle (converted to
		/// radians). Example: angle 0 with offset 5 moves it 5 right; angle 90 moves it about 5 up.
		/// </summary>
		protected override void RenderCustomLabels(SceneGL scene)
		{
			Xceed.Chart.GraphicsCore.Vector vec = new Xceed.Chart.GraphicsCore.Vector();
			for(int i = 0; i < m_AxisCustomLabels.Count; i++)
			{
				AxisLabel label = (AxisLabel) m_AxisCustomLabels[i];

				// Labels with empty text are skipped before any geometry is computed.
				if(label.m_sText.Length == 0 || !IsValueInScale(label.m_dValue))
					continue;

				vec.x = GetValueCoordinate(label.m_dValue);
				if(!IsCoordinateInRuler(vec.x))
					continue;

				double dRad = Xceed.Chart.Utilities.CommonFunctions.Degree2Rad(label.m_nAngle);
				float xOffset = (float) Math.Cos(dRad) * label.m_fOffset;
				float yOffset = (float) Math.Sin(dRad) * label.m_fOffset;

				vec.x += xOffset;
				vec.y = m_CenterVector.y + yOffset;
				vec.z = m_CenterVector.z;

				label.TextProps.Render(scene, m_Chart.m_View, vec, label.m_sText);
			}
		}
		internal override void RenderCustomLabels2D(SceneGDI scene)
		{
			Xceed.Chart.GraphicsCore.ViewBase view = m_Chart.m_View;

			for(int i = 0; i < m_AxisCustomLabels.Count; i++)
			{
				AxisLabel label = (AxisLabel) m_AxisCustomLabels[i];

				if(label.m_sText.Length == 0 || !IsValueInScale(label.m_dValue))
					continue;

				float x = GetValueCoordinate(label.m_dValue);
				if(!IsCoordinateInRuler(x))
					continue;

				double dRad = Xceed.Chart.Utilities.CommonFunctions.Degree2Rad(label.m_nAngle);
				x += (float) Math.Cos(dRad) * label.m_fOffset;
				float y = (float) Math.Sin(dRad) * label.m_fOffset + m_CenterVector.y;

				// Projects the model point through the chart view before drawing in 2D.
				label.TextProps.Render2D(scene, view.Project(x, y), label.m_sText);
			}
		}
		/// <summary>
		/// Draws a leader line from the axis center at the label's value to the same displaced
		/// point RenderCustomLabels uses, so the line ends where the text is anchored.
		/// </summary>
		protected override void RenderCustomLabelsLines(SceneGL scene)
		{
			Xceed.Chart.GraphicsGL.GLLine line = scene.Line;

			for(int i = 0; i < m_AxisCustomLabels.Count; i++)
			{
				AxisLabel label = (AxisLabel) m_AxisCustomLabels[i];

				// Requires drawable line properties and non-empty text, so a label without text
				// gets no leader either.
				if(!label.LineProps.CanRender() || label.m_sText.Length == 0 || !IsValueInScale(label.m_dValue))
					continue;

				line.v1.x = GetValueCoordinate(label.m_dValue);
				if(!IsCoordinateInRuler(line.v1.x))
					continue;

				line.v1.y = m_CenterVector.y;
				line.v1.z = m_CenterVector.z;

				double dRad = Xceed.Chart.Utilities.CommonFunctions.Degree2Rad(label.m_nAngle);
				float xOffset = (float) Math.Cos(dRad) * label.m_fOffset;
				float yOffset = (float) Math.Sin(dRad) * label.m_fOffset;

				line.v2.x = line.v1.x + xOffset;
				line.v2.y = line.v1.y + yOffset;
				line.v2.z = m_CenterVector.z;

				scene.ActivateLineProperties(label.LineProps);
				line.RenderBorder();
			}
		}
		internal override void RenderCustomLabelsLines2D(SceneGDI scene)
		{
			for(int i = 0; i < m_AxisCustomLabels.Count; i++)
			{
				AxisLabel label = (AxisLabel) m_AxisCustomLabels[i];

				if(!label.LineProps.CanRender() || label.m_sText.Length == 0 || !IsValueInScale(label.m_dValue))
					continue;

				float x = GetValueCoordinate(label.m_dValue);
				if(!IsCoordinateInRuler(x))
					continue;

				double dRad = Xceed.Chart.Utilities.CommonFunctions.Degree2Rad(label.m_nAngle);
				float xOffset = (float) Math.Cos(dRad) * label.m_fOffset;
				float yOffset = (float) Math.Sin(dRad) * label.m_fOffset;

				// Scales both ends to device space. The ruler test above ran on the unscaled model
				// x.
				scene.Line.v1 = scene.ModelScale(x, m_CenterVector.y);
				scene.Line.v2 = scene.ModelScale(x + xOffset, m_CenterVector.y + yOffset);
				scene.ActivateLineProperties(label.LineProps, 0);
				scene.Line.Render();
			}
		}
		protected override void RenderMajorTicks(SceneGL scene)
		{
			// Axis style 0 starts ticks at the center line; any other style starts them at the
			// body surface, half the width out. Example: a bottom axis with center y 0, width 4,
			// inner length 3 and outer length 5 gives inner ticks from 2 to 5 and outer ticks from
			// -2 to -7.
			float fRowOffset = (((int)m_AxisStyle) == 0) ? 0 : m_fWidth / 2;

			Xceed.Chart.GraphicsCore.Vector v1 = new Xceed.Chart.GraphicsCore.Vector();
			Xceed.Chart.GraphicsCore.Vector v2 = new Xceed.Chart.GraphicsCore.Vector();
			Xceed.Chart.GraphicsCore.Vector v3 = new Xceed.Chart.GraphicsCore.Vector();
			Xceed.Chart.GraphicsCore.Vector v4 = new Xceed.Chart.GraphicsCore.Vector();

			// All tick ends share one depth, offset by the same row offset.
			v1.z = m_CenterVector.z + fRowOffset;
			v2.z = v1.z;
			v3.z = v1.z;
			v4.z = v1.z;

			switch(m_PredefinedPos)
			{
				// At the bottom position, inner ticks rise and outer ticks drop. The top positions
				// mirror this, and any other position draws no ticks.
				case AxisPredefinedPosition.FrontBottom:
					v1.y = m_CenterVector.y + fRowOffset; // above
					v2.y = v1.y + this.m_fInnerTickLength;
					v3.y = m_CenterVector.y - fRowOffset; // below
					v4.y = v3.y - this.m_fOuterTickLength;
					break;
				case AxisPredefinedPosition.FrontTop:
				case AxisPredefinedPosition.BackTop:
					v1.y = m_CenterVector.y - fRowOffset; // above
					v2.y = v1.y - this.m_fInnerTickLength;
					v3.y = m_CenterVector.y + fRowOffset; // below
					v4.y = v3.y + this.m_fOuterTickLength;
					break;
				default:
					return;
			}

			float fValue;	

			// Each tick set is drawn only if its line properties can render and its length is
			// positive. A zero length skips the whole pass.
			if(m_InnerTickLineProps.CanRender() && this.m_fInnerTickLength > 0)
			{
				scene.ActivateLineProperties(m_InnerTickLineProps);

				for (int i = 0; i < m_Scale.m_arrMajorTicks.Count; i++)
				{		
					fValue = GetValueCoordinate(Xceed.Chart.Utilities.CommonFunctions.ToDouble(m_Scale.m_arrMajorTicks[i]));
					if(!IsCoordinateInRuler(fValue))
						continue;

					v1.x = fValue;
					v2.x = fValue;
					scene.Line.v1 = v1;
					scene.Line.v2 = v2;
					scene.Line.RenderBorderOverlap();
				}
			}
			
			if(this.m_OuterTickLineProps.CanRender() && this.m_fOuterTickLength > 0)
			{
				scene.ActivateLineProperties(m_OuterTickLineProps);

				for (int i = 0; i < m_Scale.m_arrMajorTicks.Count; i++)
				{
					fValue = GetValueCoordinate(Xceed.Chart.Utilities.CommonFunctions.ToDouble(m_Scale.m_arrMajorTicks[i]));
					if(!IsCoordinateInRuler(fValue))
						continue;

					v3.x = fValue;
					v4.x = fValue;
					scene.Line.v1 = v3;
					scene.Line.v2 = v4;			
					scene.Line.RenderBorderOverlap();
				}
			}
		}
		internal override void RenderMajorTicks2D(SceneGDI scene)
		{
			// Uses the same y layout as the GL version, while ignoring z.
			float fRowOffset = (((int)m_AxisStyle) == 0) ? 0 : m_fWidth / 2;
			float y1, y2, y3, y4;

			switch(m_PredefinedPos)
			{
				case AxisPredefinedPosition.FrontBottom:
					y1 = m_CenterVector.y + fRowOffset; // above
					y2 = y1 + this.m_fInnerTickLength;
					y3 = m_CenterVector.y - fRowOffset; // below
					y4 = y3 - this.m_fOuterTickLength;
					break;
				case AxisPredefinedPosition.FrontTop:
				case AxisPredefinedPosition.BackTop:
					y1 = m_CenterVector.y - fRowOffset; // above
					y2 = y1 - this.m_fInnerTickLength;
					y3 = m_CenterVector.y + fRowOffset; // below
					y4 = y3 + this.m_fOuterTickLength;
					break;
				default:
					return;
			}

			// The y ends are the same for every tick, so they are scaled to device space once
			// before the loops. Only x is scaled per tick.
			y1 = scene.ModelScaleY(y1);
			y2 = scene.ModelScaleY(y2);
			y3 = scene.ModelScaleY(y3);
			y4 = scene.ModelScaleY(y4);

			if(m_InnerTickLineProps.CanRender() && this.m_fInnerTickLength > 0)
			{
				scene.ActivateLineProperties(m_InnerTickLineProps, 0);

				float fValue;
				for (int i = 0; i < m_Scale.m_arrMajorTicks.Count; i++)
				{		
					fValue = GetValueCoordinate(Xceed.Chart.Utilities.CommonFunctions.ToDouble(m_Scale.m_arrMajorTicks[i]));
					if(!IsCoordinateInRuler(fValue))
						continue;

					fValue = scene.ModelScaleX(fValue);
					scene.Line.v1.X = fValue;
					scene.Line.v1.Y = y1;
					scene.Line.v2.X = fValue;
					scene.Line.v2.Y = y2;
					scene.Line.Render();
				}
			}
			
			if(this.m_OuterTickLineProps.CanRender() && this.m_fOuterTickLength > 0)
			{
				scene.ActivateLineProperties(m_OuterTickLineProps, 0);

				float fValue;
				for (int i = 0; i < m_Scale.m_arrMajorTicks.Count; i++)
				{
					fValue = GetValueCoordinate(Xceed.Chart.Utilities.CommonFunctions.ToDouble(m_Scale.m_arrMajorTicks[i]));
					if(!IsCoordinateInRuler(fValue))
						continue;

					fValue = scene.ModelScaleX(fValue);
					scene.Line.v1.X = fValue;
					scene.Line.v1.Y = y3;
					scene.Line.v2.X = fValue;
					scene.Line.v2.Y = y4;			
					scene.Line.Render();
				}
			}
		}
		protected override void RenderMinorTicks(SceneGL scene)
		{
			// The whole pass depends on CanRenderMinorTicks; line properties are not checked again
			// here.
			if(!CanRenderMinorTicks())
				return;

			float fRowOffset = (((int)m_AxisStyle) == 0) ? 0 : m_fWidth / 2;

			Xceed.Chart.GraphicsCore.Vector v1 = new Xceed.Chart.GraphicsCore.Vector();
			Xceed.Chart.GraphicsCore.Vector v2 = new Xceed.Chart.GraphicsCore.Vector();

			// The depth uses the row offset subtracted, while major ticks add it.
			v1.z = m_CenterVector.z - fRowOffset;
			v2.z = v1.z;
			
			switch(m_PredefinedPos)
			{
				// Minor ticks are drawn only on the outer side: down for the bottom position, up
				// for top positions.
				case AxisPredefinedPosition.FrontBottom:
					v1.y = m_CenterVector.y - fRowOffset;
					v2.y = v1.y - m_fMinorTickLength ;
					break;
				case AxisPredefinedPosition.FrontTop:
				case AxisPredefinedPosition.BackTop:
					v1.y = m_CenterVector.y + fRowOffset;
					v2.y = v1.y + m_fMinorTickLength;
					break;
				default:
					return;
			}

			float fValue;	
			
			scene.ActivateLineProperties(m_MinorTickLineProps);

			for (int i = 0; i < m_Scale.m_arrMinorTicks.Count; i++)
			{		
				fValue = GetValueCoordinate(Xceed.Chart.Utilities.CommonFunctions.ToDouble(m_Scale.m_arrMinorTicks[i]));
				if(!IsCoordinateInRuler(fValue))
					continue;
								
				v1.x = fValue;
				v2.x = fValue;
				scene.Line.v1 = v1;
				scene.Line.v2 = v2;
				scene.Line.RenderBorderOverlap();
			}
		}
		internal override void RenderMinorTicks2D(SceneGDI scene)
		{
			if(!CanRenderMinorTicks())
				return;

			// Uses the same minor-tick layout as the GL version, with y scaled once before the
			// loop.
			float fRowOffset = (((int)m_AxisStyle) == 0) ? 0 : m_fWidth / 2;
			float y1, y2;

			switch(m_PredefinedPos)
			{
				case AxisPredefinedPosition.FrontBottom:
					y1 = m_CenterVector.y - fRowOffset;
					y2 = y1 - m_fMinorTickLength;
					break;
				case AxisPredefinedPosition.FrontTop:
				case AxisPredefinedPosition.BackTop:
					y1 = m_CenterVector.y + fRowOffset;
					y2 = y1 + m_fMinorTickLength;
					break;
				default:
					return;
			}

			y1 = scene.ModelScaleY(y1);
			y2 = scene.ModelScaleY(y2);

			scene.ActivateLineProperties(m_MinorTickLineProps, 0);

			float fValue;	
			for (int i = 0; i < m_Scale.m_arrMinorTicks.Count; i++)
			{		
				fValue = GetValueCoordinate(Xceed.Chart.Utilities.CommonFunctions.ToDouble(m_Scale.m_arrMinorTicks[i]));
				if(!IsCoordinateInRuler(fValue))
					continue;

				fValue = scene.ModelScaleX(fValue);
				scene.Line.v1.X = fValue;
				scene.Line.v1.Y = y1;
				scene.Line.v2.X = fValue;
				scene.Line.v2.Y = y2;
				scene.Line.Render();
			}
		}
		protected override void RenderVolumetricAxis(SceneGL scene, Xceed.Chart.GraphicsGL.GLAxisParallelPrimitive prim, bool bBorders)
		{
			Xceed.Chart.GraphicsCore.Vector vecCenter = m_CenterVector;
			Xceed.Chart.GraphicsCore.Vector vecDim = m_DimensionsVector;

			// The box is built at the origin with x and y dimensions swapped, so its length lies
			// along y. The 90-degree rotation about z then turns that length onto x before
			// translating to the axis center.
			prim.Center.SetXYZ(0,0,0);
			prim.Dimensions.SetXYZ(vecDim.y, vecDim.x, vecDim.z);

			// Begin/EndTransform bracket the translation and rotation so they do not leak into
			// later drawing.
			scene.BeginTransform();
			scene.SetTranslationNF(vecCenter.x, vecCenter.y, vecCenter.z);
			scene.SetRotationNF(90,0,0,1);

			// The same transformed box is drawn either as borders or as filled faces, depending on
			// bBorders.
			if(bBorders)
				prim.RenderBorder();
			else
				prim.Render();

			scene.EndTransform();
		}
	}
}
