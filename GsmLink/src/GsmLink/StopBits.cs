/*
 * Names serial stop bit settings; the values are codes 0 to 2, not bit counts.
 */
namespace GsmLink 
{
	internal enum StopBits
	{
		One = 0,
		OnePointFive = 1,
		Two = 2,
	}

}
