using UnityEngine;
using UnityEngine.Purchasing;

namespace Stores {
    /// <summary>
    /// The store: initialises it, tells owned items, and buys the ad-free item.
    /// </summary>
    public class CPurchaser : MonoBehaviour {
        public static CPurchaser s_oPurchaser;

        private bool _bReady;
        private CGfxButton.ActionWithParam _cbFinishPurchase;

        void Awake() {
            s_oPurchaser = this;
            UnityPurchasing.Initialize(_onInitialized);
        }

        private void _onInitialized() {
            _bReady = true;
        }

        public bool isReady() {
            return _bReady;
        }

        public bool getItemReceipt(string szId) {
            return UnityPurchasing.HasReceipt(szId);
        }

        public void setFinishPurchaseCallback(CGfxButton.ActionWithParam cbFinish) {
            _cbFinishPurchase = cbFinish;
        }

        public void BuyNonConsumable() {
            UnityPurchasing.Purchase("adfree", _onPurchaseAnswered);
        }

        private void _onPurchaseAnswered(bool bPaid) {
            _cbFinishPurchase(bPaid);
        }
    }
}
