using System;
using System.Collections.Generic;
using System.IO;
using System.Security;

namespace Dalrotia.SavapiNET
{
	/// <summary>
	/// Walks a folder tree and hands on every file.
	/// </summary>
	public class FileSystemEnumerator
	{
		private volatile bool abortEnumerating;

		/// <summary>
		/// Hands every file below path to onFile. A folder that cannot be listed goes to onError
		/// and the walk goes on. Links to folders are not followed, so a loop cannot trap the walk.
		/// </summary>
		public void Enumerate(string path, Action<string> onFile, Action<Exception> onError)
		{
			abortEnumerating = false;
			var folders = new Stack<string>();
			folders.Push(path);

			while (folders.Count > 0 && !abortEnumerating)
			{
				try
				{
					foreach (var entry in new DirectoryInfo(folders.Pop()).EnumerateFileSystemInfos())
					{
						if (abortEnumerating)
						{
							return;
						}

						if (entry is DirectoryInfo)
						{
							if (entry.LinkTarget == null)
							{
								folders.Push(entry.FullName);
							}
						}
						else
						{
							onFile(entry.FullName);
						}
					}
				}
				catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException || exception is SecurityException)
				{
					onError(exception);
				}
			}
		}

		public void AbortEnumerating()
		{
			abortEnumerating = true;
		}
	}
}
