/*
 * Renders the chart held by a ChartControlBase into pictures and delivers them to the clipboard,
 * to bitmap-based image files, to a GDI bitmap handle, or to SVG text, plain or gzip-compressed.
 * Every bitmap path builds a Bitmap of the requested size and pixel format, has the control's
 * scene draw into it, then repaints the control. The dialog and the type editor both drive this
 * class through the control it keeps.
 */
using System.Drawing.Imaging;using System.IO;
using Xceed.Chart.Utilities.Compression;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System;
using Xceed.Chart.GraphicsCore.SVG;


namespace Xceed.Chart.Core
{
	/// <summary>
	/// The Editor attribute lets a property grid open ImageExportTypeEditor's modal dialog for this
	/// object, and AutoDual gives COM clients a dual interface.
	/// </summary>
	[Editor(typeof( ImageExportTypeEditor ), typeof( UITypeEditor ) )]
	[ClassInterface( ClassInterfaceType.AutoDual )]
	public class ImageExport
	{
		public ImageExport( ChartControlBase baseControl )
		{
			m_BaseControl = baseControl;
		}

		/// <summary>
		/// Takes its size from the render surface, so the copied image matches the control as drawn
		/// on screen.
		/// </summary>
		public void CopyToClipboard(PixelFormat pixelFormat, bool grayscale)
		{
			Size dimensions = m_BaseControl.m_ChartControlScene.m_RenderSurface.SurfaceDimensions;
      CopyToClipboard(dimensions, pixelFormat, grayscale);
		}

		public void CopyToClipboard(Size dimensions, PixelFormat pixelFormat, bool grayscale)
		{
			Bitmap bitmap = new Bitmap(dimensions.Width, dimensions.Height, pixelFormat);

			if (grayscale)
				this.RenderToBitmapGrayScale(bitmap);
			else
				this.RenderToBitmap(bitmap);

			// Passing true asks the clipboard to keep the image after the application exits. The bitmap
			// stays undisposed: Mono's clipboard reads it only when a program asks for it.
			Clipboard.SetDataObject(new DataObject(bitmap), true);
		}

		/// <summary>
		/// Does a linear search of the installed GDI+ encoders by exact MIME string and returns
		/// null when none matches.
		/// </summary>
		protected ImageCodecInfo GetImageCodecInfo(string sMimeType)
		{
			foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
				if (codec.MimeType == sMimeType)
				  return codec;

			return null;
		}

		public String RenderSVGDocument(System.Drawing.Size dimensions, SVGRenderSettings svgRenderSettings)
		{
			return this.m_BaseControl.m_ChartControlScene.RenderSVGDocument(dimensions, svgRenderSettings);
		}

		public void RenderToBitmap(Bitmap bitmap)
		{
			m_BaseControl.m_ChartControlScene.RenderToBitmap(bitmap);
			// Refresh repaints the control once the scene has drawn into the bitmap.
			this.m_BaseControl.Refresh();
		}

		public void RenderToBitmapGrayScale(Bitmap bitmap)
		{
			m_BaseControl.m_ChartControlScene.RenderToGrayBitmap(bitmap);
			this.m_BaseControl.Refresh();
		}

