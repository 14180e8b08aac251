public class WP8PurchseResponce
{
	private WP8PurchaseCodes _code;
	private string _error;
	private string _receipt;
	public string productId;
	
	
	/// <summary>
	/// val is kept as the receipt when the code is SUCCSES, otherwise as the error.
	/// </summary>
	public WP8PurchseResponce (WP8PurchaseCodes  c, string val)
	{
		_code = c;
		
		if (IsSuccses) {
			_receipt = val;
		}
		else {
			_error = val;	
		}
			
	}
	
	public bool IsSuccses {
		get {
			 return _code == WP8PurchaseCodes.SUCCSES;	
		}	
	}
	
	
	public string receipt {
		get {
			return _receipt;	
		}	
	}
	
	public string error {
		get {
			return _error;	
		}	
	}
	
}
