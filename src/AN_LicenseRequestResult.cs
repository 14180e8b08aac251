using UnityEngine;
using LormeVel.FLE;

/// <summary>
/// Zero means licensed; RETRY and NOT_LICENSED are 1 and 2, and error codes run 3 to 9.
/// </summary>
public enum AN_LicenseRequestResult {
	RESULT_LICENSED 				= 0, //This response indicates that the server has verified that
	//the application is licensed. The data fields contain a valid
	//response which has been signed by the server.
	RESULT_RETRY 					= 1,
	RESULT_NOT_LICENSED 			= 2,
	ERROR_CHECK_IN_PROGRESS 		= 3,
	ERROR_INVALID_PACKAGE_NAME 		= 4,
	ERROR_INVALID_PUBLIC_KEY 		= 5,
	ERROR_MISSING_PERMISSION 		= 6,
	ERROR_NON_MATCHING_UID 			= 7,
	ERROR_NOT_MARKET_MANAGED 		= 8,
	ERROR_UNKNOWN 					= 9
}