		/// <summary>
		/// Only 8, 16, 24, 32 and 48 bits per pixel are accepted; any other value falls through
		/// both switches to the ArgumentException. For example, 16 gives an nWidth by nHeight
		/// Format16bppRgb555 bitmap.
		/// </summary>
		public void RenderToHBitmap(int nWidth, int nHeight, int nBitsPerPixel, ref int hBitmap)
		{
			hBitmap = 1;

			switch (nBitsPerPixel)
			{
				case 8 :
				case 16 :
				case 24 :
				case 32 :
				case 48 :
				{
					// Each accepted value overwrites this default in the inner switch.
					PixelFormat PixelFormat = PixelFormat.Format24bppRgb;

					switch (nBitsPerPixel)
					{
						case 24 : PixelFormat = PixelFormat.Format24bppRgb; break;
						case 32 : PixelFormat = PixelFormat.Format32bppRgb; break;
						case 48 : PixelFormat = PixelFormat.Format48bppRgb; break;
						case 8 : PixelFormat = PixelFormat.Format8bppIndexed; break;
						case 16 : PixelFormat = PixelFormat.Format16bppRgb555; break;
					} //switch

					Bitmap bitmap = new Bitmap( nWidth, nHeight, PixelFormat );

					m_BaseControl.m_ChartControlScene.RenderToBitmapAndLeaveSurface( bitmap );

					// GetHbitmap creates a separate GDI object, so disposing the managed Bitmap
					// afterwards leaves the returned handle in place for the caller to release.
					hBitmap = bitmap.GetHbitmap().ToInt32();

					bitmap.Dispose();

					this.m_BaseControl.Refresh();

					GC.Collect();
					return;
				} //case nBitsPerPixel
			} //switch ( nBitsPerPixel )

			throw new ArgumentException("Valid values are 8, 16, 24, 32 and 48", "nBitsPerPixel");
		}

		public void SaveToImageFile(string fileName, PixelFormat pixelFormat, ImageFormat imageFormat, int quality, bool grayscale)
		{
			Size dimensions = m_BaseControl.m_ChartControlScene.m_RenderSurface.SurfaceDimensions;
			this.SaveToImageFile(fileName, dimensions, pixelFormat, imageFormat, quality, grayscale);
		}

		public void SaveToImageFile(string fileName, Size dimensions, PixelFormat pixelFormat, ImageFormat imageFormat, int quality, bool grayscale)
		{
			Bitmap bitmap = new Bitmap(dimensions.Width, dimensions.Height, pixelFormat);
			try
			{
				if ( grayscale )
					this.RenderToBitmapGrayScale(bitmap);
				else
					this.RenderToBitmap(bitmap);

				// Only JPEG goes through the explicit encoder with a Quality parameter. Every other
				// format uses the default encoder and ignores quality.
				if( ( imageFormat.Equals( ImageFormat.Jpeg ) ) )
				{
					EncoderParameters eps = new EncoderParameters(1);

					// The Quality parameter is built from a long value, hence the cast.
					EncoderParameter ep = new EncoderParameter( Encoder.Quality, (long)quality );
					eps.Param[ 0 ] = ep;

					ImageCodecInfo ici = this.GetImageCodecInfo( "image/jpeg" );

					bitmap.Save( fileName, ici, eps );
				}
				else
					bitmap.Save(fileName, imageFormat);
			}
			finally
			{
				bitmap.Dispose();
			}
		}

		public void SaveToSVGFile( string fileName, Size dimensions, bool compress, SVGRenderSettings svgRenderSettings)
		{
			String svgDoc = m_BaseControl.m_ChartControlScene.RenderSVGDocument( dimensions, svgRenderSettings );

			// When compressed, the characters pass through a BinaryWriter, which encodes them as
			// UTF-8 by default and writes no length prefix. The result goes into the gzip stream
			// wrapped around the file.
			if ( compress )
			{
				FileStream fileStream;
				Stream stream;
				BinaryWriter writer;
				char[] p;

				fileStream = new FileStream(fileName, FileMode.Create);
				try
				{
					stream = Deflate.GetGZipCompressStreamFromStream(fileStream);
					writer = new BinaryWriter(stream);
					p = svgDoc.ToCharArray(0, svgDoc.Length);

					writer.Write(p);
					// Closing the gzip stream flushes the compressed tail into the file.
					stream.Close();
				}
				finally
				{
					fileStream.Close();
				}
			}
			else
			{
				// File.CreateText overwrites any existing file and writes UTF-8.
				StreamWriter fileStream = System.IO.File.CreateText(fileName);
				fileStream.Write(svgDoc);
				fileStream.Close();
			}
		}

		public void ShowDialog()
		{
			using (ImageExportDialog dialog = new ImageExportDialog( this, m_BaseControl ))
			{
				dialog.ShowDialog();
			}
		}

		/// <summary>
		/// The field is internal so that ImageExportTypeEditor can hand the same control to the
		/// dialog.
		/// </summary>
		internal ChartControlBase m_BaseControl;
	}
}
