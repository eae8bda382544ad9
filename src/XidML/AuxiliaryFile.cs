using System;

namespace IXVIVEL.XidML
{
	/// <summary>
	/// An auxiliary file held by a XidML file: the loaded file, the URI it was added from and the
	/// prefix it was added under.
	/// </summary>
	internal class AuxiliaryFile : IAuxiliaryFile
	{
		private readonly IXidMLFile mFile;
		private readonly Uri mFileUri;
		private readonly string mIndex;

		internal AuxiliaryFile(IXidMLFile file, Uri fileUri, string index)
		{
			mFile = file;
			mFileUri = fileUri;
			mIndex = index;
		}

		public IXidMLFile File
		{
			get { return mFile; }
		}

		public Uri FileUri
		{
			get { return mFileUri; }
		}

		public string Index
		{
			get { return mIndex; }
		}
	}
}
