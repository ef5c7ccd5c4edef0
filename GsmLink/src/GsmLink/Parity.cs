/*
 * Names serial parity modes, implicitly numbered from 0 (None) to 4 (Space).
 */
namespace GsmLink
{	
	internal enum Parity
	{
		None,
		Odd,
		Even,
		Mark,
		Space,
	}
}
