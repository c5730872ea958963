/*
 * Sealed ApplicationException subtype whose only constructor passes a message to its base.
 */
using System;

public sealed class ApplicationFailureException: ApplicationException
{
    public ApplicationFailureException(string message): base(message)
	{
	}
}
