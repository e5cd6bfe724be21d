/*
 * Declares a sliding input window over a stream and, built on it, a match finder. The finder is
 * created with history and buffer sizes, then fills a distance array per position or skips
 * positions.
 */
using System.IO;

namespace SevenZip.Compression.LZ
{
	internal interface IInWindowStream
	{
		void SetStream(Stream inStream);
		void Init();
		void ReleaseStream();
		byte GetIndexByte(int index);
		uint GetMatchLen(int index, uint distance, uint limit);
		uint GetNumAvailableBytes();
	}

	internal interface IMatchFinder : IInWindowStream
	{
		void Create(uint historySize, uint keepAddBufferBefore, uint matchMaxLen, uint keepAddBufferAfter);
		uint GetMatches(uint[] distances);
		void Skip(uint num);
	}
}
