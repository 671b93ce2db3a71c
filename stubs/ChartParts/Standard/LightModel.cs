// Stand-in for Xceed.Chart.Standard.LightModel: the light sources that light a chart on the GL
// device, set from the predefined light schemes.
using System;
using System.Collections;
using System.ComponentModel;
using Xceed.Chart.GraphicsCore;

namespace Xceed.Chart.Standard
{
	/// <summary>
	/// The predefined light schemes, in the order of the editors' lists; the other names the code
	/// uses share the value of the scheme they stand for
	/// </summary>
	public enum LightScheme
	{
		NoLights,
		SoftTopLeft,
		SoftFrontal,
		SoftTopRight,
		ShinyTopLeft,
		ShinyFrontal,
		ShinyTopRight,
		MetallicLustre,
		NorthernLights,
		Flat = NoLights,
		OnAndLocalViewer = SoftTopLeft,
		Horizontal = SoftTopRight
	}

	[Serializable]
	public class LightSource
	{
		internal Vector m_Position;

		public LightSource(Vector position)
		{
			m_Position = position;
		}

		public Vector Position
		{
			get { return m_Position; }
		}
	}

	[Serializable]
	public class LightSourceCollection : CollectionBase
	{
		public LightSource this[int index]
		{
			get { return (LightSource)List[index]; }
		}

		internal void Add(LightSource lightSource)
		{
			List.Add(lightSource);
		}
	}

	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class LightModel
	{
		internal LightSourceCollection m_LightSources = new LightSourceCollection();

		public LightModel()
		{
		}

		public LightSourceCollection LightSources
		{
			get { return m_LightSources; }
		}

		/// <summary>
		/// Replaces the light sources with those of the scheme. A light on the left of the viewer
		/// has a positive x (the editors read the side of a light from the sign of x).
		/// </summary>
		public void SetPredefinedScheme(LightScheme scheme)
		{
			m_LightSources.Clear();

			switch(scheme)
			{
				case LightScheme.SoftTopLeft:
				case LightScheme.ShinyTopLeft:
					m_LightSources.Add(new LightSource(new Vector(5, 5, 10)));
					break;

				case LightScheme.SoftFrontal:
				case LightScheme.ShinyFrontal:
					m_LightSources.Add(new LightSource(new Vector(0, 0, 10)));
					break;

				case LightScheme.SoftTopRight:
				case LightScheme.ShinyTopRight:
					m_LightSources.Add(new LightSource(new Vector(-5, 5, 10)));
					break;

				case LightScheme.MetallicLustre:
					m_LightSources.Add(new LightSource(new Vector(5, 5, 10)));
					m_LightSources.Add(new LightSource(new Vector(-5, -5, 10)));
					break;

				case LightScheme.NorthernLights:
					m_LightSources.Add(new LightSource(new Vector(5, 10, 5)));
					m_LightSources.Add(new LightSource(new Vector(0, 10, -5)));
					m_LightSources.Add(new LightSource(new Vector(-5, 10, 5)));
					break;
			}
		}
	}
}
