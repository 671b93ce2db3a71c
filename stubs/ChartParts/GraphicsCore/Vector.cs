// Stand-in for Xceed.Chart.GraphicsCore: the 3D vector, line and plane maths that the chart
// code uses to place and unproject points.
using System;

namespace Xceed.Chart.GraphicsCore
{
	/// <summary>
	/// A point or direction in model space.
	/// </summary>
	[Serializable]
	public struct Vector
	{
		public float x;
		public float y;
		public float z;

		public Vector(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public void Add(ref Vector a, ref Vector b)
		{
			SetXYZ(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		/// <summary>
		/// Sets this vector to the unit normal of the triangle a, b, c.
		/// </summary>
		public void CalculateNormal(ref Vector a, ref Vector b, ref Vector c)
		{
			Vector ab = new Vector();
			Vector ac = new Vector();
			ab.Subtract(ref b, ref a);
			ac.Subtract(ref c, ref a);
			this = ab.CrossProduct(ref ac);
			Normalize();
		}

		public Vector CrossProduct(ref Vector v)
		{
			return new Vector(y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x);
		}

		public float DotProduct(ref Vector v)
		{
			return x * v.x + y * v.y + z * v.z;
		}

		public float GetLength()
		{
			return (float)Math.Sqrt(GetLengthSquare());
		}

		public float GetLengthSquare()
		{
			return x * x + y * y + z * z;
		}

		public void Multiply(ref Vector a, float f)
		{
			SetXYZ(a.x * f, a.y * f, a.z * f);
		}

		/// <summary>
		/// Scales the vector to length 1; a zero vector stays zero.
		/// </summary>
		public void Normalize()
		{
			float fLength = GetLength();
			if (fLength != 0)
			{
				x /= fLength;
				y /= fLength;
				z /= fLength;
			}
		}

		public void SetXYZ(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public void Subtract(ref Vector a, ref Vector b)
		{
			SetXYZ(a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	/// <summary>
	/// A line through Origin along Direction.
	/// </summary>
	[Serializable]
	public struct Line3D
	{
		public Vector Origin;
		public Vector Direction;
	}

	/// <summary>
	/// A plane given by its normal and one of its points.
	/// </summary>
	[Serializable]
	public struct Plane3D
	{
		private Vector m_vecNormal;
		private Vector m_vecOrigin;

		public void Define(ref Vector normal, ref Vector origin)
		{
			m_vecNormal = normal;
			m_vecOrigin = origin;
		}

		/// <summary>
		/// Intersects the line with the plane; false when the line runs parallel to it.
		/// </summary>
		public bool Intersect(ref Line3D line, ref Vector result)
		{
			float fDenominator = m_vecNormal.DotProduct(ref line.Direction);
			if (Math.Abs(fDenominator) < 1e-12f)
			{
				return false;
			}

			Vector toOrigin = new Vector();
			toOrigin.Subtract(ref m_vecOrigin, ref line.Origin);
			float t = m_vecNormal.DotProduct(ref toOrigin) / fDenominator;

			Vector step = new Vector();
			step.Multiply(ref line.Direction, t);
			result.Add(ref line.Origin, ref step);
			return true;
		}
	}
}
