/*
 * Sixteen ways to print a negative amount, numbered 1 to 16 and bounded at both ends; zero names
 * no format.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmNegativeCurrencyRepresentation
	{
		mmNegativeCurrencyParenthesisSymbolNumber = 1, // (C.1)
		mmNegativeCurrencySignSymbolNumber = 2, // -C.1
		mmNegativeCurrencySymbolSignNumber = 3, // C-.1
		mmNegativeCurrencySymbolNumberSign = 4, // C.1-
		mmNegativeCurrencyParenthesisNumberSymbol = 5, // (1.C)
		mmNegativeCurrencySignNumberSymbol = 6, // -1.C
		mmNegativeCurrencyNumberSignSymbol = 7, // 1-.C
		mmNegativeCurrencyNumberSymbolSign = 8, // 1.C-
		/// <summary>
		/// From 9 onward each pattern puts a space between the number and the symbol, while 1 to 8
		/// have none.
		/// </summary>
		mmNegativeCurrencySignNumberSpaceSymbol = 9, // -1.0 C
		mmNegativeCurrencySignSymbolSpaceNumber = 10, // -C 1.0
		mmNegativeCurrencyNumberSpaceSymbolSign = 11, // 1.0 C-
		mmNegativeCurrencySymbolSpaceNumberSign = 12, // C 1.0-
		mmNegativeCurrencySymbolSpaceSignNumber = 13, // C -1.0
		mmNegativeCurrencyNumberSignSpaceSymbol = 14, // 1.0- C
		/// <summary>
		/// Only 1, 5, 15 and 16 mark the amount as negative with parentheses instead of a minus
		/// sign.
		/// </summary>
		mmNegativeCurrencyParenthesisSymbolSpaceNumber = 15, // (C 1.0)
		mmNegativeCurrencyParenthesisNumberSpaceSymbol = 16, // (1.0 C)
		MM_NEGATIVE_CURRENCY_REPRESENTATION_LOWER_ENUM =
			mmNegativeCurrencyParenthesisSymbolNumber,
		MM_NEGATIVE_CURRENCY_REPRESENTATION_UPPER_ENUM =
			mmNegativeCurrencyParenthesisNumberSpaceSymbol
	}
}
