using System;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;

namespace Calterel.Utilities
{
	public static class Images
	{
		public static Byte[] ToByteArray(this System.Drawing.Image image)
		{
			Byte[] imageBytes;
			using (MemoryStream stream = new MemoryStream())
			{
				image.Save(stream, ImageFormat.Jpeg);
				imageBytes = stream.ToArray();
			}

			return imageBytes;
		}

		public static Image ConvertToImage(Byte[] bytes)
		{
			Image image;
			// The image reads from its stream for as long as it lives, so the stream stays open with it.
			MemoryStream stream = new MemoryStream(bytes, 0, bytes.Length);
			// Write the byte[] in to MemoryStream
			stream.Write(bytes, 0, bytes.Length);
			// Create the Image form the MemoryStream
			image = Image.FromStream(stream, false, true);

			return image;
		}
	}
}
