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
	internal EncodingException(Encoding encoding)
	{
		this.encoding = encoding;
	}

	internal Encoding GetEncoding()
	{
		return this.encoding;
	}
}
