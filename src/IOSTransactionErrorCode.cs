using UnityEngine;


/// <summary>
/// Codes run 0 to 5; zero is the unknown case and also the default value.
/// </summary>
public enum IOSTransactionErrorCode {
	SKErrorUnknown  = 0,  // Unknown error
	SKErrorClientInvalid 	= 1, // Client is not allowed to issue the request, etc.
	SKErrorPaymentCancelled = 2, // User cancelled the request, etc.
	SKErrorPaymentInvalid = 3, // Purchase identifier was invalid, etc.
	SKErrorPaymentNotAllowed = 4, // Device not allowed to make the payment
	SKErrorStoreProductNotAvailable = 5 // Product is not available in the current storefront

}
