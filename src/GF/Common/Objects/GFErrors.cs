/*
 * Error codes that GFException maps to localized account-name messages.
 */
namespace GF.Common.Objects
{
	public enum GFErrors
	{
		AccountNameIsEmpty,
		AccountAlreadyExistsWithName
	}
}
