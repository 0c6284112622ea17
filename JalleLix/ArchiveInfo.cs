/*
 * Bundles a root path string with an OpenArchiveData value, both stored as public fields by the
 * constructor.
 */
using Dalrotia.SavapiNET;

namespace JalleLix
{
	class ArchiveInfo
	{
		public string rootPath;
		public OpenArchiveData archiveData;

		public ArchiveInfo(string rootPath, OpenArchiveData archiveData)
		{
			this.rootPath = rootPath;
			this.archiveData = archiveData;
		}
	}
}
