/*
 * Appends entries to a text file, each framed by the entry's header and footer lines. The file is
 * opened in append mode on the first Writer access of each write and closed at its end, so no
 * handle stays open between entries; the finalizer only closes a writer left open.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Peldevel.Gallery.Logging
{
	/// <summary>
	/// Summary description for TextFileStorageProvider.
	/// </summary>
	public class TextFileStorageProvider:LogStorageProvider
	{
		public TextFileStorageProvider(string path)
		{
			_path = path;
		}
		
		public TextFileStorageProvider():this("")
		{}
		
		private string _path;
		
		private StreamWriter _streamWriter;
		
		~TextFileStorageProvider()
		{
			if(_streamWriter != null)
			{
				_streamWriter.Close();
			}
		}

		[XmlAttribute("path")]
		public string Path
		{
			get{return _path;}
			set{_path = value;}
		}

		[XmlIgnore]
		public string FilePath
		{
			get
			{
				if(_path == null || _path.Length == 0)
				{
					throw new LogException("file storage path cannot be null");
				}

				try
				{
					if (!System.IO.Path.IsPathRooted(_path))
					{
						// Relative paths are joined to the directory of the running executable, so
						// "gallery.log" lands beside it; rooted paths are used as given.
						return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Application.ExecutablePath), _path);
					}
					else
					{
						return _path;
					}
				}
				catch (ArgumentException)
				{
					// Invalid characters in the path surface here as a LogException.
					throw new LogException("could not build full path for " + _path);
				}
			}
			set{_path = value;}
		}

		private StreamWriter Writer
		{
			get
			{
				if(_streamWriter == null)
				{
					_streamWriter = new StreamWriter(FilePath, true);
				}
				return _streamWriter;
			}
			set
			{
				_streamWriter = value;
			}
		}

	
		public override void write(LogEntry entry)
		{
			Writer.WriteLine(entry.getHeader());
			Writer.WriteLine(entry.getContent());
			Writer.WriteLine(entry.getFooter());
			Writer.Flush();
			Writer.Close();
			// Clearing the field makes the next write reopen the file.
			Writer = null;
		}
	}
}
