using System;
using System.Text;

/// <summary>
/// Unsupported text encoding exception
/// </summary>
internal sealed class EncodingException : Exception
{
	private Encoding encoding;

	/// <summary>
	/// Only the encoding is kept; the base Exception gets no message.
	/// </summary>
	internal EncodingException(Encoding encoding_0)
	{
		this.encoding = encoding_0;
	}

	internal Encoding GetEncoding()
	{
		return this.encoding;
	}
}
