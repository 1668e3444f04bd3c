/*
 * Holds php_login_charge, a static base URL that can be reassigned.
 */
using System;

[Serializable]
public class SHUserInfo
{
	public static string php_login_charge = "http://localhost:18091/";
}
