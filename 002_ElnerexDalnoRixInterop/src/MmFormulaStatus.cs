/*
 * Outcome codes of evaluating a formula: 0 is success, 1 to 24 are specific errors and -1 is
 * unknown; there are no bound members.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmFormulaStatus
	{
		/// <summary>
		/// At -1 this lies outside the 0-to-24 run, so a test of status &gt; 0 for an error does
		/// not catch it, and Success at 0 is the default.
		/// </summary>
		mmFormulaStatusUnknown = -1,
		mmFormulaStatusSuccess = 0,
		mmFormulaStatusNameError = 1,
		mmFormulaStatusFunctionNameError = 2,
		mmFormulaStatusUnexpectedVariable = 3,
		mmFormulaStatusInvalidLhs = 4,
		mmFormulaStatusMissingLhs = 5,
		mmFormulaStatusMissingRhs = 6,
		mmFormulaStatusMissingOpenBracket = 7,
		mmFormulaStatusMissingCloseBracket = 8,
		mmFormulaStatusMissingPropertyName = 9,
		mmFormulaStatusDivisionByZeroError = 10,
		mmFormulaStatusUnexpectedEnd = 11,
		mmFormulaStatusUnexpectedOpenParenthesis = 12,
		mmFormulaStatusUnexpectedCloseParenthesis = 13,
		mmFormulaStatusMissingParenthesis = 14,
		mmFormulaStatusUnexpectedFunction = 15,
		mmFormulaStatusUnexpectedNumber = 16,
		mmFormulaStatusUnexpectedOperator = 17,
		/// <summary>
		/// UnknownError, at 18, is a separate value from Unknown at -1.
		/// </summary>
		mmFormulaStatusUnknownError = 18,
		mmFormulaStatusOverflowError = 19,
		mmFormulaStatusCircularError = 20,
		mmFormulaStatusDependentFormulaError = 21,
		mmFormulaStatusReferenceError = 22,
		mmFormulaStatusTypeMismatchError = 23,
		mmFormulaStatusNewerVersion = 24,
	}
}
