#if !(UNITY_WEBPLAYER || UNITY_WINRT)
#define USE_FileIO
#endif
using System;
#if USE_FileIO
using System.IO.Compression;
#endif
#if USE_SharpZipLib
using ICSharpCode.SharpZipLib.Zip;
#endif

namespace SimpleJSON
{
	public enum JSONTextMode
	{
		Compact,
		Indent
	}

	public enum JSONNodeType
	{
		Array = 1,
		Object = 2,
		String = 3,
		Number = 4,
		NullValue = 5,
		Boolean = 6,
		None = 7,
		Custom = 0xFF,
	}	
}
