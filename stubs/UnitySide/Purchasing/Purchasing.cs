// Stand-in for Unity IAP (UnityEngine.Purchasing): a store that answers every purchase unpaid, and a receipt
// validator that refuses every receipt. Only a test's own call (TestOnlyApproveNextPurchase) makes the store answer paid.
using System;
using System.Collections;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.Purchasing
{
    public enum PurchaseFailureReason
    {
        PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled,
        PaymentDeclined, DuplicateTransaction, Unknown
    }

    public class ProductDefinition
    {
        /// <summary>
        /// Unity's ProductDefinition also has an id and a type; this stub keeps the button's
        /// productId only as storeSpecificId.
        /// </summary>
        public ProductDefinition(string storeSpecificId)
        {
            this.storeSpecificId = storeSpecificId;
        }

        public string storeSpecificId { get; private set; }
    }

    public class Product
    {
        internal Product(ProductDefinition definition, string receipt, string transactionID)
        {
            this.definition = definition;
            this.receipt = receipt;
            this.transactionID = transactionID;
        }

        public ProductDefinition definition { get; private set; }
        public string receipt { get; private set; }
        public string transactionID { get; private set; }
    }

    // A buy button: a click asks the store for its product; the answer comes on a later frame.
    [RequireComponent(typeof(Button))]
    public class IAPButton : MonoBehaviour
    {
        [Serializable]
        public class OnPurchaseCompletedEvent : UnityEvent<Product>
        {
        }

        [Serializable]
        public class OnPurchaseFailedEvent : UnityEvent<Product, PurchaseFailureReason>
        {
        }

        public string productId;
        public OnPurchaseCompletedEvent onPurchaseComplete = new OnPurchaseCompletedEvent();
        public OnPurchaseFailedEvent onPurchaseFailed = new OnPurchaseFailedEvent();

        private void Start()
        {
            var button = GetComponent<Button>();
            if (button != null)
                button.onClick.AddListener(PurchaseProduct);
        }

        public void PurchaseProduct()
        {
            StartCoroutine(Purchase());
        }

        private IEnumerator Purchase()
        {
            yield return null;
            IAPButtonStoreManager.Instance.InitiatePurchase(this);
        }

        public class IAPButtonStoreManager
        {
            private static IAPButtonStoreManager instance;
            private static string approvedReceipt;
            private int transactions;

            public static IAPButtonStoreManager Instance
            {
                get { return instance ?? (instance = new IAPButtonStoreManager()); }
            }

            // Test hook: the next purchase request succeeds with this receipt (the validator still refuses it).
            public static void TestOnlyApproveNextPurchase(string receipt)
            {
                approvedReceipt = receipt ?? "";
            }

            public void InitiatePurchase(IAPButton button)
            {
                var definition = new ProductDefinition(button.productId);
                var receipt = approvedReceipt;
                approvedReceipt = null;
                if (receipt == null)
                {
                    button.onPurchaseFailed.Invoke(new Product(definition, null, null),
                        PurchaseFailureReason.PaymentDeclined);
                    return;
                }
                var product = new Product(definition, receipt, "test-transaction-" + ++transactions);
                button.onPurchaseComplete.Invoke(product);
            }
        }
    }
}

namespace UnityEngine.Purchasing.Security
{
    public interface IPurchaseReceipt
    {
    }

    public class IAPSecurityException : Exception
    {
        public IAPSecurityException(string message) : base(message)
        {
        }
    }

    public class CrossPlatformValidator
    {
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
        {
        }

        // No store keys here, so no receipt can be proved genuine.
        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            throw new IAPSecurityException("The stand-in store validates no receipt.");
        }
    }

    public static class GooglePlayTangle
    {
        public static byte[] Data() { return new byte[0]; }
    }

    public static class AppleTangle
    {
        public static byte[] Data() { return new byte[0]; }
    }
}
