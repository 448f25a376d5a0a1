/// <summary>
/// Holds one in-app purchase record: its order, package, product, time, state, payload and token.
/// </summary>
public class Purchase {
	public string orderId;
	public string packageName;
	public string productId;
	public long purchaseTime;
	public int purchaseState;
	public string developerPayload;
	public string purchaseToken;
}
