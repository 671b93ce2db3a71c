using System;
using Xceed.Chart.GraphicsCore;		// Vector

namespace Xceed.Chart.Core
{
    public partial class RadarAxis
    {
        /// <summary>
        /// Renders the 2D radial lines, from the center to the end of each category.
        /// </summary>
        /// <param name="scene">Represents the current scene.</param>
        protected void RenderRadialLines2D( SceneGDI scene )
        {
            scene.ActivateLineProperties( m_Border, 0 );

            scene.Line.v1 = scene.ModelScale( 0, 0 );
            for( int nCat = 0; nCat < m_nCategoryCount; nCat++ )
            {
                Vector vec = GetRadianEndVector( nCat, 0.0f );
                scene.Line.v2 = scene.ModelScale( vec.x, vec.y );
                scene.Line.Render();
            }
        }
    }
}
