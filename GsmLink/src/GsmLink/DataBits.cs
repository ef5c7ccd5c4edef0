/*
 * Names serial data bit counts; each member's value equals its bit count.
 */
namespace GsmLink 
{
	internal enum DataBits
	{
		Five = 5,
		Six = 6,
		Seven = 7,
		Eight = 8,
	}
}
