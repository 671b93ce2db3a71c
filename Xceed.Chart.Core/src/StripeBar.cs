/*
 * Holds an axis-aligned box as a center point plus full extents, and draws it through a GLDevice
 * as up to six quads, one per face. Faces come in opposite pairs along z, x and y. The Skip
 * methods choose at most one pair to leave out, because each one sets its own flag and clears the
 * other two. A default struct has every flag false, so Render draws all six faces. Render reuses
 * the device's single quad for each face, and it sets texture generation planes only on the first
 * face of each pair.
 */
using Xceed.Chart.GraphicsCore;
using Xceed.Chart.GraphicsGL;
using System.ComponentModel;

namespace Xceed.Chart.Core
{
		[EditorBrowsable( EditorBrowsableState.Advanced )]
	public struct StripeBar
	{
		/// <summary>
		/// Dimensions are full sizes that Render halves to place the faces: Center.x 4 and
		/// Dimensions.x 2 put the left face at 3 and the right face at 5.
		/// </summary>
		internal Vector Center;
		internal Vector Dimensions;
		internal bool m_bSkipFrontBack;
		internal bool m_bSkipLeftRight;
		internal bool m_bSkipTopBottom;

		// Methods
		internal void SkipFrontBack()
		{
			// Calling another Skip method afterwards replaces this choice rather than adding to
			// it.
			this.m_bSkipFrontBack = true;
			this.m_bSkipLeftRight = false;
			this.m_bSkipTopBottom = false;
		}
		internal void SkipLeftRight()
		{
			this.m_bSkipFrontBack = false;
			this.m_bSkipLeftRight = true;
			this.m_bSkipTopBottom = false;
		}
		internal void SkipTopBottom()
		{
			this.m_bSkipTopBottom = true;
			this.m_bSkipFrontBack = false;
			this.m_bSkipLeftRight = false;
		}

		internal void Render( GLDevice device )
		{
			// This one quad is rewritten and rendered for each face in turn, so its vertices only
			// hold the current face.
			GLQuad quad = device.Quad;
			float leftFaceX = this.Center.x - (this.Dimensions.x / 2f);
			float rightFaceX = this.Center.x + (this.Dimensions.x / 2f);
			float bottomFaceY = this.Center.y - (this.Dimensions.y / 2f);
			float topFaceY = this.Center.y + (this.Dimensions.y / 2f);
			float closerFaceZ = this.Center.z - (this.Dimensions.z / 2f);
			float furtherFaceZ = this.Center.z + (this.Dimensions.z / 2f);

			if( !this.m_bSkipFrontBack )
			{	// Z axis facing to us
				quad.v1.SetXYZ( leftFaceX, bottomFaceY, furtherFaceZ );
				quad.v2.SetXYZ( rightFaceX, bottomFaceY, furtherFaceZ );
				quad.v3.SetXYZ( rightFaceX, topFaceY, furtherFaceZ );
				quad.v4.SetXYZ( leftFaceX, topFaceY, furtherFaceZ );

				// The planes come from the far-z face's corners and stay active when the near-z
				// face is drawn straight after it.
				GLTexture gltext = device.CurrentTexture as GLTexture;
				if( gltext != null )
					gltext.SetTextureGenerationPlanes( ref quad.v1, ref quad.v4, ref quad.v2 );
				quad.Render();
				// Z asis away from us
				quad.v1.SetXYZ( leftFaceX, bottomFaceY, closerFaceZ );
				// These vertices run in the reverse order of the far-z face, so both faces wind
				// counterclockwise when seen from outside the box.
				quad.v2.SetXYZ( leftFaceX , topFaceY, closerFaceZ );
				quad.v3.SetXYZ( rightFaceX, topFaceY, closerFaceZ );
				quad.v4.SetXYZ( rightFaceX, bottomFaceY, closerFaceZ );

				quad.Render();
			}
			if( !this.m_bSkipLeftRight )
			{
				// X negative axis
				quad.v1.SetXYZ( leftFaceX, bottomFaceY, closerFaceZ );
				quad.v2.SetXYZ( leftFaceX, bottomFaceY, furtherFaceZ );
				quad.v3.SetXYZ( leftFaceX, topFaceY, furtherFaceZ );
				quad.v4.SetXYZ( leftFaceX, topFaceY, closerFaceZ );

				GLTexture gltext = device.CurrentTexture as GLTexture;
				if( gltext != null )
					gltext.SetTextureGenerationPlanes( ref quad.v1, ref quad.v4, ref quad.v2 );
				quad.Render();

				// X positive axis
				quad.v1.SetXYZ( rightFaceX, bottomFaceY, furtherFaceZ );
				quad.v2.SetXYZ( rightFaceX, bottomFaceY, closerFaceZ );
				quad.v3.SetXYZ( rightFaceX, topFaceY, closerFaceZ );
				quad.v4.SetXYZ( rightFaceX, topFaceY, furtherFaceZ );

				quad.Render();
			}

			if( !this.m_bSkipTopBottom )
			{
				// Y positive axis
				quad.v1.SetXYZ( leftFaceX, topFaceY, furtherFaceZ );
				quad.v2.SetXYZ( rightFaceX, topFaceY , furtherFaceZ );
				quad.v3.SetXYZ( rightFaceX, topFaceY, closerFaceZ );
				quad.v4.SetXYZ( leftFaceX, topFaceY, closerFaceZ );

				GLTexture gltext = device.CurrentTexture as GLTexture;
				if( gltext != null )
					gltext.SetTextureGenerationPlanes( ref quad.v1, ref quad.v4, ref quad.v2 );
				quad.Render();

				// Y negative axis
				quad.v1.SetXYZ( leftFaceX, bottomFaceY, furtherFaceZ );
				quad.v2.SetXYZ( leftFaceX, bottomFaceY, closerFaceZ );
				quad.v3.SetXYZ( rightFaceX, bottomFaceY, closerFaceZ );
				quad.v4.SetXYZ( rightFaceX, bottomFaceY, furtherFaceZ );

				quad.Render();
			}
		}
	}
}
