/*
 * Holds static references shared across the program: the device object, an int initialization flag
 * and a default profile stored as a boxed value.
 */
using F3507gAPI;
using System;

internal class SonyGlobalRef
{
	public static EricssonWirelessDevice mobjSonyAPIStack;

	public static int mbAPIStackIntialized;

	public static ValueType mobjDefaultProfile;

	private SonyGlobalRef()
	{
	}
}
