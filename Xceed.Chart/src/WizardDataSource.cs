/*
 * Fills chart series with sample data for the setup wizard. Simple series repeat rows from fixed
 * tables; nSequence picks the row, and the index wraps modulo the row length of 10. Other methods
 * compute curves and surfaces: a polar cardioid, grid and mesh surfaces from one height formula,
 * and a rising spiral mesh. Every method adds to or overwrites the series it is given and keeps no
 * state of its own.
 */
using System;
using Xceed.Chart.Core;

namespace Xceed.Chart
{
  // class used to fill sample data

  [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.AutoDispatch)]
  internal class WizardDataSource
  {
    #region Data

    /// <summary>
    /// Four rows of 10 values, so valid nSequence values for PositiveFloatData are 0 to 3.
    /// </summary>
    private static double[][] m_ArrDouble = new double[][]
		{
			new double[] {46.65, 48.6, 48.85, 48.46, 51.4, 52.48, 54.35, 53.67, 52.4, 53.46},
			new double[] {48.88, 50.5, 49.88, 49.75, 52.63, 53.81, 55.75, 55, 53.5, 54.88},
			new double[] {43.13, 46.88, 47.56, 46.69, 49.75, 50.75, 52.31, 52.5, 51.13, 52.56},
			new double[] {47.94, 48.44, 49.13, 48.94, 51.81, 52.88, 55, 53.5, 52.56, 52.94}
		};

    /// <summary>
    /// Three rows of 10 values, so valid nSequence values for the integer fillers are 0 to 2; any
    /// other value throws IndexOutOfRangeException.
    /// </summary>
    private static int[][] m_ArrInt = new int[][]
	    {
		    new int[] {36, 51, 44, 59, 82, 28, 77, 67, 72, 43},
		    new int[] {21, 11, 37, 48, 69, 71, 78, 89, 67, 91},
		    new int[] {62, 33, 59, 28, 41, 66, 76, 53, 90, 95}
	    };

    /// <summary>
    /// One sign per column, the same length as each m_ArrInt row, so PosNegIntData can index both
    /// arrays with one value.
    /// </summary>
    private static int[] m_ArrSigns = new int[]
	    {
		    1, -1, -1, 1, 1, 1, -1, 1, -1, 1
	    };
    #endregion

    #region Misc

    internal static void Cardioid(DataSeries values, DataSeries angles, int nCount)
    {
      // Dividing by nCount - 1 makes the last angle exactly 2π, which closes the curve. For
      // example, nCount = 5 gives angles 0, 90, 180, 270 and 360 degrees with values 2, 1, 0, 1
      // and 2.
      double fIncrement = (2 * Math.PI / (nCount - 1));
      double theta = 0;
      double fAngle = 0;
      double fValue = 0;

      for (int i = 0; i < nCount; i++)
      {
        fValue = 1 + Math.Cos(theta);
        // The values are radii, 1 + cos θ, and the angles are converted to degrees for the angles
        // series.
        fAngle = theta * 180 / Math.PI;

        values.Add(fValue);
        angles.Add(fAngle);

        theta += fIncrement;
      }
    }

    internal static void FillGridSurface(GridSurfaceSeries s)
    {
      // 1st Version: height = x^2 - y^2 + 200 * sin(x/4) * cos(y/4)
      int gridSizeX = s.Data.GridSizeX;
      int gridSizeZ = s.Data.GridSizeZ;

      // Both axes run from -15 in gridSize steps over a span of 30, so the +15 end is never
      // reached. For example, gridSizeX = 10 gives x = -15, -12, …, 12.
      double incrementx = (30.0d / gridSizeX);
      double incrementz = (30.0d / gridSizeZ);

      double currentValueZ = -15d;
      for (int j = 0; j < gridSizeZ; j++)
      {
        double currentValueX = -15d;
        for (int i = 0; i < gridSizeX; i++)
        {
          // height = x² - z² + 200·sin(x/4)·cos(z/4). At the centre (0, 0) this is 0.
          double height = Math.Pow(currentValueX, 2.0d) - Math.Pow(currentValueZ, 2.0d);
          height += 200.0d * Math.Sin(currentValueX / 4.0d) * Math.Cos(currentValueZ / 4.0d);

          s.Data.SetValue(i, j, height);

          currentValueX += incrementx;
        }
        currentValueZ += incrementz;
      }
    }

    internal static void FillMeshSurface(MeshSurfaceSeries s)
    {
      // 1st Version: height = x^2 - y^2 + 200 * sin(x/4) * cos(y/4)
      int gridSizeX = s.Data.GridSizeX;
      int gridSizeZ = s.Data.GridSizeZ;

      double incrementx = (30.0d / gridSizeX);
      double incrementz = (30.0d / gridSizeZ);

      double currentValueZ = -15d;
      for (int j = 0; j < gridSizeZ; j++)
      {
        double currentValueX = -15d;
        for (int i = 0; i < gridSizeX; i++)
        {
          double height = Math.Pow(currentValueX, 2.0d) - Math.Pow(currentValueZ, 2.0d);
          height += 200.0d * Math.Sin(currentValueX / 4.0d) * Math.Cos(currentValueZ / 4.0d);

          // Each node is displaced by up to ±2. The x shift follows the row index j and the z
          // shift follows the column index i, which makes the mesh wavy.
          double offsetx = currentValueX + Math.Sin(j / 4.0d) * 2.0d;
          double offsetz = currentValueZ + Math.Cos(i / 4.0d) * 2.0d;

          s.Data.SetValue(i, j, height, offsetx, offsetz);

          currentValueX += incrementx;
        }
        currentValueZ += incrementz;
      }
    }

    internal static void NegativeIntData(DataSeries ds, int nCount, int nSequence)
    {
      // nSequence picks the row. Values repeat cyclically, so nCount = 12 uses indices 0 to 9,
      // then 0 and 1.
      Array arr = m_ArrInt[nSequence];
      int nDataSize = arr.GetLength(0);

      for (int i = 0; i < nCount; i++)
      {
        // Every value is negated. With row 0, this gives -36, -51, -44 and so on.
        ds.Add((double)-((int)arr.GetValue(i % nDataSize)));
      }
    }

    internal static void PositiveFloatData(DataSeries ds, int nCount, int nSequence)
    {
      Array arr = m_ArrDouble[nSequence];
      int nDataSize = arr.GetLength(0);

      for (int i = 0; i < nCount; i++)
      {
        double item = (double)arr.GetValue(i % nDataSize);
        ds.Add(item);
      }
    }

    internal static void PositiveIntData(DataSeries ds, int nCount, int nSequence)
    {
      Array arr = m_ArrInt[nSequence];
      int nDataSize = arr.GetLength(0);

      for (int i = 0; i < nCount; i++)
      {
        ds.Add((double)((int)arr.GetValue(i % nDataSize)));
      }
    }

    internal static void PosNegIntData(DataSeries ds, int nCount, int nSequence)
    {
      Array arr = m_ArrInt[nSequence];
      int nDataSize = arr.GetLength(0);

      for (int i = 0; i < nCount; i++)
      {
        // One index reads both the sign and the value. With row 0, this gives 36, -51, -44, 59 and
        // so on.
        int nModValue = i % nDataSize;

        double val = (int)(m_ArrSigns.GetValue(nModValue));
        val *= (int)(arr.GetValue(nModValue));

        ds.Add(val);
      }
    }

    internal static void SpiralMesh(MeshSurfaceSeries s)
    {
      // This overwrites any grid size already set on the series: 80 steps along the spiral and 6
      // rings across it.
      s.Data.SetGridSize(80, 6);
      int gridSizeX = s.Data.GridSizeX;
      int gridSizeZ = s.Data.GridSizeZ;

      double currentValue = 0.0d;
      double currentValueRay = 1.0d;
      double currentValueY = 0.0d;

      for (int i = 0; i < gridSizeX; i++)
      {
        for (int j = 0; j < gridSizeZ; j++)
        {
          double y = currentValueRay * Math.Cos(currentValue) * (1 + j);
          double x = currentValueRay * Math.Sin(currentValue) * (1 + j);

          // Despite the local names, the cosine component goes in the slot that FillMeshSurface
          // uses for the x offset and the sine component in the z slot. currentValueY is stored as
          // the value.
          s.Data.SetValue(i, j, currentValueY, y, x);
        }

        // Each step turns by 2π/25 (14.4 degrees), so 80 steps make about 3.2 turns. The radius
        // shrinks from 1.0 to 0.21 and the value rises from 0 to 7.9. Ring j scales the radius by
        // 1 to 6.
        currentValueRay -= 0.01;
        currentValueY += 0.1;
        currentValue += (2.0 * Math.PI) / 25;
      }
    }

    #endregion
  }
}
