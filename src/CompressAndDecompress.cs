/*
 * Packs a whole file in memory with LZMA and writes the header, then the packed body. Unpacking
 * reads the header back and streams the rest into the output file.
 */
using System;
using System.IO;
using SharpCompress.Compressors.LZMA;

/// <summary>
/// LZMA files in the SDK's .lzma form (5 property bytes, the 8-byte unpacked length, the packed
/// data), through SharpCompress's LzmaStream.
/// </summary>
public static class CompressAndDecompress
{
	public static void CompressFileLZMA(string inFile, string outFile)
	{
		byte[] data = File.ReadAllBytes(inFile);
		using (FileStream output = File.Create(outFile))
		{
			MemoryStream packed = new MemoryStream();
			LzmaStream encoder = new LzmaStream(new LzmaEncoderProperties(), false, packed);
			encoder.Write(data, 0, data.Length);
			byte[] properties = encoder.Properties;
			// Disposing ends the encoder so its last bytes reach packed before packed.ToArray
			// reads it.
			encoder.Dispose();
			output.Write(properties, 0, properties.Length);
			// The length uses BitConverter's machine byte order, so both methods must run with the
			// same one.
			output.Write(BitConverter.GetBytes((long)data.Length), 0, 8);
			byte[] body = packed.ToArray();
			output.Write(body, 0, body.Length);
		}
	}

	public static void DecompressFileLZMA(string inFile, string outFile)
	{
		using (FileStream input = File.OpenRead(inFile))
		using (FileStream output = File.Create(outFile))
		{
			byte[] properties = new byte[5];
			byte[] length = new byte[8];
			input.Read(properties, 0, properties.Length);
			input.Read(length, 0, length.Length);
			// The packed size is what follows the 13 header bytes (5 + 8); a 1013-byte file holds
			// 1000 packed bytes.
			new LzmaStream(properties, input, input.Length - 13, BitConverter.ToInt64(length, 0)).CopyTo(output);
		}
	}
}
