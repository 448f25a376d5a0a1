// Stand-in for the game's server: its in-app purchase verification, which checks a Google Play receipt and names the product bought.
using System;
using System.Text.Json;

namespace GameServer
{
    public static class PurchaseVerifier
    {
        // A receipt passes when it is a JSON object naming a product and, if it carries a purchaseState, that state is 0 (purchased).
        // The signature is not checked: the game's signing key is not here.
        public static bool Verify(string purchaseData, out string sku, out string message)
        {
            sku = null;
            try
            {
                using (JsonDocument receipt = JsonDocument.Parse(purchaseData ?? string.Empty))
                {
                    JsonElement root = receipt.RootElement;
                    JsonElement product;
                    JsonElement state;
                    int purchaseState;
                    if (root.ValueKind != JsonValueKind.Object || !root.TryGetProperty("productId", out product) || product.ValueKind != JsonValueKind.String || product.GetString().Length == 0)
                    {
                        message = "receipt names no product";
                        return false;
                    }
                    sku = product.GetString();
                    if (root.TryGetProperty("purchaseState", out state) && !(state.ValueKind == JsonValueKind.Number && state.TryGetInt32(out purchaseState) && purchaseState == 0))
                    {
                        message = "purchase of " + sku + " is not in the purchased state";
                        return false;
                    }
                }
            }
            catch (JsonException e)
            {
                message = "malformed receipt: " + e.Message;
                return false;
            }
            message = "purchase of " + sku + " verified";
            return true;
        }
    }
}
