/*
 * Application exception type carrying no message or data beyond its type.
 */
using System;

namespace Gallery.Retail.GalleryInfo
{
public class UnrecognizedImageException : ApplicationException
	{
		public UnrecognizedImageException()
		{
		}
	}
}
