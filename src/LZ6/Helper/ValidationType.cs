/*
 * Two validation modes; default(ValidationType) is 0, which is ValidateAgainstValid.
 */
namespace LZ6.Helper
{
	public enum ValidationType
	{
		ValidateAgainstValid,
		ValidateAgainstInvalid
	}
}
