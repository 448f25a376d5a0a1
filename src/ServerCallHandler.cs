/*
 * Runs purchase verification inside a coroutine on the caller's MonoBehaviour, then hands the
 * outcome to the callback together with the verifier's message and product id.
 */
using UnityEngine;
using System;
using System.Collections;

public class ServerCallHandler
{
	// The server answers a frame later, as a reply over the network would.
	public static void VerifyInappPurchase(MonoBehaviour obj, string purchaseData, string signature, Action<ServerConstants.ResponceStatusCodes, string, string> callback)
	{
		// The coroutine belongs to obj, so deactivating or destroying obj's object before the next
		// frame stops it and the callback never runs.
		obj.StartCoroutine(verifyInappPurchase(purchaseData, callback));
	}

	static IEnumerator verifyInappPurchase(string purchaseData, Action<ServerConstants.ResponceStatusCodes, string, string> callback)
	{
		yield return null;
		string sku;
		string msg;
		if (GameServer.PurchaseVerifier.Verify(purchaseData, out sku, out msg))
			callback(ServerConstants.ResponceStatusCodes.Success, msg, sku);
		else
			callback(ServerConstants.ResponceStatusCodes.Failed, msg, sku);
	}

	public static void PrintMessageInLog(string msg)
	{
		Debug.Log(msg);
	}
}
