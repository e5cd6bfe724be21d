/*
 * Declares numbered coder property identifiers and small interfaces for several tasks: coding one
 * stream into another while reporting input and output sizes, setting encoder properties from ID
 * and value arrays, setting decoder properties from raw bytes, and writing properties to a stream.
 */
using System.IO;

namespace SevenZip
{
	public enum CoderPropID
	{
		DefaultProp = 0,
		DictionarySize = 1,
		UsedMemorySize = 2,
		Order = 3,
		BlockSize = 4,
		PosStateBits = 5,
		LitContextBits = 6,
		LitPosBits = 7,
		NumFastBytes = 8,
		MatchFinder = 9,
		MatchFinderCycles = 10,
		NumPasses = 11,
		Algorithm = 12,
		NumThreads = 13,
		EndMarker = 14
	}

	public interface ICodeProgress
	{
		void SetProgress(long inSize, long outSize);
	}

	public interface ICoder
	{
		void Code(Stream inStream, Stream outStream, long inSize, long outSize, ICodeProgress progress);
	}

	public interface ISetCoderProperties
	{
		void SetCoderProperties(CoderPropID[] propIDs, object[] properties);
	}

	public interface ISetDecoderProperties
	{
		void SetDecoderProperties(byte[] properties);
	}

	public interface IWriteCoderProperties
	{
		void WriteCoderProperties(Stream outStream);
	}
}
