using System;
using System.IO;

namespace ValsaRix
{
	/// <summary>
	/// Gives the text of a linked file for the content search of FormSearch. Windows takes the text
	/// of a document from the filter component installed for its type; here only files that hold
	/// plain text can be read. Any other file throws ArgumentException, which FormSearch takes as
	/// "no filter for this file type".
	/// </summary>
	public class FilterReader : TextReader
	{
		private StreamReader g_Reader;

		public FilterReader(string p_FileName)
		{
			byte[] l_Head = new byte[4096];
			int l_Length;
			using (FileStream l_Stream = File.OpenRead(p_FileName))
			{
				l_Length = l_Stream.Read(l_Head, 0, l_Head.Length);
			}
			// A zero byte marks a binary file, unless a UTF-16 byte order mark starts the text.
			bool l_Utf16 = l_Length >= 2 && ((l_Head[0] == 0xFF && l_Head[1] == 0xFE) || (l_Head[0] == 0xFE && l_Head[1] == 0xFF));
			if (!l_Utf16 && Array.IndexOf(l_Head, (byte)0, 0, l_Length) >= 0)
			{
				throw new ArgumentException("No filter for file type " + Path.GetExtension(p_FileName), "p_FileName");
			}
			g_Reader = new StreamReader(p_FileName, true);
		}

		/// <summary>
		/// Fills the buffer up to count characters; fewer only at the end of the file, 0 after it.
		/// </summary>
		public override int Read(char[] buffer, int index, int count)
		{
			return g_Reader.ReadBlock(buffer, index, count);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				g_Reader.Dispose();
			base.Dispose(disposing);
		}
	}

	// The native chunk description of the Windows filter interface (filter.h), which STAT_CHUNK
	// in DataStructs mirrors.
	public enum CHUNK_BREAKTYPE
	{
		CHUNK_NO_BREAK = 0,
		CHUNK_EOW = 1,
		CHUNK_EOS = 2,
		CHUNK_EOP = 3,
		CHUNK_EOC = 4
	}
	[Flags]
	public enum CHUNKSTATE
	{
		CHUNK_TEXT = 1,
		CHUNK_VALUE = 2,
		CHUNK_FILTER_OWNED_VALUE = 4
	}
	public struct FULLPROPSPEC
	{
		public Guid guidPropSet;
		public PROPSPEC psProperty;
	}
}
