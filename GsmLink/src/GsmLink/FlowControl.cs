/*
 * Names serial flow control modes, with explicit values from 0 to 5.
 */
namespace GsmLink
{
	internal enum FlowControl
	{
		None = 0,
		XonXoff = 1,
		CtsRts = 2,
		CtsDtr = 3,
		DsrRts = 4,
		DsrDtr = 5,
	}
}
